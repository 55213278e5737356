using UnityEngine;

namespace AnimationOrTween
{
    /// <summary>
    /// Animation play direction, used when toggling.
    /// </summary>

    public enum Direction
    {
        Reverse = -1,
        Toggle  = 0,
        Forward = 1,
    }

    /// <summary>
    /// Used with the PlayTween class to determine what to do when the animation gets disabled.
    /// </summary>

    public enum DisableCondition
    {
        DoNotDisable = 0,
        /// <summary>
        /// These use the same numbers as Direction.Forward (1) and Direction.Reverse (-1), so their
        /// int values compare equal.
        /// </summary>
        DisableAfterForward = 1,
        DisableAfterReverse = -1,
    }

    /// <summary>
    /// Used with the PlayTween class to determine what to do when the animation gets enabled.
    /// </summary>

    public enum EnableCondition
    {
        DoNothing,
        EnableThenPlay,
        IgnoreDisabledState,
    }
}
