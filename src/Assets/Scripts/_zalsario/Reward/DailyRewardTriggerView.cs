/*
 * Draws a "REWARD MANAGER" button in a 150×50 pixel area at the screen's top-left. One click
 * dispatches loadSignal, removes the button and dispatches closeFbButton.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;


namespace zalsario
{
	public class DailyRewardTriggerView:View
	{
		public Signal loadSignal = new Signal();
		public Signal closeFbButton = new Signal();
		void OnGUI()
		{
			if(GUI.Button(new Rect(0,0,150,50),"REWARD MANAGER"))
			{
				loadSignal.Dispatch();
				DestroyButton();
			}
		}

		void DestroyButton()
		{
			Destroy(this.gameObject);
			closeFbButton.Dispatch();
		}
		
		
	}
}
