/*
 * Builds the quest UI once the preloader finishes, then starts loading friend progress.
 * ExecuteInOrder runs on the routine runner with a frame between steps. It closes the selection
 * windows, loads the assistant, instantiates the world UI only when the world is showing, and
 * always instantiates the common UI. Next it either resumes a region or, when the world shows but
 * not after a battle, asks the player to pay 1000 coins to unlock the next region. OnYesNo handles
 * the answer and updates coins, progress and achievements.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

namespace zalsario {
	public class QuestWorldUIInitCommand : Command {
		[Inject (ContextKeys.CONTEXT_VIEW)] public GameObject contextView { get; set; }
		[Inject] public IQuestConfig questConfig { get; set; }
		[Inject] public IQuestManager questManager { get; set; }
		[Inject] public IQuestAssetManager assetManager { get; set; }
		[Inject] public LoadRegionSignal loadRegionSignal { get; set; }
		[Inject] public IPlayer player { get; set; }
		[Inject] public IGameSettingsModel gameSettings { get; set; }
		[Inject] public IRoutineRunner routineRunner { get; set; }
		[Inject] public LoadAssistantUISignal loadAssistantUI {
			get;
			set;
		}
		[Inject] public ShowYesNoAssistantSignal showYesNoAssistant { get; set; }
		[Inject] public ShowAssistantSignal showAssistant { get; set; }
		[Inject] public HideAssistantSignal hideAssistant { get; set; }
		[Inject] public IAssistant assistant { get; set; }
		[Inject] public PlayerDataUpdatedSignal playerUpdated { get; set; }
		[Inject] public LoadFriendQuestProgressSignal loadFriendQuestProgressSignal { get; set; }
		[Inject] public UnlockRegionSignal unlockRegion { get; set; }
		[Inject] public LoadCover loadCover { get; set; }
		[Inject] public RemoveCover removeCover { get; set; }
		[Inject] public IPlayeraAchievementsManager apm { get; set; }
		[Inject] public LoadPreloaderSignal loadPreloaderSignal { get; set; }
		[Inject] public IGameEventMetricsManager metricsManager { get; set; }

		public override void Execute() {
			routineRunner.StartCoroutine(ExecuteInOrder());
		}

		IEnumerator ExecuteInOrder() {
			questManager.CloseLineupSelectionWindow();
			questManager.CloseCritterSelectionWindow();
			yield return null;

			loadAssistantUI.Dispatch(contextView.transform);
			yield return null;
			
			GameObject GO;
			if(questManager.isShowingWorld) {
				Debug.Log ("ASSET: "+((assetManager.assets[QUEST_ASSET_ID.UI_WORLD.ToString()])as GameObject));
				// Instantiates the prefab that QuestPreLoader stored under this key and parents it
				// under the context view.
				GO = MonoBehaviour.Instantiate((assetManager.assets[QUEST_ASSET_ID.UI_WORLD.ToString()])as GameObject)as GameObject;
				GO.transform.parent = contextView.transform;
				yield return null;
			} 

			GO = MonoBehaviour.Instantiate((assetManager.assets[QUEST_ASSET_ID.UI_COMMON.ToString()])as GameObject)as GameObject;
			GO.transform.parent = contextView.transform;
			GO.GetComponent<CommonHubView>().RemoveCoverForIntro();
			yield return null;

			if(!questManager.isShowingWorld) {
				// Only x is read. With currentRegion 2 the signal gets 3; with a negative region
				// it gets progress.Length.
				Vector2 resumeRegion = new Vector2((float)questManager.currentRegion,(float)questManager.currentStage);
				if(resumeRegion.x >= 0) {
					loadRegionSignal.Dispatch((int)(resumeRegion.x + 1));
				} else {
					loadRegionSignal.Dispatch(questConfig.progress.Length);
				}
			} else if(!questManager.isShowingWorldAfterBattle) {
				// The prompt appears a frame later through UnlockingRegion, while the cover is
				// removed now.
				routineRunner.StartCoroutine(UnlockingRegion());
				removeCover.Dispatch();
			}

			yield return null;
		
			// Bound in the quest UI context to QuestLoadFriendsCommand.
			loadFriendQuestProgressSignal.Dispatch();
		}

		public IEnumerator UnlockingRegion(){
			yield return null;
			RegionUnlocked();
		}

		public void RegionUnlocked(){
			showYesNoAssistant.Dispatch("You have completed a region! But before we can move"+
			                            " to the next region, we need to pay the Gatekeeper "+
			                            "1000 coins. Would you like to pay now?",
			                            DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);

			// Subscribed per prompt. OnYesNo removes itself first, so each answer is handled once
			// and repeated prompts don't pile up handlers.
			assistant.HideYesNoEvent += OnYesNo;
		}

		public void OnYesNo(bool accept){
			assistant.HideYesNoEvent -= OnYesNo;
			
			Debug.Log("Unlock Region coins: "+player.coins);
			
			if(accept){
				// When ReduceCoins(1000) reports failure, the player sees the not-enough-coins
				// message and nothing is unlocked.
				if(player.ReduceCoins(1000)){
					showAssistant.Dispatch("Region Unlocked!", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
					playerUpdated.Dispatch();
					//temporarily unlocking next region
					unlockRegion.Dispatch(questManager.currentRegion + 1);
					// Marks stage 0 of the next region as current; with currentRegion 1,
					// questProgress[2][0] becomes STAGE_PROG_CURRENT.
					player.questProgress[questManager.currentRegion + 1][0] = QuestLookup.STAGE_PROG_CURRENT;
					// This flag makes a later run of ExecuteInOrder skip the unlock prompt.
					questManager.isShowingWorldAfterBattle = true;
					//for achievements
					apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.UNLOCK_REGION,1,false);
					if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
						// Under one corporate setting, sends a metrics event with the region's
						// name and battle count, reading the count before it is reset to 0.
						Dictionary<string, string> attribute2 = new Dictionary<string, string>();
						attribute2.Add("regionName", RegionLookup.GetRegionById(questManager.currentRegion).name);
						attribute2.Add("battleCount", player.battleCountForRegion.ToString());
						player.battleCountForRegion = 0;
						
						metricsManager.OmniataTrackEvent("Battles Before Completion", attribute2, player); //Optional Attribute Dictionary. Holds any additional data that the user may want to send with an Event.
					}
				}
				else{
					showAssistant.Dispatch("You don't have enough coins!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				}
			}
			else{
				hideAssistant.Dispatch();
			}
			
			Debug.Log("Unlock Region coins: "+player.coins);
		}
	}
}
