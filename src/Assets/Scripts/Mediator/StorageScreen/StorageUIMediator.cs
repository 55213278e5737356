/*
 * Runs the storage (stash) screen. OnRegister connects the view's click signals and several global
 * signals to handlers here, and OnRemove removes the same listeners. Most actions run as dialog
 * chains: a handler subscribes to an assistant event (HideEvent, HideYesNoEvent or
 * DisplayItemEvent) and then dispatches a dialog signal. The subscribed method removes itself when
 * it fires and moves on to the next step. Under the TELNOTIX setting, a tutorial moves
 * view.storageTutorialState through START, CONSUMABLES_TAB, INFO_BUT and ASPARAGUS_DESC, and
 * ClickedItemForTutorial picks the next step from that state. Using or buying an item replaces the
 * injected player with the object the item call returns.
 */
using strange.extensions.mediation.impl;

using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using AssemblyCSharp;

namespace zalsario
{
	/// <summary>
	/// Strange IoC mediator: the [Inject] properties are filled by the injector before OnRegister
	/// runs, so they can be used there but not in the constructor.
	/// </summary>
	public class StorageUIMediator : Mediator
	{
		[Inject] public IPlayer						player { get; set; }
		[Inject] public StorageUIView				view { get; set; }
		[Inject] public ShowAssistantSignal			showAssistantSignal { get; set; }
		[Inject] public ShowYesNoAssistantSignal	showYesNoAssistant { get; set; }
		[Inject] public HideAssistantSignal			hideAssistant { get; set; }
		[Inject] public IAssistant					assistant { get; set; }
		[Inject] public DisplayItemSignal			displayItem { get; set; }
		[Inject] public LoadShopWindowSignal		loadShopWindow { get; set; }
		[Inject] public IShopItems					shopItems { get; set; }
		[Inject] public EnterSceneTransitionSignal	enterSceneTransition { get; set; }
		[Inject] public EnterABSceneTransitionSignal enterABSceneTransitionSignal { get; set; }

		[Inject] public PlayerDataUpdatedSignal		playerUpdated { get; set; }
		[Inject] public BackButtonCommonSignal		commonUIBackButtonClick { get; set; }
		[Inject] public LoadCritterProfileWindowSignal loadCritterProfile { get; set; }
		[Inject] public UnloadCritterProfileWindowSignal unloadCritterProfile { get; set; }

		[Inject] public IGameEventMetricsManager	metricsManager { get; set; }
		[Inject] public IPlayeraAchievementsManager	apm { get; set; }
		[Inject] public UpdateGameSettingsSignal	updateGameSettings { get; set; }
		[Inject] public IGameSettingsModel			gameSettings { get; set; }

		[Inject] public UpdateScrollNotifSignal		updateNotification { get; set; }

		/// <summary>
		/// Uses the "Networking" named binding, not the default INetworking binding.
		/// </summary>
		[Inject ("Networking")] public INetworking		networking { get; set; }
		[Inject] public SoundEffectSignal				soundEffect { get; set; }

		[Inject] public LoadBuyQuantityWindowSignal loadBuyQuantityWindow { get; set; }
		[Inject] public OnBoughtStableSlotSignal	boughtStableSignal { get; set; }

		[Inject] public RefreshStorageSignal		refreshStorageSignal { get; set; }

		[Inject] public CoverCommonUISignal		coverCommonUISignal { get; set; }
		[Inject] public HideApTimerSignal			hideApTimerSignal { get; set; }

		public UICenterOnChild itemsCenterScript;

		/// <summary>
		/// Holds the reward popup that is currently shown. GiveAsparagusForTutorial and GiveReward
		/// each assign it. ExplainConsumables and CleanUpAfterTutorial destroy it once the popup's
		/// animation ends.
		/// </summary>
		private UnityEngine.GameObject		itemResultDisplay;

		public StorageUIMediator()
		{
		}

