/*
 * Wraps an App42 session service. Each method forwards its arguments to the matching service call,
 * and the outcome arrives later through the given NetworkingSessionCallback. SetSessionId passes a
 * session id on to the underlying service.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.session;

public class NetworkingSession
{
	private SessionService sessionService;

	/// <summary>
	/// The default adminKey skips SetAdminKey; any other value becomes the service's admin key.
	/// </summary>
	public NetworkingSession (ServiceAPI serviceAPI, string adminKey = "")
	{
		sessionService = serviceAPI.BuildSessionService ();
		if (adminKey != string.Empty) {
			sessionService.SetAdminKey (adminKey);
		}
	}

	/// <summary>
	/// Builds from the static App42API setup instead of a passed ServiceAPI.
	/// </summary>
	public NetworkingSession (string adminKey = "")
	{
		sessionService = App42API.BuildSessionService ();
		if (adminKey != string.Empty) {
			sessionService.SetAdminKey (adminKey);
		}
	}
	
	public void SetSessionId (string newSessionId)
	{
		sessionService.SetSessionId (newSessionId);
	}
	

	public void GetSession (string userName, NetworkingSessionCallback callBack)
	{
		sessionService.GetSession (userName, callBack);
	}

	/// <summary>
	/// Also passes the isCreate flag, which the two-argument overload does not send.
	/// </summary>
	public void GetSession (string userName, bool isCreate, NetworkingSessionCallback callBack)
	{
		sessionService.GetSession (userName, isCreate, callBack);
	}

	/// <summary>
	/// Invalidate, SetAtribute and the attribute calls take a session id as an argument rather than
	/// using the one given to SetSessionId.
	/// </summary>
	public void Invalidate (string sessionId, NetworkingSessionCallback callBack)
	{
		sessionService.Invalidate (sessionId, callBack);
	}

	public void SetAtribute (string sessionId, string attributeName, string attributeValue, NetworkingSessionCallback callBack)
	{
		sessionService.SetAttribute (sessionId, attributeName, attributeValue, callBack);
	}

	public void GetAllAttributes (string sessionId, NetworkingSessionCallback callBack)
	{
		sessionService.GetAllAttributes (sessionId, callBack);
	}

	public void RemoveAttribute (string sessionId, string attributeName, NetworkingSessionCallback callBack)
	{
		sessionService.RemoveAttribute (sessionId, attributeName, callBack);
	}

	public void RemoveAllAttributes (string sessionId, NetworkingSessionCallback callBack)
	{
		sessionService.RemoveAllAttributes (sessionId, callBack);
	}

}
