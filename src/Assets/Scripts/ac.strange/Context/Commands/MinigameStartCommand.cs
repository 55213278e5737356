/*
 * Starts a minigame. It places a countdown prefab under the scene object tagged "ngui", centred at
 * unit scale, then dispatches LoadAssistantUISignal with the context view's transform.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine;

namespace zalsario
{
	public class MinigameStartCommand : Command 
	{

		public MinigameStartCommand()
		{
		}

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		[Inject]
		public IMinigame minigame { get; set; }

		[Inject]
		public LoadAssistantUISignal loadAssistant { get; set; }

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		[Inject]
		public IAssistant assistant { get; set; }
			

		public override void Execute() 
		{
			// FindGameObjectWithTag returns null when no object carries the tag, so the parenting
			// below needs an ngui-tagged object in the scene.
			GameObject ngui = GameObject.FindGameObjectWithTag ("ngui");

			GameObject countdowncont = (GameObject)GameObject.Instantiate (Resources.Load<GameObject> ("Prefabs/Countdown"));
			countdowncont.transform.parent = ngui.transform;
			// Local position and scale are set after reparenting, so the countdown sits at the
			// ngui root's origin whatever transform the prefab was saved with.
			countdowncont.transform.localPosition = new Vector3 (0f, 0f, 0f);
			countdowncont.transform.localScale = new Vector3 (1, 1, 1);


			loadAssistant.Dispatch (contextView.transform);
		}
	}
}
