/*
 * Instantiates one grid item prefab under the page's grid, names it by item number, and waits one
 * frame before dispatching the item-init signal, so the new item's mediator has subscribed before
 * the signal goes out.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using strange.extensions.command.impl;
using strange.framework.api;
using zalsario;

namespace zalsario
{
	public class CreateStableGridPageItemCommand : Command
	{
		[Inject]
		public GameObject parent{ get; set; }
		[Inject]
		public int itemNumber {get;set;}
		[Inject]
		public IRoutineRunner routineRunner { get; set; }
		[Inject]
		public InitStableGridPageItemSignal initGridItem {get;set;}
		
		public override void Execute ()
		{
			GameObject GO = GameObject.Instantiate(Resources.Load<GameObject>("stable_grid_item")) as GameObject;
			GO.transform.parent = parent.transform;
			GO.transform.localScale = Vector3.one;
			// Item 5 is named "5_GridItem"; the page object itself is named only by its page
			// number.
			GO.name = itemNumber + "_GridItem";
			
			routineRunner.StartCoroutine(DispatchInitStableGridItemPage());
		}
		
		IEnumerator DispatchInitStableGridItemPage ()
		{
			yield return null;
			initGridItem.Dispatch(itemNumber);
		}
	}
}
