/*
 * Drives the critter's punch animation and connects it to the rest of the round. UpButtonSignal
 * sets the charge state, and PlayerHasStoppedTappingSignal plays the punch. The punch then starts
 * a coroutine that plays a hit sound and dispatches AfterPunchSignal, which runs CharacterCommand.
 * MeterIsZero sends the animator back to idle, and CleanUpSignal clears the punch flags. On
 * registration it also reports a starting score, and it forwards GFX requests to the GFX manager.
 */
using strange.extensions.mediation.impl;
using System.Collections;
using UnityEngine;

namespace zalsario
{
	public class CritterContainerMediator : Mediator
	{
		/// <summary>
		/// Animator parameter hashes are computed once in OnRegister and reused by every SetBool
		/// call.
		/// </summary>
		int backToIdleHash;
		int doPunch1Hash;
		int doPunch2Hash;
		int doPunch3Hash;

		[Inject]
		public CritterContainerView view { get; set; }

		[Inject]
		public UpButtonSignal upButtonSignal { get; set; }

		[Inject]
		public TimerHasEndedSignal timerHasEndedSignal { get; set; }

		[Inject]
		public IStrengthMinigameSettings gameSettings { get; set; }

		[Inject]
		public MeterIsZero meterIsZero { get; set; }

		[Inject]
		public PlayerHasStoppedTappingSignal playerHasStoppedTappingSignal { get; set; }

		[Inject]
		public MinigameScoreValueSignal minigameScoreValue { get; set; }

		[Inject]
		public AfterPunchSignal afterPunchSignal { get; set; }

		[Inject]
		public CleanUpSignal cleanUpSignal {get ;set; }

		[Inject]
		public IMinigame minigame { get; set; }

		[Inject]
		public SoundEffectSignal soundEffect { get; set; }

		[Inject]
		public MinigameInstantiateGFXSignal minigameInstantiateGFX { get; set; }

		[Inject]
		public IGFXManager gfxManager { get; set; }

		public override void OnRegister()
		{
			backToIdleHash = Animator.StringToHash("back_to_idle");
			doPunch1Hash = Animator.StringToHash("do_punch1");
			doPunch2Hash = Animator.StringToHash("do_punch2");
			doPunch3Hash = Animator.StringToHash("do_punch3");

			view.init();
			upButtonSignal.AddListener(ChargePunch);
			playerHasStoppedTappingSignal.AddListener(Punch);
			meterIsZero.AddListener(BackToIdle);
			cleanUpSignal.AddListener(ResetAnimations);

			// The opening report is a round value of 0 with okValMin as the total, in the same
			// argument order DisplayResultCommand uses.
			minigameScoreValue.Dispatch(0, minigame.okValMin);
			minigameInstantiateGFX.AddListener(InstantiateGFX);
		}

		public override void OnRemove()
		{
			upButtonSignal.RemoveListener(ChargePunch);
			playerHasStoppedTappingSignal.RemoveListener(Punch);
			meterIsZero.RemoveListener(BackToIdle);
			cleanUpSignal.RemoveListener(ResetAnimations);
			minigameInstantiateGFX.RemoveListener(InstantiateGFX);
		}

		void InstantiateGFX(GameObject go, string name, bool isGround)
		{
            // Every effect is applied as MINIGAME_TYPE.MINIGAME_TRACKS, whatever the caller
            // passes.
            gfxManager.ApplyMinigameGFX(go, name, isGround, MINIGAME_TYPE.MINIGAME_TRACKS);
		}
		void ClearGFX(GameObject go)
		{
			gfxManager.ClearGFXOnMiniGame(go);
		}

		public void ChargePunch()
		{
			view.critterAnim.SetBool(doPunch2Hash, true);
		}

		public void ResetAnimations()
		{
			// A "holy_pillar" object, if one exists when cleanup runs, is destroyed.
			GameObject holyPillar = GameObject.Find("holy_pillar");

			if(holyPillar)
				Destroy(holyPillar);
			
			// do_punch2 is not cleared here, because Punch clears it when the punch starts.
			view.critterAnim.SetBool(doPunch1Hash, false);
			view.critterAnim.SetBool(doPunch3Hash, false);
			view.critterAnim.SetBool(backToIdleHash, false);
		}

		public void Punch()
		{
			view.critterAnim.SetBool(doPunch3Hash, true);
			view.critterAnim.SetBool(doPunch2Hash, false);

			// The coroutine is started by name, so this string must match the Wait method below.
			StartCoroutine("Wait");
		}

		public void BackToIdle()
		{
			if(view.critterAnim != null)
				view.critterAnim.SetBool(backToIdleHash, true);
		}

		IEnumerator Wait()
		{
			// The hit sound plays about 0.06 s after the punch starts. AfterPunchSignal follows
			// about 0.06 s later, roughly 0.12 s in all.
			yield return new WaitForSeconds(.06f);

			soundEffect.Dispatch(SOUND_TYPES.HURDLE_HIT);
			yield return new WaitForSeconds(.06f);

			afterPunchSignal.Dispatch();

			yield return null;
		}




	}
}
