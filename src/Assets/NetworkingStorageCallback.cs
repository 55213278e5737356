/*
 * Turns App42 storage responses into one OnNetworkingStorageFinished event and exposes that
 * event's handler list, so NetworkingStorage can check that exactly one handler is attached.
 * Success passes the response's ToString text and the raw object. Failure passes only the
 * exception message and the exception, while result keeps the full exception text for getResult.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using System;

namespace AssemblyCSharp
{
	public class NetworkingStorageCallback : App42CallBack
	{
		public delegate void ResultHandler (string resultString, object storage);
		
		public event ResultHandler OnNetworkingStorageFinished;

		public NetworkingStorageCallback ()
		{
		}
		
		private string result = string.Empty;
		
		public void OnSuccess (object storage)
		{		
			
			result = storage.ToString ();
			if (OnNetworkingStorageFinished != null)
				OnNetworkingStorageFinished (result, storage);
			else
				Debug.LogError ("Storage callback is null, make sure that if using multiple storage calls using the same callback handler, the calls should not overlap each other (wait for one storage call to finish before calling another storage call");

		}
		
		public void OnException (Exception e)
		{
			result = e.ToString ();
			Debug.Log ("Exception : " + e.Message);
			// Without a subscriber, a failure is only written with Debug.Log, not as an error.
			if (OnNetworkingStorageFinished != null)
				OnNetworkingStorageFinished (e.Message, e);
		}
		
		public string getResult ()
		{
			return result;
		}
		
		public Delegate[] GetInvocationList ()
		{
			if (OnNetworkingStorageFinished == null)
				return new Delegate[0];
			return OnNetworkingStorageFinished.GetInvocationList ();
		}
	}
}
