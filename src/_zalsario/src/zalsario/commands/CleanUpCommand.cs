/*
 * Runs on RoundFinishedSignal. It rebroadcasts CleanUpSignal so the mediators reset their objects,
 * then dispatches LoadCharacterSignal to start the next timer, and finally clears the per-round
 * flags.
 */
using strange.extensions.signal.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;

namespace zalsario
{
	public class CleanUpCommand : Command
	{

		[Inject]
		public CleanUpSignal cleanUpSignal { get; set; }

		[Inject]
		public IStrengthMinigameSettings gameSettings { get; set; }

		[Inject]
		public LoadCharacterSignal loadCharacterSignal  { get; set; }

		public override void Execute()
		{
			cleanUpSignal.Dispatch();
			loadCharacterSignal.Dispatch();
			// Clearing this flag keeps CharacterMediator from counting down to another result
			// until the next punch sets it again.
			gameSettings.shouldStartDeterminingResult = false;
			gameSettings.stopArrow = false;
		}

	}

}
