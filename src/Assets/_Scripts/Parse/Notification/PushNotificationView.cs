using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario {
	/// <summary>
	/// isAppQuitting tells the mediator whether a signal dispatch came from quit or from pause.
	/// </summary>
	public class PushNotificationView : View 
	{
		public bool isAppQuitting;
		
		internal Signal OnApplicationQuitSignal = new Signal();

		public PushNotificationView()
		{
		}
		
		private void OnApplicationQuit()
		{
			isAppQuitting = true;
			OnApplicationQuitSignal.Dispatch();
		}

		void OnApplicationPause(bool pauseStatus) 
		{
			// Reset on every pause event, so only a quit leaves it true.
			isAppQuitting = false;
			if (pauseStatus)
			{
				OnApplicationQuitSignal.Dispatch();
			}
			else
			{
				// Resuming clears all local notifications.
				SA_Singleton<AndroidNotificationManager>.instance.CancelAllLocalNotifications();
			}
		}

		public static void ClearBadgeNumber()
		{
		}
	}
}
