/*
 * Decides what follows the end of each sub-battle. It writes both fighters' HP back into
 * battleConfig and counts each side's surviving critters. It then grants a regional boss
 * achievement and either queues the next pair of fighters or ends the battle as a win or a loss. A
 * quest ending sets up rewards, logs metrics and shows the result screen. A PVP ending shows a
 * preloader and asks the PVP networking to update rankings, and its callbacks store the results
 * and dispatch the end-battle signals. Battles with no player critter either step through the
 * static StandaloneBattleManager lineup or unload and exit to the hub.
 */
using UnityEngine;

using strange.extensions.command.impl;
using strange.extensions.context.api;

#pragma warning disable 0618
namespace zalsario
{
	/// <summary>
	/// Command whose injected properties are filled by the strange injection binder before Execute
	/// runs, so every dependency below is available inside Execute and the helpers it calls.
	/// </summary>
	public class CheckEndBattleCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		[Inject]
		public IBattleConfig battleConfig { get; set; }

		[Inject]
		public IBattleManager battleManager { get; set; }

		[Inject]
		public IBattleAssetManager assetManager { get; set; }

		[Inject]
		public EndBattleVictorySignal endBattleVictorySignal { get; set; }

		[Inject]
		public EndBattleLossSignal endBattleLossSignal { get; set; }

		[Inject]
		public SelectBattleCritterLineupSignal selectBattleCritterLineupSignal { get; set; }

		[Inject]
		public HideAssistantSignal hideAssistant { get; set; }

		[Inject]
		public ShowYesNoAssistantSignal showYesNoAssistant { get; set; }

		[Inject]
		public SpeedUpBattleSignal speedUpBattleSignal { get; set; }

		[Inject]
		public IAssistant assistant { get; set; }

		[Inject]
		public IPlayer player { get; set; }

		/// <summary>
		/// Named injection: the string picks the binding registered under that name, separating the
		/// two networking services.
		/// </summary>
		[Inject ("Networking")]
		public INetworking networking { get; set; }

		[Inject ("NetworkingPVP")]
		public INetworkingPVP networkingPVP { get; set; }

		[Inject]
		public IPVPData pvpData { get; set; }

		[Inject]
		public IBattleRewardsManagerNew rewardsManager { get; set; }

		[Inject]
		public UpdateQuestProgressSignal updateQuestProgressSignal { get; set; }

		[Inject]
		public ExitBattleSignal exitBattleSignal { get; set; }

		[Inject]
		public UnloadMainContextSignal unloadMainContextSignal { get; set; }

		[Inject]
		public ShowWinLoseSignal showWinLose { get; set; }

		[Inject]
		public TickerPausedSignal tickerPausedSignal { get; set; }

		[Inject]
		public StandaloneBattleSignal standaloneBattleSignal { get; set; }

		[Inject]
		public IGameEventMetricsManager metricsManager { get; set; }

		[Inject]
		public IQuestManager questManager { get; set; }

		[Inject]
		public LoadPreloaderSignal loadPreloader { get; set; }

		[Inject]
		public UnloadPreloaderSignal unloadPreloader { get; set; }

		[Inject]
		public IGameSettingsModel gameSettings { get; set; }
		
		[Inject]
		public ResetSkillsSignal resetSkillsSignal { get; set; }

		[Inject]
		public IPlayeraAchievementsManager playeraAchievementsManager { get; set; }

