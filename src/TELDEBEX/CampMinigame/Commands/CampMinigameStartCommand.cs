/*
 * Handles StartMinigameSignal. The signal's string and Critter arguments are injected and stored
 * in the shared config, then a coroutine sets up the minigame one step per frame. It loads the
 * assistant UI, attaches the ngui-tagged object or a Resources prefab under the context view, and
 * starts the first round.
 */
using System.Collections;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using UnityEngine;

namespace zalsario
{
	public class StartMinigameCommand : Command
		{	
		
			[Inject(ContextKeys.CONTEXT_VIEW)]
			public GameObject contextView {get;set;}	
			
			[Inject]
			public string statToTrain { get; set;}

			[Inject]
			public Critter critter {get; set;}			
			
			[Inject]
			public HideAssistantSignal hideAssistant {get; set;}
			
			[Inject]
			public IMinigameConfig minigameConfig { get; set;}

			[Inject]
			public LoadAssistantUISignal loadAssistantUI{ get; set; }
			
			[Inject]
			public IRoutineRunner routineRunner{ get; set; }

			[Inject]
			public StartMinigameRoundSignal startMinigameRound{ get; set; }
			
			public override void Execute()
			{		
				routineRunner.StartCoroutine(ExecuteInOrder());
			}
			
			/// <summary>
			/// Each yield defers the next step by one frame.
			/// </summary>
			private IEnumerator ExecuteInOrder()
		{
			
			minigameConfig.statToTrain = statToTrain;
			minigameConfig.critterToTrain = critter;
			yield return null;
			
			loadAssistantUI.Dispatch (contextView.transform);
			yield return null;
			
			
			// An existing object tagged ngui is reused; the prefab is instantiated only when none
			// is found.
			GameObject GO = GameObject.FindGameObjectWithTag("ngui");
			if (!GO)
			{
				GO = MonoBehaviour.Instantiate( Resources.Load<GameObject>("ui_camp_minigame")) ;
			}				
			
			GO.transform.parent = contextView.transform;
			yield return null;
			
			startMinigameRound.Dispatch();
		}	
		
		}
}
