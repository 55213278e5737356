/*
 * Wraps an App42 social service for linking a user's Facebook account, reading friends and posting
 * statuses, streams and links. Each method forwards its arguments and reports through a
 * NetworkingSocialCallback.
 */
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.social;
using AssemblyCSharp;

public class NetworkingSocial
{
	private SocialService socialService;

	/// <summary>
	/// The default adminKey leaves the admin key unset.
	/// </summary>
	public NetworkingSocial (ServiceAPI serviceAPI, string adminKey = "")
	{
		socialService = serviceAPI.BuildSocialService ();
		if (adminKey != string.Empty) {
			socialService.SetAdminKey (adminKey);
		}
	}

	/// <summary>
	/// Builds from the static App42API setup instead of a passed ServiceAPI.
	/// </summary>
	public NetworkingSocial (string adminKey = "")
	{
		socialService = App42API.BuildSocialService ();
		if (adminKey != string.Empty) {
			socialService.SetAdminKey (adminKey);
		}
	}

	public void SetSessionId (string newSessionId)
	{
		socialService.SetSessionId (newSessionId);
	}

	public void LinkUserFacebookAccount (string userName, string accessToken, NetworkingSocialCallback callBack)
	{
		socialService.LinkUserFacebookAccount (userName, accessToken, callBack);
	}

	/// <summary>
	/// Also passes an app id and an app secret to the service.
	/// </summary>
	public void LinkUserFacebookAccount (string userName, string accessToken, string appId, string appSecret, NetworkingSocialCallback callBack)
	{
		socialService.LinkUserFacebookAccount (userName, accessToken, appId, appSecret, callBack);
	}

	public void getFacebookFriendsFromAccessToken (string accessToken, NetworkingSocialCallback callBack)
	{
		socialService.GetFacebookFriendsFromAccessToken (accessToken, callBack);
	}

	/// <summary>
	/// The callback comes before status in this signature, but the service call takes status first.
	/// </summary>
	public void shareFacebookStatus (string accessToken, NetworkingSocialCallback callBack, string status)
	{
		socialService.UpdateFacebookStatus (accessToken, status, callBack);
	}

	/// <summary>
	/// fileName and filePath go to FacebookPublishStream unchanged, together with the message.
	/// </summary>
	public void publishFacebookStream (string accessToken, string fileName, string filePath, string message, NetworkingSocialCallback callBack)
	{
		socialService.FacebookPublishStream (accessToken, fileName, filePath, message, callBack);
	}

	public void linkFacebookPost (string accessToken, string link, string message, NetworkingSocialCallback callBack)
	{
		socialService.FacebookLinkPost (accessToken, link, message, callBack);
	}

	/// <summary>
	/// Adds a picture URL, a file name and a description, and switches to
	/// FacebookLinkPostWithCustomThumbnail.
	/// </summary>
	public void linkFacebookPost (string accessToken, string link, string message, string pictureUrl, string fileName, string description, NetworkingSocialCallback callBack)
	{
		socialService.FacebookLinkPostWithCustomThumbnail (accessToken, link, message, pictureUrl, fileName, description, callBack);
	}

}
