// Stand-in for the Heyzap ads SDK (no ad network here): keeps the publisher id it was started with; no ad is ever available to show.
namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static string publisherId;
		public static void Start(string publisherId, int options) { HeyzapAds.publisherId = publisherId; }
		public static void ShowMediationTestSuite() {}
	}

	public static class HZInterstitialAd
	{
		public static void Show() {}
	}
}
