using System.Collections.Generic;
using Facebook;
using zalsario;

// signs the player in with Facebook and keeps the user's id, token and friends
public class NetworkingFacebook : Singleton<NetworkingFacebook>
{
	public event NetworkingHandler OnFBLoggedIn;
	public event NetworkingHandler OnFBLoginCancelled;

	public string fbid = string.Empty;
	public string accessToken = string.Empty;
	public List<string> fbFriends = new List<string> ();

	public void Login ()
	{
		FB.Init (() => FB.LogIn (OnLogIn));
	}

	void OnLogIn (bool loggedIn)
	{
		if (loggedIn) {
			fbid = FB.UserId;
			accessToken = FB.AccessToken;
			fbFriends = new List<string> (FB.Friends);
			if (OnFBLoggedIn != null)
				OnFBLoggedIn ();
		} else if (OnFBLoginCancelled != null) {
			OnFBLoginCancelled ();
		}
	}

	public void Logout ()
	{
		FB.LogOut ();
		fbid = accessToken = string.Empty;
	}
}

public class NetworkingFacebookTester
{
	public static int guiDepth = 2;
}
