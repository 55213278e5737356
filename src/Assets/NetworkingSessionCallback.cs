/*
 * Receives App42 session responses, logs a Session's fields and attributes to the Unity console,
 * then hands the result text and raw object to the OnNetworkingSessionFinished event. A success
 * that is not a Session is ignored entirely: result keeps its old value and no event fires. A
 * failure stores the exception text and raises the same event with the exception.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.session;

public class NetworkingSessionCallback : App42CallBack
{
	public delegate void ResultHandler (string resultString, object session);
	public event ResultHandler OnNetworkingSessionFinished;

	/// <summary>
	/// Holds the ToString text of the last Session or exception; getResult reads it.
	/// </summary>
	private string result = string.Empty;

	public void OnSuccess (object session)
	{
		if (session is Session) {
			Session sessionData = (Session)session;
			result = sessionData.ToString ();

			Debug.Log ("UserName is : " + sessionData.GetUserName ());
			Debug.Log ("SesionId is : " + sessionData.GetSessionId ());
			Debug.Log ("TotalRecords is : " + sessionData.GetTotalRecords ());
			Debug.Log ("InvalidateOn is : " + sessionData.GetInvalidatedOn ());
			Debug.Log ("Response is : " + sessionData.GetStrResponse ());
			Debug.Log ("AttributeList is : " + sessionData.GetAttributeList ());
			// Attributes are logged only when the list is non-null, and an empty list just skips
			// the loop.
			if (sessionData.GetAttributeList () != null) {
				IList<Session.Attribute> attributeList = sessionData.GetAttributeList ();
				for(int i = 0; i<attributeList.Count; i++){
					Debug.Log("Name is : "+attributeList[i].GetName());
					Debug.Log("Type is : "+attributeList[i].GetType());
					Debug.Log("Value is : "+attributeList[i].GetValue());
				}
			}
			// With no subscriber, result is still stored, but only an error is logged.
			if (OnNetworkingSessionFinished != null)
				OnNetworkingSessionFinished (result, session);
			else
				Debug.LogError ("Session callback is null, make sure that if using multiple storage calls using the same callback handler, the calls should not overlap each other (wait for one session call to finish before calling another session call");
			
		}
	}
	
	public void OnException (System.Exception e)
	{
		result = e.ToString ();
		Debug.Log ("Exception : " + e);
		if (OnNetworkingSessionFinished != null)
			OnNetworkingSessionFinished (result, e);
		else
			Debug.LogError ("Session callback is null, make sure that if using multiple storage calls using the same callback handler, the calls should not overlap each other (wait for one session call to finish before calling another session call");
	}


	public string getResult ()
	{
		return result;
	}

}
