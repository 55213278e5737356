/*
 * Hosts the daily reward card page: it spawns the cards, triggers the reward draw through its
 * mediator and relays the cards' static events as its own signals. The static RewardItemUI
 * handlers are attached in Awake and detached in OnDestroy, because a static event would otherwise
 * keep calling a destroyed view.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class FacebookManagerView:View
	{
		
		public GameObject rewardItem;
		public UILabel touchScreenToContinue;
		
		public Signal onAwake = new Signal();
		public Signal onShowAssistant = new Signal();
		public Signal onComputeProbableItems = new Signal();
		public Signal onExitDailyReward = new Signal();
		public Signal onExitDailyRewardAndShowAds = new Signal();
		public Signal onCongratulateUser = new Signal();
		public Signal<string,string,int> onClickReward = new Signal<string, string, int>();

		private int rewardCount = 0;

		int chosenReward = 0;
		protected override void Awake ()
		{
			base.Awake ();
			RewardItemUI.onEndDailyReward+=ExitDailyReward;
			RewardItemUI.onEndShowingReward+=DisplayTouchScreenMessage;
			RewardItemUI.onClick+=OnClickReward;
			onAwake.Dispatch();
		}
		protected override void OnDestroy ()
		{
			RewardItemUI.onEndDailyReward-=ExitDailyReward;
			RewardItemUI.onEndShowingReward-=DisplayTouchScreenMessage;
			RewardItemUI.onClick-=OnClickReward;
		}
		
		protected override void Start ()
		{
			base.Start ();
			InitializeRewardItems();

		}
		
		/// <summary>
		/// Places four cards under RewardItemParent, 250 units apart, at x = 0, 250, 500 and 750.
		/// The two dispatches run the computation and then return the index through
		/// SetChosenReward. Only after both is chosenReward copied to RewardItemUI.
		/// </summary>
		void InitializeRewardItems()
		{
			Vector3 position = Vector3.zero;
			float offset = 250;
			Transform localItemParent = GameObject.Find("RewardItemParent").transform;
			rewardCount = 4;
			for(int x=0;x<rewardCount;x++)
			{
				GameObject m_reward = Instantiate(rewardItem)as GameObject;
				m_reward.transform.parent = localItemParent;
				m_reward.gameObject.name="RewardItem"+(x+1);
				
				position.x= offset*x;
				m_reward.transform.localPosition=position;
				m_reward.transform.localScale = Vector3.one;
			}
			onShowAssistant.Dispatch();
			onComputeProbableItems.Dispatch();
			RewardItemUI.chosenReward = chosenReward;
		}
		public void SetChosenReward(int reward)
		{
			this.chosenReward = reward;
		}
		public int GetChosenReward()
		{
			return chosenReward;
		}

		public void ExitDailyReward()
		{
			onExitDailyReward.Dispatch();
			Destroy(this.gameObject);
		}

		void DisplayTouchScreenMessage()
		{
			onCongratulateUser.Dispatch();
			// Stores 0 under the reward-received preference key once the chosen card has finished
			// showing.
			PlayerPrefs.SetInt(RewardPageStartCommand.PLAYERPREF_REWARD_RECEIVED,0);
		}
		void HideTouchScreenMessage()
		{
			NGUITools.SetActive(touchScreenToContinue.gameObject,false);
		}

		void OnClickReward(string it, string actualName, int quantity)
		{
			onClickReward.Dispatch(it,actualName,quantity);
		}
	}

}
