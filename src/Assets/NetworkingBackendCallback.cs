using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using System;

namespace AssemblyCSharp
{
	public class NetworkingBackendCallback : App42CallBack
	{
		public delegate void ResultHandler (string resultString, object data);

		public event ResultHandler OnNetworkingBackendFinished;

		public void OnSuccess (object response)
		{
			if (OnNetworkingBackendFinished != null)
				OnNetworkingBackendFinished (response.ToString (), response);
		}

		public void OnException (Exception e)
		{
			Debug.Log ("Exception : " + e.Message);
			if (OnNetworkingBackendFinished != null)
				OnNetworkingBackendFinished (e.Message, e);
		}
	}

	public class NetworkingAvatarCallback
	{
		public delegate void ResultHandler (string resultString, object avatar);
	}
}
