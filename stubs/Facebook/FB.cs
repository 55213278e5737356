// Stand-in for the Facebook SDK's sign-in (no Facebook here): it answers "cancelled" unless the host or a test has given it a user (FB.UserId).
using System;
using System.Collections.Generic;

namespace Facebook
{
	public static class FB
	{
		public static string UserId;
		public static string AccessToken = string.Empty;
		public static List<string> Friends = new List<string> ();
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get; private set; }

		public static void Init (Action onInitComplete)
		{
			IsInitialized = true;
			onInitComplete ();
		}

		public static void LogIn (Action<bool> onLogIn)
		{
			IsLoggedIn = !string.IsNullOrEmpty (UserId);
			onLogIn (IsLoggedIn);
		}

		public static void LogOut ()
		{
			IsLoggedIn = false;
		}
	}
}
