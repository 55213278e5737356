/*
 * A region marker that shows one of three status icons and records that status as a string. On
 * click it raises OnClickRegionEvent with a number parsed from its GameObject name.
 */
using UnityEngine;

namespace zalsario {
	public class QuestRegionLocation : MonoBehaviour {
		public delegate void OnClickRegion(int idx);
		public event OnClickRegion OnClickRegionEvent;

		public GameObject iconFinished;
		public GameObject iconCurrent;
		public GameObject iconUnfinished;

		public string locationStatus = "unfinished";
		
		public void SetLocationFinished(){
			iconFinished.SetActive(true);
			iconCurrent.SetActive(false);
			iconUnfinished.SetActive(false);
			locationStatus = "finished";
		}
		
		public void SetLocationCurrent(){
			iconFinished.SetActive(false);
			iconCurrent.SetActive(true);
			iconUnfinished.SetActive(false);
			locationStatus = "current";
		}

		public void SetLocationUnfinished(){
			iconFinished.SetActive(false);
			iconCurrent.SetActive(false);
			iconUnfinished.SetActive(true);
			locationStatus = "unfinished";
		}

		public void OnClickLocation()
		{
			// The name must be an integer such as "3", or int.Parse throws; an event with no
			// subscriber throws too.
			OnClickRegionEvent (int.Parse (name));
		}
	}
}
