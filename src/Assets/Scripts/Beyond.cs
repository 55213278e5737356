/*
 * Declares the game's shared vocabulary: enums for game events, achievements, ads, dialogue,
 * battle states, items and elements, delegate types for battle and skill callbacks, and two
 * platform enums in the GameAnalyticsSDK namespace. Nothing here runs; the types only name values.
 * Members without explicit numbers take their place counted from zero, so order matters wherever
 * these values are stored or compared as integers.
 */
using UnityEngine;

namespace zalsario
{
    /// <summary>
    /// Values are implicit, counted from zero in declaration order: MONEY_USED is 0 and
    /// REGISTERED_FROM_GUEST is 20. Inserting or reordering a member shifts every later value and
    /// makes the START AT notes below stale.
    /// </summary>
    public enum GAME_EVENTS
    {
        MONEY_USED,
        RUBY_USED,
        RUBY_EARNED,
        COINS_USED,
        COINS_EARNED,
        CRITTER_ACQUIRED,
        CRITTER_REMOVE,
        CURRENT_LEVEL,
        CURRENT_QUEST,
        PLAYED_QUEST,
        EXP_GAINED,
        MAX_EXP_GAINED,
        PLAY_TRAINING,
        QUEST_WIN,
        QUEST_LOST,
        TRAINING_OK,
        TRAINING_GOOD,
        TRAINING_GREAT,
        NEW_REGISTERED_USER,
        NEW_GUEST_USER,
        REGISTERED_FROM_GUEST,

        //TUTORIAL
        //START AT 21
        TF_START_TUTORIAL,
        TF_SAVE_FIRST_TOKEN,
        TF_AWAKEN_FIRST_CRITTER,
        TF_TRAINING,
        TF_FIRST_BATTLE,
        TF_AWAKEN_SECOND_CRITTER,
        TF_SECOND_BATTLE,
        TF_END_TUTORIAL,

        // START AT 29
        PER_PLAYER_COINS_USED,
        PER_PLAYER_RUBY_USED,
        // START AT 31
        QUEST_PROGRESS_START,
        QUEST_PROGRESS_COMPLETE,
        QUEST_PROGRESS_FAIL,

        /// <summary>
        /// Continuing the count, QUEST_PROGRESS_FAIL is 33, so RF_REGISTRATION_SHOW is 34 and
        /// SHOW_DAILY_REWARD ends the list at 41.
        /// </summary>
        RF_REGISTRATION_SHOW,
        RF_REGISTRATION_DONE,
        RF_VERIFICATION_SHOW,
        RF_VERIFICATION_DONE,
        RF_SUBSCRIPTION_SHOW,
        RF_SUBSCRIPTION_SUCCESS,

        SHOW_MYSTERY_BOX,

        SHOW_DAILY_REWARD
    }

    public enum ACHIEVEMENT_TYPE
    {
        TRAINER = 0,
        CRITTER = 1,
        SOCIAL = 2
    }   

    /// <summary>
    /// Explicit values run without gaps from 0 to 37, so a new member would take 38 to keep the
    /// sequence.
    /// </summary>
    public enum ACHIEVEMENT_DEPENDENCY
    {
        GOLD = 0, 
        TRAINER_LEVEL = 1,
        CRITTER_LEVEL = 2,
        CRITTER_COUNT = 3,
        FRIENDS = 4,
        FINISH_QUEST = 5,
        BUY_USING_GOLD = 6,
        BUY_USING_RUBY = 7,
        BATTLE_COUNT = 8,
        SECOND_SKILL = 9,
        THIRD_SKILL = 10,        
        CRITTER_ADULT = 11,
        CRITTER_MATURE = 12,
        STORAGE_COUNT = 13,
        CURE_CRITTER = 14,
        FREE_CRITTER = 15,
        FINISH_TUTORIAL = 16,
        /// <summary>
        /// C# identifiers can't begin with a digit, so the star counts carry a leading underscore.
        /// </summary>
        _3STAR = 17, 
        _4STAR= 18, 
        _5STAR= 19,
        UNLOCK_REGION = 20,        
        DAYS = 21, 
        ENERGY_REFILL = 22, 
        PURCHASE_COIN = 23,
        PURCHASE_BAG = 24,
        PURCHASE_BARREL = 25,
        PURCHASE_VAULT = 26,
        ACHIEVEMENT_COUNT = 27,
        OBTAIN_ALL_CRITTER = 28,
        CRITTER_LEVEL20 = 29,
        ENIGMATIC_LEADER = 30,
        TAVON_LEADER = 31,
        MUSHROOM_LEADER = 32,
        MORDUN_LEADER = 33,
        RIVIENNE_LEADER = 34,
        FJORD_LEADER = 35,
        EL_NIDO_LEADER = 36,
        EMPYREAN_LEADER = 37
    }

