/*
 * A world map location view that shows one of three status icons and a region sprite. When clicked
 * while unlocked, it sends its GameObject name through OnClickWorldLocationSignal. The sprite
 * methods set the isUnlocked flag, and only DisableRegionSprite clears it.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario {
	public class QuestWorldLocation : View {
		public GameObject iconFinished;
		public GameObject iconCurrent;
		public GameObject iconUnfinished;
		public GameObject phFriendProgress;
		public GameObject regionSprite;

		[Inject] public OnClickWorldLocationSignal onClickWorldLocationSignal { get; set; }
		[Inject] public OnClickWorldLocationDescSignal onClickWorldDesc { get; set; }

		private bool isUnlocked = false;

		public delegate void QuestWorldLocationHandler(string name);
		
		public void SetLocationFinished(){
			iconFinished.SetActive(true);
			iconCurrent.SetActive(false);
			iconUnfinished.SetActive(false);
		}
		
		public void SetLocationCurrent(){
			iconFinished.SetActive(false);
			iconCurrent.SetActive(true);
			iconUnfinished.SetActive(false);
		}

		public void SetLocationUnfinished(){
			iconFinished.SetActive(false);
			iconCurrent.SetActive(false);
			iconUnfinished.SetActive(true);
		}

		public void ShowRegionSprite() {
			isUnlocked = true;
			var ta = regionSprite.GetComponent<TweenAlpha>();
			// Unlike EnableRegionSprite, this stops any TweenAlpha on the sprite before activating
			// it.
			if(ta) {
				ta.enabled = false;
			}
			regionSprite.SetActive(true);
		}

		public void EnableRegionSprite() {
			isUnlocked = true;
			regionSprite.SetActive(true);
		}

		public void DisableRegionSprite() {
			isUnlocked = false;
			regionSprite.SetActive(false);
		}

		public void OnClickLocation()
		{
			if(isUnlocked) {
				onClickWorldLocationSignal.Dispatch(name);
			} else {
				// A click while locked sends nothing but unlocks, so the next click goes through.
				isUnlocked = true;
			}
		}

		public void OnClickLocationDescription()
		{

		}

		public void FinishedEnableSprite() {
			isUnlocked = true;
		}
	}
}
