/*
 * Connects the critter notification window to app-wide signals. The view's add-critter signal
 * opens the window with a status text, the hide signal closes the window, and the show signal only
 * logs. OnRemove detaches exactly the listeners that OnRegister attached.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class CritterNotificationMediator : Mediator {

		[Inject] public OnShowCritterWindowSignal showCritterWindow{ get; set;}
		[Inject] public OnHideCritterWindowSignal hideCritterWindow{ get; set;}
		[Inject] public CritterNotificationView view {get;set;}
		[Inject] public IAssistant assistant { get; set; }
		[Inject] public ShowAssistantSignal showAssistantSignal { get; set; }
		[Inject] public ShowYesNoAssistantSignal showYesNoAssistant { get; set; }
		[Inject] public HideAssistantSignal hideAssistant { get; set; }
			
		public override void OnRegister()
		{
			Debug.Log("CRITTER NOTIFICATION MEDIATOR");
			showCritterWindow.AddListener(ShowWindow);
			hideCritterWindow.AddListener(HideWindow);
			view.addCritterSignal.AddListener(CritterStatus);
		}
		
		public override void OnRemove()
		{
			showCritterWindow.RemoveListener(ShowWindow);
			hideCritterWindow.RemoveListener(HideWindow);
			view.addCritterSignal.RemoveListener(CritterStatus);
		}


		void ShowWindow(string status)
		{
			Debug.Log("STATUS: " + status);
		}

		public void HideWindow()
		{
			view.CloseWindow();
		}

		public void CritterStatus(string status)
		{
			Debug.Log("STATUS: " + status);
			// The view reads the active critter from the player, so the player's critter list must
			// not be empty.
			view.OpenCritterWindow(status);
		}

	}
}
