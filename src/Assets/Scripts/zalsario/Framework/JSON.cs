/*
 * Declares the button-type and battle-type enums and IBattleConfig. IBattleConfig holds one
 * battle's setup and outcome: critter rosters, random seed, stage and region, the player's side,
 * rewards, item drop settings and the critters' remaining HP afterwards. BATTLE_TYPE numbers are
 * explicit, from QUEST at 0 to TUTORIAL at 5.
 */
using UnityEngine;

namespace zalsario
{
    public enum BUTTON_TYPE
    {	
        CRITTER = 0,
        EMPTY_SLOT = 1,
        LOCKED_SLOT = 2
    }

    public enum BATTLE_TYPE {
        QUEST = 0,
        PVP = 1,
        TOURNAMENT = 2,
        BETTING = 3,
        STANDALONE = 4,
        TUTORIAL = 5
    }

    public interface IBattleConfig
    {
        /// <summary>
        /// crittersRoster is a jagged array, so each inner array can hold a different number of
        /// critters.
        /// </summary>
        ICritter[][] crittersRoster { get; set; }
        ICritter[] critters { get; set; }        
        int randomSeed { get; set; }        
        string battleStatus { get; set; }
        string stageBackground { get; set; }
        bool isPlayerOnLeftSide { get; set; }
        
        /// <summary>
        /// Contains the remaining hp of critters after the battle.
        /// </summary>
        float[][] remainingHPAfterBattle { get; set; }

        /// <summary>
        /// Indices of current fighter in battling lane.
        /// </summary>
        int[] currentFighterIndices { get; set; }    
            
        bool isFirstBattle { get; set; }

        bool isTutorialFinished { get; set; }

        int currentStage { get; set; }
        int currentRegion { get; set; }

        IBattleRewards rewards { get; set; }

        BATTLE_TYPE battleType
        {
            get;
            set;
        }

        bool isBossfight { get; set; }

        bool hasDroppableItems
        {
            get;
            set;
        }

        float droppableItemRate
        {
            get;
            set;
        }

        void Init();
        void AssignCritterIndicesForBattle(int leftIndex, int rightIndex);

        bool BattleUsesMinigame();

        /// <summary>
        /// Checks whether the player's critter participates on the current battle.
        /// </summary>
        bool BattleInvolvesPlayerCritter();

        string previousContext { get; set; }
    }
}