    /// <summary>
    /// Because values are implicit, each SHOW_n_ADS member equals n minus one; for example,
    /// SHOW_3_ADS is 2, and SHOW_WHOLE_AD_ONLY is 4.
    /// </summary>
    public enum ADS_TYPE
    {
        SHOW_1_ADS,
        SHOW_2_ADS,
        SHOW_3_ADS,
        SHOW_4_ADS,
        SHOW_WHOLE_AD_ONLY
    }

    public enum ASSISTANT_NPC
    {
        AVA,
        MERCHANT
    }

    public enum ASSISTANT_POSITION
    {
        RIGHT,
        LEFT,
        MID,
        NONE
    }

    public enum BATTLE_DIAL_TYPE
    {
        CRITICAL,
        EVASION,
        SKILL_SELECT
    }

    public enum BATTLE_MINIGAME_TYPE
    {
        BATTLE_MG_CRIT_EVADE, 
        BATTLE_MG_SKILL_SELECT
    }

    public enum BATTLE_POPUP_TYPE
    {
        NORMAL_DAMAGE,
        CRIT_DAMAGE,
        STAT_EFF_RESIST,
        STAT_EFF_MISSED
    }
    
    public enum BEHAVIOR_TYPE
    {
        DEFAULT = 0,
        SCROLL_BUTTON = 1
    }

    public enum CASH_ITEM_TYPE
    {
        RUBY_POUCH,
        RUBY_BAG,
        RUBY_POT,
        RUBY_BOX,
        RUBY_SACK,
        RUBY_CHEST,
        RUBY_CART
    }

    public enum CRITTER_BATTLE_STATE
    {
        IDLE,
        CHARGING_SKILL,
        WAITING_ENEMY_SKILL,
        ACTIVATING_SKILL,
        ANIMATING_SKILL,
        ANIMATING_KO,
        KOED
    }

    public enum CRITTER_SIZE
    {
        CRITTERSMALL = 0,
        CRITTERMEDIUM = 1,
        CRITTERLARGE = 2
    }

    public enum COIN_ITEM_TYPE
    {
        COIN_PACK,
        COIN_STACK,
        COIN_RACK,
        COIN_VAULT
    }

    public enum CRITTER_TOKEN_ITEM_TYPE
    {
        COMMON_TOKEN,
        RARE_TOKEN,
        EXOTIC_TOKEN,
        TUTORIAL_TOKEN,
        TUTORIAL_TOKEN2,
        DELUGE_TOKEN,
        RUINED_TOKEN,
        BRIAR_TOKEN,
        LAVA_TOKEN,
        MUD_TOKEN,
        GLACIAL_TOKEN,
        ENCHANTED_TOKEN,
        ANCIENT_TOKEN,
        QUEENS_TOKEN,
        DIVINE_TOKEN,
        HEALTH_TOKEN,
    }

    public enum DIALOGUE_TYPE
    {
        YES_NO, 
        NORMAL,  
        HAPPY, 
        SAD,
        ENCOURAGING, 
        SURPRISED, 
        WORRIED,
        YES_NO_ONLY,
        OK_ONLY,
        ASSISTANT_WITH_OK,
        SPECIAL_DIALOGUE
    }

    /// <summary>
    /// Values are explicit and out of declaration order: EARTH is 99 though listed second, so by
    /// value the order is NEUTRAL, WIND, FIRE, WATER, EARTH, HOLY. default(ELEMENT) is 0, which
    /// matches no named member.
    /// </summary>
    public enum ELEMENT
    {
        NEUTRAL = 95,
        EARTH = 99,
        WIND = 96,
        FIRE = 97,
        WATER = 98,
        HOLY = 100
    }

    public enum ENERGY_ITEM_TYPE
    {
        FULL_RESTORE,
        MAX_UP
    }

    public enum FOOD_TYPE
    {
        ASPARAGUS,
        FRENCH_FRIES,
        CHOCOLATE_CAKE,
        PIZZA,
        SALMON,
        CHICKEN,
        PORK_CHOP,
        MEDICINE,
        ELIXIR
    }

    public delegate void ActivateMinigame(BATTLE_DIAL_TYPE type);

    public delegate void BattleEvent();

    public delegate void CritterGainedSkillEvent(ICritter critter, ICritterSkill critterSkill);

    public delegate void ExitRewardsEvent();
}

namespace GameAnalyticsSDK
{
    public enum GAPlatform
    {
        None = 0,
        iOS = 1,
        Android = 2
    }

    /// <summary>
    /// Unlike GAPlatform, this enum has no None member, so the same platform name has a different
    /// number in each: iOS is 1 there but 0 here, and an integer cast between them is off by one.
    /// </summary>
    public enum GAPlatformSignUp
    {
        iOS = 0,
        Android = 1
    }
}
