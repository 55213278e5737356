/*
 * Runs one shop window from opening to close. On registration it shows a preloader, hides the
 * surrounding UI, builds the item lists and hands them to the view. A category choice then starts
 * a coroutine that waits for the view to lay out that category's items before removing the
 * preloader. Ordinary items open a quantity window, while gem items go through an in-app purchase
 * whose result comes back on a signal; the result is saved for the player and ends in a
 * display-and-thank-you sequence that closes the window. itemIndex and isBuyingRuby carry the
 * pending gem purchase across these asynchronous steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.sequencer.api;
using Soomla.Store;

namespace zalsario
{
    public class ShopWindowMediator : Mediator
    {
        [Inject]
        public ShopWindowView view { get; set; }
        
        [Inject]
        public IShopItems shopItems{get;set;}
        
        [Inject]
		public SelectedShopItemSignal selectedItem{get;set;}
		
		[Inject]
		public IAssistant assistant{get;set;}

		[Inject]
		public ShowAssistantSignal showAssistantSignal { get; set; }

		[Inject]
		public ShowYesNoAssistantSignal showYesNoAssistant { get; set; }
		
		[Inject]
		public DisplayItemSignal displayItem { get; set; }
		
		[Inject]
		public HideAssistantSignal hideAssistant { get; set; }
		
		[Inject]
		public IPlayer player{get;set;}
        
        [Inject]
        public PlayerDataUpdatedSignal playerDataUpdated { get; set; }
        
        [Inject]
		public IGameSettingsModel gameSettings { get; set; }
		
        [Inject]
        public OpenWindowSignal openWindow{get;set;}

        [Inject]
        public EnableCritterSignal enablecritter { get; set; }
        
        [Inject]
        public OnShowScrollViewSignal showScrollView { get; set; }

        [Inject]
        public OnHideScrollViewSignal hideScrollView { get; set; }

        [Inject]
        public LoadBuyQuantityWindowSignal loadBuyQuantityWindow { get; set; }

        [Inject]
        public ShowCommonUISignal showCommonUISignal { get; set; }

        [Inject]
        public HideCommonUISignal hideCommonUISignal { get; set; }

        [Inject]
        public ItemBoughtSignal onItemBought { get; set; }

        [Inject]
        public RubyBuySignalSuccess rubyBuySignalSuccess { get; set; }

        [Inject]
        public LoadPreloaderSignal loadPreloader { get; set; }

        [Inject]
        public UnloadPreloaderSignal unLoadPreloader { get; set; }

        [Inject]
        public IUnibillConfig uniBillConfig { get; set; }

        [Inject]
        public SoundEffectSignal soundEffect{get;set;}

        [Inject]
        public NetworkingMessageSignal networkingMessageSignal { get; set; }

        /// <summary>
        /// Bound under the "Networking" name, so this receives that named binding rather than a
        /// default INetworking binding.
        /// </summary>
        [Inject("Networking")]
        public INetworking networking { get; set; }

        [Inject]
        public IGameEventMetricsManager metricsManager { get; set; }

        /// <summary>
        /// Index into shopItems.gemItems of the gem purchase in progress. Every later step of that
        /// purchase reads it again, so it must not change until the purchase ends.
        /// </summary>
        private int itemIndex;
		private IItems itemBought;
        /// <summary>
        /// Last category shown, kept so ReloadWindows can rebuild the lists and show the same
        /// category again.
        /// </summary>
        private SHOP_ITEMS currDisplay;
        /// <summary>
        /// True from the start of a gem purchase until it is cancelled or its result has been
        /// shown. While it is true, further gem taps are ignored, so itemIndex is not overwritten.
        /// </summary>
        private bool isBuyingRuby;

        /// <summary>
        /// Each listener added here has a matching removal in OnRemove. InitShopItems runs
        /// immediately, so the window is populated as soon as the mediator registers.
        /// </summary>
        public override void OnRegister()
        {
            view.rubyBuySignal.AddListener(OnBoughtRubyItem);
            view.closeWindowSignal.AddListener(OnCloseWindow);
            view.itemBuySignal.AddListener(OnBoughtItem);
            selectedItem.AddListener(OnShopSelectedItem);
            onItemBought.AddListener(ReloadWindows);
            rubyBuySignalSuccess.AddListener(OnBoughtRubyItemYesNo);

            InitShopItems();
        }

        public override void OnRemove()
        {
            view.rubyBuySignal.RemoveListener(OnBoughtRubyItem);
            view.closeWindowSignal.RemoveListener(OnCloseWindow);
            view.itemBuySignal.RemoveListener(OnBoughtItem);
            selectedItem.RemoveListener(OnShopSelectedItem);
            onItemBought.RemoveListener(ReloadWindows);
            rubyBuySignalSuccess.RemoveListener(OnBoughtRubyItemYesNo);
        }

		void InitShopItems()
        {
            // The preloader loaded here is unloaded at the end of each Display coroutine, which
            // pairs the two across a category change.
            loadPreloader.Dispatch("noText", PRELOADER_TYPE.PART_SCREEN);
            
			// The scroll view and common UI hidden here are shown again by OnCloseWindow, which
			// also dispatches openWindow with false.
			hideScrollView.Dispatch();
			hideCommonUISignal.Dispatch();
			// The model is initialised before the view reads it.
			shopItems.InitShopItems();
            view.InitShopItems(shopItems);
            
            openWindow.Dispatch(true);
        }

        /// <summary>
        /// force Update shop stocks.
        /// </summary>
        public void ReloadWindows()
        {
            // Called on ItemBoughtSignal. Rebuilding the lists picks up new stock, and
            // redisplaying currDisplay keeps the player on the same category.
            InitShopItems();

            OnShopSelectedItem(currDisplay);
            
        }

        IEnumerator ReloadWindowsInOrder()
        {
            // Same as ReloadWindows, but waits one frame between rebuilding and redisplaying.
            InitShopItems();            // wait 1 frame
            yield return null;
            OnShopSelectedItem(currDisplay); // 2nd function to display to make sure that UI doesnt stack
        }

        void OnShopSelectedItem(SHOP_ITEMS shopItem)
        {
            // Stored before the switch, so even a category with no case below is remembered for a
            // reload.
            currDisplay = shopItem;
            // Each case starts the matching Display coroutine; values with no case start nothing.
            switch(shopItem)
            {
                case SHOP_ITEMS.RUBY:
                    StartCoroutine(DisplayRubyItems());
                    break;
                case SHOP_ITEMS.CRITTER_EGG:
                    StartCoroutine(DisplayCritterEggItems());
                    break;
                case SHOP_ITEMS.COINS:
                    StartCoroutine(DisplayCoinItems());
                    break;
                case SHOP_ITEMS.FOOD:
                    StartCoroutine(DisplayFoodItems());
                    break;
                case SHOP_ITEMS.ENERGY:
                    StartCoroutine(DisplayEnergyItems());
                    break;
                case SHOP_ITEMS.HEALTH:
                    StartCoroutine(DisplayHealthItems());
                    break;
                case SHOP_ITEMS.WEALTH:
                    StartCoroutine(DisplayWealthItems());
                    break;
                case SHOP_ITEMS.CRITTER:
                    StartCoroutine(DisplayCritterItems());
                    break;
                case SHOP_ITEMS.CRUCIBLE:
                    StartCoroutine(DisplayStableSlotItems());
                    break;
            }
        }

        public IEnumerator DisplayHealthItems()
        {
            // Health shows energy and food items together. Like every Display coroutine, it waits
            // for view.MixedItems to finish before unloading the preloader, so the preloader
            // covers the whole layout.
            List<SHOP_ITEMS> shopList = new List<SHOP_ITEMS>()
            {
                SHOP_ITEMS.ENERGY,
                SHOP_ITEMS.FOOD
            };

            yield return StartCoroutine(view.MixedItems(shopList));

            unLoadPreloader.Dispatch();
        }

        public IEnumerator DisplayWealthItems()
        {
            // Wealth combines gems (RUBY) and coins in one list.
            List<SHOP_ITEMS> shopList = new List<SHOP_ITEMS>()
            {
                SHOP_ITEMS.RUBY,
                SHOP_ITEMS.COINS
            };

            yield return StartCoroutine(view.MixedItems(shopList));
            unLoadPreloader.Dispatch();
        }

        public IEnumerator DisplayCritterItems()
        {
            // Critter shows the same single CRITTER_EGG list as DisplayCritterEggItems.
            List<SHOP_ITEMS> shopList = new List<SHOP_ITEMS>()
            {
                SHOP_ITEMS.CRITTER_EGG
            };

            yield return StartCoroutine(view.MixedItems(shopList));
            unLoadPreloader.Dispatch();
        }

        public IEnumerator DisplayRubyItems()
        {
            List<SHOP_ITEMS> shopList = new List<SHOP_ITEMS>()
            {
                SHOP_ITEMS.RUBY
            };

            yield return StartCoroutine(view.MixedItems(shopList));
            unLoadPreloader.Dispatch();
        }

        public IEnumerator DisplayFoodItems()
        {
            List<SHOP_ITEMS> shopList = new List<SHOP_ITEMS>()
            {
                SHOP_ITEMS.FOOD
            };

            yield return StartCoroutine(view.MixedItems(shopList));
            unLoadPreloader.Dispatch();
        }

        public IEnumerator DisplayCritterEggItems()
        {
            List<SHOP_ITEMS> shopList = new List<SHOP_ITEMS>()
            {
                SHOP_ITEMS.CRITTER_EGG
            };

            yield return StartCoroutine(view.MixedItems(shopList));
            unLoadPreloader.Dispatch();
        }

        public IEnumerator DisplayEnergyItems()
        {
            List<SHOP_ITEMS> shopList = new List<SHOP_ITEMS>()
            {
                SHOP_ITEMS.ENERGY
            };

            yield return StartCoroutine(view.MixedItems(shopList));
            unLoadPreloader.Dispatch();
        }

        public IEnumerator DisplayCoinItems()
        {
            List<SHOP_ITEMS> shopList = new List<SHOP_ITEMS>()
            {
                SHOP_ITEMS.COINS
            };
            
            yield return StartCoroutine(view.MixedItems(shopList));
            unLoadPreloader.Dispatch();
        }


        public IEnumerator DisplayStableSlotItems()
        {
            List<SHOP_ITEMS> shopList = new List<SHOP_ITEMS>()
            {
                SHOP_ITEMS.CRUCIBLE
            };
            
            yield return StartCoroutine(view.MixedItems(shopList));
            unLoadPreloader.Dispatch();
        }

        public void OnBoughtRubyItem(int idx)
        {
            // Guests get the guest no-buy message instead of a purchase. The guest state is read
            // from the static Networking.staticIsGuest, not through the injected networking.
            if(!Networking.staticIsGuest)
                ContinueOnBoughtRubyItem(idx);
            else
            {
                networkingMessageSignal.Dispatch(ItemQuantityMediator.SHOP_MESSAGE_GUEST_NO_BUY, NETWORKING_MESSAGE_TYPE.OK, null);
            }            
        }

        void ContinueOnBoughtRubyItem(int idx)
        {
            Debug.Log("CBazaar check: isBuyingRuby: " + isBuyingRuby + "uniBillConfig.isInitialized: " + uniBillConfig.isInitialized);
            // A tap is acted on only when no gem purchase is pending and billing is initialised. A
            // tap during a pending purchase is dropped silently, while an uninitialised billing
            // config shows a connection message.
            if (!isBuyingRuby && uniBillConfig.isInitialized)
            {
                itemIndex = idx;
                loadPreloader.Dispatch("noText", PRELOADER_TYPE.PART_SCREEN);
                // One corporate setting buys through Soomla's StoreInventory and all others
                // through Unibiller, both using the item's cashItemitemId. The outcome arrives
                // later through RubyBuySignalSuccess into OnBoughtRubyItemYesNo.
                if(Networking.CorporateSettings == CORPORATE_SETTINGS.CAFE_BAZAAR)
                {
                    Debug.Log("Soomla buying item 2: " + shopItems.gemItems[itemIndex].itemName + " with id: " + shopItems.gemItems[itemIndex].cashItemitemId);
                    StoreInventory.BuyItem(shopItems.gemItems[idx].cashItemitemId);
                }
                else
                {
                    Unibiller.initiatePurchase(shopItems.gemItems[idx].cashItemitemId, string.Empty);
                }
                // Set after the purchase call, so the preloader and the flag stay up until
                // OnBoughtRubyItemYesNo or the save callback clears them.
                isBuyingRuby = true;
            }
            else if (!uniBillConfig.isInitialized)
            {
                Debug.Log("UNIBILL CONFIG: " + uniBillConfig.isInitialized);
                showAssistantSignal.Dispatch("Transaction Failed. Check your internet connection.", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
            }
        }

        public void OnBoughtItem(ITEM_TYPE itemType, int idx)
        {
            // Each type looks up its own list with idx, so idx must be valid for that list. The
            // quantity window gets the price, currency name, index and type; types with no case do
            // nothing here.
            switch(itemType)
            {
                case ITEM_TYPE.FOOD:
                    loadBuyQuantityWindow.Dispatch(shopItems.foodItems[idx].price, shopItems.foodItems[idx].currencyUsed.ToString(), idx, itemType);
                    break;
                case ITEM_TYPE.CRITTER:
                    loadBuyQuantityWindow.Dispatch(shopItems.critterEggItems[idx].price, shopItems.critterEggItems[idx].currencyUsed.ToString(), idx, itemType);
                    break;
                case ITEM_TYPE.ENERGY:
                    loadBuyQuantityWindow.Dispatch(shopItems.energyItems[idx].price, shopItems.energyItems[idx].currencyUsed.ToString(), idx, itemType);
                    break;
                case ITEM_TYPE.COIN:
                    loadBuyQuantityWindow.Dispatch(shopItems.coinItems[idx].price, shopItems.coinItems[idx].currencyUsed.ToString(), idx, itemType);
                    break;
                case ITEM_TYPE.STABLE_SLOT:
                    loadBuyQuantityWindow.Dispatch(shopItems.stableSlotItems[idx].price, shopItems.stableSlotItems[idx].currencyUsed.ToString(), idx, itemType);
                    break;
            }
        }
        
        
        public void OnBoughtRubyItemYesNo(bool accept, string action)
        {
            // accepted to buy item
            if (accept)
            {
                Debug.Log("RUBY BOUGHT!!");

                // Only the CASH case grants the item. For any other currency the switch does
                // nothing, and only playerDataUpdated is dispatched.
                switch (shopItems.gemItems[itemIndex].currencyUsed)
                {
                    case ITEM_CURRENCY.CASH:
                        {
                            // BuyItem returns the updated player, which replaces the injected one
                            // before it is saved and reported.
                            player = shopItems.gemItems[itemIndex].BuyItem(player, 1);
                            OnBoughtRubyItemBackSave();

                            metricsManager.RegisterActionByUser(GAME_EVENTS.MONEY_USED, shopItems.gemItems[itemIndex].itemName, 1);

                            metricsManager.OmniataTrackRevenue(shopItems.gemItems[itemIndex].itemName, shopItems.gemItems[itemIndex].cashItemPrice, player);

                            // Returns early so playerDataUpdated is not sent yet; the save
                            // callback sends it once the result has been stored.
                            return;
                        }
                }
            }
            else
            {
                // Cancel or failure ends the purchase: the preloader is removed and isBuyingRuby
                // is cleared so another gem can be tried.
                unLoadPreloader.Dispatch();
                isBuyingRuby = false;
                // Two corporate settings show a cancellation message; the others show a failure
                // message with the action text appended.
                if  (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                {
                    showAssistantSignal.Dispatch("Transaction Cancelled. Should you change your mind, just come back anytime.", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);

                }
                else
                {
                    showAssistantSignal.Dispatch("Transaction Failed. " + action, DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
                }
                

            }
            
            playerDataUpdated.Dispatch();
        }

        void OnBoughtRubyItemBackSave()
        {
            if(!Networking.staticIsGuest)
            {
                // Signed-in players are saved through UpdatePlayer when caching is enabled and
                // through ForceUpdatePlayer otherwise, with the finish step as the callback.
                if(LoadMainContextNewCommand.IsCachingEnabled())
                    networking.UpdatePlayer(player, OnBoughtRubyItemBackSaveFinished);
                else
                    networking.ForceUpdatePlayer(player, OnBoughtRubyItemBackSaveFinished);
            }
            else
            {
                // Guests are saved locally, and the finish step is called right away with null
                // arguments, which it does not read.
                networking.UpdateGuestPlayer(player);
                OnBoughtRubyItemBackSaveFinished(null, null);
            }
        }

        void OnBoughtRubyItemBackSaveFinished(string result, object data)
		{
           
            // One corporate setting waits two seconds before running the same display steps; all
            // others run them immediately.
            if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
            {
                StartCoroutine(DelayedDisplayItem());
            }
            else
            {
                unLoadPreloader.Dispatch();
                // The handler is attached just before displayItem is dispatched, so
                // OnRubyItemDisplay runs when the assistant raises DisplayItemEvent for this icon.
                assistant.DisplayItemEvent += OnRubyItemDisplay;
                displayItem.Dispatch(shopItems.gemItems[itemIndex].iconName);
                soundEffect.Dispatch(SOUND_TYPES.SHOP_PURCHASE);
                isBuyingRuby = false;
                playerDataUpdated.Dispatch();
            }
            


		}

        IEnumerator DelayedDisplayItem()
        {
            yield return new WaitForSeconds(2);
            unLoadPreloader.Dispatch();
            assistant.DisplayItemEvent += OnRubyItemDisplay;
            displayItem.Dispatch(shopItems.gemItems[itemIndex].iconName);
            soundEffect.Dispatch(SOUND_TYPES.SHOP_PURCHASE);
            isBuyingRuby = false;
            playerDataUpdated.Dispatch();

        }

        void ShowDisplayItem()
        {
            // Same display steps as the finish callback, without unloading the preloader or
            // dispatching playerDataUpdated.
            assistant.DisplayItemEvent += OnRubyItemDisplay;
            displayItem.Dispatch(shopItems.gemItems[itemIndex].iconName);
            soundEffect.Dispatch(SOUND_TYPES.SHOP_PURCHASE);
            isBuyingRuby = false;
        }

        void OnRubyItemDisplay()
        {
            // Unsubscribes first so each purchase handles the display event once, then waits for
            // the assistant's HideEvent to close the window after the thank-you message.
            assistant.DisplayItemEvent -= OnRubyItemDisplay;
            assistant.HideEvent += OnThankYouForPurchasing;
            showAssistantSignal.Dispatch("Thank you for purchasing " + shopItems.gemItems[itemIndex].title + ".", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.MERCHANT);
        }
        
        public void OnCloseWindow()
        {
            // Reverses InitShopItems: the window is marked closed and the critter, scroll view and
            // common UI return before the GameObject holding this mediator is destroyed.
            openWindow.Dispatch(false);
            
            enablecritter.Dispatch();
            
            showScrollView.Dispatch();
            
            showCommonUISignal.Dispatch();
            Destroy(this.gameObject);
        }
        
        void OnThankYouForPurchasing()
        {
            // One-shot as well: the hide handler is removed before the assistant is hidden and the
            // window closed.
            assistant.HideEvent -= OnThankYouForPurchasing;
            hideAssistant.Dispatch();
            OnCloseWindow();;
        }
   }
}
