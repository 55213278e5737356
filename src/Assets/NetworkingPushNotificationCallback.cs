/*
 * Turns App42 request results into two C# events. Success passes the result's ToString text plus
 * the raw object, failure passes the exception's text plus the exception, and getResult returns
 * the latest such text.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.pushNotification;

namespace AssemblyCSharp
{
	public class NetworkingPushNotificationCallback : App42CallBack
	{
		public delegate void ResultHandler (string resultString, object pushNotification);
		public event ResultHandler OnNetworkingPushNotificationSuccess;
		public event ResultHandler OnNetworkingPushNotificationFailed;

		/// <summary>
		/// Stays empty until the first response arrives.
		/// </summary>
		private string result = string.Empty;
		
		public void OnSuccess (object pushNotification)
		{
			result = pushNotification.ToString ();
			OnNetworkingPushNotificationSuccess (result, pushNotification);
		}
		
		public void OnException (System.Exception e)
		{
			result = e.ToString ();
			OnNetworkingPushNotificationFailed (result, e);
		}
		
		public string getResult ()
		{
			return result;
		}

	}
}