		/// <summary>
		/// Any listener added here needs a matching RemoveListener in OnRemove. Otherwise the
		/// handler stays attached after this mediator is removed.
		/// </summary>
		public override void OnRegister()
		{
			commonUIBackButtonClick.AddListener(OnCommonUIBackButton);
			view.clickCritterSignal.AddListener(OnClickCritter);
			view.clickEmptySlotSignal.AddListener(OnClickEmptySlot);
			view.clickLockedSlotSignal.AddListener(OnClickedLockedSlot);
			view.clickFoodItemSignal.AddListener(OnClickFood);
			view.clickEnergySignal.AddListener(OnClickEnergy);

			// StartCoroutine runs init only up to its first yield. The calls below can therefore
			// run before the view has finished initialising.
			StartCoroutine(view.init(player));

			updateGameSettings.AddListener(OnUpdateGameSettings);

			// Applies the current game settings straight away instead of waiting for the next
			// UpdateGameSettingsSignal.
			OnFinishedLoadingContexts();
			shopItems.InitShopItems();

			boughtStableSignal.AddListener(AddItemSlot);
			refreshStorageSignal.AddListener(RefreshStorage);

			view.clickedForTutorialSignal.AddListener(ClickedItemForTutorial);

			// The tutorial starts when the saved flag is missing or false. GiveReward sets the
			// flag to true, so a finished tutorial does not start again.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				if (ObscuredPrefs.HasKey("isStorageTutorialFinished"))
				{
					if (!ObscuredPrefs.GetBool("isStorageTutorialFinished"))
					{
						StartStorageTutorial();
					}
				}
				else
				{
					StartStorageTutorial();
				}
			}
		}

		public override void OnRemove()
		{
			commonUIBackButtonClick.RemoveListener(OnCommonUIBackButton);
			view.clickCritterSignal.RemoveListener(OnClickCritter);
			view.clickEmptySlotSignal.RemoveListener(OnClickEmptySlot);
			view.clickLockedSlotSignal.RemoveListener(OnClickedLockedSlot);
			view.clickFoodItemSignal.RemoveListener(OnClickFood);
			view.clickEnergySignal.RemoveListener(OnClickEnergy);

			updateGameSettings.RemoveListener(OnUpdateGameSettings);

			boughtStableSignal.RemoveListener(AddItemSlot);
			refreshStorageSignal.RemoveListener(RefreshStorage);

			view.clickedForTutorialSignal.RemoveListener(ClickedItemForTutorial);
		}

		private void OnFinishedLoadingContexts()
		{
			view.OnUpdateGameSettings(gameSettings);
		}

		private void RefreshStorage()
		{
			view.RefreshStorageUI();
		}

