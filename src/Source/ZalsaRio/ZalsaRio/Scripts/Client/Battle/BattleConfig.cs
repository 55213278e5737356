/*
 * Carries one battle's setup and running state between commands: both teams' rosters, the critter
 * fighting for each side, and each roster member's HP carried from round to round. Init must run
 * after the rosters are set. Between rounds, CheckEndBattleCommand writes the fighters' HP back
 * and calls AssignCritterIndicesForBattle to seat the next pair.
 */
using UnityEngine;

namespace zalsario
{
	public class BattleConfig : IBattleConfig
	{
		public BattleConfig()
		{
			// A new config counts as the first battle until CheckEndBattleCommand clears this flag
			// after a round.
			isFirstBattle = true;
		}

		/// <summary>
		/// Index 0 is the left team and index 1 the right; each side's array length is read
		/// separately.
		/// </summary>
		public ICritter[][] crittersRoster { get; set; }

		public ICritter [] critters { get; set; }

		public int randomSeed { get; set; }

		public string stageBackground { get; set; }

		public bool isPlayerOnLeftSide { get; set; }

		public float[][] remainingHPAfterBattle { get; set; }

		public int[] currentFighterIndices { get; set; }

		public bool isFirstBattle { get; set; }

		public bool isTutorialFinished { get; set; }

		public IBattleRewards rewards { get; set; }

		public BATTLE_TYPE battleType { get; set; }
		
		public bool hasDroppableItems { get;set; }
		
		public float droppableItemRate { get;set; }

		public string previousContext { get; set; }

		public string battleStatus { get; set; }

		public int currentStage { get; set; }

		public int currentRegion { get; set; }

		public bool isBossfight { get; set; }

		public string[][] eventItems { get; set; }

		public string[][] eventDrops { get; set; }

		public void Init()
		{
			if (previousContext == null)
			{
				previousContext = "ui_hub";
			}
			
			// remainingHPAfterBattle takes the same shape as crittersRoster, with each value read
			// after that critter's stats are initialised.
			remainingHPAfterBattle = new float[crittersRoster.Length][];

			for (int i = 0; i < crittersRoster.Length; i++)
			{
				ICritter[] critters = crittersRoster[i];
				remainingHPAfterBattle[i] = new float[critters.Length];

				for (int j = 0; j < critters.Length; j++)
				{
					ICritter critter = critters[j];
					critter.InitCritterStats();
					remainingHPAfterBattle[i][j] = critter.GetHitPoints();
				}
			}

			currentFighterIndices = new int[2];
			critters = new ICritter[2];

			AssignCritterIndicesForBattle(0, 0);
		}

		/// <summary>
		/// A negative index asks for a random living critter on that side, but only on the first
		/// battle or when that side's current fighter is down; otherwise the index stays negative
		/// and the side keeps its fighter. Example: right HP {0, 30, 12}, rightIndex -1, current
		/// right fighter 0 is down, so index 1 or 2 is picked.
		/// </summary>
		public void AssignCritterIndicesForBattle(int leftIndex, int rightIndex)
		{
			System.Collections.Generic.List<int> ableFighters;

			if (leftIndex < 0)
			{
				ableFighters = new System.Collections.Generic.List<int>();
				for (int i = 0; i < crittersRoster[0].Length; i++)
				{
					if (remainingHPAfterBattle[0][i] > 0)
					{
						ableFighters.Add(i);
					}
				}

				if (isFirstBattle || remainingHPAfterBattle[0][currentFighterIndices[0]] <= 0)
				{
					// With int arguments, Random.Range excludes the upper bound, so every living
					// index can be drawn.
					leftIndex = ableFighters[UnityEngine.Random.Range(0, ableFighters.Count)];
				}
			}

			if (rightIndex < 0)
			{
				ableFighters = new System.Collections.Generic.List<int>();
				for (int i = 0; i < crittersRoster[1].Length; i++)
				{
					if (remainingHPAfterBattle[1][i] > 0)
					{
						ableFighters.Add(i);
					}
				}

				if (isFirstBattle || remainingHPAfterBattle[1][currentFighterIndices[1]] <= 0)
				{
					rightIndex = ableFighters[UnityEngine.Random.Range(0, ableFighters.Count)];
				}
			}

			if (leftIndex >= 0)
			{
				currentFighterIndices[0] = leftIndex;
				critters[0] = crittersRoster[0][leftIndex];
			}

			if (rightIndex >= 0)
			{
				currentFighterIndices[1] = rightIndex;
				critters[1] = crittersRoster[1][rightIndex];
			}
		}

		public bool BattleUsesMinigame()
		{
			return (battleType == BATTLE_TYPE.QUEST || battleType == BATTLE_TYPE.TOURNAMENT);
		}

		/// <summary>
		/// QUEST and TOURNAMENT also use the minigame; PVP involves the player but not the
		/// minigame.
		/// </summary>
		public bool BattleInvolvesPlayerCritter()
		{
			return (battleType == BATTLE_TYPE.QUEST || battleType == BATTLE_TYPE.TOURNAMENT || battleType == BATTLE_TYPE.PVP);
		}
	}
}
