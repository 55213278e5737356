/*
 * Mediates the region description window. Registering dispatches OpenWindowSignal with true. Close
 * dispatches false and destroys the window. Continue forwards the view's region id as text through
 * OnClickWorldLocationSignal.
 */
using UnityEngine;

using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario {
	public class RegionDescMediator : Mediator {
		
		#region onquestworldlocationclick handling
		
		public delegate void QuestWorldLocationHandler(string name);
		
		#endregion
		
		[Inject] public RegionDescView view { get; set; }
		
		[Inject] public OnClickWorldLocationSignal onClickWorldLocationSignal {get;set;}
		
		[Inject] public OpenWindowSignal openWindow {get;set;}
		
		public override void OnRegister() {
			//Signal on window opening
			openWindow.Dispatch(true);
			
			view.closeSignal.AddListener(OnClose);
			view.continueSignal.AddListener(OnContinue);
		}
		
		public override void OnRemove() {
			view.closeSignal.RemoveListener(OnClose);
		}
		
		void OnClose() {
			//Signal on window closing
			openWindow.Dispatch(false);
		
			GameObject.Destroy(gameObject);
		}
		
		void OnContinue(int regionId) {
			// The id is sent as a string, so region 3 becomes "3".
			onClickWorldLocationSignal.Dispatch(regionId.ToString());
		}
	}
}
