/*
 * Opens the profile window for the injected critter. An existing object tagged "critterprofileui"
 * is reused; otherwise the prefab is instantiated and placed on the "shopui" layer through a
 * utility. The window is parented under the context view, and the loaded signal carrying the
 * critter and caller string is dispatched from a coroutine.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.context.api;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;

namespace zalsario
{
	public class LoadCritterProfileCommand : Command {
		#region INJECTIONS
		[Inject(ContextKeys.CONTEXT_VIEW)] public GameObject contextView{ get; set; }

		[Inject] public ICritter critter{ get; set; }
		[Inject] public IRoutineRunner routineRunner{ get; set; }
		[Inject] public LoadPreloaderSignal loadPreloader{ get; set; }

		[Inject] public LoadedCritterProfileWindowSignal loadedCritterProfileWindow{ get; set; }

		[Inject] public string caller{ get; set; }
		#endregion

		#region CONSTRUCTOR/COMMANDING
		public override void Execute ()
		{
			Debug.Log("LOADING CRITTER PROFILE " + critter.name);

			GameObject GO = GameObject.FindGameObjectWithTag("critterprofileui");
	
			if(!GO)
			{
				GO = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("ui_common_critter_profile_window_ngui"));
				Utilities.SetGOLayerRecursively(GO.transform, LayerMask.NameToLayer("shopui"));
			}
		
			GO.transform.parent = contextView.transform;

			routineRunner.StartCoroutine( DispatchSignal() );
		}

		public IEnumerator DispatchSignal(){
			// Yielding defers the dispatch to a later frame instead of firing it inside Execute.
			yield return 1;

			loadedCritterProfileWindow.Dispatch( critter, caller );
		}
		#endregion

		#region EVENTHANDLING
		#endregion

		#region METHODS
		#endregion
	}
}
