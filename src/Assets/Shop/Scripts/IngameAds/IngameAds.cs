/*
 * Holds the content of one in-game ad: its texts, image names, click destination and whole-screen
 * settings. All fields are public and mutable; the view later rewrites wd on its own copies. The
 * five-argument constructor leaves isWholeScreen false and textureNameForWholeAd null.
 */
using UnityEngine;

namespace zalsario{
	public class IngameAds {
		public WINDOW_DESTINATION wd;
		public string header;
		public string description;
		public string productImage;
		public string backgroundWindowImage;
		public bool isWholeScreen;
		public string textureNameForWholeAd;

		public IngameAds(string newHeader, string newDescription, string newProductImage, string newBackWindow, WINDOW_DESTINATION newWd){
			header = newHeader;
			description = newDescription;
			productImage = newProductImage;
			backgroundWindowImage = newBackWindow;
			wd = newWd;
		}

		public IngameAds(string newHeader, string newDecription, string newProductImage, string newBackWindow, WINDOW_DESTINATION newWd, bool isWholeScreenAd, string textureName){
			header = newHeader;
			description = newDecription;
			productImage = newProductImage;
			backgroundWindowImage = newBackWindow;
			wd = newWd;

			isWholeScreen = isWholeScreenAd;
			textureNameForWholeAd = textureName;
		}
	}
}
