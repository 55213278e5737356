using UnityEngine;

namespace zalsario{
	public class AdsButton : MonoBehaviour
	{
		public WINDOW_DESTINATION nextWindow;

		// Use this for initialization
		void Start ()
		{
		
		}
			
		// Update is called once per frame
		void Update ()
		{
			
		}

		public void OnClickAds()
		{
			// The IngameAdsView must sit on this button's grandparent, which receives this
			// button's destination.
			transform.parent.transform.parent.GetComponent<IngameAdsView>().OnClickAds(this.nextWindow);
		}

	}
}
