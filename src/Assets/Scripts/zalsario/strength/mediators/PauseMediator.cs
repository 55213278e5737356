using strange.extensions.mediation.impl;
using UnityEngine;
using strange.extensions.mediation.api;

namespace zalsario
{
	//MEDIATORS ALWAYS EXTEND THE BASE MEDIATOR (UNLESS THEY EXTEND ANOTHER MEDIATOR)
	//ALSO REMEMBER TO BIND THIS MEDIATOR TO ITS VIEW!
	public class PauseMediator : Mediator
	{
		private GameObject cover;

		//MEDIATORS MUST HAVE A REFERENCE TO THEIR VIEW
		[Inject]
		public PauseView view { get; set; }

		[Inject]
		public IStrengthMinigameSettings gameSettings { get; set; }

		[Inject]
		public PauseMinigameSignal pauseMinigameSignal { get; set; }

		public override void OnRegister()
		{
			pauseMinigameSignal.AddListener (PauseGame);
		}

		/// <summary>
		/// timeScale 0 freezes deltaTime countdowns and WaitForSeconds, but Update still runs, so
		/// the paused flag also blocks arrow moves.
		/// </summary>
		public void PauseGame(bool paused)
		{
			if (paused) {
				Time.timeScale = 0.0f;
				gameSettings.paused = true;
			} else {
				Time.timeScale = 1.0f;
				gameSettings.paused = false;
			}
		}
	}

}
