/*
 * Mediator for the quest world map. On registration it wires settings, highlight, unlock and
 * friend-progress signals plus the quest manager's show-world event, and reports the UI context as
 * loaded. A clicked region number is checked against the player's quest progress: one state offers
 * a 1000-coin fee dialog, another refuses, and the rest stop the music and load the region.
 * Accepting the fee deducts the coins and marks the region open; once the assistant closes,
 * unlockRegion is dispatched, and this mediator routes it back to the view's region sprite.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.implicitBind;

namespace zalsario
{
    public class QuestWorldMediator : Mediator
    {
        /// <summary>
        /// The clicked region as received, kept for RegionUnlocked, which parses it again after the
        /// assistant closes.
        /// </summary>
        private string selectedRegionStr;
        /// <summary>
        /// One-based region number; questProgress is indexed with this value minus one.
        /// </summary>
        private int selectedRegionNum;
        

        [Inject]
        public QuestWorldView view { get; set; }
        [Inject]
        public IQuestAssetManager assetManager { get; set; }
        [Inject]
        public IQuestManager questManager { get; set; }
        [Inject]
        public IQuestConfig questConfig { get; set; }
        [Inject]
        public OnClickWorldLocationSignal onClickWorldLocationSignal { get; set; }
        [Inject]
        public OnClickWorldLocationDescSignal onClickWorldDesc { get; set; }
        [Inject]
        public LoadRegionSignal loadRegionSignal { get; set; }
        [Inject]
        public IGameSettingsModel gameSettings { get; set; }
        [Inject]
        public UpdateGameSettingsSignal updateGameSettings { get; set; }
        [Inject]
        public HighlightButtonSignal highlightButton { get; set; }
        [Inject]
        public StartIntroSignal startIntro { get; set; }
        [Inject]
        public SoundEffectSignal soundEffect { get; set; }
        [Inject]
        public IPlayer player { get; set; }
        [Inject]
        public ShowYesNoAssistantSignal showYesNoAssistant { get; set; }
        [Inject]
        public IAssistant assistant { get; set; }
        [Inject]
        public HideAssistantSignal hideAssistant { get; set; } 
        [Inject]
        public ShowAssistantSignal showAssistant { get; set; }
        [Inject]
        public PlayerDataUpdatedSignal playerUpdated { get; set; }
        [Inject]
        public FinishedLoadingFriendQuestProgressSignal flfqp { get; set; }
        [Inject]
        public ExitSceneTransitionSignal exitSceneTransition { get; set; }
        [Inject]
        public ITutorial tutorial { get; set; }
        [Inject]
        public IPlayeraAchievementsManager apm { get; set;}
        [Inject]
        public ShowCommonUISignal showCommonUISignal { get; set; }
        [Inject]
        public UnlockRegionSignal unlockRegion { get; set; }
        [Inject]
        public HideMenuScroll hideMenuScroll { get; set; }
        [Inject]
        public HideCommonUISignal hideCommonUISignal { get; set; }
		[Inject("Networking")] public INetworking networking { get; set; }
        [Inject]
        public GarbageCollectionSignal garbageCollection { get; set; }
        [Inject]
        public FinishedLoadingUIContextSignal finishedLoadingUIContext { get; set; }

        public override void OnRegister()
        {
            // exitSceneTransition triggers the intro check once the scene transitions finish.
            exitSceneTransition.AddListener(OnFinishedLoadingContexts);
            updateGameSettings.AddListener(OnUpdateGameSettings);
            highlightButton.AddListener(OnHighlightButton);
            unlockRegion.AddListener(OnRegionUnlocked);

            view.init();
            view.OnUpdateGameSettings(gameSettings, questManager.isShowingWorld);
            // The region screen's back handlers raise this event after they set isShowingWorld.
            questManager.ShowWorldEvent += OnShowWorld;
            onClickWorldLocationSignal.AddListener(OnClickWorldLocation);
            onClickWorldDesc.AddListener(OnShowRegionDesc);
            flfqp.AddListener(OnFriendProgressUpdate);
            
            if (!BattleCritterRewardsNewMediator.regionOnly)
            {
                finishedLoadingUIContext.Dispatch(true);
            }
            
            finishedLoadingUIContext.Dispatch(true);
            // The static flag read above is cleared so that it applies only to this registration.
            BattleCritterRewardsNewMediator.regionOnly = false;
        }
   
    
        private void OnFinishedLoadingContexts()
        {
            // The intro starts when the tutorial is unfinished or in BATTLE_EMPTY, but the region
            // highlight one frame later needs both conditions.
            if (!gameSettings.isTutorialFinished || tutorial.tutorialStatus == TUTORIAL_STATUS.BATTLE_EMPTY)
            {
                startIntro.Dispatch();
                StartCoroutine(DispatchStartIntro());
            }
        }
       
        private IEnumerator DispatchStartIntro()
        {
            yield return null;
            
            if (!gameSettings.isTutorialFinished &&  tutorial.tutorialStatus == TUTORIAL_STATUS.BATTLE_EMPTY)
            {
                highlightButton.Dispatch("region1");
            }
        }

        private void OnShowWorld()
        {
            // Runs when a region screen returns to the world: it brings the world panel to depth
            // 1, reapplies audio with the current world flag, restarts the music and requests a
            // collection.
            view.questWorldPanel.depth = 1;
            view.OnUpdateGameSettings(gameSettings, questManager.isShowingWorld);
            view.bgm.Play();
            garbageCollection.Dispatch();
        }
        

		private void OnClickWorldLocation(string selectedRegion)
        {
            this.selectedRegionStr = selectedRegion;
            // Convert.ToInt32 throws on non-numeric text; clicks are ignored unless the world is
            // showing.
            this.selectedRegionNum = System.Convert.ToInt32(selectedRegion);
            
            if (questManager.isShowingWorld)
            {
                // Only the first entry of the region's progress row is checked: region "2" reads
                // questProgress[1][0], where 3 opens the fee dialog and 0 shows the locked
                // message.
                if (player.questProgress[this.selectedRegionNum - 1][0] == 3)
                {
                    showYesNoAssistant.Dispatch("Before we can move to the next region, we need to pay the Gatekeeper a fee of 1000 coins. Would you like to pay now?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
                    // OnYesNo unsubscribes itself, so each fee dialog gets one answer handler.
                    assistant.HideYesNoEvent += OnYesNo;
                }
                else if (player.questProgress[this.selectedRegionNum - 1][0] == 0)
                {
                    showAssistant.Dispatch("You haven't unlocked that region yet!", DIALOGUE_TYPE.HAPPY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
                }
				else
				{
					int selectedRegionInt;
					if(Int32.TryParse(selectedRegionStr, out selectedRegionInt))
					{
						// The music stops before the region loads; OnShowWorld restarts it on
						// return.
						view.bgm.Stop();
						loadRegionSignal.Dispatch(selectedRegionInt);
					}
					else
					{
						throw new UnityException("Invalid stage number: "+selectedRegionStr);
					}
				}
            }
        }

        public void OnYesNo(bool accept)
        {
            // Removed before anything else so that later yes/no dialogs from other screens do not
            // reach this handler.
            assistant.HideYesNoEvent -= OnYesNo; //remove this listener

            if (accept)
            {
                // ReduceCoins reports whether the coins were taken; only then is the region marked
                // open.
                if (player.ReduceCoins(1000))
                {
                    showAssistant.Dispatch("Region Unlocked!", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
                    // RegionUnlocked runs when the success message is dismissed.
                    assistant.HideEvent += RegionUnlocked;
                    playerUpdated.Dispatch();
                    // Writes 1 into the first progress entry, so a later click on this region
                    // skips the fee and loads it.
                    player.questProgress[this.selectedRegionNum - 1][0] = 1;

                    questManager.isShowingWorldAfterBattle = true;
                    
                    apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.UNLOCK_REGION, 1,
                                                       false);

                }
                else
                {
                    // With too few coins, progress stays unchanged and the dialog handler is
                    // already detached, so the region can be clicked again.
                    showAssistant.Dispatch("You don't have enough coins!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
                    showCommonUISignal.Dispatch();
                }
            }
            else
            {
                // Declining hides the assistant and restores the common UI without changing coins
                // or progress.
                hideAssistant.Dispatch();
                showCommonUISignal.Dispatch();
            }
        }

        public void RegionUnlocked()
        {
            assistant.HideEvent -= RegionUnlocked;

            hideAssistant.Dispatch();
            showCommonUISignal.Dispatch();
            int selectedRegionInt;
            if (Int32.TryParse(selectedRegionStr, out selectedRegionInt))
            {
                // unlockRegion takes a zero-based id: region "2" dispatches 1, which
                // OnRegionUnlocked passes to the view.
                unlockRegion.Dispatch(selectedRegionInt - 1);
            }
            else
            {
                throw new UnityException("Invalid stage number: " + selectedRegionStr);
            }
        }

        public void OnRegionUnlocked(int regionId)
        {
            view.UnlockRegionSprite(regionId);
        }

        /// <summary>
        /// Unsubscribes the listeners added in OnRegister; the assistant handlers detach themselves
        /// when they run.
        /// </summary>
        public override void OnRemove()
        {
            questManager.ShowWorldEvent -= OnShowWorld;
            exitSceneTransition.RemoveListener(OnFinishedLoadingContexts);
            updateGameSettings.RemoveListener(OnUpdateGameSettings);
            highlightButton.RemoveListener(OnHighlightButton);

            onClickWorldLocationSignal.RemoveListener(OnClickWorldLocation);
            onClickWorldDesc.RemoveListener(OnShowRegionDesc);
            flfqp.RemoveListener(OnFriendProgressUpdate);
            unlockRegion.RemoveListener(OnRegionUnlocked);
        }

        private void OnUpdateGameSettings()
        {
            if (questManager.isShowingWorld)
            {
                view.OnUpdateGameSettings(gameSettings, questManager.isShowingWorld);
            }
            else
            {
                view.OnUpdateGameSettings(gameSettings, questManager.isShowingWorld);
            }
        }

        private void OnHighlightButton(string button)
        {
            view.OnHighlightButton(button);
        }

        private void OnShowRegionDesc(int regionId)
        {
            view.OnShowRegionDesc(regionId);
        }

        private void OnFriendProgressUpdate()
        {
            view.UpdateFriendsProgress();
        }
    }
}
