using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace zalsario
{
	public class CountdownView : View
	{
		private bool countingDown;
		private float currTime;
		public float timer;
		public GameObject cntdwnlbl;

		internal Signal finishCountdownSignal = new Signal();
		internal Signal tutorialSignal = new Signal();

		public CountdownView ()
		{

		}

		internal void OnReceiveStartMinigame(){
 			cntdwnlbl = GameObject.FindGameObjectWithTag("CountdownTag");
			if(cntdwnlbl != null){
				UILabel text = cntdwnlbl.GetComponent<UILabel>();
				text.enabled = true;
				cntdwnlbl.GetComponentInChildren<BoxCollider>().enabled = true;
 				currTime = timer;
				text.text = ""+currTime;
				countingDown = true;
			}else{
				Debug.LogWarning("invalid startminigame signal received");
			}

		}
		
		private void Update(){
			if(cntdwnlbl != null){
				UILabel text = cntdwnlbl.GetComponent<UILabel>();
				int timestamp = (int)currTime;
				if(countingDown){
					currTime -= Time.deltaTime;
					timestamp = (int)currTime;
					if(currTime > 0){
						 text.text = ""+timestamp;
					}else{
						finishCountdownSignal.Dispatch();
						currTime = timer;
						countingDown = false;
					}
				}else{
					text.text = "";
				}
			}
		}

		public void HideCountdown(){
			cntdwnlbl.SetActive (false);
		}
	}
}
