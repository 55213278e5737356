using UnityEngine;
using System.Runtime.InteropServices;
using strange.extensions.signal.impl;
using System;

namespace zalsario {
/// <summary>
/// Receives the iOS push callbacks and keeps the last device token it was given.
/// </summary>
public class PushNotificationReceiver : MonoBehaviour {
		public string deviceToken;
						
		/// <summary>
		/// "__Internal" binds to functions linked into the iOS app binary itself. These calls
		/// resolve only in an iOS build.
		/// </summary>
		[DllImport ("__Internal")]
		public static extern void registerForRemoteNotifications();

		[DllImport ("__Internal")]
		public static extern void setListenerGameObject(string listenerName);

		internal Signal<string> OnDeviceRegisterSignal = new Signal<string>();
				
		void Start () {
		}
		
		// Called when the iOS SDK has received the device token after calling registerForRemoteNotifications
		void onDidRegisterForRemoteNotificationsWithDeviceToken(string deviceToken){
			//check for null device token first
			if (deviceToken != null && deviceToken.Length > 0)
			{
				// Null or empty tokens are ignored, so any token stored earlier is kept.
				this.deviceToken = deviceToken;
				Debug.Log ("DEVICE TOKEN SAVED" + this.deviceToken);
			}
		}

		// Called when the iOS SDK has received an incoming Push Notification
		void onPushNotificationsReceived (string pushMessageString){
			System.Console.WriteLine("onPushNotificationsReceived....Called");
			Debug.Log(pushMessageString);
		}
		
		public string GetDeviceToken()
		{
			Debug.Log ("using push notification device token: " + deviceToken);
			return deviceToken;
		}
	}
}
