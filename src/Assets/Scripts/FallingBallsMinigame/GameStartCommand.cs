/*
 * Runs on StartSignal: loads the intelligence game's UI Root prefab from Resources, instantiates
 * it and parents it under the context view.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;

namespace zalsario{
	public class GameStartCommand : Command {

	    [Inject(ContextKeys.CONTEXT_VIEW)]
	    public GameObject contextView {get;set;}
	    
		public override void Execute ()
		{		
			
			GameObject obj = Object.Instantiate(Resources.Load<GameObject>("IntelMinigame/UI Root")) as GameObject;
			
			Debug.Log("loaded");

			// Parenting under the context view places the new UI inside this context's hierarchy.
			obj.transform.parent = contextView.transform;
		}
	}
}
