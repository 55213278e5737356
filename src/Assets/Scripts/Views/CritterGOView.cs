/*
 * Turns calls to its public methods into signals that carry this critter object, and
 * CritterGOMediator forwards those signals to the battle manager or the minigame signals. It keeps
 * an on-ground flag, set through SetOnGround, and attaches it to minigame GFX dispatches. On Start
 * it requests its material through loadMatSignal, and on destroy it raises onDestroyMe before base
 * teardown.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using strange.extensions.context.api;

namespace zalsario
{
	public class CritterGOView : View
	{
		public delegate void OnEvent();
		public event OnEvent onDoneLoadingAssets;
		public event OnEvent onDestroyMe;
		/// <summary>
		/// Starts false, changes only through SetOnGround, and is sent as the third value of
		/// mingameGfxSignal.
		/// </summary>
		private bool isOnGround = false;

		internal Signal<GameObject> endSkillAnimSignal = new Signal<GameObject>();
		internal Signal<GameObject> applySkillDamageSignal = new Signal<GameObject>();
		internal Signal<GameObject> applySkillEffectSignal = new Signal<GameObject>();
		internal Signal<GameObject> koAnimEndSignal = new Signal<GameObject>();
		internal Signal<GameObject, string> gfxSignal = new Signal<GameObject, string>();
		internal Signal<GameObject, string, bool> mingameGfxSignal = new Signal<GameObject, string, bool>();
		internal Signal<GameObject, string> sfxSignal = new Signal<GameObject, string>();
		internal Signal<GameObject, string> sfxStopSignal = new Signal<GameObject, string>();
		internal Signal<GameObject> hitSignal = new Signal<GameObject>();
		internal Signal<GameObject> loadMatSignal = new Signal<GameObject>();
		internal Signal<GameObject> jumpUpSignal = new Signal<GameObject>();
		internal Signal<GameObject> jumpDownSignal = new Signal<GameObject>();

		internal void init()
		{
		}

		public void OnApplyDamage()
		{
			applySkillDamageSignal.Dispatch(gameObject);
		}

		public void OnApplySkillEffect()
		{
			applySkillEffectSignal.Dispatch(gameObject);
		}

		public void OnHitAnimation()
		{
			hitSignal.Dispatch(gameObject);
		}

		public void OnFinishedSkillAnimation()
		{
		}

		public void OnKOAnimationEnd()
		{
		}

		public void OnGFX(string gfxName)
		{
			gfxSignal.Dispatch(gameObject, gfxName);
		}

		public void OnMinigameGFX(string gfxName)
		{
			mingameGfxSignal.Dispatch(gameObject, gfxName, isOnGround);
		}


		public void OnSFX(string sfxName)
		{
			sfxSignal.Dispatch(gameObject, sfxName);
		}

		public void OnStopSFX(string sfxName)
		{
			sfxStopSignal.Dispatch(gameObject, sfxName);
		}

		public void OnJumpUp()
		{
			jumpUpSignal.Dispatch(gameObject);
		}

		public void OnJumpDown()
		{
			jumpDownSignal.Dispatch(gameObject);
		}

		public void OnChangeCritterTint(Color newColor)
		{
			// Packs the colour into a single GFX name string, so opaque white becomes
			// "TINT_UPDATE,1,1,1,1", and sends it on the ordinary GFX signal.
			gfxSignal.Dispatch(gameObject, "TINT_UPDATE," + newColor.r + "," + newColor.g + "," + newColor.b + "," + newColor.a);
		}

		public void SetOnGround(bool val)
		{
			isOnGround = val;
		}

		public bool GetIsOnGround()
		{
			return isOnGround;
		}
		
		protected override void Start ()
		{
			base.Start ();
			// base.Start runs first; in StrangeIoC that registers the view, so its mediator can be
			// listening when loadMatSignal fires.
			SetMaterial();
		}

		public void SetMaterial()
		{
			loadMatSignal.Dispatch(gameObject);
		}

		public void CallEvent()
		{
			// With no subscribers the event is null and nothing is called.
			if(onDoneLoadingAssets != null)
				onDoneLoadingAssets();
		}

		protected override void OnDestroy ()
		{
			// Raised before base.OnDestroy so that subscribers hear about it before the view's own
			// teardown.
			if(onDestroyMe != null)
				onDestroyMe();

			base.OnDestroy ();
		}
	}
}
