/*
 * Reuses the object tagged "assistant", or instantiates the assistant prefab from Resources when
 * none exists, then parents it under the injected transform. The work runs as a coroutine on the
 * injected routine runner and ends after one yielded frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.context.api;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;

namespace zalsario
{
	public class LoadAssistantUICommand : Command {
		#region INJECTIONS
		[Inject] public Transform assistantParentGO{ get; set; }
		[Inject] public IRoutineRunner routineRunner{ get; set; }

		[Inject] public IAssetBundleManager assetBundleManager { get; set; }		
		#endregion

		#region CONSTRUCTOR/COMMANDING
		public override void Execute ()
		{
			routineRunner.StartCoroutine(ExecuteInOrder());
		}

		protected IEnumerator ExecuteInOrder()
		{
			GameObject GO = GameObject.FindGameObjectWithTag("assistant");
			
			if(GO == null)
			{
				GO = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("ui_assistant_ngui"));
			}

			// Assigning parent this way keeps the object's world position rather than its local
			// one.
			GO.transform.parent = assistantParentGO.transform;

			yield return null;
		}
		#endregion

		#region EVENTHANDLING
		#endregion

		#region METHODS
		#endregion
	}
}
