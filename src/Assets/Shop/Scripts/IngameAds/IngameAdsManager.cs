/*
 * Stores the ad page that the mediator later hands to the view. SetAdsPage copies every incoming
 * ad into a fresh IngameAds before storing it. Until SetAdsPage runs, GetCurrentAds returns null
 * and GetAdsCount returns 0.
 */
using UnityEngine;

namespace zalsario{
	public class IngameAdsManager : IIngameAdsManager
	{
		IngameAds[] currentAds;
		int adsCount;

		public IngameAdsManager ()
		{
			
		}

		public void SetAdsPage(IngameAds[] newAds)
		{
			// A null newAds throws here. An empty array leaves an empty page with a count of 0.
			currentAds = new IngameAds[newAds.Length];
			adsCount = newAds.Length;
			for(int x=0; x< adsCount; x++)
			{
				if (newAds[x].isWholeScreen) {
					currentAds [x] = new IngameAds (
						newAds [x].header, 
						newAds [x].description, 
						newAds [x].productImage, 
						newAds [x].backgroundWindowImage,
						newAds [x].wd, 
						true,
						newAds [x].textureNameForWholeAd
					);
				} else {
					currentAds [x] =  new IngameAds (
						newAds [x].header,
						newAds [x].description,
						newAds [x].productImage,
						newAds [x].backgroundWindowImage,
						newAds [x].wd,
						false,
						newAds [x].textureNameForWholeAd
					);
				}
			}
		}

		public int GetAdsCount()
		{
			return adsCount;
		}

		/// <summary>
		/// Returns the stored array itself, so a caller that edits its elements changes the
		/// manager's copies.
		/// </summary>
		public IngameAds[] GetCurrentAds() {
			return currentAds;
		}
	}	
}
