/*
 * Runs the post-battle rewards screen. init picks the layout and ads by CORPORATE_SETTINGS,
 * applies the win or loss presentation and sends metrics. On a win, it chains coroutines that
 * animate each critter's experience (skipped for TELNOTIX and MIRIZO) and then fill lootUI with
 * coins, rubies, food, grouped critter tokens and items from active timed game events. A two-page
 * carousel tracks the visible page through activeIndex, which the click handlers and the centring
 * callback keep in step. Every coroutine reads the shared rewardsManager field, so init must store
 * it before any of them starts.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;


namespace zalsario
{
	public class QuestBattleRewardsView : View
	{
		[Inject] public CheckItemEvent checkItemEvent{ get; set; }
		[Inject] public CheckBossEvent checkBossEvent{ get; set; }
		[Inject] public IGameEventManager gameEventManager { get; set; }
		[Inject("Networking")] public INetworking networking { get; set; }
		[Inject] public IPlayer player {get; set;}
		[Inject] public IGameEventMetricsManager metricsManager{ get; set; }
		[Inject] public IGameSettingsModel gameSettings{ get; set; }

		/// <summary>
		/// Dispatched by OnClickNext.
		/// </summary>
		internal Signal critterRewardsOkBtnSignal = new Signal();
		internal Signal<ICritter,string> critterLearnedSkillSignal = new Signal<ICritter, string>();
		/// <summary>
		/// Dispatched from CycleUnlockedCritterSkills with 2 when a critter's animated level
		/// reaches 5, and with 3 when it reaches 10.
		/// </summary>
		internal Signal<int> learnSkill = new Signal<int>();

		public GameObject[] goTabs;
		public UIGrid critterExperienceGrid;
		public GameObject critterExperienceGO;
		/// <summary>
		/// Replaced by InitCritterExpReward with one entry per roster critter, indexed like
		/// rewardsManager.critterRoster and the critterViewData arrays.
		/// </summary>
		public CritterExpRewardUI[] critterExpRewardUI;
		/// <summary>
		/// Swapped for lootUITelnotix in init under TELNOTIX and MIRIZO, so every later loot call
		/// goes to that panel.
		/// </summary>
		public LootUI lootUI;
		public LootUI lootUITelnotix;

		public IBattleRewardsManagerNew rewardsManager;

		/// <summary>
		/// Static, so one total is shared by all instances; CycleUnlockedCritterSkills adds each
		/// critter's gain, and nothing in this class resets it.
		/// </summary>
		public static float totalExpGainedPerBattle;

		public UIGrid itemsGrid;
		public GameObject[] items;
		public UICenterOnChild itemsCenterScript;
		public UILabel[] itemsSprite;
		/// <summary>
		/// Index of the visible carousel page in items and itemsSprite: 0 is the experience page
		/// and 1 is the loot page.
		/// </summary>
		public int activeIndex;

		public GameObject leftBtn;
		public GameObject rightBtn;

		public GameObject loseCover;
		public GameObject headerL;
		public GameObject headerR;
		public GameObject headerLblue;
		public GameObject headerRblue;

		public GameObject passGO;
		public GameObject goExpPage;

		/// <summary>
		/// Pause after each level segment of the experience animation; a value of zero or less also
		/// makes each segment jump straight to its end.
		/// </summary>
		public float rewardloadingTime = 0.3f;

		public UILabel vicDefLblTelnotix;
		public UILabel tipMessageGO;
		public string[] tipsForNoobs;

		/// <summary>
		/// Latches after the first OnClickNext dispatch, so repeated taps send nothing.
		/// </summary>
		private bool clickOnce = false;
		/// <summary>
		/// Stays true until ExecuteInOrder finishes, which keeps ChangeTabSpriteColor from toggling
		/// the arrow buttons while rewards are still loading.
		/// </summary>
		private bool initialPass = true;

		public GameObject telnotixParent;
		public GameObject lanteviaParent;
		public GameObject titleGO;

		/// <summary>
		/// Entry point for the screen; call it once with the manager that holds the outcome, battle
		/// config and per-critter data.
		/// </summary>
		internal void init(IBattleRewardsManagerNew rewardsManager)
		{
			// MIRIZO shows an interstitial on every call; TELNOTIX shows one only after the
			// tutorial and only while MainBootstrap.isOkToShowAdd is set, and it clears that flag
			// when it does.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.GameOver);
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX && gameSettings.isTutorialFinished && MainBootstrap.isOkToShowAdd)
			{
				Debug.Log("SHOW AD!");
				MainBootstrap.isOkToShowAdd = false;
				Heyzap.HZInterstitialAd.Show();
			}

			// TELNOTIX and MIRIZO use a single-page layout: the experience page, experience tab
			// and arrows are hidden, and the loot tab is moved and widened across the header with
			// its collider off so it cannot be tapped.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				NGUITools.SetActive(titleGO, false);
				NGUITools.SetActive(telnotixParent, true);
				NGUITools.SetActive(lanteviaParent, false);

				// Must happen before InitCritterPics and the loot coroutine, because both go
				// through lootUI.
				lootUI = lootUITelnotix;

				NGUITools.SetActive(goExpPage, false);
				NGUITools.SetActive(leftBtn, false);
				NGUITools.SetActive(rightBtn, false);

				NGUITools.SetActive(goTabs[0], false);
				Vector3 loc = goTabs[1].transform.localPosition;
				loc.x = 167;
				goTabs[1].transform.localPosition = loc;
				goTabs[1].GetComponent<UISprite>().SetDimensions(663, 42);
				goTabs[1].GetComponent<BoxCollider>().enabled = false;

				// Each roster critter gains stress and hunger whether the battle was won or lost,
				// and the player is then sent to the server with a callback that ignores the
				// result.
				foreach(ICritter critter in rewardsManager.critterRoster)
				{
					critter.IncreaseStress(5);
					critter.IncreaseHunger(8);
				}

				networking.UpdatePlayer(player, delegate(string resultString, object storage) 
				{
					return;
				});

				lootUI.InitCritterPics(rewardsManager);
			}

			// Stored before any coroutine below starts, because they read this field rather than
			// the parameter.
			this.rewardsManager = rewardsManager;

			// Each call to init adds another subscription.
			itemsCenterScript.onCenter += OnCenter;

			if(rewardsManager.isPlayerWon)
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					vicDefLblTelnotix.text = "[1B3116]VICTORY![-]";
				}

				activeIndex = 0;
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					// A retry metric is sent only for a win on the player's newest stage after at
					// least one retry; the stage name is the region name, a dash and the stage
					// number, so a region named X at stage 3 gives X-3.
					if(player.currentStageRetryCount > 0 && player.IsStageLatestPlayerProgress(rewardsManager.battleConfig.currentRegion, rewardsManager.battleConfig.currentStage))
					{
						Dictionary<string, string> retryMetrics = new Dictionary<string, string>();
						retryMetrics.Add("stageName", RegionLookup.GetRegionById(rewardsManager.battleConfig.currentRegion).name + "-" + rewardsManager.battleConfig.currentStage);
						retryMetrics.Add("numOfRetries", player.currentStageRetryCount.ToString());
						metricsManager.OmniataTrackEvent("Stage Retry", retryMetrics, player);
					}
				}

				StartCoroutine(ExecuteInOrder());
			}
			else
			{
				// On a loss, TELNOTIX and MIRIZO only change the label; other settings show the
				// lose cover, red headers and a tip, and still animate experience, but no loot is
				// loaded.
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					vicDefLblTelnotix.text = "[FF111F]DEFEAT![-]";
				}
				else
				{
					NGUITools.SetActive(loseCover, true);
					NGUITools.SetActive(headerL, true);
					NGUITools.SetActive(headerR, true);
					NGUITools.SetActive(headerLblue, false);
					NGUITools.SetActive(headerRblue, false);

					SetTipMessage();
					StartCoroutine(InitCritterExpReward());
				}
				
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					int battleStageRegionId = rewardsManager.battleConfig.currentRegion;
					int battleStageId = rewardsManager.battleConfig.currentStage;
					bool isStageLatestPlayerProgress = player.IsStageLatestPlayerProgress(battleStageRegionId, battleStageId);

					// After a loss on the newest stage, a count of -1 becomes 0; counts already at
					// 0 or above are left alone.
					if(player.currentStageRetryCount == -1 && isStageLatestPlayerProgress)
						player.currentStageRetryCount = 0;
				}
			}

			// Paints the tabs for the current activeIndex; the arrow buttons are not touched yet
			// because initialPass is still true.
			ChangeTabSpriteColor();

			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				Dictionary<string, string> battleSuccessMetric = new Dictionary<string, string>();
				battleSuccessMetric.Add("battleLocation", RegionLookup.GetRegionById(rewardsManager.battleConfig.currentRegion).name + "-" + rewardsManager.battleConfig.currentStage);
				battleSuccessMetric.Add("didPlayerWin", rewardsManager.isPlayerWon.ToString());

				// The battle time is formatted with two decimals and a trailing s, so 12.3456
				// becomes 12.35s; the static timer is then reset to 0.
				battleSuccessMetric.Add("battleTime", BattleManager.timeBattleTook.ToString("F2")+"s");
				BattleManager.timeBattleTook = 0;
				metricsManager.OmniataTrackEvent("Battle Results", battleSuccessMetric, player);
			}
		}

		/// <summary>
		/// Shows a random tip; the integer Random.Range excludes its upper bound, so the index
		/// stays within tipsForNoobs.
		/// </summary>
		private void SetTipMessage()
		{ 
			NGUITools.SetActive(tipMessageGO.gameObject, true);

			int tipIndex = UnityEngine.Random.Range(0,tipsForNoobs.Length);

			tipMessageGO.text = tipsForNoobs[tipIndex];
		}

		/// <summary>
		/// Runs only on a win. It waits for the whole experience animation before loading loot,
		/// then clears initialPass and repaints so the arrow buttons appear.
		/// </summary>
		private IEnumerator ExecuteInOrder()
		{
			if(Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX && Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO)
				yield return StartCoroutine(InitCritterExpReward());

			yield return StartCoroutine(InitLootRewards());

			initialPass = false;
			ChangeTabSpriteColor();
		}

		private IEnumerator InitCritterExpReward()
		{
			// Moves the carousel to the experience page, but only on a win.
			ClickExperience();

			critterExpRewardUI = new CritterExpRewardUI[rewardsManager.critterRoster.Length];

			for(int critterIndex = 0; critterIndex < critterExpRewardUI.Length; critterIndex++)
			{
				// Each copy is parented to the grid with unit scale and zero position, so
				// Reposition can lay the copies out.
				GameObject critterExpRewardUIInst = UnityEngine.GameObject.Instantiate(critterExperienceGO) as GameObject;
				critterExpRewardUIInst.transform.parent = critterExperienceGrid.transform;
				critterExpRewardUIInst.transform.localScale = Vector3.one;
				critterExpRewardUIInst.transform.localPosition = Vector3.zero;

				critterExpRewardUI[critterIndex] = critterExpRewardUIInst.GetComponent<CritterExpRewardUI>();
				critterExpRewardUI[critterIndex].Init(rewardsManager.critterRoster[critterIndex], rewardsManager.critterViewDataLevel[critterIndex]);
			}

			critterExperienceGrid.Reposition();

			yield return StartCoroutine(UpdateCritterExperienceRewardsUI());
		}

		/// <summary>
		/// Starts the animation for every critter in the same frame but waits only on the last
		/// critter's coroutine, so the wait can end while others are still running; an empty roster
		/// just yields one frame.
		/// </summary>
		public IEnumerator UpdateCritterExperienceRewardsUI()
		{
			for(int i = 0; i < rewardsManager.critterRoster.Length; i++)
			{
				if(i == rewardsManager.critterRoster.Length-1)
				{
					yield return StartCoroutine(CycleUnlockedCritterSkills(i));
				}
				else
				{
					StartCoroutine(CycleUnlockedCritterSkills(i));
				}
			}

			yield return null;
		}

		/// <summary>
		/// Animates one critter's bar from its start to its end experience, one level segment at a
		/// time. Each segment ends at the smaller of the end experience and the current level's
		/// maximum. Example: start 120, end 300, level max 200 gives a segment from 120 to 200 and
		/// a level-up; then, with a next max of 400, a segment from 200 to 300 with no level-up,
		/// after which the loop ends.
		/// </summary>
		private IEnumerator CycleUnlockedCritterSkills(int index)
		{
			ICritterSkillLookup skillLookup = new CritterSkillLookup();

			int currentCritterLevel = rewardsManager.critterViewDataLevel[index];

			float totalCritterStartExp = rewardsManager.critterViewDataStartExp[index];
			float totalCritterEndExp = rewardsManager.critterViewDataEndExp[index];

			// The original start is kept here because the segment loop overwrites
			// critterViewDataStartExp, so the gain label shows the full amount (120 to 300 shows
			// +180).
			rewardsManager.tempLastStartExp[index] = rewardsManager.critterViewDataStartExp[index];

			critterExpRewardUI[index].SetExperienceGained("+" + (rewardsManager.critterViewDataEndExp[index] - rewardsManager.tempLastStartExp[index]),
			                                      rewardsManager.critterViewDataEndExp[index]);
			totalExpGainedPerBattle += (rewardsManager.critterViewDataEndExp[index] - rewardsManager.tempLastStartExp[index]);


			string critterType = rewardsManager.critterViewDataCritterType[index];
			float displayExp = totalCritterStartExp;
			int runningCritterLevel = currentCritterLevel;

			SetCritterExpBarAndLabel(rewardsManager.critterViewDataCritterType[index], displayExp, index);

			while(displayExp < totalCritterEndExp)
			{
				float critterExpMaxValueAtLevel = skillLookup.GetMaxExpAtLevel(critterType, runningCritterLevel);

				float minExpEnd = Mathf.Min(totalCritterEndExp, critterExpMaxValueAtLevel);

				float timeParam = 0;
				float speed = 1;

				// Comparing truncated values ends the segment once the whole-number part is
				// reached, which Lerp may approach without ever equalling.
				while((int)displayExp < (int)minExpEnd)
				{
					if(rewardloadingTime <= 0)
					{
						displayExp = minExpEnd;
					}
					else
					{
						// Interpolates from the current segment's start, which is updated after
						// each segment, and takes about one second because timeParam grows by the
						// frame time at speed 1.
						displayExp = Mathf.Lerp(rewardsManager.critterViewDataStartExp[index], minExpEnd, timeParam);
					}

					SetCritterExpBarAndLabel(rewardsManager.critterViewDataCritterType[index], displayExp, index);
					timeParam += Time.deltaTime * speed;
					yield return null;
				}

				// Saves the segment end as the start for the next segment's Lerp and snaps the
				// display to it.
				rewardsManager.critterViewDataStartExp[index] = minExpEnd;
				displayExp = minExpEnd;

				// Only a segment that stopped at the level maximum, rather than at the end
				// experience, raises the running level.
				if(displayExp == critterExpMaxValueAtLevel)
				{
					if(skillLookup == null)
						skillLookup = new CritterSkillLookup();

					runningCritterLevel++;

					if(runningCritterLevel == 5)
					{
						Debug.Log("LEARN SECONDARY SKILL");
						learnSkill.Dispatch(2);
					}
					else if(runningCritterLevel == 10)
					{
						Debug.Log("LEARN SUPPORT SKILL");
						learnSkill.Dispatch(3);
					}
				}

				// This pause is also taken after the last segment.
				yield return new WaitForSeconds(rewardloadingTime);
			}
		}

		/// <summary>
		/// Converts total experience into a fraction of the current level's range (150 within 100
		/// to 200 gives 0.5) and passes the level to the UI. When a level's minimum and maximum are
		/// equal, the previous level's minimum is used so the range is not zero.
		/// </summary>
		private void SetCritterExpBarAndLabel(string critterType, float currentExperience, int index)
		{
			ICritterSkillLookup skillLookup = new CritterSkillLookup();

			int currentLevel = CritterLookup.GetCritterLevel(critterType, currentExperience);

			float minExpCap = skillLookup.GetMinExpAtLevel(critterType, currentLevel);
			float maxExpCap = skillLookup.GetMaxExpAtLevel(critterType, currentLevel);
			if(minExpCap == maxExpCap)
			{
				minExpCap = skillLookup.GetMinExpAtLevel(critterType, currentLevel-1);
			}

			critterExpRewardUI[index].SetExperienceProgressBar((currentExperience - minExpCap ) / (maxExpCap - minExpCap));
			critterExpRewardUI[index].DidLevelUp(currentLevel);
		}

		private IEnumerator InitLootRewards()
		{
			// Moves the carousel to the loot page. Coins, rubies and food are added only on a win,
			// while tokens and event items are not gated on the outcome.
			ClickLoots();

			if(rewardsManager.isPlayerWon && rewardsManager.battleConfig.rewards.coins > 0)
			{
				lootUI.InitCoinRewards(rewardsManager.battleConfig.rewards.coins);
			}
			if(rewardsManager.isPlayerWon && rewardsManager.battleConfig.rewards.rubies > 0)
			{
				lootUI.InitRubyRewards(rewardsManager.battleConfig.rewards.rubies);
			}
			if(rewardsManager.isPlayerWon && rewardsManager.battleConfig.rewards.items.Length > 0)
			{
				for(int index = 0; index < rewardsManager.battleConfig.rewards.items.Length; index++)
				{
					// Each items entry holds a food id at index 0 and an amount at index 1.
					IItems foodItem = FoodLookup.GetFoodInfoById(rewardsManager.battleConfig.rewards.items[index][0]);
					lootUI.InitFoodRewards(foodItem, rewardsManager.battleConfig.rewards.items[index][1]);
				}
			}

			if(rewardsManager.battleConfig.rewards.critterTokens.Length > 0)
			{
				// Tokens are counted by rarity so that each rarity is shown once with its count;
				// for example, [0, 0, 2] gives rarity 0 twice and rarity 2 once.
				Dictionary<int, int> tokenGroupings = new Dictionary<int, int>();

				for(int index = 0; index < rewardsManager.battleConfig.rewards.critterTokens.Length; index++)
				{
					int tokenRarity = rewardsManager.battleConfig.rewards.critterTokens[index];
					
					tokenGroupings[tokenRarity] = tokenGroupings.ContainsKey(tokenRarity) ? 
						tokenGroupings[tokenRarity] + 1 : 1;
				}

				foreach(KeyValuePair<int,int> kv in tokenGroupings)
				{
					IItems token = CritterTokenItemLookup.GetCritterTokenItemById(kv.Key);
					lootUI.InitTokenRewards(token, kv.Key, kv.Value);

					if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						Dictionary<string, string> tokenMetrics = new Dictionary<string, string>();
						string tokenName = string.Empty;
						// Rarities 0, 1 and 2 have metric names; any other rarity is sent with an
						// empty name.
						if(kv.Key == 0)
						{
							tokenName = "Common Token";
						}
						else if(kv.Key == 1)
						{
							tokenName = "Rare Token";
						}
						else if(kv.Key == 2)
						{
							tokenName = "Exotic Token";
						}

						tokenMetrics.Add("tokenAcquired", tokenName);
						tokenMetrics.Add("location", "Battle Rewards");
						metricsManager.OmniataTrackEvent("Token Acquisition", tokenMetrics, player);
					}
				}
			}

			if(GameEventManager.isEventsEnabled)
			{
				// A boss event applies when its region and stage both equal the battle's and the
				// server time lies within its start and end, with both ends included. Its
				// eventItems are then shown as rarity 3 tokens, using index 1 as the token id and
				// index 2 as the amount, and checkBossEvent is dispatched.
				IModelGameEvent[] matchingGameEvents = gameEventManager.GetActiveGameEvent("Boss_Battle");
				for(int index=0; index < matchingGameEvents.Length; index++)
				{
					if(Convert.ToInt32(matchingGameEvents[index].eventParams["region"]) == rewardsManager.battleConfig.currentRegion && 
					   Convert.ToInt32(matchingGameEvents[index].eventParams["stage"]) == rewardsManager.battleConfig.currentStage)
					{
						if(NetworkingOnlineTicker.runningServerTime >= Convert.ToInt64(matchingGameEvents[index].timeStampStart) &&
						   NetworkingOnlineTicker.runningServerTime <= Convert.ToInt64(matchingGameEvents[index].timeStampEnd))
						{
							if(rewardsManager.battleConfig.rewards.eventItems != null)
							{
								for(int ctr=0; ctr < rewardsManager.battleConfig.rewards.eventItems.Length; ctr++)
								{
									IItems token = CritterTokenItemLookup.GetCritterTokenItemById(int.Parse(rewardsManager.battleConfig.rewards.eventItems[ctr][1]));

									lootUI.InitTokenRewards(token, 3, int.Parse(rewardsManager.battleConfig.rewards.eventItems[ctr][2]));

								}
								checkBossEvent.Dispatch(matchingGameEvents[index]);
							}
						}
					}
				}

				IModelGameEvent[] regionGameEvents = gameEventManager.GetActiveGameEvent("collect_n_relics_at_regions");
				for(int i=0; i < regionGameEvents.Length; i++)
				{
					// A relic event can list several regions; a stage parameter of -1 matches
					// every stage of a listed region.
					string[] regionStr = regionGameEvents[i].eventParams["region"] as string[];

					for(int x = 0; x < regionStr.Length; x++)
					{
					if(Convert.ToInt32(regionStr[x]) == rewardsManager.battleConfig.currentRegion)
					{
						if(Convert.ToInt32(regionGameEvents[i].eventParams["stage"]) == rewardsManager.battleConfig.currentStage || Convert.ToInt32(regionGameEvents[i].eventParams["stage"]) == -1)
						{
							if(NetworkingOnlineTicker.runningServerTime >= Convert.ToInt64(regionGameEvents[i].timeStampStart) &&
							   NetworkingOnlineTicker.runningServerTime <= Convert.ToInt64(regionGameEvents[i].timeStampEnd))
							{
								if(rewardsManager.battleConfig.rewards.eventItems != null)
								{
									for(int ctr=0; ctr < rewardsManager.battleConfig.rewards.eventItems.Length; ctr++)
									{
										Debug.Log (rewardsManager.battleConfig.rewards.eventItems[ctr][0]);
										// Index 0 names the kind of item: food and misc both go
										// through InitFoodRewards, token goes through
										// InitTokenRewards with rarity 3, and any other kind is
										// skipped.
										switch(rewardsManager.battleConfig.rewards.eventItems[ctr][0])
										{
										case "food":
											IItems foodItem = FoodLookup.GetFoodInfoById(int.Parse(rewardsManager.battleConfig.rewards.eventItems[ctr][1]));
											Debug.Log(foodItem + " " + rewardsManager.battleConfig.rewards.eventItems[ctr][2]);
											lootUI.InitFoodRewards(foodItem, int.Parse(rewardsManager.battleConfig.rewards.eventItems[ctr][2]));
											break;
										case "token":
											IItems token = CritterTokenItemLookup.GetCritterTokenItemById(int.Parse(rewardsManager.battleConfig.rewards.eventItems[ctr][1]));
											lootUI.InitTokenRewards(token, 3, int.Parse(rewardsManager.battleConfig.rewards.eventItems[ctr][2]));
											break;
										case "misc":
											IItems misc = MisckLookUp.GetMiscInfoById(int.Parse(rewardsManager.battleConfig.rewards.eventItems[ctr][1]));
											lootUI.InitFoodRewards(misc, int.Parse(rewardsManager.battleConfig.rewards.eventItems[ctr][2]));
											break;
										default:
											break;
										}
									}
									// Dispatched once for each listed region that matches, after
									// all event items have been added.
									checkItemEvent.Dispatch(regionGameEvents[i]);
								}
							}
						}
					}
					}
				}
			}

			// Started without waiting, so loading does not stall; Passed reveals passGO half a
			// second later.
			StartCoroutine("Passed");
			yield return null;
		}

		IEnumerator Passed()
		{
			yield return new WaitForSeconds(0.5f);
			passGO.SetActive(true);
		}


	
		/// <summary>
		/// Called by the centring script when a page snaps into place. It maps the page object's
		/// name to activeIndex, leaves the index unchanged for any other name, and then repaints
		/// the tabs.
		/// </summary>
		public void OnCenter(GameObject centeredObj)
		{
			Debug.Log("centeredObj.name " + centeredObj.name);

			switch(centeredObj.name)
			{
			case "Experience":
				activeIndex = 0;
				break;
			case "Loot":
				activeIndex = 1;
				break;
			default:
				break;
			}

			ChangeTabSpriteColor();
		}
		
		/// <summary>
		/// Greys every tab label and whitens the one at activeIndex. Once loading is done, and
		/// outside TELNOTIX and MIRIZO, only the arrow toward the other page is shown: the right
		/// arrow on the experience page and the left arrow otherwise.
		/// </summary>
		private void ChangeTabSpriteColor()
		{
			for(int ctr=0; ctr < itemsSprite.Length; ctr++)
			{
				itemsSprite[ctr].color = Color.gray;
				if(ctr == activeIndex)
				{
					itemsSprite[activeIndex].color = Color.white;
				}
			}

			if(!initialPass && Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX && Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO)
			{
				if(activeIndex == 0)
				{
					NGUITools.SetActive(leftBtn, false);
					NGUITools.SetActive(rightBtn, true);
				}
				else
				{
					NGUITools.SetActive(leftBtn, true);
					NGUITools.SetActive(rightBtn, false);
				}
			}

		}
		
		/// <summary>
		/// Steps one page and clamps the index to the range 0 to items.Length - 1; with two items,
		/// pressing Right on page 1 stays on page 1. This handler and the three below do nothing
		/// after a loss.
		/// </summary>
		public void ClickLeft()
		{
			if(rewardsManager.isPlayerWon)
			{
				activeIndex = Mathf.Max(0, activeIndex-1);
				itemsCenterScript.CenterOn(items[activeIndex].transform);
			}
		}
		public void ClickRight()
		{
			if(rewardsManager.isPlayerWon)
			{
				activeIndex = Mathf.Min(items.Length-1, activeIndex+1);

				itemsCenterScript.CenterOn(items[activeIndex].transform);
			}
		}
		public void ClickExperience()
		{
			if(rewardsManager.isPlayerWon)
			{
				activeIndex = 0;
				itemsCenterScript.CenterOn(items[activeIndex].transform);
			}
		}
		public void ClickLoots()
		{
			if(rewardsManager.isPlayerWon)
			{
				activeIndex = 1;
				itemsCenterScript.CenterOn(items[activeIndex].transform);
			}
		}

		/// <summary>
		/// Under MIRIZO, taps are ignored while an interstitial is on screen; otherwise only the
		/// first tap dispatches critterRewardsOkBtnSignal.
		/// </summary>
		public void OnClickNext()
		{
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO && ChartboostSDK.Chartboost.isImpressionVisible())
				return;

			if(!clickOnce)
			{
				critterRewardsOkBtnSignal.Dispatch();
				clickOnce = true;
			}
		}
	}
}
