using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.command.api;

namespace zalsario
{
	/// <summary>
	/// PVP battle rewards mediator.
	/// </summary>
	public class PVPBattleRewardsMediator : Mediator 
	{
		/// <summary>
		/// Gets or sets the view.
		/// </summary>
		/// <value>The view.</value>
		[Inject]
		public PVPBattleRewardsView view { get; set; }

		/// <summary>
		/// Gets or sets the pvp data.
		/// </summary>
		/// <value>The pvp data.</value>
		[Inject]
		public IPVPData pvpData { get; set; }

		/// <summary>
		/// Gets or sets the battler reward manager.
		/// </summary>
		/// <value>The battler reward manager.</value>
		[Inject]
		public IBattleRewardsManagerNew battlerRewardManager {get; set;}

		/// <summary>
		/// Gets or sets the enter scene transition signal.
		/// </summary>
		/// <value>The enter scene transition signal.</value>
		[Inject]
		public EnterSceneTransitionSignal enterSceneTransitionSignal{get;set;}

		/// <summary>
		/// Raises the register event.
		/// </summary>
		public override void OnRegister()
		{
			// Added here and removed in OnRemove, so a removed mediator never handles the view's
			// next click.
			view.clickNext.AddListener(ClickNext);
			// The rewards manager's win flag decides which side the view shows as the winner.
			view.Init(pvpData, battlerRewardManager.isPlayerWon);
		}

		/// <summary>
		/// Raises the remove event.
		/// </summary>
		public override void OnRemove()
		{
			view.clickNext.RemoveListener(ClickNext);
		}

		/// <summary>
		/// Clicks the next.
		/// </summary>
		private void ClickNext()
		{
			// Leaves the rewards screen through the shared scene transition signal with the "pvp"
			// target.
			this.enterSceneTransitionSignal.Dispatch("pvp", false);
		}
	}
}
