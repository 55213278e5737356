/*
 * Handles the start signal by running a coroutine that waits one frame and then instantiates the
 * jog UI root from Resources under the context view.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using strange.extensions.injector.api;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
namespace zalsario
{
	public class MinigameJogStartCommand : Command
	{ 
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		[Inject]public IRoutineRunner routineRunner {get;set;}

		public override void Execute()
		{
			routineRunner.StartCoroutine (ExecuteInOrder());

		}
		private IEnumerator ExecuteInOrder(){
			// Yielding null defers the instantiation to the next frame.
			yield return null;

			GameObject GO = null;
			GO = GameObject.Instantiate (Resources.Load<GameObject>("JoggingPrefabs/Jog_UI_Root")) as GameObject;
			GO.transform.parent = contextView.transform;
		}
	}
}
