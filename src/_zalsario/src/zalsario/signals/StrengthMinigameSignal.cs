/*
 * Declares the strength minigame's signal types. Every one carries no data except
 * TreeLocationSignal and PersonLocationSignal, which each carry a float. StrengthMinigameContext
 * binds all of them as singletons except PersonLocationSignal.
 */
using strange.extensions.signal.impl;

namespace zalsario
{
	public class TapToStartSignal : Signal
	{
	}

	public class LoadCharacterSignal : Signal
	{
	}
		
	public class StartTimerSignal : Signal
	{
	}

	public class UpButtonSignal : Signal
	{
	}

	public class TimerHasEndedSignal : Signal
	{
	}

	public class DisplayResultSignal : Signal
	{
	}

	public class RoundFinishedSignal : Signal
	{
	}

	public class CleanUpSignal : Signal
	{
	}

	public class CallTapToStartSignal : Signal
	{
	}

	public class GameHasEndedSignal : Signal
	{
	}

	public class HasPunchedSignal : Signal
	{
	}

	public class MeterIsZero : Signal
	{
	}

	public class PlayerHasStoppedTappingSignal : Signal
	{
	}

	public class TreeLocationSignal : Signal<float>
	{
	}

	public class PersonLocationSignal : Signal<float>
	{
	}

	public class ChangeDistancelabelSignal : Signal
	{
	}

	/// <summary>
	/// Sent by CritterContainerMediator once the punch animation has played, and bound to
	/// CharacterCommand.
	/// </summary>
	public class AfterPunchSignal : Signal
	{
	}

	public class NotTappingSignal: Signal
	{
	}
}
