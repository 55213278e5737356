/*
 * Numbers the display contexts explicitly: MAIN first, then battle, training, PvP and
 * single-player arena, each with plain, UI and effects entries, and UI last at 13.
 */
using UnityEngine;

namespace zalsario
{
    public enum ContextList
    {
        MAIN = 0,

        BATTLE = 1,
        BATTLE_UI = 2,
        BATTLE_EFFECTS = 3,

        TRAINING = 4,
        TRAINING_UI = 5,
        TRAINING_EFFECTS = 6,
        
        PVP = 7,
        PVP_UI = 8,
        PVP_UI_EFFECTS = 9,

        SINGLE_PLAYER_ARENA = 10,
        SINGLE_PLAYER_ARENA_UI = 11,
        SINGLE_PLAYER_ARENA__EFFECTS = 12,
        UI = 13,
    }
}
