/*
 * Turns a click on the reward trigger button into LoadRewardManagerWindowSignal, dispatched with
 * true, for as long as this mediator is registered.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class DailyRewardTriggerViewMediator:Mediator
	{

		[Inject]
		public DailyRewardTriggerView view{get;set;}

		[Inject]
		public LoadRewardManagerWindowSignal loadRewardManagerWindowSignal{get;set;} 

		public override void OnRegister ()
		{
			view.loadSignal.AddListener(FireRewardPage);
		}
		public override void OnRemove()
		{
			view.loadSignal.RemoveListener(FireRewardPage);
		}
		void FireRewardPage()
		{
			loadRewardManagerWindowSignal.Dispatch(true);
		}

	}
}
