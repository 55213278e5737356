/*
 * Receives App42 social responses, logs what it can of a Social result, then raises
 * OnNetworkingSocialFinished with the result text and the raw object. Unlike the session callback,
 * a success that is not a Social still updates result and raises the event. A failure stores the
 * exception text and raises the same event with the exception.
 */
using System.Collections;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.social;


namespace AssemblyCSharp
{
	public class NetworkingSocialCallback : App42CallBack
	{
		public delegate void ResultHandler (string resultString, object social);
		public event ResultHandler OnNetworkingSocialFinished;

		private string result = string.Empty;

		public void OnSuccess (object social)
		{
			// Stored before the type check, so getResult reflects every success.
			result = social.ToString ();
			if (social is Social) {
				Social socialData = (Social)social;
				// Branches on the first non-null token, checked in the order
				// GetFacebookAccessToken, GetTwitterAccessToken, GetLinkedinAccessToken. When all
				// three are null, the user name and status are logged instead.
				if (socialData.GetFacebookAccessToken () != null) {
					// Token and secret values are written as the literal text "(hidden)", not
					// their contents.
					App42Log.Console ("AccessToken : (hidden)");
					App42Log.Console ("BuddyName : " + socialData.GetFacebookAppId ());
					App42Log.Console ("BuddyName : (hidden)");
					if (socialData.GetFriendList () != null) {
						IList<Social.Friends> friendList = socialData.GetFriendList ();
						for (int i = 0; i < friendList.Count; i++) {
							App42Log.Console ("Friends Name is  : " + friendList [i].GetName ());
							App42Log.Console ("Friends Id is : " + friendList [i].GetId ());
							App42Log.Console ("Friends AppInstalled is : " + friendList [i].GetInstalled ());
							App42Log.Console ("Friends Image is : " + friendList [i].GetPicture ());
						}
					}
				} else if (socialData.GetTwitterAccessToken () != null) {
					App42Log.Console ("AccessToken is : (hidden)");
					App42Log.Console ("AccessTokenSecret is : (hidden)");
					App42Log.Console ("TwitterConsumerKey is : (hidden)");
					App42Log.Console ("TwitterConsumerSecret is : (hidden)");
					
				} else if (socialData.GetLinkedinAccessToken () != null) {
					App42Log.Console ("AccessToken is : (hidden)");
					App42Log.Console ("AccessTokenSecret is : (hidden)");
					App42Log.Console ("LinkedInApiKey is : (hidden)");
					App42Log.Console ("LinkedinSecretKey is : (hidden)");
					
				} else {
					App42Log.Console ("UserName is : " + socialData.GetUserName ());
					App42Log.Console ("Staus is : " + socialData.GetStatus ());
				}
			}
			OnNetworkingSocialFinished (result, social);
		}
		
		public void OnException (System.Exception e)
		{
			result = e.ToString ();
			OnNetworkingSocialFinished (result, e);
		}

		public string getResult ()
		{
			return result;
		}

	}
}
