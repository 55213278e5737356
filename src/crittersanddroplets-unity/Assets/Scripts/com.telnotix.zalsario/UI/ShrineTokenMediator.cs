/*
 * Handles the case where the shrine token list has no free stable slot, and keeps the token count
 * label current. When the view reports no free stable slot, the mediator asks a yes/no question
 * offering a stable slot. Accepting buys one through the first stable slot item. Declining, or
 * closing any follow-up message, hides the assistant and resets the scroll view. Each assistant
 * event handler is attached just before the dialogue that raises it and detaches itself when it
 * fires, so a later dialogue does not call it again.
 */
using UnityEngine;
using System.Collections.Generic;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class ShrineTokenMediator : Mediator
	{
		public ShrineTokenMediator ()
		{
		}
		
		[Inject]
		public ShrineTokenView view { get; set; }
		
		[Inject]
		public IPlayer player { get; set; }
		
		[Inject("Networking")]
		public INetworking networking { get; set; }
		
		[Inject]
		public IAssistant assistant { get; set; }
		
		[Inject]
		public ShowAssistantSignal showAssistant { get; set; }
		
		[Inject]
		public ShowYesNoAssistantSignal showYesNoAssistantSignal { get; set; }
		
		[Inject]
		public HideAssistantSignal hideAssistant { get; set; }
		
		[Inject]
		public EnterSceneTransitionSignal enterSceneTransition { get; set; }
		
		[Inject]
		public OnHideScrollViewSignal hideScrollViewSignal { get; set; }
		
		[Inject]
		public OnShowScrollViewSignal showScrollViewSignal { get; set; }
		
		[Inject]
		public ResetScrollViewSignal resetScrollViewSignal { get; set; }
		
		[Inject]
		public IShopItems shopItems { get; set; }
		
		[Inject]
		public PlayerDataUpdatedSignal playerDataUpdated { get; set; }
		
		[Inject]
		public DisplayItemSignal displayItem { get; set; }
		
		[Inject]
		public SoundEffectSignal soundEffect { get; set; }
		
		[Inject]
		public IGameEventMetricsManager metricsManager { get; set; }
		
		public override void OnRegister ()
		{
			view.noSlotAvailableForCritter.AddListener(OnClickEmptySlot);		
			view.updateTokenCountSignal.AddListener(UpdateTokenCount);
			// The view needs this player reference before it can compare stable size against owned
			// critters on a drop.
			view.SetPlayerData(player);
			
			shopItems.InitStableSlotItems();			
		}
		
		public override void OnRemove()
		{
			view.noSlotAvailableForCritter.RemoveListener(OnClickEmptySlot);
			view.updateTokenCountSignal.RemoveListener(UpdateTokenCount);
		}

		private void OnClickEmptySlot ()
		{
			// Subscribed before the question is shown so the answer reaches
			// OnSelectItemEmptyYesNo, which unsubscribes again.
			assistant.HideYesNoEvent += new OnHideEventWithYesNo(OnSelectItemEmptyYesNo);
			StableSlotItem stableSlotItem = shopItems.GetStableSlotItemByName("stableslot");		
			string currency = stableSlotItem.currencyUsed.ToString();
			// The price is truncated to int only for this test. A price of 2.0 gives 2, which is
			// over 1, so the label becomes RUBIES; a price of 1 keeps the name of currencyUsed.
			// The prompt text below still prints the untruncated GetPrice value.
			int price = (int)stableSlotItem.GetPrice(player);
			if(price > 1) {
				currency = "RUBIES";
			}
			// The three branches differ only in the creature noun and article. The choice reads
			// the static Networking.CorporateSettings, not the injected networking instance.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO){
				showYesNoAssistantSignal.Dispatch("No slot available for this creature. Want to buy a "+stableSlotItem.title+" for " + stableSlotItem.GetPrice(player) + " " + currency + "?", 
				                                 DIALOGUE_TYPE.YES_NO_ONLY	, 
				                                 ASSISTANT_POSITION.MID,
				                                 ASSISTANT_NPC.AVA);
			}else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX){
				showYesNoAssistantSignal.Dispatch("No slot available for this animonster. Want to buy an "+stableSlotItem.title+" for " + stableSlotItem.GetPrice(player) + " " + currency + "?", 
				                                 DIALOGUE_TYPE.YES_NO_ONLY	, 
				                                 ASSISTANT_POSITION.MID,
				                                 ASSISTANT_NPC.AVA);
			}else{
				showYesNoAssistantSignal.Dispatch("No slot available for this critter. Want to buy a "+stableSlotItem.title+" for " + stableSlotItem.GetPrice(player) + " " + currency + "?", 
				                                 DIALOGUE_TYPE.YES_NO_ONLY	, 
				                                 ASSISTANT_POSITION.MID,
				                                 ASSISTANT_NPC.AVA);
			}
			// Hides the scroll view while the question is up; each way out of the dialogue later
			// dispatches resetScrollViewSignal.
			hideScrollViewSignal.Dispatch();
		}
		
		private void OnSelectItemEmptyYesNo (bool accept)
		{
			// Removing a freshly created delegate works because C# delegates compare equal when
			// they wrap the same method on the same target.
			assistant.HideYesNoEvent -= new OnHideEventWithYesNo(OnSelectItemEmptyYesNo);
			if(accept) {
				OnBuyStableSlotItem();
			} else {
				hideAssistant.Dispatch();
				resetScrollViewSignal.Dispatch();
			}
		}
		
		private void OnBuyStableSlotItem ()
		{
			hideScrollViewSignal.Dispatch();
			
			//check if stableSlotItem.price before we use BuyItem, create a local variable that keeps stableSlotitem's "price" then restore it to stableSlotItemPrice
  			//According to specs, price of StableSlotItem must not change all instances so store price temporarily.
			float stableSlotItemPrice =  shopItems.stableSlotItems[0].price;
			
			// A null result is treated as a failed purchase and reported as not having enough
			// rubies. Otherwise the returned player replaces this mediator's reference.
			IPlayer result = shopItems.stableSlotItems[0].BuyItem(player, 1);
			
			if(result != null) {
				player = result;
				
				assistant.DisplayItemEvent += new OnDisplayItemEvent(OnItemDisplay);
				displayItem.Dispatch(shopItems.stableSlotItems[0].iconName);
				soundEffect.Dispatch(SOUND_TYPES.SHOP_PURCHASE);
				
				//set the price again
				shopItems.stableSlotItems[0].price = stableSlotItemPrice;
				metricsManager.RegisterActionByUser(GAME_EVENTS.RUBY_USED, shopItems.stableSlotItems[0].itemName, shopItems.stableSlotItems[0].price, string.Empty);
				
				//track virtual currency rubies
				Dictionary<string, string> itemParams = new Dictionary<string, string>();
				itemParams.Add("itemName", shopItems.stableSlotItems[0].itemName);
				itemParams.Add("itemQuantity", "1");
				metricsManager.OmniataTrackEvent("Rubies Spent", itemParams, player);		
				
			} else {
				showAssistant.Dispatch("You don't have enough rubies!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				// Attached after the message is dispatched; OnHideAssistant detaches it and resets
				// the scroll view.
				assistant.HideEvent += new OnHideEvent(OnHideAssistant);
			}
			// Dispatched after both outcomes, so listeners refresh player data whether or not the
			// purchase went through.
			playerDataUpdated.Dispatch();
		}
		
		private void OnItemDisplay ()
		{
			assistant.DisplayItemEvent -= new OnDisplayItemEvent(OnItemDisplay);
			showAssistant.Dispatch("Thank you for purchasing " + shopItems.stableSlotItems[0].title + ".", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
			assistant.HideEvent += new OnHideEvent(OnThankYouForPurchasing);
		}
		
		private void OnThankYouForPurchasing ()
		{
			assistant.HideEvent -= new OnHideEvent(OnThankYouForPurchasing);
			hideAssistant.Dispatch();
			resetScrollViewSignal.Dispatch();
		}
		
		private void OnHideAssistant ()
		{
			assistant.HideEvent -= new OnHideEvent(OnHideAssistant);
			hideAssistant.Dispatch();
			resetScrollViewSignal.Dispatch();
		}
		
		private void UpdateTokenCount()
		{
			view.UpdateQuantityLbl();
		}
	}
}