		/// <summary>
		/// Precondition: the scene must hold an object named "AP Timer" with an APTimerView.
		/// GameObject.Find returns null otherwise, and the GetComponent call then throws.
		/// </summary>
		private void StartStorageTutorial()
		{
			coverCommonUISignal.Dispatch(true);
			UnityEngine.GameObject.Find("AP Timer").GetComponent<APTimerView>().CoverAPTimer(true);
			view.storageTutorialState = STORAGE_TUTORIAL_STATE.START;
			// The subscription comes before the dispatch, so closing this dialog triggers
			// GiveAsparagusForTutorial.
			assistant.HideEvent += new OnHideEvent(GiveAsparagusForTutorial);
			showAssistantSignal.Dispatch("This is your STASH, a place where you keep your precious items. Here, grab this Asparagus.", DIALOGUE_TYPE.NORMAL, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
		}

		private void GiveAsparagusForTutorial()
		{
			// A newly created delegate still removes the earlier subscription, because delegates
			// compare equal by target and method. Without this line the step would run again the
			// next time any dialog hides.
			assistant.HideEvent -= new OnHideEvent(GiveAsparagusForTutorial);
			hideAssistant.Dispatch();


			// Adds the item to the player's storage before the popup shows it, so the consumables
			// grid has an entry to display later.
			player.AddItem("food", "0", "1");
			itemResultDisplay = UnityEngine.GameObject.Instantiate(view.goDisplayItem) as UnityEngine.GameObject;
			// The popup is parented to this mediator's parent, so it appears in the same UI
			// hierarchy as the storage screen.
			itemResultDisplay.transform.parent = transform.parent;
			ItemResult itemResult = itemResultDisplay.GetComponent<ItemResult>();
			itemResult.itemSprite.spriteName = "asparagus";
			// The next step waits for the popup's animation to end, not for a dialog to hide.
			itemResult.animationEnd.OnAnimEnd += ExplainConsumables;
		}

		private void ExplainConsumables()
		{
			// Unity's bool conversion is false for null and for destroyed objects, so Destroy runs
			// only while a popup still exists.
			if(itemResultDisplay)
			{
				UnityEngine.GameObject.Destroy(itemResultDisplay);
			}

			assistant.HideEvent += new OnHideEvent(HighlightConsumablesTab);
			showAssistantSignal.Dispatch("Your stash filters your newly acquired items. To view your Asparagus, Tap the CONSUMABLES button", DIALOGUE_TYPE.NORMAL, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
		}

		/// <summary>
		/// Setting CONSUMABLES_TAB routes the next clickedForTutorialSignal to the first case of
		/// ClickedItemForTutorial.
		/// </summary>
		private void HighlightConsumablesTab()
		{
			view.storageTutorialState = STORAGE_TUTORIAL_STATE.CONSUMABLES_TAB;

			assistant.HideEvent -= new OnHideEvent(HighlightConsumablesTab);
			hideAssistant.Dispatch();

			view.SetGridCoverState(true);
			view.HighlightGameObject("consumables");
		}

		/// <summary>
		/// Runs when the dialog opened in the CONSUMABLES_TAB case hides. It sets INFO_BUT so the
		/// following tutorial click goes to the second case.
		/// </summary>
		private void HighlightInfoButton()
		{
			view.storageTutorialState = STORAGE_TUTORIAL_STATE.INFO_BUT;

			assistant.HideEvent -= new OnHideEvent(HighlightInfoButton);
			hideAssistant.Dispatch();

			view.SetGridCoverState(true);
			view.HighlightGameObject("info");
		}

		/// <summary>
		/// Unlike the other steps, this one neither hides the assistant nor changes the grid cover;
		/// its caller in ClickedItemForTutorial does that.
		/// </summary>
		private void HighlightAsparagus()
		{
			view.storageTutorialState = STORAGE_TUTORIAL_STATE.ASPARAGUS_DESC;

			view.HighlightGameObject("asp_desc");
		}

		/// <summary>
		/// Closes the "details" dialog, then opens the final one, with GiveReward chained to its
		/// hide.
		/// </summary>
		private void Congratulate()
		{
			assistant.HideEvent -= new OnHideEvent(Congratulate);

			hideAssistant.Dispatch();

			assistant.HideEvent += new OnHideEvent(GiveReward);
			showAssistantSignal.Dispatch("Congratulations for finishing the Stash tutorial! Here's your reward.", DIALOGUE_TYPE.NORMAL, ASSISTANT_POSITION.RIGHT, ASSISTANT_NPC.AVA);
		}

		private void GiveReward()
		{
			// The flag is saved before the gem reward is granted.
			ObscuredPrefs.SetBool("isStorageTutorialFinished", true);
			assistant.HideEvent -= new OnHideEvent(GiveReward);
			hideAssistant.Dispatch();
			player.IncreaseGems(10);

			itemResultDisplay = UnityEngine.GameObject.Instantiate(view.goDisplayItem) as UnityEngine.GameObject;
			itemResultDisplay.transform.parent = transform.parent;

			ItemResult itemResult = itemResultDisplay.GetComponent<ItemResult>();
			itemResult.animationEnd.OnAnimEnd += CleanUpAfterTutorial;
			itemResult.itemSprite.spriteName = "ico_ruby";
		}

		private void CleanUpAfterTutorial()
		{
			// Same guarded cleanup as ExplainConsumables. It then uncovers the AP timer and leaves
			// for the "stable" scene.
			if(itemResultDisplay)
			{
				UnityEngine.GameObject.Destroy(itemResultDisplay);
			}
			UnityEngine.GameObject.Find("AP Timer").GetComponent<APTimerView>().CoverAPTimer(false);
			enterSceneTransition.Dispatch("stable", false);
		}

		/// <summary>
		/// Only CONSUMABLES_TAB and INFO_BUT are handled. In START or ASPARAGUS_DESC the switch
		/// matches no case, so tutorial clicks in those states do nothing.
		/// </summary>
		private void ClickedItemForTutorial()
		{
			switch (view.storageTutorialState)
			{
				case STORAGE_TUTORIAL_STATE.CONSUMABLES_TAB:
				{
					// The grid cover comes off here so the consumables grid can be seen while this
					// dialog is up.
					assistant.HideEvent += new OnHideEvent(HighlightInfoButton);
					view.SetGridCoverState(false);
					showAssistantSignal.Dispatch("There it is! You can view your asparagus details by clicking the INFO button.", DIALOGUE_TYPE.NORMAL, ASSISTANT_POSITION.RIGHT, ASSISTANT_NPC.AVA);
				}
				break;

				case STORAGE_TUTORIAL_STATE.INFO_BUT:
				{
					assistant.HideEvent += new OnHideEvent(Congratulate);
					// The assistant is looked up by its instantiated clone name. If it is not
					// found, the alpha change is skipped and the rest of the step still runs.
					UnityEngine.GameObject assistantGO = UnityEngine.GameObject.Find("ui_assistant_ngui(Clone)");
					if (assistantGO)
					{
						// Drops the assistant's cover sprite to alpha 0.05, which makes it nearly
						// transparent.
						assistantGO.GetComponent<AssistantView>().cover.GetComponent<UISprite>().alpha = 0.05f;
					}
					view.SetGridCoverState(true);
					// Moves the state to ASPARAGUS_DESC, so any further tutorial click is ignored
					// by the switch.
					HighlightAsparagus();
					showAssistantSignal.Dispatch("All item details are located at the back of your item.", DIALOGUE_TYPE.NORMAL, ASSISTANT_POSITION.RIGHT, ASSISTANT_NPC.AVA);
				}
				break;
			}
		}

		/// <summary>
		/// The prompt text depends on the corporate setting. LANTEVIA and LANTEVIA_DEMO say
		/// "creature", TELNOTIX says "animonster", and every other setting says "critter".
		/// </summary>
		private void OnClickEmptySlot()
		{
			assistant.HideYesNoEvent += new OnHideEventWithYesNo(OnSelectItemEmptyYesNo);
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				showYesNoAssistant.Dispatch("No creature available for this slot. Want to buy a token for a chance to get a rare creature?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
			}
			else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				showYesNoAssistant.Dispatch("No animonster available for this slot. Want to buy a token for a chance to get a rare animonster?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
			}
			else
			{
				showYesNoAssistant.Dispatch("No critter available for this slot. Want to buy a token for a chance to get a rare critter?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);	
			}
		}

		/// <summary>
		/// Yes goes to the "shop" scene; no only closes the dialog. In both cases the handler
		/// removes itself first.
		/// </summary>
		private void OnSelectItemEmptyYesNo(bool accept)
		{
			assistant.HideYesNoEvent -= new OnHideEventWithYesNo(OnSelectItemEmptyYesNo);
			if (accept)
			{
				enterSceneTransition.Dispatch("shop", false);
				hideAssistant.Dispatch();
			}
			else
			{
				hideAssistant.Dispatch();
				UnityEngine.Debug.Log("Will Not Go To Shop");
			}
		}
		
		
		/// <summary>
		/// Opens the buy-quantity window with the price and currency of the first entry in
		/// shopItems.stableSlotItems. That list needs at least one entry, and the entry must be a
		/// StableSlotItem, because the "as" cast yields null otherwise and reading price then
		/// throws.
		/// </summary>
		private void OnClickedLockedSlot()
		{
			StableSlotItem item = shopItems.GetStableSlotItemByName("stableslot");
			string currencyString = item.currencyUsed.ToString();

			if(item.currencyUsed == ITEM_CURRENCY.COIN)
			{
				if(item.GetPrice(player) > 1)
				{
					currencyString = "coins";
				}
			}
			else if(item.currencyUsed == ITEM_CURRENCY.RUBY)
			{
				if(item.GetPrice(player) > 1)
				{
					currencyString = "ruby";
				}
			}

			loadBuyQuantityWindow.Dispatch((shopItems.stableSlotItems[0] as StableSlotItem).price, shopItems.stableSlotItems[0].currencyUsed.ToString(), 0, ITEM_TYPE.STABLE_SLOT);
		}

		/// <summary>
		/// BuyItem returns the updated player on success or null on failure. Success replaces
		/// player and chains OnBuyStableSlot to the item display. Failure opens the currency
		/// prompt. PlayerDataUpdatedSignal is dispatched after an accepted choice either way.
		/// </summary>
		public void OnSelectItemLockedYesNo(bool accept)
		{
			UnityEngine.Debug.Log("OnSelectItemLockedYesNo " + accept);
			// Removing by method group matches the subscription just as a newly created delegate
			// would.
			assistant.HideYesNoEvent -= OnSelectItemLockedYesNo;
			if (accept)
			{
				StableSlotItem item = shopItems.GetStableSlotItemByName("stableslot");
				IPlayer tempPlayer = item.BuyItem(player, 1);
				UnityEngine.Debug.Log(tempPlayer);
				if (tempPlayer != null)
				{
					player = tempPlayer;
					assistant.DisplayItemEvent += OnBuyStableSlot;
					displayItem.Dispatch(item.iconName);
					soundEffect.Dispatch(SOUND_TYPES.SHOP_PURCHASE);
				}
				else
				{
					StartCoroutine(NotEnoughCurrency(item.currencyUsed));
				}
				
				playerUpdated.Dispatch();
			}
			else
			{
				hideAssistant.Dispatch();
				UnityEngine.Debug.Log("Will Not Go To Shop");
			}
		}
		
		/// <summary>
		/// Waits one frame before opening the follow-up yes/no dialog. Currencies other than COIN
		/// and RUBY show nothing.
		/// </summary>
		public IEnumerator NotEnoughCurrency(ITEM_CURRENCY currency)
		{
			yield return null;
			
			switch (currency)
			{
				case ITEM_CURRENCY.COIN:
				showYesNoAssistant.Dispatch("It seems you're a little broke, do you want to buy more coins?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
				assistant.HideYesNoEvent += OnCoinsYesNo;
				break;
				
				case ITEM_CURRENCY.RUBY:
				showYesNoAssistant.Dispatch("You don't have enough Rubies. Do you want to purchase more?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
				assistant.HideYesNoEvent += OnRubiesYesNo;
				break;
			}
			
			yield break;
		}
		
		/// <summary>
		/// Shows the thank-you message with the stable slot's title and records two metrics under
		/// "Stable Slot": RUBY_USED with value 0, and PER_PLAYER_RUBY_USED with value 1 for this
		/// player.
		/// </summary>
		public void OnBuyStableSlot()
		{
			UnityEngine.Debug.Log("BOUGHT STABLE SLOT");
			assistant.DisplayItemEvent -= OnBuyStableSlot;
			StableSlotItem item = shopItems.GetStableSlotItemByName("stableslot");
			showAssistantSignal.Dispatch("Thank you for purchasing " + item.title + ".", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			metricsManager.RegisterActionByUser(GAME_EVENTS.RUBY_USED, "Stable Slot", 0, string.Empty);
			metricsManager.RegisterActionByUser(GAME_EVENTS.PER_PLAYER_RUBY_USED, player.playerName, 1, "Stable Slot");
		}

        /// <summary>
        /// view.lockedSlots is used as a three-entry queue. Each pass turns the first locked slot
        /// into an empty slot, shifts the others down, and appends a new locked slot one unit to
        /// the right of the one before it. For example, with [A,B,C] and quantity 2: pass one
        /// empties A and gives [B,C,N1], with N1.x = C.x+1. Pass two empties B and gives [C,N1,N2],
        /// with N2.x = N1.x+1. A quantity of zero or less only repositions the grid.
        /// </summary>
        public void AddItemSlot(int quantity)
        {
            for (int i = 0; i < quantity; i++)
            {
                view.lockedSlots[0].GetComponent<StorageCritterItem>().InitCritterItem(BUTTON_TYPE.EMPTY_SLOT, view);
                view.lockedSlots[0] = view.lockedSlots[1];
                view.lockedSlots[1] = view.lockedSlots[2];
                UnityEngine.GameObject go = UnityEngine.GameObject.Instantiate(view.critterItemGO) as UnityEngine.GameObject;
                go.GetComponent<StorageCritterItem>().InitCritterItem(BUTTON_TYPE.LOCKED_SLOT, view);
                view.lockedSlots[2] = go;
                go.transform.parent = view.grids[view.activeTab].transform;
                go.transform.localScale = UnityEngine.Vector3.one;
                UnityEngine.Vector3 temp = view.lockedSlots[1].transform.localPosition;
                go.transform.localPosition = new UnityEngine.Vector3(temp.x + 1, temp.y, temp.z);
            }
            // The first reset and reposition lay out the grid with the new slots. After
            // contentPivot is set to Right, the second pass aligns the content to its right edge,
            // where the new locked slots were added.
            view.gridsPanel.ResetPosition();
            view.grids[view.activeTab].GetComponent<UIGrid>().Reposition();

            view.gridsPanel.contentPivot = UIWidget.Pivot.Right;
            view.gridsPanel.ResetPosition();
            view.grids[view.activeTab].GetComponent<UIGrid>().Reposition();
        }

		/// <summary>
		/// Yes opens the shop window on the coins list; both answers close the dialog.
		/// </summary>
		public void OnCoinsYesNo(bool accept)
		{
			assistant.HideYesNoEvent -= OnCoinsYesNo;
			if (accept)
			{
				loadShopWindow.Dispatch(SHOP_ITEMS.COINS);
				hideAssistant.Dispatch();
			}
			else
			{
				hideAssistant.Dispatch();
			}
		}
		
		/// <summary>
		/// Same as OnCoinsYesNo, but the shop window opens on the ruby list.
		/// </summary>
		public void OnRubiesYesNo(bool accept)
		{
			assistant.HideYesNoEvent -= OnRubiesYesNo;
			if (accept)
			{
				loadShopWindow.Dispatch(SHOP_ITEMS.RUBY);
				hideAssistant.Dispatch();
			}
			else
			{
				hideAssistant.Dispatch();
			}
		}

		/// <summary>
		/// The lambda is first declared as null so its body can refer to itself and unsubscribe.
		/// Under TELNOTIX and MIRIZO, both food and medicine lead to the "feed" scene. Under other
		/// settings, food goes there but medicine is applied right here. A prompt appears only
		/// while player.actionPoints &gt; 0, and any other itemType does nothing.
		/// </summary>
		private void OnClickFood(IItems item)
		{
			OnHideEventWithYesNo OnClickFoodYesNo = null;
			OnClickFoodYesNo = (bool accept) =>
			{
				assistant.HideYesNoEvent -= OnClickFoodYesNo;
				if (accept)
				{
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					{
						switch (item.itemType)
						{
							case "food":
							case "medicine":
							hideAssistant.Dispatch();
							enterSceneTransition.Dispatch("feed", false);
							break;
						}
					}
					else
					{
						switch (item.itemType)
						{
							case "food":
							hideAssistant.Dispatch();
							enterSceneTransition.Dispatch("feed", false);
							break;

							case "medicine":
                            // Subscribing before the display dispatch makes OnDisplayMedicineItem
                            // show the "Cured" message once the plate popup appears.
                            assistant.DisplayItemEvent += OnDisplayMedicineItem;
                            displayItem.Dispatch("empty-plate");
							// The item is resolved by name, then by id. The player returned by
							// UseItemOnCritter replaces the current one before the update signal
							// fires.
							player = FoodLookup.GetFoodInfoById(FoodLookup.GetFoodIdByName(item.itemName)).UseItemOnCritter(player);
							playerUpdated.Dispatch();
							StartCoroutine(view.FillMisc());
							hideAssistant.Dispatch();
							// Achievement progress is recorded only when the manager was injected
							// and the network is connected.
							if (apm != null && networking.isConnected)
							{
								apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.CURE_CRITTER, 1);
							}
							break;
						}
					}
				}
				else
				{
					hideAssistant.Dispatch();
				}
			};

		
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				switch (item.itemType)
				{
					case "food":
					case "medicine":
					if (player.actionPoints > 0)
					{
						assistant.HideYesNoEvent += OnClickFoodYesNo;
						showYesNoAssistant.Dispatch("Do you want to feed " + player.critters[player.activeCritterIndex].name + "?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
					}
					else
					{
						showAssistantSignal.Dispatch("You do not have energy to do that.", DIALOGUE_TYPE.SURPRISED, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
					}
					break;
				}
			}
			else
			{
				switch (item.itemType)
				{
					case "food":
					if (player.actionPoints > 0)
					{
						assistant.HideYesNoEvent += OnClickFoodYesNo;
						showYesNoAssistant.Dispatch("Do you want to feed " + player.critters[player.activeCritterIndex].name + "?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
					}
					else
					{
						showAssistantSignal.Dispatch("You do not have energy to do that.", DIALOGUE_TYPE.SURPRISED, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
					}
					break;

					case "medicine":
					if (player.actionPoints > 0)
					{
						assistant.HideYesNoEvent += OnClickFoodYesNo;
						showYesNoAssistant.Dispatch("Do you want to use " + item.title + " on " + player.critters[player.activeCritterIndex].name + "?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
					}
					else
					{
						showAssistantSignal.Dispatch("You do not have energy to do that.", DIALOGUE_TYPE.SURPRISED, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Shows the "fed" message, then chains OnHideAfterFeeding to the next dialog hide.
		/// </summary>
		private void OnDisplayFeedItem()
		{
			showAssistantSignal.Dispatch(player.critters[player.activeCritterIndex].name + " has been Fed.", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			assistant.DisplayItemEvent -= OnDisplayFeedItem;
			assistant.HideEvent += OnHideAfterFeeding;
		}

		private void OnDisplayMedicineItem()
		{
			showAssistantSignal.Dispatch(player.critters[player.activeCritterIndex].name + " has been Cured.", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			assistant.DisplayItemEvent -= OnDisplayMedicineItem;
			assistant.HideEvent += OnHideAfterFeeding;
		}

		/// <summary>
		/// Removes itself and closes the assistant after the fed or cured message.
		/// </summary>
		public void OnHideAfterFeeding()
		{
			assistant.HideEvent -= OnHideAfterFeeding;
			hideAssistant.Dispatch();
		}

		/// <summary>
		/// A non-guest player is saved over the network: UpdatePlayer when caching is enabled,
		/// ForceUpdatePlayer otherwise. A guest is stored via UpdateGuestPlayer, and the callback
		/// is called at once with (null, null).
		/// </summary>
		private void OnUseItemBackSave(NetworkingStorageCallback.ResultHandler OnSaveComplete)
		{
			if (!Networking.staticIsGuest)
            {
				if (LoadMainContextNewCommand.IsCachingEnabled())
				{
					networking.UpdatePlayer(player, OnSaveComplete);
				}
				else
				{
					networking.ForceUpdatePlayer(player, OnSaveComplete);
				}
			}
			else
			{
				networking.UpdateGuestPlayer(player);
				OnSaveComplete(null, null);
			}
		}

		/// <summary>
		/// Energy Refill always asks for confirmation. Any other energy item asks only when
		/// player.maxAPBonusSecsRemaining &lt;= 0. For example, 120 seconds left shows "already
		/// active", while 0 shows the prompt.
		/// </summary>
		private void OnClickEnergy(IItems item)
		{
			OnHideEventWithYesNo OnClickEnergyYesNo = null;
			OnClickEnergyYesNo = (bool accept) =>
			{
				assistant.HideYesNoEvent -= OnClickEnergyYesNo;
				if (accept)
				{
					// The player returned by UseItemOnPlayer replaces the current one before the
					// save.
					player = EnergyItemLookup.GetEnergyItemById(EnergyItemLookup.GetEnergyItemIdByName(item.itemName)).UseItemOnPlayer(player);
					displayItem.Dispatch(("" + item.iconName));
					// Every later UI update waits for the save callback, which guests receive
					// right away.
					OnUseItemBackSave((result, storage) =>
						{
							playerUpdated.Dispatch();
							player.SetDoneReadingEnergy(false);
							updateNotification.Dispatch();
							StartCoroutine(view.FillMisc());
							hideAssistant.Dispatch();
							apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.ENERGY_REFILL, 1);
							// The display-event handler is chosen by item name: "Energy Refill"
							// gives the energy message, "Energy Max Up" the max-energy message,
							// and any other name the bravery message.
							if (item.itemName == "Energy Refill")
							{
								assistant.DisplayItemEvent += OnDisplayEnergyItem;
							}
							else
							{
								if (item.itemName == "Energy Max Up")
								{
									assistant.DisplayItemEvent += OnDisplayEnergyMaxUpItem;
								}
								else
								{
									assistant.DisplayItemEvent += OnDisplayBraveryItem;
								}
							}
						});

				}
				else
				{
					hideAssistant.Dispatch();
				}
			};
			if (item.itemName == "Energy Refill")
			{
				assistant.HideYesNoEvent += OnClickEnergyYesNo;
				showYesNoAssistant.Dispatch("Do you want to use " + item.title + "?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
			}
			else if (player.maxAPBonusSecsRemaining <= 0)
			{
				assistant.HideYesNoEvent += OnClickEnergyYesNo;
				showYesNoAssistant.Dispatch("Do you want to use " + item.title + "?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
			}
			else
			{
				showAssistantSignal.Dispatch("The item is already active.", DIALOGUE_TYPE.SURPRISED, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			}
		}

		/// <summary>
		/// Works like OnClickEnergy but without the save call or the name checks. It always
		/// prompts, and after it is accepted it shows the bravery message directly.
		/// </summary>
		private void OnClickPvpEnergy(IItems item)
		{
			OnHideEventWithYesNo OnClickEnergyYesNo = null;
			OnClickEnergyYesNo = (bool accept) =>
			{
				assistant.HideYesNoEvent -= OnClickEnergyYesNo;
				if (accept)
				{
					player = EnergyItemLookup.GetEnergyItemById(EnergyItemLookup.GetEnergyItemIdByName(item.itemName)).UseItemOnPlayer(player);
					displayItem.Dispatch("energy-icon");
					playerUpdated.Dispatch();
					player.SetDoneReadingEnergy(false);
					updateNotification.Dispatch();
					StartCoroutine(view.FillMisc());
					hideAssistant.Dispatch();
					apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.ENERGY_REFILL, 1);
					OnDisplayBraveryItem();
				}
				else
				{
					hideAssistant.Dispatch();
				}
			};
			assistant.HideYesNoEvent += OnClickEnergyYesNo;
			showYesNoAssistant.Dispatch("Do you want to use " + item.title + "?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
		}

		/// <summary>
		/// Each of the three energy messages removes its own display subscription and chains
		/// OnHideAfterEnergyRestored to the next dialog hide.
		/// </summary>
		private void OnDisplayEnergyItem()
		{
			showAssistantSignal.Dispatch("Energy has been Restored.", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			assistant.DisplayItemEvent -= OnDisplayEnergyItem;
			assistant.HideEvent += OnHideAfterEnergyRestored;
		}

		private void OnDisplayBraveryItem()
		{
			showAssistantSignal.Dispatch("Bravery has been Restored.", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			assistant.DisplayItemEvent -= OnDisplayBraveryItem;
			assistant.HideEvent += OnHideAfterEnergyRestored;
		}

		private void OnDisplayEnergyMaxUpItem()
		{
			showAssistantSignal.Dispatch("Max Energy has been Increased Temporarily.", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			assistant.DisplayItemEvent -= OnDisplayEnergyMaxUpItem;
			assistant.HideEvent += OnHideAfterEnergyRestored;
		}

		/// <summary>
		/// Removes itself and closes the assistant after one of the energy messages.
		/// </summary>
		public void OnHideAfterEnergyRestored()
		{
			assistant.HideEvent -= OnHideAfterEnergyRestored;
			hideAssistant.Dispatch();
		}

		/// <summary>
		/// Opens the critter profile window with "stable" passed as the second argument.
		/// </summary>
		private void OnClickCritter(ICritter critter)
		{
			loadCritterProfile.Dispatch(critter, "stable");
		}

		/// <summary>
		/// The shared back button always returns to the "camp" scene.
		/// </summary>
		private void OnCommonUIBackButton()
		{
			enterSceneTransition.Dispatch("camp", false);
		}

		/// <summary>
		/// Also applied once during OnRegister through OnFinishedLoadingContexts.
		/// </summary>
		private void OnUpdateGameSettings()
		{
			view.OnUpdateGameSettings(gameSettings);
		}
	}
}
