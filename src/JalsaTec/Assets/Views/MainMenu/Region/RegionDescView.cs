/*
 * Region description window. init fills the name, description and icon from an IRegion. Continue
 * dispatches the stored id and then destroys the window. Close only dispatches closeSignal and
 * leaves destruction to the mediator.
 */
using UnityEngine;

using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using strange.framework.api;

namespace zalsario {
	public class RegionDescView : View
	{
		public UILabel regionName;
		public UILabel regionDesc;
		public UISprite regionSprite;
		
		internal int regionId;
		
		internal Signal closeSignal = new Signal();
		internal Signal<int> continueSignal = new Signal<int>();
		
		public void OnClickContinue() {
			continueSignal.Dispatch(regionId);
			Destroy(gameObject);
		}
		
		internal void init(IRegion region) {
			
			// The id is stored one higher than region.id. The icon comes from the region looked up
			// again with regionId - 1.
			regionId = region.id + 1;
			
			IRegion regionTemp = RegionLookup.GetRegionById(regionId - 1);
			regionName.text = region.name;
			regionDesc.text = region.description;
			regionSprite.spriteName = regionTemp.iconName;
		}
		
	    public void CloseWindow() {
			closeSignal.Dispatch();
	    }
	}
}
