/*
 * Listens for StartGameSignal and answers by dispatching LoadCharacterSignal, so starting the game
 * triggers the character load. At registration it looks up the TapToStartButton object by name.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace zalsario
{
	public class TapToStartMediator : Mediator
	{
		private GameObject tapToStart;

		[Inject]
		public TapToStartView view { get; set; }

		[Inject]
		public LoadCharacterSignal loadCharacterSignal { get; set; }

		[Inject]
		public CallTapToStartSignal callTapToStartSignal { get; set; }

		[Inject]
		public StartGameSignal startGameSignal { get; set; }

		public override void OnRegister()
		{
			Debug.Log ("REGISTERED");
			startGameSignal.AddListener (DestroyTapToStart);

			// GameObject.Find returns null when no active object has that name.
			tapToStart = GameObject.Find ("TapToStartButton");
		}

		public override void OnRemove()
		{
			startGameSignal.RemoveListener (DestroyTapToStart);
		}

		public void DestroyTapToStart()
		{
			loadCharacterSignal.Dispatch ();
			Debug.Log ("DISABLE TAP");
		}
	}
}
