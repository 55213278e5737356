/*
 * Runs the daily reward page for FacebookManagerView by turning its signals into calls on injected
 * models and signals. While the cards are set up, it first starts the probability computation and
 * then greets the player and hands the drawn index back to the view. A card pick credits the
 * player by the reward's symbol name, and the end of the reveal brings a congratulation. On exit
 * it dispatches the exit signal, hides the assistant and restores the assistant's cover if it was
 * found.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class FacebookManagerMediator:Mediator
	{

		[Inject]
		public FacebookManagerView view{get;set;}

		[Inject]
		public IRewardManager manager{get;set;}

		[Inject]
		public IProbabilityComputationManager probabilytyRewardManager {get;set;}

		[Inject]
		public HideAssistantSignal hideAssistantSignal{ get; set; }
		
		[Inject]
		public ShowAssistantSignal showAssistantSignal{ get; set; }

		[Inject]
		public ShowYesNoAssistantSignal showYesNoAssistant {get;set;}

		[Inject]
		public YesNoAssistantResultSignal yesNoAssistantResult { get; set; }

		[Inject]
		public ComputePercentageRewardSignal cprs{get;set;}

		[Inject]
		public ExitDailyRewardSignal exitDailyReward{get;set;}
		
		[Inject]
		public LoadIngameAdsSignal loadIngameAds{get;set;}

		[Inject]
		public IPlayer player{get;set;}

		[Inject]
		public UnloadPreloaderSignal unloadPreloader{get;set;}

		[Inject]
		public IIngameAdsManager adsManager{get;set;}
		
		[Inject]
		public IGameSettingsModel gameSettings {get;set;}

		public override void OnRegister ()
		{
			view.onAwake.AddListener(()=>manager.ProcessRewardSystem());
			view.onExitDailyReward.AddListener(ExitDailyReward);
			view.onShowAssistant.AddListener(()=>probabilytyRewardManager.StartComputation());
			view.onComputeProbableItems.AddListener(LoadAssistant);
			view.onCongratulateUser.AddListener(CongratulatePlayer);
			view.onClickReward.AddListener(OnClickReward);

		}

		/// <summary>
		/// Bound to onComputeProbableItems, which the view dispatches right after onShowAssistant.
		/// By then StartComputation has already stored this session's draw, so GetChosenIndex
		/// returns that draw and not the initial 0.
		/// </summary>
		private void LoadAssistant()
		{
			unloadPreloader.Dispatch();
			showAssistantSignal.Dispatch("So great to see you again master "+player.playerName+". As reward for checking in today we'll be giving away things you've been wishing for. Choose among the rewards cards and hope you get it. Good Luck!", DIALOGUE_TYPE.HAPPY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			int chosenReward = probabilytyRewardManager.GetChosenIndex();
			view.SetChosenReward(chosenReward);
		}

		public override void OnRemove()
		{
			view.onAwake.RemoveListener(()=>manager.ProcessRewardSystem());
			view.onShowAssistant.RemoveListener(LoadAssistant);
			view.onComputeProbableItems.RemoveListener(()=>probabilytyRewardManager.StartComputation());
			view.onExitDailyReward.RemoveListener(ExitDailyReward);
			view.onCongratulateUser.RemoveListener(CongratulatePlayer);
			view.onClickReward.RemoveListener(OnClickReward);

		}

		void ExitDailyReward()
		{
			exitDailyReward.Dispatch();
			hideAssistantSignal.Dispatch();
			if(assistantHandle!=null)
				assistantHandle.GetComponent<AssistantView>().ShowCover();
		}

		void ExitDailyRewardAndShowAds()
		{
            if (gameSettings.isTutorialFinished)
            {
                loadIngameAds.Dispatch();
            }
			hideAssistantSignal.Dispatch();
			if(assistantHandle!=null)
				assistantHandle.GetComponent<AssistantView>().ShowCover();
		}
		/// <summary>
		/// The assistant whose cover CongratulatePlayer hid, kept so the exit handlers can show the
		/// cover again. It stays null if the assistant was never found, and then that step is
		/// skipped.
		/// </summary>
		GameObject assistantHandle;
		void CongratulatePlayer()
		{
			// Looks up the assistant by its instantiated name, which carries Unity's (Clone)
			// suffix. If nothing matches, no cover is hidden, but the message is still dispatched.
			GameObject assistant = GameObject.Find("ui_assistant_ngui(Clone)");
			if(assistant!=null)
			{
				assistant.GetComponent<AssistantView>().HideCover();
				assistantHandle = assistant;
			}
				// Takes the prize from RewardItemUI's static chosenReward and quantity and wraps
				// it in NGUI color tags; for example, index 12 with quantity 25 reads "Rubies
				// x25".
				showAssistantSignal.Dispatch(
				      "You won [ffff00]"+RewardManagerConstants.actualNames[RewardItemUI.chosenReward]+" x"+RewardItemUI.quantity+"[-]! Congratulations! Return tomorrow for another chance to try your luck.", DIALOGUE_TYPE.HAPPY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
		}

		/// <summary>
		/// Credits the picked reward by its symbol name, with it as the item type. For example,
		/// index 12 arrives as ("cashitem","r",25) and adds 25 gems, and index 5 arrives as
		/// ("food","salmon",1) and adds one food item. Any name not listed falls to the food
		/// branch.
		/// </summary>
		void OnClickReward(string it,string actualName,int quantity)
		{
			if(actualName=="c")//ensure that it never change name for the symbol
			{
				player.IncreaseCoins(quantity);
			}
			else if(actualName =="r")
			{
				player.IncreaseGems(quantity);
			}
			else if(actualName=="commontoken"||actualName=="raretoken")
			{
				player.AddItem(it,CritterTokenItemLookup.GetCritterTokenItemIdByName(actualName).ToString(),quantity.ToString());
			}
			else if(actualName == "Energy Refill")
			{
				player.AddItem("energy",EnergyItemLookup.GetEnergyItemIdByName(actualName).ToString(),quantity.ToString());
			}
			else
			{
				player.AddItem(it,FoodLookup.GetFoodIdByName(actualName).ToString(),quantity.ToString());
			}
				
		}
	}
}
