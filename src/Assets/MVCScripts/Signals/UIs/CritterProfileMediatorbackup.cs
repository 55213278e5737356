/*
 * A reduced profile mediator for CritterProfileViewbackup. It opens the view with the loaded
 * critter, leaving the caller unused. On close it dispatches the unload and window-closed signals,
 * then destroys itself, and it never hides or restores the common UI.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class CritterProfileMediatorbackup : Mediator {
		
		[Inject] public CritterProfileViewbackup view {get;set;}
		[Inject] public LoadedCritterProfileWindowSignal loadedCritterProfile{ get; set;}
		[Inject] public UnloadCritterProfileWindowSignal unloadCritterProfile{ get; set;}
		[Inject] public OpenWindowSignal openWindow{ get; set;}
		
		public override void OnRegister ()
		{
			view.closeSignal.AddListener(OnCloseCritterProfile);
			loadedCritterProfile.AddListener(OnLoadedCritterProfile);
		}
		
		public override void OnRemove ()
		{
			view.closeSignal.RemoveListener(OnCloseCritterProfile);
			loadedCritterProfile.RemoveListener(OnLoadedCritterProfile);
		}
		private void OnCloseCritterProfile()
		{
			unloadCritterProfile.Dispatch();
			openWindow.Dispatch(false);
			GameObject.Destroy(this.gameObject);
		}

		private void OnLoadedCritterProfile(ICritter critter, string caller)
		{
			// Flags the window as open before the view is filled.
			openWindow.Dispatch(true);	
			view.init(critter);			
		}
	}

}
