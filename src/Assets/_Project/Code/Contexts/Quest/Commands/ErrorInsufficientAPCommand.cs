/*
 * When an action needs more energy than the player has, this command asks whether to refill it
 * with rubies: 20 under the TELNOTIX corporate setting, 9 otherwise. Each prompt's answer arrives
 * through the assistant's HideYesNoEvent, and each handler unsubscribes itself before acting. If
 * the player accepts and has enough rubies, the price is deducted and action points are restored.
 * UpdatePlayer then saves the player, online behind a preloader or locally for a guest, before
 * announcing the refill. If rubies are short, a second prompt offers the ruby shop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using AssemblyCSharp;

namespace zalsario
{
	public class ErrorInsufficientAPCommand : Command
	{
		private bool isBuyEnergy = false;
		
		public ErrorInsufficientAPCommand()
		{
			//nothing
		}
		
		[Inject]
		public ENERGY_ITEM_TYPE energyItemType{get;set;}
		[Inject]
		public ShowYesNoAssistantSignal showYesNoAssistantSignal{get;set;}
		[Inject]
		public ShowAssistantSignal showAssistantSignal {get;set;}
		[Inject]
		public HideAssistantSignal hideAssistant {get;set;}
		[Inject]
		public IAssistant assistant {get;set;}
		[Inject]
		public LoadShopWindowSignal loadShop {get;set;}
		[Inject] 
		public IPlayer player {get;set;}	
		[Inject]
		public PlayerDataUpdatedSignal playerDataUpdated {get;set;}
		[Inject]
		public EnterSceneTransitionSignal enterSceneTransition {get;set;}
		[Inject]
		public EnterABSceneTransitionSignal enterABSceneTransitionSignal {get;set;}
		[Inject]
		public IRoutineRunner routineRunner {get;set;}
		[Inject]
		public IGameSettingsModel gameSettings {get;set;}
		[Inject]
		public IPlayeraAchievementsManager apm {get;set;}
		[Inject("Networking")]
		public INetworking networking {get;set;}
		[Inject]
		public LoadPreloaderSignal loadPreloader {get;set;}
		[Inject]
		public UnloadPreloaderSignal unloadPreloader {get;set;}
		[Inject]
		public IGameEventMetricsManager metricsManager { get; set; }
		
		public override void Execute()
		{
			// Subscribing before the prompt is dispatched ensures the player's answer reaches
			// OnYesNo.
			assistant.HideYesNoEvent += OnYesNo;
			switch (energyItemType)
			{
			case ENERGY_ITEM_TYPE.FULL_RESTORE:
				// This price test must match the one in OnYesNo, or the prompt would quote a
				// different cost than the one charged.
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					showYesNoAssistantSignal.Dispatch("You don't have enough energy to perform that action. Do you wish to fill it up right now using 20 Rubies?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
				}
				else
				{
					showYesNoAssistantSignal.Dispatch("You don't have enough energy to perform that action. Do you wish to fill it up right now using 9 Rubies?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
				}
				break;
			}
			Debug.Log("Quest Error: insufficient AP");
		}
		
		public void OnYesNo(bool accept)
		{
			// Removing the handler first means it runs once per prompt, and the later shop prompt
			// does not also trigger it.
			assistant.HideYesNoEvent -= OnYesNo;
			
			if(accept)
			{
				// For example, with 15 rubies the refill is refused under the 20-ruby setting and
				// goes on to the shop prompt, while under the 9-ruby price it proceeds.
				if(player.gems < (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ? 20 : 9))
				{
					// The shop prompt is subscribed and shown one frame later, from a coroutine,
					// rather than inside this handler.
					routineRunner.StartCoroutine(OnInsufficientGemsInOrder());
				}
				else
				{
					if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						player.ReduceGems(20);
						var Params = new Dictionary<string, string>();
						Params.Add("itemName", "Energy Refill");
						Params.Add("itemQuantity", "1");			
						// Only this pricing branch records a spending event with the metrics
						// manager.
						metricsManager.OmniataTrackEvent("Rubies Spent", Params, player);
					}
					else
					{
						player.ReduceGems(9);					
					}
					
					switch (energyItemType)
					{
					case ENERGY_ITEM_TYPE.FULL_RESTORE:
						// The amount added is the full capacity, the base maximum plus the
						// player's bonus.
						player.IncreaseActionPoints(Player.MAX_AP + player.maxAPBonus);	
						apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.ENERGY_REFILL, 1, false);	
						break;
					}
					
					routineRunner.StartCoroutine(UpdatePlayer());
				}
			}
			else
			{
				hideAssistant.Dispatch();
			}
		}
		
		private IEnumerator OnInsufficientGemsInOrder()
		{
			yield return null;
			
			assistant.HideYesNoEvent += OnGoToShopYesNo;
			showYesNoAssistantSignal.Dispatch("You don't have enough Rubies. Do you want to purchase more?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.MERCHANT);
		}
		
		private IEnumerator UpdatePlayer()
		{
			// Online, the save waits for the server reply before notifying. Offline, only guest
			// players are saved locally, and the same notifications follow one frame later.
			if(networking.isConnected)
			{
				loadPreloader.Dispatch("noText", PRELOADER_TYPE.PART_SCREEN);
				yield return routineRunner.StartCoroutine(WaitForNetworking());
			}
			else 
			{
				if(Networking.staticIsGuest)
				{
					networking.UpdateGuestPlayer(player);
				}
				yield return null;
				
				playerDataUpdated.Dispatch();
				
				switch(energyItemType)
				{
				case ENERGY_ITEM_TYPE.FULL_RESTORE:
					showAssistantSignal.Dispatch("Your energy has been replenished!", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				break;
				}
			}
		}
		
		private IEnumerator WaitForNetworking()
		{
			// isBusy is set before the request, so the loop below waits until OnUpdatePlayer
			// clears it. The callback ignores the result, so a failed update also ends the wait.
			networking.isBusy = true;
			networking.UpdatePlayer(player, OnUpdatePlayer);
			while(networking.isBusy) yield return null;
			
			unloadPreloader.Dispatch();
			
			playerDataUpdated.Dispatch();
			
			switch(energyItemType)
			{
			case ENERGY_ITEM_TYPE.FULL_RESTORE:
				showAssistantSignal.Dispatch("Your energy has been replenished!", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			break;
			}
		}
		
		public void OnUpdatePlayer(string result, object data)
		{	
			networking.isBusy = false;
		}
		
		public void OnGoToShopYesNo(bool accept)
		{
			assistant.HideYesNoEvent -= OnGoToShopYesNo;
			
			if(accept)
			{			
				// The ruby section is chosen in the settings before the transition, so the shop
				// scene can read it.
				gameSettings.openShop = SHOP_ITEMS.RUBY;
				enterSceneTransition.Dispatch("shop", false);
			}
			else
			{
				hideAssistant.Dispatch();
			}
		}
	}
}
