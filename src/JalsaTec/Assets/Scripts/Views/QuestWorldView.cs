/*
 * Drives the quest world map. UpdateQuestWorldUI reads each region's stage progress from
 * questConfig and marks each region as finished, current, current-boss or unfinished, showing or
 * hiding its sprite to match. init runs that update and then turns off panel scrolling. Other
 * entry points set the music from game settings, toggle the stage arrow, open a region description
 * window, and attach friends' progress entries to region markers.
 */
using System.Collections.Generic;
using UnityEngine;

using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario {
	public class QuestWorldView : View {
		
		public QuestWorldLocation[] worldRegions;
		
		#region quest world sprites
		
		[SerializeField] internal AudioSource bgm;
		[SerializeField] internal UIPanel questWorldPanel;
		[SerializeField] private UISprite cover;
		[SerializeField] private GameObject region1;
		[SerializeField] private GameObject regionDescGO;
		
		//Map Arrow
		[SerializeField] private GameObject stageArrow;
		#endregion
		
		[Inject] public IQuestManager questManager { get; set; }
		
		[Inject] public SoundEffectSignal soundEffect { get; set; }
		
		[Inject] public IQuestAssetManager assetManager { get; set; }
		
		[Inject("Networking")] public INetworking networking { get; set; }
		
		[Inject] public IQuestConfig questConfig { get; set; }
		
		[Inject] public UpdateRegionFriendQuestProgressSignal updateRegionFriendQuestProgressSignal { get; set; }
		
		private int friendProgressPicDownloadIndex { get; set; }
		
		internal void init() {
			UpdateQuestWorldUI();
			questWorldPanel.GetComponent<UIScrollView>().enabled = false;
		}
		
		/// <summary>
		/// Assumes that questConfig.progress[r] has at least as many entries as
		/// QuestLookup.QuestStageNames[r] for each region, because the stage count comes from the
		/// name table, not from the progress array.
		/// </summary>
		public void UpdateQuestWorldUI() {
			
			// This flag is shared across all regions, so the whole map may hold only one current
			// or current-boss stage. A second one throws.
			bool finishedAStage = false;
			for (int r = 0; r < worldRegions.Length; r++) {
				
				bool curStage = false;
				bool curBossStage = false;
				bool allStagesFinished = true;
				
				for (int s = 0; s < QuestLookup.QuestStageNames[r].Length; s++) {
					if (questConfig.progress[r][s] == QuestLookup.STAGE_PROG_UNFINISHED) {
						allStagesFinished = false;
					} else if (questConfig.progress[r][s] == QuestLookup.STAGE_PROG_CURRENT) {
						if (finishedAStage) {
							throw new UnityException("multiple current stages detected");
						}
						finishedAStage = true;
						curStage = true;
						
						allStagesFinished = false;
					} else if (questConfig.progress[r][s] == QuestLookup.STAGE_PROG_FINISHED) {
						continue;
					} else if (questConfig.progress[r][s] == QuestLookup.STAGE_PROG_CURRENT_BOSS) {
						if (finishedAStage) {
							throw new UnityException("multiple current stages detected");
						}
						finishedAStage = true;
						curBossStage = true;
						
						allStagesFinished = false;
					}
				}
				
				// For example, stages [FINISHED, CURRENT, UNFINISHED] mark the region current and
				// show its sprite, while [FINISHED, UNFINISHED] mark it unfinished and hide it. A
				// value that matches none of the four constants leaves allStagesFinished true.
				if (allStagesFinished) {
					worldRegions[r].SetLocationFinished();
					worldRegions[r].ShowRegionSprite();
				} else if (curStage) {
					worldRegions[r].SetLocationCurrent();
					worldRegions[r].ShowRegionSprite();
				} else if (curBossStage) {
					worldRegions[r].SetLocationCurrent();
					// hide the region sprite here
					worldRegions[r].DisableRegionSprite();
				} else {
					worldRegions[r].SetLocationUnfinished();
					// hide the region sprite here
					worldRegions[r].DisableRegionSprite();
				}
			}
		}
		
		/// <summary>
		/// regionId indexes worldRegions directly and is zero-based.
		/// </summary>
		internal void UnlockRegionSprite(int regionId) {
			worldRegions[regionId].EnableRegionSprite();
		}
		
		void OnGUI() {
		}
		
		/// <summary>
		/// Lists each player critter with its index and adds a blank label after index
		/// critterBattleSize - 1. It does nothing if questManager is null.
		/// </summary>
		void DrawQuestDebug(int windowId) {
			if (questManager != null) {
				GUILayout.Label("player critters: ");
				GUILayout.Label("current battle critters: ");
				
				for (int i = 0; i < questManager.player.critters.Length; i++) {
					GUILayout.Label("["+i+"]: "+questManager.player.critters[i].name);
					if (i == questManager.player.critterBattleSize - 1) {
						GUILayout.Label(" ");
					}
				}
			}
		}
		
		/// <summary>
		/// Volume is applied on every call. The music object stays active only when music is on and
		/// the world is being shown.
		/// </summary>
		internal void OnUpdateGameSettings(IGameSettingsModel gameSettings, bool isShowingWorld) {
			bgm.volume = gameSettings.bgmVolume;
			if (gameSettings.musicOn && isShowingWorld) {
				bgm.gameObject.SetActive(true);
			} else {
				bgm.gameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// The arrow is hidden first. Only the "region1" key shows it and raises the cover and
		/// region1 sprite depths. Any other key lowers the cover depth.
		/// </summary>
		internal void OnHighlightButton(string button) {
			
			NGUITools.SetActive(stageArrow, false);
			
			switch(button) {
			case "region1":
				NGUITools.SetActive(stageArrow, true);
				Utilities.ChangeDepthOfSprites(cover.gameObject, 5);
				Utilities.ChangeDepthOfSprites(region1.gameObject, 9);
				break;
			default:
				Utilities.ChangeDepthOfSprites(cover.gameObject, -5);
	        		NGUITools.SetActive(stageArrow, false);
				break;
			}
		}
		
		/// <summary>
		/// regionId is one-based here. RegionLookup is queried with regionId - 1, and
		/// RegionDescView.init stores region.id + 1. The window is parented under this view's
		/// parent.
		/// </summary>
		internal void OnShowRegionDesc(int regionId) {
			GameObject regionDesc = (GameObject)Instantiate(regionDescGO);
			regionDesc.transform.parent = transform.parent;
			RegionDescView regionDescView = regionDesc.GetComponent<RegionDescView>();
			IRegion region = RegionLookup.GetRegionById(regionId - 1);
			regionDescView.init(region);
		}
		
		internal void UpdateFriendsProgress() {
			OnFinishedDownloadingAllFriendPics();
		}
		
		/// <summary>
		/// Groups questConfig.friendsProgress by region index, which is friendProgress.x truncated
		/// to an int and zero-based. The first entry for a region instantiates the friend-progress
		/// prefab under the marker's "friendProgress" child, and later entries are appended to that
		/// instance. Entries with an out-of-range index or a null region are skipped. Nothing here
		/// clears earlier entries, so calling this again adds them again. The signal is dispatched
		/// after the loop even if no entry was placed.
		/// </summary>
		internal void OnFinishedDownloadingAllFriendPics() {
			if (worldRegions == null) {
				return;
			}
			List<IFriendQuestProgress> friendsProgress = questConfig.friendsProgress;
			// iterate through all friends progress
			for (int l = 0; l < friendsProgress.Count; l++) {
				// find region associated to progress
				int regionId = (int)friendsProgress[l].friendProgress.x;
				// make sure region id is in bounds
				if (regionId >= 0 && regionId < worldRegions.Length) {
					if (worldRegions[regionId] == null) {
						continue;
					}
					
					// get region
					GameObject regionRootGO = worldRegions[regionId].gameObject;
					
					Transform profPicHolder = regionRootGO.transform.FindInChildren("friendProgress");
					if (profPicHolder.childCount == 0) {
						
						// set profile pic and is friend icon
						GameObject instGO = GameObject.Instantiate((GameObject)assetManager.assets[QUEST_ASSET_ID.UI_WORLD_FRIEND_PROGRESS.ToString()]) as GameObject;
						instGO.transform.parent = profPicHolder;
						instGO.transform.localScale = Vector3.one;
						instGO.transform.localPosition = Vector3.zero;
						
						//Set region id
						QuestWorldFriendProgDisplayView newFriendProgDisplay = instGO.GetComponent<QuestWorldFriendProgDisplayView>();
						newFriendProgDisplay.region = regionId;
						
						newFriendProgDisplay.AddFriendProgress(friendsProgress[l]);
						
					} else {
						// find and get profile pic
						GameObject friendProgGO = profPicHolder.GetChild(0).gameObject;
						QuestWorldFriendProgDisplayView friendProgView = friendProgGO.GetComponent<QuestWorldFriendProgDisplayView>();
						friendProgView.AddFriendProgress(friendsProgress[l]);
					}
				}
			}
			updateRegionFriendQuestProgressSignal.Dispatch();
		}
	}
}
