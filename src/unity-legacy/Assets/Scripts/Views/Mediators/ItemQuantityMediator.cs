/*
 * Runs the quantity dialog for one shop purchase, as a strange mediator between the injected view,
 * signals and the shop model. critterBuyItemSignal hands over the price, currency, index and type,
 * which OnReceiveItem keeps in fields while it fills the prompt; the view's OK click brings the
 * confirmed price and amount, and OnClickOk sends them to the OnBuy handler for that type. Each
 * handler lends the confirmed price to the shop item for BuyItem, then restores the list price. A
 * success saves the player and in the save callback records metrics, achievements and a
 * transaction; a failure has the merchant assistant complain. Assistant events then chain into the
 * thank-you message, itemBought and the destruction of the dialog.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using SimpleJSON;

using strange.extensions.mediation.impl;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;

using AssemblyCSharp;

namespace zalsario
{
	/// <summary>
	/// Every [Inject] property below is filled by the strange injector before OnRegister runs, so
	/// none of them is null inside the handlers.
	/// </summary>
	public class ItemQuantityMediator: Mediator
	{
		
		public static readonly string SHOP_MESSAGE_GUEST_NO_BUY = "Facebook login is required for purchase.";

		public NetworkingStorageCallback nsb;

		[Inject]
		public ItemQuantityView view { get; set; }
		
		[Inject]
		public CritterBuyItemSignal critterBuyItemSignal { get; set; }
		
		[Inject]
		public IPlayer player { get; set; }
		
		[Inject]
		public IShopItems shopItems { get; set; }
		
		[Inject]
		public DisplayItemSignal displayItem { get; set; }

		[Inject]
		public PlayerDataUpdatedSignal playerDataUpdated { get; set; }
		
		[Inject]
		public ShowAssistantSignal showAssistant { get; set; }
		
		[Inject]
		public IAssistant assistant { get; set; }
		
		[Inject]
		public HideAssistantSignal hideAssistant { get; set; }

		[Inject]
		public ItemBoughtSignal itemBought { get; set; }

		[Inject]
		public IGameEventMetricsManager metricsManager { get; set; }

		[Inject]
		public IPlayeraAchievementsManager apm { get; set;}

		[Inject]
		public SoundEffectSignal soundEffect { get; set; }

		[Inject]
		public NetworkingMessageSignal networkingMessageSignal { get; set; }

		[Inject]
		public OnBoughtStableSlotSignal boughtStableSignal { get; set; }

		[Inject("Networking")]
		public INetworking networking { get; set; }

		/// <summary>
		/// Starts listening to the purchase signal and the view's OK button; OnRemove must undo
		/// both subscriptions, or a destroyed mediator would still receive purchases.
		/// </summary>
		public override void OnRegister()
		{
			critterBuyItemSignal.AddListener(OnReceiveItem);
			view.clickOkBtn.AddListener(OnClickOk);
		}
		
		public override void OnRemove()
		{
			critterBuyItemSignal.RemoveListener(OnReceiveItem);
			view.clickOkBtn.RemoveListener(OnClickOk);
		}
		
		/// <summary>
		/// Index into whichever shopItems list matches item; set by OnReceiveItem and read later by
		/// the save callbacks, which read the field when they run, not when they were created.
		/// </summary>
		private int itemIndex;

		/// <summary>
		/// List price of the current shop item, saved before the confirmed price is written over it
		/// and put back after BuyItem.
		/// </summary>
		private float priceVal;
		/// <summary>
		/// Price confirmed in the view, lent to the shop item only for the duration of its BuyItem
		/// call.
		/// </summary>
		private int newPriceVal;

		/// <summary>
		/// Item category chosen in OnReceiveItem; OnClickOk, OnItemDisplay and CheckCurrencyUsed
		/// all switch on it, so it must be set before the OK click.
		/// </summary>
		private ITEM_TYPE item;

		/// <summary>
		/// Quantity confirmed in the view, used for BuyItem, the transaction record, the metrics
		/// and the stable-slot signal.
		/// </summary>
		private int _amount;
		
		/// <summary>
		/// Prepares the dialog for a new purchase, keeping the type and index that the OK handler
		/// and the assistant callbacks rely on.
		/// </summary>
		private void OnReceiveItem(float price, string currency, int idx, ITEM_TYPE itemType)
		{
			item 		= itemType;
			float extra = 0;

			// Only a stable slot passes a non-zero extra to the view: 100 here, 0 for every other
			// type.
			if(itemType == ITEM_TYPE.STABLE_SLOT)
			{
				extra = 100f;
			}

			view.init(price, currency, extra);
			
			itemIndex 	= idx;

			string itemName = string.Empty;
			
			// Each type reads its title from its own shopItems list at idx, so idx must be valid
			// for that list or the indexer fails; a type with no case leaves itemName empty.
			switch(itemType)
			{
				case ITEM_TYPE.COIN:
				{
					itemName = shopItems.coinItems[idx].title;
					break;
				}
				
				case ITEM_TYPE.CRITTER:
				{
					itemName = shopItems.critterEggItems[idx].title;
					break;
				}
				
				case ITEM_TYPE.ENERGY:
				{
					itemName = shopItems.energyItems[idx].title;
					break;
				}
				
				case ITEM_TYPE.FOOD:
				{
					itemName = shopItems.foodItems[idx].title;
					break;
				}
				
				case ITEM_TYPE.RUBY:
				{
					itemName = shopItems.gemItems[idx].title;
					break;
				}

				case ITEM_TYPE.STABLE_SLOT:
				{
					itemName = shopItems.stableSlotItems[idx].title;
					break;
				}
			}
			
			// The bracketed hex code colours the item name red and "[-]" ends the colour, so only
			// the name stands out in the prompt.
			view.message.text = "How many " + "[ff0000]"+itemName+ "[-]" + " will you purchase?";

		}


		/// <summary>
		/// Takes the final price and amount from the view and starts the purchase for the stored
		/// item type; a RUBY item has no handler here.
		/// </summary>
		private void OnClickOk(int price, int amount)
		{
			newPriceVal = price;
			_amount 	= amount;

			switch(item)
			{
				case ITEM_TYPE.COIN:
				{
					OnBuyCoinItem();
					break;
				}
				
				case ITEM_TYPE.CRITTER:
				{
					OnBuyCritterEggItem();
					break;
				}
				
				case ITEM_TYPE.ENERGY:
				{
					OnBuyEnergyItem();
					break;
				}
				
				case ITEM_TYPE.FOOD:
				{
					OnBuyFoodItem();
					break;
				}
				
				case ITEM_TYPE.RUBY:
				{
					break;
				}

				case ITEM_TYPE.STABLE_SLOT:
				{
					OnBuyStableSlotItem();
					break;
				}

			}

		}
		
		/// <summary>
		/// Buys critter eggs with the confirmed price; the same lend-price, buy, restore pattern is
		/// repeated by the coin, energy, food and stable-slot handlers.
		/// </summary>
		private void OnBuyCritterEggItem()
		{
			// Example: list price 50, confirmed price 40, amount 3. priceVal becomes 50, the item
			// is priced 40 for BuyItem, then set back to 50.
			priceVal 										= shopItems.critterEggItems[itemIndex].price;
			shopItems.critterEggItems[itemIndex].price = newPriceVal;
			// BuyItem returns the player after the purchase, or null when it is refused; the null
			// case leads to the not-enough-currency message below.
			IPlayer canBuy 									= shopItems.critterEggItems[itemIndex].BuyItem(player,_amount);
			shopItems.critterEggItems[itemIndex].price = priceVal;
			
			if(canBuy != null)
			{
				// The success work runs in the save callback, so for a registered player it waits
				// on networking, while a guest gets it at once.
				OnBoughtItemBackSave(delegate(string resultString, object storage)
				{
					player 									= canBuy;
					displayItem.Dispatch(shopItems.critterEggItems[itemIndex].iconName);
					soundEffect.Dispatch(SOUND_TYPES.SHOP_PURCHASE);
					assistant.DisplayItemEvent				+= OnItemDisplay;
					
					shopItems.critterEggItems[itemIndex].price = priceVal;					
					CheckCurrencyUsed(shopItems.critterEggItems[itemIndex].currencyUsed);
					// Only ruby purchases write a transaction record; with the numbers above it
					// stores priceVal times _amount, 50 * 3 = 150.
					if(shopItems.critterEggItems[itemIndex].currencyUsed.ToString() == "RUBY")
					{
						InsertTransactionRecord(shopItems.critterEggItems[itemIndex].itemName.ToString(),(priceVal*_amount).ToString(),_amount.ToString(),true);
						var itemId = shopItems.critterEggItems[itemIndex].itemName.ToString();
						SendToAnalytics(itemId,priceVal,_amount,"Critter");

					}
					else 
					{
						var itemId = shopItems.critterEggItems[itemIndex].itemName.ToString();
						SendToAnalytics(itemId,priceVal,_amount,"Critter");

						metricsManager.RegisterActionByUser(
							GAME_EVENTS.COINS_USED,
							shopItems.critterEggItems[itemIndex].itemName,
							_amount,
							string.Empty);

						metricsManager.RegisterActionByUser(
							GAME_EVENTS.PER_PLAYER_COINS_USED,
							player.playerName,
							_amount,
							shopItems.critterEggItems[itemIndex].itemName);	
					}
				});
			}
			else
			{						
				// The "exotictoken" egg is the only critter whose refusal speaks of rubies; every
				// other egg speaks of coins.
				if(shopItems.critterEggItems[itemIndex].itemName == "exotictoken")
				{
					showAssistant.Dispatch("You don't have enough rubies!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
				}
				else
				{
					showAssistant.Dispatch("You don't have enough coins!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
				}
				// OnHideAssistant removes itself and hides the assistant when the complaint is
				// dismissed.
				assistant.HideEvent						+= OnHideAssistant;
				
			}
			
			// Fires for success and refusal alike, and before the save callback assigns player.
			playerDataUpdated.Dispatch();
		}

		/// <summary>
		/// Saves the player: a registered player goes through UpdatePlayer or ForceUpdatePlayer,
		/// depending on whether caching is enabled, with the callback passed along; a guest is
		/// saved locally and the callback is invoked straight away with two nulls.
		/// </summary>
		private void OnBoughtItemBackSave(NetworkingStorageCallback.ResultHandler OnSaveComplete)
		{
			if(!Networking.staticIsGuest)
			{
				if(LoadMainContextNewCommand.IsCachingEnabled())
					networking.UpdatePlayer(player, OnSaveComplete);	
				else
					networking.ForceUpdatePlayer(player, OnSaveComplete);	
			}
			else
			{
				networking.UpdateGuestPlayer(player);
				// The callback may be null, so it is invoked only when present.
				if (OnSaveComplete != null)
				{
					OnSaveComplete.Invoke(null, null);
				}
			}
		}
		
		/// <summary>
		/// Buys a coin item; every success is treated as ruby spending, with a transaction record,
		/// coin metrics and an Omniata "Rubies Spent" event.
		/// </summary>
		private void OnBuyCoinItem()
		{
			priceVal 									= shopItems.coinItems[itemIndex].price;
			shopItems.coinItems[itemIndex].price 		= newPriceVal;
			IPlayer playerTemp 							= shopItems.coinItems[itemIndex].BuyItem(player,_amount);
			shopItems.coinItems[itemIndex].price 		= priceVal;
			if(playerTemp != null)
			{
				OnBoughtItemBackSave(delegate(string resultString, object storage)
				{
					player 									= playerTemp;
					assistant.DisplayItemEvent				+= OnItemDisplay;
					displayItem.Dispatch(shopItems.coinItems[itemIndex].iconName);
					shopItems.coinItems[itemIndex].price 		= priceVal;
					
					soundEffect.Dispatch(SOUND_TYPES.SHOP_PURCHASE);
					
					CheckCurrencyUsed(shopItems.coinItems[itemIndex].currencyUsed);


					print("RUBIES SPENT!");
					InsertTransactionRecord(shopItems.coinItems[itemIndex].itemName.ToString(),(priceVal * _amount).ToString(),_amount.ToString(), true);
					var itemId = shopItems.coinItems[itemIndex].itemName.ToString();
					SendToAnalytics(itemId,priceVal,_amount,"Wealth");

					metricsManager.RegisterActionByUser(
						GAME_EVENTS.COINS_USED,
						shopItems.coinItems[itemIndex].itemName,
						_amount,
						string.Empty);
												
					metricsManager.RegisterActionByUser(
						GAME_EVENTS.PER_PLAYER_COINS_USED,
						player.playerName,
						_amount,
						shopItems.coinItems[itemIndex].itemName);	

					// The tracked event carries the item name and the quantity as text, for
					// example "coinpack" and "3".
					Dictionary<string,string> data = new Dictionary<string, string>();
					data.Add("itemName", shopItems.coinItems[itemIndex].itemName);
					data.Add("itemQuantity", _amount.ToString());
					metricsManager.OmniataTrackEvent("Rubies Spent",data,player);


				});
			}
			else
			{						
				showAssistant.Dispatch("You don't have enough rubies!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
				assistant.HideEvent						+= OnHideAssistant;
			}
			
			playerDataUpdated.Dispatch();
		}
		
		/// <summary>
		/// Buys an energy item with rubies; CheckCurrencyUsed gets isEnergyRefill true, so only the
		/// ruby branch can apply.
		/// </summary>
		private void OnBuyEnergyItem()
		{
			priceVal 									= shopItems.energyItems[itemIndex].price;
			shopItems.energyItems[itemIndex].price 		= newPriceVal;
			IPlayer playerTemp 							= shopItems.energyItems[itemIndex].BuyItem(player,_amount);
			shopItems.energyItems[itemIndex].price 		= priceVal;
			if(playerTemp != null)
			{
				OnBoughtItemBackSave(delegate(string resultString, object storage)
				{
					player 									= playerTemp;
					assistant.DisplayItemEvent				+= OnItemDisplay;
					displayItem.Dispatch(shopItems.energyItems[itemIndex].iconName);
					soundEffect.Dispatch(SOUND_TYPES.SHOP_PURCHASE);
					shopItems.energyItems[itemIndex].price 		= priceVal;

					print ("BOUGHT RUBY ITEM");
					InsertTransactionRecord(shopItems.energyItems[itemIndex].itemName.ToString(),(priceVal * _amount).ToString(),_amount.ToString(), true);
					print ("BOUGHT " + shopItems.energyItems[itemIndex].itemName.ToString());
					var itemId = shopItems.energyItems[itemIndex].itemName.ToString();
					SendToAnalytics(itemId,priceVal,_amount,"Health");

					metricsManager.RegisterActionByUser(
						GAME_EVENTS.RUBY_USED,
						shopItems.energyItems[itemIndex].itemName,
						_amount,
						string.Empty);
												
					metricsManager.RegisterActionByUser(
						GAME_EVENTS.PER_PLAYER_RUBY_USED,
						player.playerName,
						_amount,
						shopItems.energyItems[itemIndex].itemName);	

					Dictionary<string,string> data = new Dictionary<string, string>();
					data.Add("itemName", shopItems.energyItems[itemIndex].itemName);
					data.Add("itemQuantity", _amount.ToString());
					metricsManager.OmniataTrackEvent("Rubies Spent",data,player);


					CheckCurrencyUsed(shopItems.energyItems[itemIndex].currencyUsed, true);
				});
			}
			else
			{						
				showAssistant.Dispatch("You don't have enough rubies!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
				assistant.HideEvent						+= OnHideAssistant;
			}
			
			playerDataUpdated.Dispatch();
		}

		
		/// <summary>
		/// Buys a food item; unlike the others it writes no transaction record.
		/// </summary>
		private void OnBuyFoodItem()
		{
			priceVal 									= shopItems.foodItems[itemIndex].price;
			shopItems.foodItems[itemIndex].price 		= newPriceVal;
			IPlayer playerTemp 							= shopItems.foodItems[itemIndex].BuyItem(player,_amount);
			shopItems.foodItems[itemIndex].price 		= priceVal;
			if(playerTemp != null)
			{
				OnBoughtItemBackSave(delegate(string resultString, object storage)
				{
					player 									= playerTemp;
					assistant.DisplayItemEvent				+= OnItemDisplay;
					displayItem.Dispatch(shopItems.foodItems[itemIndex].iconName);
					soundEffect.Dispatch(SOUND_TYPES.SHOP_PURCHASE);
					shopItems.foodItems[itemIndex].price 		= priceVal;

					var itemId = shopItems.foodItems[itemIndex].itemName.ToString();
					SendToAnalytics(itemId,priceVal,_amount,"Health");

					metricsManager.RegisterActionByUser(
						GAME_EVENTS.COINS_USED,
						shopItems.foodItems[itemIndex].itemName,
						shopItems.foodItems[itemIndex].price,
						string.Empty);
												
					metricsManager.RegisterActionByUser(
						GAME_EVENTS.PER_PLAYER_COINS_USED,
						player.playerName,
						_amount,
						shopItems.foodItems[itemIndex].itemName);	
				});
			}
			else
			{	
				// Three food names count as ruby items when the purchase is refused, so they get
				// the rubies message; any other food gets the coins message.
				if(shopItems.foodItems[itemIndex].itemName.Equals("Energy Refill") || shopItems.foodItems[itemIndex].itemName.Equals("elixir") || shopItems.foodItems[itemIndex].itemName.Equals("Energy Max Up") )
					showAssistant.Dispatch("You don't have enough rubies!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
				else
					showAssistant.Dispatch("You don't have enough coins!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
					
				assistant.HideEvent						+= OnHideAssistant;	
			}
			
			playerDataUpdated.Dispatch();
			
		}
		
		/// <summary>
		/// Finishes a gem purchase: shows the item, restores the list price, then starts a
		/// real-money purchase through Soomla when CorporateSettings is CAFE_BAZAAR, otherwise
		/// through Unibiller, using the item's cashItemitemId.
		/// </summary>
		private void ContinueOnBuyRubyItem()
		{
			assistant.DisplayItemEvent				+= OnItemDisplay;
			displayItem.Dispatch(shopItems.gemItems[itemIndex].iconName);
			
			soundEffect.Dispatch(SOUND_TYPES.SHOP_PURCHASE);
			
			shopItems.gemItems[itemIndex].price 		= priceVal;

			if(Networking.CorporateSettings == CORPORATE_SETTINGS.CAFE_BAZAAR)
			{
				Debug.Log("Soomla buying item: "+shopItems.gemItems[itemIndex].itemName+" with id: "+shopItems.gemItems[itemIndex].cashItemitemId);
				Soomla.Store.StoreInventory.BuyItem(shopItems.gemItems[itemIndex].cashItemitemId);
			}
			else
				Unibiller.initiatePurchase(shopItems.gemItems[itemIndex].cashItemitemId,string.Empty);
			
			metricsManager.RegisterActionByUser(
									GAME_EVENTS.MONEY_USED,
									shopItems.gemItems[itemIndex].itemName,
									shopItems.gemItems[itemIndex].price,
									string.Empty);
			
			CheckCurrencyUsed(shopItems.gemItems[itemIndex].currencyUsed);
		}


		/// <summary>
		/// Buys stable slots with rubies; the slot count reaches the rest of the game through
		/// boughtStableSignal once the thank-you message is shown.
		/// </summary>
		private void OnBuyStableSlotItem()
		{
			priceVal 									= shopItems.stableSlotItems[itemIndex].price;
			shopItems.stableSlotItems[itemIndex].price 	= newPriceVal;
			IPlayer playerTemp 							= shopItems.stableSlotItems[itemIndex].BuyItem(player,_amount);
			shopItems.stableSlotItems[itemIndex].price 	= priceVal;

			if(playerTemp != null)
			{
				OnBoughtItemBackSave(delegate(string resultString, object storage)
				{
					player 										= playerTemp;
					assistant.DisplayItemEvent					+= OnItemDisplay;
					displayItem.Dispatch(shopItems.stableSlotItems[itemIndex].iconName);
					soundEffect.Dispatch(SOUND_TYPES.SHOP_PURCHASE);
					shopItems.stableSlotItems[itemIndex].price 	= priceVal;
					
					print ("BOUGHT RUBY ITEM");
					InsertTransactionRecord(shopItems.stableSlotItems[itemIndex].itemName.ToString(),
						(priceVal * _amount).ToString(),_amount.ToString(), true);

					var itemId = shopItems.stableSlotItems[itemIndex].itemName.ToString();
					SendToAnalytics(itemId,priceVal,_amount,"Critter");

					metricsManager.RegisterActionByUser(
						GAME_EVENTS.RUBY_USED,
						shopItems.stableSlotItems[itemIndex].itemName,
						_amount,
						string.Empty);
					
					metricsManager.RegisterActionByUser(
						GAME_EVENTS.PER_PLAYER_RUBY_USED,
						player.playerName,
						_amount,
						shopItems.stableSlotItems[itemIndex].itemName);	

					CheckCurrencyUsed(shopItems.stableSlotItems[itemIndex].currencyUsed);
				});
			}
			else
			{						
				showAssistant.Dispatch("You don't have enough rubies!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
				assistant.HideEvent					+= OnHideAssistant;
			}
			
			playerDataUpdated.Dispatch();
		}


		#region Assistant Delegates
		/// <summary>
		/// Runs once the bought item has been displayed: it unsubscribes itself and subscribes the
		/// thank-you handler to HideEvent before the thank-you line is shown.
		/// </summary>
		private void OnItemDisplay()
		{
			assistant.DisplayItemEvent 					-= OnItemDisplay;
			assistant.HideEvent							+= OnThankYouForPurchasing;
			
			switch(item)
			{
				case ITEM_TYPE.COIN:
				{
					showAssistant.Dispatch("Thank you for purchasing " + shopItems.coinItems[itemIndex].title + ".", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
					break;
				}
				
				case ITEM_TYPE.CRITTER:
				{
					showAssistant.Dispatch("Thank you for purchasing " + shopItems.critterEggItems[itemIndex].title + ".", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
					break;
				}
				
				case ITEM_TYPE.ENERGY:
				{
					showAssistant.Dispatch("Thank you for purchasing " + shopItems.energyItems[itemIndex].title + ".", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
					break;
				}
				
				case ITEM_TYPE.FOOD:
				{
					showAssistant.Dispatch("Thank you for purchasing " + shopItems.foodItems[itemIndex].title + ".", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
					break;
				}
				
				case ITEM_TYPE.RUBY:
				{
					showAssistant.Dispatch("Thank you for purchasing " + shopItems.gemItems[itemIndex].title + ".", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
					break;
				}

				case ITEM_TYPE.STABLE_SLOT:
				{
					showAssistant.Dispatch("Thank you for purchasing " + shopItems.stableSlotItems[itemIndex].title + ".", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
					// Sends the bought quantity, so buying 2 slots dispatches 2.
					boughtStableSignal.Dispatch(_amount);
					break;
				}
			}
		}
		
		/// <summary>
		/// Ends the purchase: announces itemBought, then destroys the dialog; Unity's Destroy takes
		/// effect only after the current frame's update, so the hide dispatch after it still runs.
		/// </summary>
		private void OnThankYouForPurchasing()
		{
			assistant.HideEvent 						-= OnThankYouForPurchasing;
			
			itemBought.Dispatch();
			
			Destroy(this.gameObject);
			
			hideAssistant.Dispatch();
		}
		
		private void OnHideAssistant()
		{
			assistant.HideEvent 						-= OnHideAssistant;
			
			hideAssistant.Dispatch();
		}
		
		#endregion
		
		/// <summary>
		/// Turns a successful purchase into achievement progress, one step per call.
		/// </summary>
		private void CheckCurrencyUsed(ITEM_CURRENCY used, bool isEnergyRefill = false)
		{
			print(used);
			
			switch(used)
			{
				case ITEM_CURRENCY.RUBY:
				{
					
					// Example for a coin item bought with rubies: "coinpack" adds PURCHASE_COIN,
					// and because it is not "coinvault" the else below also adds BUY_USING_RUBY;
					// "coinvault" adds only PURCHASE_VAULT; a non-coin item adds only
					// BUY_USING_RUBY.
					if (item == ITEM_TYPE.COIN && shopItems.coinItems[itemIndex].itemName == "coinpack" && !isEnergyRefill)
						apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.PURCHASE_COIN, 1);
					
					if(item == ITEM_TYPE.COIN && shopItems.coinItems[itemIndex].itemName == "coinstack")
						apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.PURCHASE_BAG, 1);
					
					if(item == ITEM_TYPE.COIN && shopItems.coinItems[itemIndex].itemName == "coinrack")
						apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.PURCHASE_BARREL, 1);
					
					if(item == ITEM_TYPE.COIN && shopItems.coinItems[itemIndex].itemName == "coinvault")
						apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.PURCHASE_VAULT, 1);
					else
						apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.BUY_USING_RUBY, 1);
					
					break;
				}
				
				// Every coin-paid purchase counts toward BUY_USING_GOLD, whatever the item; any
				// other currency adds nothing.
				case ITEM_CURRENCY.COIN:
				{
					apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.BUY_USING_GOLD, 1);
					break;
				}
			}
		}


		/// <summary>
		/// Multiplies price by quantity into value, for example 50 * 3 = 150; each category branch
		/// is empty, so nothing is sent.
		/// </summary>
		public void SendToAnalytics(string itemId, float price, float quantity, string shopCategory)
		{
			float value = price * quantity;
			if(shopCategory == "Health")
			{
			}
			else if(shopCategory == "Wealth")
			{
			}
			else if(shopCategory == "Critter")
			{
			}
		}

/// <summary>
/// Writes one document per spending purchase to the App42 storage service, in the "Transactions"
/// collection of the "MONSTERS" database; when spent is false nothing is stored.
/// </summary>
public void InsertTransactionRecord(string itemName, string price, string quantity, bool spent) {
			ServiceAPI serviceAPI = new ServiceAPI("YOUR_APP42_API_KEY", "YOUR_APP42_SECRET_KEY");
			string callBackObj = string.Empty;
			NetworkingStorage networkingStorage = new NetworkingStorage (serviceAPI, callBackObj);
			StorageService storageService = serviceAPI.BuildStorageService();
			JSONClass j = new JSONClass();
			if (spent) {
				j.Add ("Player Name", player.playerName);
				j.Add ("Item Name", itemName);
				// int.Parse accepts only whole-number text, so a price string such as "12.5"
				// raises a FormatException here.
				j.Add ("Rubies Spent", int.Parse (price));
				j.Add ("Quantity", int.Parse(quantity));
				// The insert runs asynchronously; its outcome only reaches UnityCallBack, which
				// writes it to the App42 log.
				storageService.InsertJSONDocument ("MONSTERS", "Transactions", j, new UnityCallBack ());
			}
		}

		/// <summary>
		/// Receives the result of the App42 insert and writes it to the App42 log; it does not
		/// report back to the mediator.
		/// </summary>
		public class UnityCallBack : App42CallBack
		{
			#region App42CallBack implementation

			public void OnSuccess (System.Object response)
			{
				// The response is cast to Storage, so a response of another type throws an
				// InvalidCastException here.
				Storage storage = (Storage)response;
				IList<Storage.JSONDocument> jsonDocList = storage.GetJsonDocList();
				for (int i = 0; i < jsonDocList.Count; i++)
				{
					App42Log.Console("objectId is " + jsonDocList[i].GetDocId());
					App42Log.Console("Created At " + jsonDocList[i].GetCreatedAt());
				}
			}


			/// <summary>
			/// Failures are logged and dropped; the purchase itself has already been saved by then.
			/// </summary>
			public void OnException (System.Exception e)
			{
				App42Log.Console("Exception : "+e);
			}
			#endregion
		}
		


	}
}
