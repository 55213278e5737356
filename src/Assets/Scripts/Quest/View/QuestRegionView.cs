/*
 * View for a quest region screen. It colours each stage location from the current region's
 * progress row, hides the world UI while the region shows and restores it on back, and forwards
 * stage clicks as string indices on a signal. It also sets tutorial highlight depths and arrows,
 * sets background music from the game settings, and rebuilds per-stage friend progress markers
 * from the quest config. The static hasRegion flag is reset in init and set by the region mediator
 * when a battle starts.
 */
using UnityEngine;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using strange.extensions.context.api;

namespace zalsario
{
    public class QuestRegionView : View
    {
        [SerializeField] private AudioSource audioSource;
        /// <summary>
        /// Indexed by stage: entry j is coloured from progress[j] and receives the friends whose
        /// stage value is j.
        /// </summary>
        [SerializeField] public QuestRegionLocation[] regionStages;
        [SerializeField] private UISprite cover;
        [SerializeField] GameObject stage1;
        [SerializeField] GameObject stage2;


        [Inject(ContextKeys.CONTEXT_VIEW)] public GameObject contextView { get; set; }
        [Inject] public OnClickRegionLocationSignal onClickRegionLocationSignal { get; set; }
        [Inject] public SoundEffectSignal soundEffect { get; set; }
        [Inject] public IQuestConfig questConfig { get; set; }
        [Inject] public IQuestManager questManager { get; set; }
        [Inject] public IQuestAssetManager assetManager { get; set; }
        [Inject] public ShowCommonUISignal showCommonUISignal { get; set; }
        [Inject] public RemoveCover removeCover { get; set; }
		[Inject] public LoadPreloaderSignal loadPreloader { get; set; }

        internal Signal onRegionClickBack = new Signal();

        /// <summary>
        /// Static, so every instance shares it; init clears it and the mediator sets it when it
        /// starts a battle.
        /// </summary>
        public static bool hasRegion;

        GameObject questWorld;

        public GameObject stageArrow1;
        public GameObject stageArrow2;

        static private Dictionary<string, int> adr;

        internal void init()
        {
            // Cleared first so that a stage click on this screen can start a battle.
            hasRegion = false;
            UpdateQuestRegionUI();


            // An existing object tagged ngui is reused as the world UI; otherwise the UI_WORLD
            // asset is instantiated under the context view. Either way it stays hidden while the
            // region screen shows, and OnClickBack enables it again.
            questWorld = GameObject.FindWithTag("ngui");

            if (questWorld == null)
            {
               questWorld = Instantiate((GameObject)assetManager.assets[QUEST_ASSET_ID.UI_WORLD.ToString()]);
               questWorld.transform.parent = contextView.transform;
               questWorld.SetActive(false);
            }
            else
            {
               questWorld.SetActive(false);
            }
            removeCover.Dispatch();

            for (int i = 0; i < regionStages.Length; i++)
            {
                // Each stage location's click event reports its index through OnClickLocation.
                regionStages[i].OnClickRegionEvent += OnClickLocation;
            }
        }

        public void OnClickLocation(int idx)
        {
            onClickRegionLocationSignal.Dispatch(idx.ToString());
        }

        public void UpdateQuestRegionUI()
        {
            int currentRegion = questManager.currentRegion;
            // The row must have at least regionStages.Length entries; any value other than
            // unfinished or current counts as finished.
            int[] progress = questConfig.progress[currentRegion];

            for (int j = 0; j < regionStages.Length; j++)
            {
                if (progress[j] == QuestLookup.STAGE_PROG_UNFINISHED)
                {
                    regionStages[j].SetLocationUnfinished();
                }
                else if (progress[j] == QuestLookup.STAGE_PROG_CURRENT)
                {
                    regionStages[j].SetLocationCurrent();
                }
                else
                {
                    regionStages[j].SetLocationFinished();
                }
            }
        }

        public void OnClickBack()
        {
            // The mediator's handler destroys this object, but Unity defers Destroy to the end of
            // the frame, so the lines below still run.
            onRegionClickBack.Dispatch();
            showCommonUISignal.Dispatch();
            questWorld.SetActive(true);
        }


        internal void OnUpdateGameSettings(IGameSettingsModel gameSettings, bool isShowingWorld)
        {
            // Volume is always applied; the audio object stays active only while music is on and
            // the world is hidden.
            audioSource.volume = gameSettings.bgmVolume;

            if (gameSettings.musicOn && !isShowingWorld)
                audioSource.gameObject.SetActive(true);
            else
                audioSource.gameObject.SetActive(false);
            
            
        }

        internal void OnHighlightButton(string button)
        {
            switch (button)
            {
                // Each stage case activates that stage's parent and its arrow and passes depth
                // values to the sprite helper: the highlighted stage gets 9 and the cover gets 5,
                // and stage2 also passes 4 for stage1.
                case "stage1":
                stage1.transform.parent.gameObject.SetActive(true);
                stageArrow1.SetActive(true);
                Utilities.ChangeDepthOfSprites(cover.gameObject, 5);
                Utilities.ChangeDepthOfSprites(stage1.gameObject, 9);
                break;

                case "stage2":
                stage2.transform.parent.gameObject.SetActive(true);
                stageArrow2.SetActive(true);
                Utilities.ChangeDepthOfSprites(cover.gameObject, 5);
                Utilities.ChangeDepthOfSprites(stage1.gameObject, 4);
                Utilities.ChangeDepthOfSprites(stage2.gameObject, 9);
                break;

                // Hides the cover if it still exists and leaves the arrows as they are.
                case "default1":
                if (cover != null)
                {
                    NGUITools.SetActive (cover.gameObject, false);
                }
                break;

                // Any other name, such as "region1", hides both arrows and passes -5 for the
                // cover.
                default:
                stageArrow1.SetActive(false);
                stageArrow2.SetActive(false);
                Utilities.ChangeDepthOfSprites(cover.gameObject, -5);
                break;
            }

        }
    
