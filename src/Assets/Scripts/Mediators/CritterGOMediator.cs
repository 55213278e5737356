/*
 * Connects one critter object's view to the battle manager and the minigame signals. Each handler
 * for an object-carrying view signal first checks that the dispatching object has the same name as
 * this mediator's object. Skill-end, damage, effect, hit, KO, GFX and SFX events become battle
 * manager calls made with this object. Jump and landing events become minigame GFX clear and
 * instantiate dispatches, and ground state and material loading pass through injected signals.
 * OnRegister and OnRemove add and remove the same fourteen listeners.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class CritterGOMediator : Mediator
	{
		[Inject] public CritterGOView view					{ get; set; }
		[Inject] public IBattleManager battleManager			{ get; set; }
		[Inject] public CritterJumpUpSignal critterJumpUpSignal		{ get; set; }
		[Inject] public CritterJumpDownSignal critterJumpDownSignal		{ get; set; }
		[Inject] public CritterOnGroundSignal critterOnGroundSignal		{ get; set; }
		[Inject] public CritterOnJumpDoneSignal critterJumpDoneSignal		{ get; set; }
		[Inject] public MinigameInstantiateGFXSignal minigameInstantiateGFXSignal		{ get; set; }
		[Inject] public MinigameClearGFXSignal minigameClearGFXSignal		{ get; set; }
		/// <summary>
		/// Carries the object whose material should load, together with a MonoBehaviour taken from
		/// the view's object.
		/// </summary>
		[Inject] public LoadMaterialSignal loadMaterial {get;set;}

		public override void OnRegister ()
		{
			view.endSkillAnimSignal.AddListener(OnFinishedSkillAnimation);
			view.applySkillDamageSignal.AddListener(OnApplyDamage);
			view.applySkillEffectSignal.AddListener(OnApplySkillEffect);
			view.koAnimEndSignal.AddListener(OnKOAnimEnd);
			view.gfxSignal.AddListener(OnGFXActivate);
			view.sfxSignal.AddListener(OnSFXActivate);
			view.sfxStopSignal.AddListener(OnSFXDeActivate);
			view.hitSignal.AddListener(OnHitAnimation);
			view.mingameGfxSignal.AddListener(OnMinigameGFXActivate);
			view.jumpUpSignal.AddListener(OnJumpUp);
			view.jumpDownSignal.AddListener(OnJumpDown);
			// These two come from injected signals rather than the view and carry no object, so
			// this mediator applies whatever it receives to its own critter.
			critterOnGroundSignal.AddListener(IsCritterGround);
			critterJumpDoneSignal.AddListener(OnJumpDone);
			view.loadMatSignal.AddListener(LoadMaterial);
		}

		void OnFinishedSkillAnimation(GameObject triggeringGO)
		{
			// Unity's overloaded == makes this != null false once the component is destroyed, and
			// triggeringGO used as a bool is false for null or destroyed objects. Names are
			// compared rather than references, so any object with the same name also passes.
			if(this != null && triggeringGO && triggeringGO.name == gameObject.name)
			{
				battleManager.EndSkillAnimation(this.gameObject);
			}
		}

		void OnApplyDamage(GameObject triggeringGO)
		{
			if(this != null && triggeringGO && triggeringGO.name == gameObject.name)
			{
				battleManager.ApplyDamage(gameObject);
			}
		}

		void OnApplySkillEffect(GameObject triggeringGO)
		{
			if(this != null && triggeringGO && triggeringGO.name == gameObject.name)
			{
				battleManager.ApplySkillEffect(gameObject);
			}
		}

		void OnHitAnimation(GameObject triggeringGO)
		{
			if(this != null && triggeringGO && triggeringGO.name == gameObject.name)
			{
				battleManager.ApplyHitAnimation(gameObject);
			}
		}

		void OnKOAnimEnd(GameObject triggeringGO)
		{
			if(this != null && triggeringGO && triggeringGO.name == gameObject.name)
			{
				battleManager.EndKOAnimation(gameObject);
			}
		}

		void OnGFXActivate(GameObject triggeringGO, string gfxName)
		{
			if(this != null && triggeringGO && triggeringGO.name == gameObject.name)
			{
				battleManager.ApplyGFX(gameObject, gfxName);
			}
		}

		/// <summary>
		/// Forwards the view's ground flag unchanged, along with the triggering object rather than
		/// this mediator's own object.
		/// </summary>
		void OnMinigameGFXActivate(GameObject triggeringGO, string gfxName, bool isGround)
		{
			if(this != null && triggeringGO && triggeringGO.name == gameObject.name)
			{
				minigameInstantiateGFXSignal.Dispatch(triggeringGO, gfxName, isGround);
			}
		}

		void OnSFXActivate(GameObject triggeringGO, string sfxName)
		{
			if(this != null && triggeringGO && triggeringGO.name == gameObject.name)
			{
				battleManager.PlaySFX(gameObject, sfxName);
			}
		}

		void OnSFXDeActivate(GameObject triggeringGO, string sfxName)
		{
			if(this != null && triggeringGO && triggeringGO.name == gameObject.name)
			{
				battleManager.StopSFX(gameObject, sfxName);
			}
		}

		/// <summary>
		/// Unlike the handlers above, the triggering object is not checked, and the jump GFX is
		/// always spawned with the ground flag set to false.
		/// </summary>
		void OnJumpUp(GameObject triggeringGO)
		{
			if(this != null)
			{
				minigameInstantiateGFXSignal.Dispatch(gameObject,"MINIGAME_JUMP", false);
			}
		}

		void OnJumpDown(GameObject triggeringGO)
		{
			if(this != null)
			{
				// Clears the minigame GFX before announcing the jump down, so the jump effect is
				// gone before listeners react.
				minigameClearGFXSignal.Dispatch(gameObject);
				critterJumpDownSignal.Dispatch(gameObject);
			}
		}

		/// <summary>
		/// Does the same clear and jump-down as OnJumpDown, then spawns the landing GFX with val as
		/// its ground flag.
		/// </summary>
		void OnJumpDone(bool val)
		{
			if(this != null)
			{
				minigameClearGFXSignal.Dispatch(gameObject);
				critterJumpDownSignal.Dispatch(gameObject);
				minigameInstantiateGFXSignal.Dispatch(gameObject,"MINIGAME_LAND", val);
			}
		}
		
		public override void OnRemove ()
		{
			// Must mirror OnRegister one to one, or a removed mediator would keep getting signals.
			view.endSkillAnimSignal.RemoveListener(OnFinishedSkillAnimation);
			view.applySkillDamageSignal.RemoveListener(OnApplyDamage);
			view.applySkillEffectSignal.RemoveListener(OnApplySkillEffect);
			view.koAnimEndSignal.RemoveListener(OnKOAnimEnd);
			view.gfxSignal.RemoveListener(OnGFXActivate);
			view.sfxSignal.RemoveListener(OnSFXActivate);
			view.sfxStopSignal.RemoveListener(OnSFXDeActivate);
			view.hitSignal.RemoveListener(OnHitAnimation);
			view.mingameGfxSignal.RemoveListener(OnMinigameGFXActivate);
			view.jumpUpSignal.RemoveListener(OnJumpUp);
			view.jumpDownSignal.RemoveListener(OnJumpDown);
			critterOnGroundSignal.RemoveListener(IsCritterGround);
			critterJumpDoneSignal.RemoveListener(OnJumpDone);
			view.loadMatSignal.RemoveListener(LoadMaterial);
		}

		/// <summary>
		/// The view stores this value and attaches it to every later OnMinigameGFX dispatch.
		/// </summary>
		void IsCritterGround(bool val)
		{
			view.SetOnGround(val);
		}

		void LoadMaterial(GameObject go)
		{
			loadMaterial.Dispatch(go,view.GetComponent<MonoBehaviour>());
		}

	}
}