		public override void Execute()
		{
			Debug.Log("in CheckEndBattleCommand");

			// Cleared on every sub-battle end, whatever the outcome or battle type.
			battleConfig.isFirstBattle = false;

            // Skills are reset only when the static corporate setting equals one of these two
            // values.
            if ((Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) || (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO))
            {
                resetSkillsSignal.Dispatch();
            }

			if (battleConfig.BattleInvolvesPlayerCritter())
			{
				// A quest stage counts as a boss fight when it is the last index of its region's
				// stage-name array; for example, a region with 5 stage names has its boss at stage
				// 4.
				if (battleConfig.battleType == BATTLE_TYPE.QUEST)
				{
					battleConfig.currentStage = questManager.currentStage;
					battleConfig.currentRegion = questManager.currentRegion;
					if ((QuestLookup.QuestStageNames[battleConfig.currentRegion].Length - 1) == battleConfig.currentStage)
					{
						battleConfig.isBossfight = true;
					}
				}

				bool hasLeftWon = false;
				bool hasRightWon = false;

				// Each flag is set only when the winning critter is on the player's side, so if
				// the opposing critter won, both flags stay false and the code below treats the
				// sub-battle as lost.
				if (battleManager.battleCritterLeft.isWinner && battleConfig.isPlayerOnLeftSide)
				{
					Debug.Log("player (is) on left side won the sub battle!");
					hasLeftWon = true;
				}
				else if (battleManager.battleCritterRight.isWinner && !battleConfig.isPlayerOnLeftSide)
				{
					Debug.Log("player (is) on right side won the sub battle!");
					hasRightWon = true;
				}

				// remainingHPAfterBattle is indexed [side][lineup slot], and currentFighterIndices
				// gives the slot of each current fighter; writing the HP back first lets the
				// counts below include the fight that just ended.
				battleConfig.remainingHPAfterBattle[0][battleConfig.currentFighterIndices[0]] = battleManager.battleCritterLeft.currentHP;
				battleConfig.remainingHPAfterBattle[1][battleConfig.currentFighterIndices[1]] = battleManager.battleCritterRight.currentHP;

				int leftRemainingCount = 0;
				int rightRemainingCount = 0;
				bool hasLeftRemaining = false;
				// Counts lineup slots with HP above zero; hasLeftRemaining is true exactly when
				// the count is above zero, so HP {0, 12, 30} gives a count of 2.
				for (int i = 0; i < battleConfig.remainingHPAfterBattle[0].Length; i++)
				{
					if (battleConfig.remainingHPAfterBattle[0][i] > 0)
					{
						if (!hasLeftRemaining)
						{
							hasLeftRemaining = true;
						}

						leftRemainingCount++;
					}
				}

				bool hasRightRemaining = false;
				for (int i = 0; i < battleConfig.remainingHPAfterBattle[1].Length; i++)
				{
					if (battleConfig.remainingHPAfterBattle[1][i] > 0)
					{
						if (!hasRightRemaining)
						{
							hasRightRemaining = true;
						}

						rightRemainingCount++;
					}
				}

				// Achievements
				if (hasLeftWon && battleConfig.isBossfight && !hasRightRemaining)
				{
					switch (battleConfig.currentRegion)
					{
						case 0: playeraAchievementsManager.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.ENIGMATIC_LEADER, 1, true); break;
						case 1: playeraAchievementsManager.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.TAVON_LEADER, 1, true); break;
						case 2: playeraAchievementsManager.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.MUSHROOM_LEADER, 1, true); break;
						case 3: playeraAchievementsManager.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.MORDUN_LEADER, 1, true); break;
						case 4: playeraAchievementsManager.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.RIVIENNE_LEADER, 1, true); break;
						case 5: playeraAchievementsManager.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.FJORD_LEADER, 1, true); break;
						case 6: playeraAchievementsManager.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.EL_NIDO_LEADER, 1, true); break;
						case 7: playeraAchievementsManager.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.EMPYREAN_LEADER, 1, true); break;
					}
				}

				// Reset after the achievement check so the next sub-battle recomputes it from the
				// quest stage.
				battleConfig.isBossfight = false;

				// Three outcomes: both sides still have critters, so the battle continues; neither
				// side does, so it ends; or exactly one side is empty.
				if (hasLeftRemaining && hasRightRemaining)
				{
					Debug.Log("battle/s still available");

					// On either outcome, the survivor count only decides between SelectNextCritter
					// and the automatic helpers, and every one of these routes ends in
					// AutomaticallySelectRemainingRightCritter.
					if (hasLeftWon || hasRightWon)
					{
						if ((battleConfig.isPlayerOnLeftSide && leftRemainingCount > 1) || 
						    (!battleConfig.isPlayerOnLeftSide && rightRemainingCount > 1))
						{
							SelectNextCritter();
						}
						else
						{
							if (battleConfig.isPlayerOnLeftSide)
							{
								Debug.Log("left player won, but only one able critter remaining, automatically selecting that critter");
								AutomaticallySelectRemainingLeftCritter();
							}
							else if(!battleConfig.isPlayerOnLeftSide)
							{
								Debug.Log("right player won, but only one able critter remaining, automatically selecting that critter");
								AutomaticallySelectRemainingRightCritter();
							}
							else
							{
								throw new UnityException("both sides won!?");
							}
						}
					}
					else
					{
						if ((battleConfig.isPlayerOnLeftSide && leftRemainingCount > 1) || 
						    (!battleConfig.isPlayerOnLeftSide && rightRemainingCount > 1))
						{
							SelectNextCritter();
						}
						else
						{
							if (battleConfig.isPlayerOnLeftSide)
							{
								Debug.Log("left player lost, but only one able critter remaining, automatically selecting that critter");
								AutomaticallySelectRemainingLeftCritter();
							}
							else if (!battleConfig.isPlayerOnLeftSide)
							{
								Debug.Log("right player lost, but only one able critter remaining, automatically selecting that critter");
								AutomaticallySelectRemainingRightCritter();
							}
							else
							{
								throw new UnityException("eh!? player should only belong to one side");
							}
						}
					}
				}
				else if (!hasLeftRemaining && !hasRightRemaining)
				{
					// When both sides are wiped out together, it counts as a win while the
					// tutorial is unfinished and as a loss afterwards.
					if (!gameSettings.isTutorialFinished)
					{
						PlayerWon();
					}
					else
					{
						PlayerLost();
					}
				}
				else
				{
					Debug.Log("one side has been eliminated!");

					// speed down for dramatic effect
					if (Time.timeScale != 1)
					{
						speedUpBattleSignal.Dispatch();
					}

					// A win needs the player's side to have won the last sub-battle while the
					// other side is empty; if the player's side was emptied, neither flag is set
					// and the player loses.
					if ((!hasRightRemaining && hasLeftWon) ||
					    (!hasLeftRemaining && hasRightWon))
					{
						PlayerWon();
					}
					else
					{
						PlayerLost();
					}
				}
			}
			else
			{
				Debug.LogWarning("Non-player rewards not yet implemented");

				// Dispatching false unpauses the ticker before the non-player battle continues or
				// closes.
				tickerPausedSignal.Dispatch(false);

				if (battleConfig.battleType == BATTLE_TYPE.STANDALONE)
				{
					// speed down for dramatic effect
					if (Time.timeScale != 1)
					{
						speedUpBattleSignal.Dispatch();
					}

					// The index is static, so it persists across command instances; with 3
					// critters in critters[0], it goes 1, 2, 3, and at 3 the standalone run ends.
					StandaloneBattleManager.currentBattleIndex++;

					if (StandaloneBattleManager.currentBattleIndex < StandaloneBattleManager.critters[0].Length)
					{
						StandaloneBattleManager.currentSkillIndex = 0;
						// Both sides use the same index, and the skill index restarts at 0 for the
						// new pair.
						battleConfig.AssignCritterIndicesForBattle(StandaloneBattleManager.currentBattleIndex, StandaloneBattleManager.currentBattleIndex);

						standaloneBattleSignal.Dispatch();
						selectBattleCritterLineupSignal.Dispatch();
					}
					else
					{
						unloadMainContextSignal.Dispatch();

						// After unloading, each scene object named "main" is kept with its
						// standalone bootstrap disabled, and every other object is destroyed.
						GameObject[] gos = GameObject.FindObjectsOfType<GameObject>();
						for (int j = 0; j < gos.Length; j++)
						{
							if(gos[j].name.Equals("main"))
							{
								gos[j].GetComponent<BattleStandaloneBootstrap>().enabled = false;
							}
							else
							{
								Object.Destroy(gos[j]);
							}
						}
					}
				}
				else
				{
					unloadMainContextSignal.Dispatch();

					// Leaves the battle with the "ui_hub" target.
					exitBattleSignal.Dispatch("ui_hub");
				}
			}
		}

		/// <summary>
		/// Quest progress is updated before rewards are set up; battle types other than quest and
		/// PVP get no reward, screen or ranking work here.
		/// </summary>
		protected void PlayerWon()
		{
			if (battleConfig.battleType == BATTLE_TYPE.QUEST)
			{
				updateQuestProgressSignal.Dispatch();
			}

			Debug.Log("battle finished, player won! :)");

			if (battleConfig.battleType == BATTLE_TYPE.QUEST)
			{
				rewardsManager.Init(true, battleManager, battleConfig, assetManager, player);
				CallMetrics(true);
				showWinLose.Dispatch("victory");
			}
			else if (battleConfig.battleType == BATTLE_TYPE.PVP)
			{
				loadPreloader.Dispatch("noText", PRELOADER_TYPE.PART_SCREEN);
				rewardsManager.Init(true, battleManager, battleConfig, assetManager, player);
				// Stores the own Elo rating, truncated to int, as read before the ranking update
				// is requested.
				PlayerPrefs.SetInt("PlayerCurrentRank", (int)pvpData.GetOwnRanking().eloRating);
				showWinLose.Dispatch("victory");
				// The preloader shown above stays up until this asynchronous call reaches its
				// callback.
				networkingPVP.UpdateRankings(pvpData.GetOwnRanking().playerName, pvpData.GetEnemyPlayer().name, true, OnUpdatePVPVRankingWin);
			}

		}

		/// <summary>
		/// Mirrors PlayerWon with false passed to rewards and ranking, without updating quest
		/// progress.
		/// </summary>
		protected void PlayerLost()
		{
			Debug.Log("battle finished, player lost :(");

			if (battleConfig.battleType == BATTLE_TYPE.QUEST)
			{
				rewardsManager.Init(false, battleManager, battleConfig, assetManager, player);
				CallMetrics(false);
				showWinLose.Dispatch("defeat");
			}
			else if (battleConfig.battleType == BATTLE_TYPE.PVP)
			{
				loadPreloader.Dispatch("noText", PRELOADER_TYPE.PART_SCREEN);
				rewardsManager.Init(false, battleManager, battleConfig, assetManager, player);
				PlayerPrefs.SetInt("PlayerCurrentRank", (int)pvpData.GetOwnRanking().eloRating);
				showWinLose.Dispatch("defeat");
				networkingPVP.UpdateRankings(pvpData.GetOwnRanking().playerName, pvpData.GetEnemyPlayer().name, false, OnUpdatePVPVRankingLose);
			}
		}


		/// <summary>
		/// Hides the preloader and stores both results and the Elo change in pvpData before
		/// dispatching victory, so listeners of that signal read the new values.
		/// </summary>
		private void OnUpdatePVPVRankingWin(ModelPVP playerResult, ModelPVP enemyResult, int eloDelta)
		{
			unloadPreloader.Dispatch();
			pvpData.playerLatestBattleResult = playerResult;
			pvpData.enemyLatestBattleResult = enemyResult;
			pvpData.prevBattleEloDelta = eloDelta;
			endBattleVictorySignal.Dispatch();
		}

		/// <summary>
		/// Same as the win callback but ends with the loss signal.
		/// </summary>
		private void OnUpdatePVPVRankingLose(ModelPVP playerResult, ModelPVP enemyResult, int eloDelta)
		{
			unloadPreloader.Dispatch();
			pvpData.playerLatestBattleResult = playerResult;
			pvpData.enemyLatestBattleResult = enemyResult;
			pvpData.prevBattleEloDelta = eloDelta;
			endBattleLossSignal.Dispatch();
		}

		/// <summary>
		/// Delegates to the right-side helper, which already picks a fighter for both sides.
		/// </summary>
		private void AutomaticallySelectRemainingLeftCritter()
		{
			AutomaticallySelectRemainingRightCritter();
		}

		/// <summary>
		/// Picks the first slot with HP above zero on each side, so left HP {0, 0, 8} gives
		/// leftIndex 2; a side with no survivor keeps -1, but the callers only run when both sides
		/// have one.
		/// </summary>
		private void AutomaticallySelectRemainingRightCritter()
		{
			int leftIndex = -1;
			int rightIndex = -1;

			// determine right critter
			for (int i = 0; i < battleConfig.remainingHPAfterBattle[1].Length; i++)
			{
				if (battleConfig.remainingHPAfterBattle[1][i] > 0)
				{
					rightIndex = i;
					break;
				}
			}

			for (int i = 0; i < battleConfig.remainingHPAfterBattle[0].Length; i++)
			{
				if (battleConfig.remainingHPAfterBattle[0][i] > 0)
				{
					leftIndex = i;
					break;
				}
			}
			
			battleConfig.AssignCritterIndicesForBattle(leftIndex, rightIndex);

			// Dispatched after the indices are assigned so the lineup step sees the new fighters.
			selectBattleCritterLineupSignal.Dispatch();
		}
		
		/// <summary>
		/// Chooses between the two automatic helpers by the player's side; both currently pick the
		/// first living critter on each side.
		/// </summary>
		private void SelectNextCritter()
		{
			if (battleConfig.isPlayerOnLeftSide)
			{
				Debug.Log("left player won, but only one able critter remaining, automatically selecting that critter");
				AutomaticallySelectRemainingLeftCritter();
			}
			else if (!battleConfig.isPlayerOnLeftSide)
			{
				Debug.Log("right player won, but only one able critter remaining, automatically selecting that critter");
				AutomaticallySelectRemainingRightCritter();
			}
		}

		/// <summary>
		/// Hides the assistant for either answer; accept is not read.
		/// </summary>
		public void OnYesNo(bool accept)
		{
			hideAssistant.Dispatch();
		}

		/// <summary>
		/// For quests, logs two events, each with the name from the region-names table and the
		/// current stage number; other battle types log nothing.
		/// </summary>
		private void CallMetrics(bool haveWon)
		{
			if (battleConfig.battleType == BATTLE_TYPE.QUEST)
			{
				string stageName = QuestLookup.QuestRegionNames[questManager.currentRegion];

				if (haveWon)
				{
					metricsManager.RegisterActionByUser(GAME_EVENTS.QUEST_PROGRESS_COMPLETE, stageName, questManager.currentStage, string.Empty);
					metricsManager.RegisterActionByUser(GAME_EVENTS.QUEST_WIN, stageName + " STAGE: ", questManager.currentStage, string.Empty);
				}
				else
				{
					metricsManager.RegisterActionByUser(GAME_EVENTS.QUEST_PROGRESS_FAIL, stageName, questManager.currentStage, string.Empty);
					metricsManager.RegisterActionByUser(GAME_EVENTS.QUEST_LOST, stageName + " STAGE: ", questManager.currentStage, string.Empty);
				}
			}
			else
			{

			}
		}
	}
}
