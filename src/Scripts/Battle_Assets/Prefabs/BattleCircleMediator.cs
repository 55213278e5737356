/*
 * Mediator for BattleCircleView that forwards each TapSignal to the view's RecordInput. It
 * re-dispatches the view's end-of-round result through the shared SendBattleMinigameResultSignal.
 * Listeners are added in OnRegister before the view's init starts the round, and they are removed
 * in OnRemove.
 */
using UnityEngine;

namespace zalsario
{
	public class BattleCircleMediator : strange.extensions.mediation.impl.Mediator 
	{
		[Inject]
		public BattleCircleView view{get;set;}
		
		[Inject]
		public TapSignal tapSignal {get;set;}
		[Inject]
		public SendBattleMinigameResultSignal sendMinigameResult{ get;set;}
		
		public override void OnRegister()
		{
			tapSignal.AddListener(OnTapSignal);
			view.EndOfRoundSignal.AddListener(OnEndOfRound);
			view.init();
		}
		
		public override void OnRemove()
		{
			tapSignal.RemoveListener(OnTapSignal);
			view.EndOfRoundSignal.RemoveListener(OnEndOfRound);
		}
		
		void OnEndOfRound(int result)
		{
			sendMinigameResult.Dispatch(result);
		}
		
		void OnTapSignal()
		{
			view.RecordInput();
		}

		void OnPauseMinigame(bool isPaused)
		{
			view.OnPause(isPaused);
		}
	}
}
