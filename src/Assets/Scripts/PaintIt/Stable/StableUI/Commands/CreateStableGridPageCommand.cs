/*
 * Instantiates the grid page prefab under the injected parent and names it after its page number.
 * It then waits one frame on the routine runner before dispatching the page-init signal with that
 * number, which gives the new page a frame to register the mediator that subscribes to that
 * signal.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using strange.extensions.command.impl;
using strange.framework.api;
using zalsario;

namespace zalsario
{
	public class CreateStableGridPageCommand: Command
	{
		[Inject]
		public GameObject parent{ get; set; }
		[Inject]
		public int pageNumber {get;set;}
		[Inject]
		public IRoutineRunner routineRunner { get; set;}	
		[Inject]
		public InitStableGridPageSignal initGrid {get;set;}

		public CreateStableGridPageCommand ()
		{
		}
		public override void Execute ()
		{
			GameObject GO = GameObject.Instantiate(Resources.Load<GameObject>("stable_critters_grid")) as GameObject;
			// The scale is reset after reparenting so the page keeps unit scale inside the parent.
			GO.transform.parent = parent.transform;
			GO.transform.localScale = Vector3.one;
			GO.name = pageNumber.ToString();
			routineRunner.StartCoroutine(DispatchInitStableGridPage());
		}
		
		IEnumerator DispatchInitStableGridPage ()
		{
			yield return null;
			initGrid.Dispatch(pageNumber);
		}
	}
}
