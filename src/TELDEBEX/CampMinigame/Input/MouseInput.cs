/*
 * Polls mouse button 0 every frame in an endless coroutine, started once injection completes, and
 * dispatches the shared tap signal on each press.
 */
using System.Collections;
using strange.extensions.injector.api;
using UnityEngine;

namespace zalsario
{
	public class MouseInput : IInput
	{
		[Inject]
		public IRoutineRunner routinerunner{ get; set; }
		
		[Inject]
		public TapSignal tapSignal{ get; set; }
		
		[PostConstruct]
		public void PostConstruct()
		{
			routinerunner.StartCoroutine(update());
		}		
		
		protected IEnumerator update (){
			while (true){
				if (Input.GetMouseButtonDown (0)){
					tapSignal.Dispatch();
				}
				yield return null;
			}			
		}
	}
}
