/*
 * Mediator connecting BattleArrowView to the shared TapSignal. On register it listens for taps and
 * for the view's end-of-round signal, then starts the view. Each tap makes the view record the
 * arrow's current angle. Both listeners are removed in OnRemove.
 */
using UnityEngine;

namespace zalsario
{
	public class BattleArrowMediator : strange.extensions.mediation.impl.Mediator 
	{

		[Inject]
		public BattleArrowView view{get;set;}
		
		[Inject]
		public TapSignal tapSignal {get;set;}
		[Inject]
		public SendBattleMinigameResultSignal sendMinigameResult{ get;set;}
		
		public override void OnRegister()
		{
			Debug.Log("INIT BATTLE ARROW");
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
		}
		
		void OnTapSignal()
		{
			Debug.Log("TAP");
			view.RecordInput();
		}

		void OnPauseMinigame(bool isPaused)
		{
			view.OnPause(isPaused);
		}
	}
}
