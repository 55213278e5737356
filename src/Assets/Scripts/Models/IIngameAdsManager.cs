/*
 * Stores the current page of in-game ads, and returns those ads and how many there are.
 */
using UnityEngine;
namespace zalsario {
	public interface IIngameAdsManager
	{
	
		void SetAdsPage (IngameAds[] currentAds);
		
		int GetAdsCount ();
		
		IngameAds[] GetCurrentAds ();
	}
}