        internal void UpdateFriendsProgress()
        {
            OnFinishedDownloadingAllFriendPics();
        }
    
        internal void OnFinishedDownloadingAllFriendPics()
        {
            if (regionStages == null) { //CAN NULL
                Debug.Log("all pics loaded but region view might already have been destroyed at this scope, ignoring for now...");
                return;
            }
            //first destroy old children
            for (int i = 0; i < regionStages.Length; i++)
            {
                if (regionStages[i] == null) {
                    Debug.Log("regionStage " + i + " is null, skipping destroy oldchild for now...");
                }else
                {
                    GameObject regionStage = regionStages[i].gameObject;
                    Transform friendProgressTransform = Utilities.FindInChildren(regionStage.transform, "friendProgress");
                    if (friendProgressTransform.childCount > 0)
                    {
                        GameObject friendProgressPrefab = friendProgressTransform.GetChild(0).gameObject;
                        // The child is detached before Destroy because Destroy is deferred;
                        // without this it would still be counted in the rebuild below, and the
                        // stale marker would be reused.
                        friendProgressPrefab.transform.parent = null;
                        Destroy(friendProgressPrefab);
                    }
                }
            }

            //then regenerate fresh ones
            List<IFriendQuestProgress> friendsProgress = questConfig.friendsProgress;
            for (int j = 0; j < friendsProgress.Count; j++)
            {
                // friendProgress packs the region in x and the stage in y; the float values are
                // truncated to ints.
                int targetRegion = (int)friendsProgress[j].friendProgress.x;
                int targetStage = (int)friendsProgress[j].friendProgress.y;
                // Regions outside the QuestRegionNames range log a warning; valid regions other
                // than the current one are skipped silently.
                if (targetRegion >= 0 && targetRegion < QuestLookup.QuestRegionNames.Length)
                {
                    if (targetRegion == questManager.currentRegion && targetStage >= 0 &&
                        targetStage < regionStages.Length)
                    {
                        if (regionStages[targetStage] == null)
                        {
                            Debug.Log("regionStage " + targetRegion + " is null, skipping for now...");
                        } else
                        {
                            GameObject regionStage = regionStages[targetStage].gameObject;
                            Transform friendProgressTransform = Utilities.FindInChildren(regionStage.transform, "friendProgress");

                            // The first friend on a stage creates the marker, and later friends on
                            // the same stage are appended to it, so two friends at (currentRegion,
                            // 2) yield one marker on regionStages[2] that holds both.
                            if (friendProgressTransform.childCount == 0)
                            {
                                GameObject friendProgressObj = Instantiate(
                                    (GameObject)assetManager.assets[QUEST_ASSET_ID.UI_WORLD_FRIEND_PROGRESS.ToString()]);
                                friendProgressObj.transform.parent = friendProgressTransform;
                                friendProgressObj.transform.localScale = Vector3.one;
                                friendProgressObj.transform.localPosition = Vector3.zero;
                                // Overrides the unit scale set above with the scale of the first
                                // child of the friendProgress node's parent.
                                friendProgressObj.transform.localScale = friendProgressTransform.transform.parent.GetChild(0).localScale;
                                QuestWorldFriendProgDisplayView friendProgDisplayViewScript =
                                    friendProgressObj.GetComponent<QuestWorldFriendProgDisplayView>();
                                // region is set only when a marker is created; reused markers keep
                                // their value.
                                friendProgDisplayViewScript.region = targetRegion;
                                friendProgDisplayViewScript.AddFriendProgress(friendsProgress[j]);
                            }
                            else
                            {
                                GameObject friendProgressObj = friendProgressTransform.GetChild(0).gameObject;
                                QuestWorldFriendProgDisplayView friendProgDisplayViewScript =
                                    friendProgressObj.GetComponent<QuestWorldFriendProgDisplayView>();
                                friendProgDisplayViewScript.AddFriendProgress(friendsProgress[j]);
                            } 
                        }
                        
                       
                    }
                    else if (targetRegion == questManager.currentRegion)
                    {
                        if (targetStage > 0 || targetStage < regionStages.Length)
                        {
                            Debug.LogWarning("ignoring invalid stage progress for friend " +
                                             friendsProgress[j] + ": " + friendsProgress[j].friendProgress.y);
                        }
                    }
                }
                else
                {
                    Debug.LogWarning("ignoring invalid region progress for friend " +
                                     friendsProgress[j] + ": " + friendsProgress[j].friendProgress.x);
                }
            }
        }

        public void HideObjects()
        {
            // Hides the entire region screen; ShowObjects reverses it.
            gameObject.SetActive(false);
        }

        public void ShowObjects()
        {
            gameObject.SetActive(true);
        }
    }
}
