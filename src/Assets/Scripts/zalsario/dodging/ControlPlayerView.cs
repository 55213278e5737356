using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace zalsario
{
	public class ControlPlayerView : View{
		public GameObject leftBtn;
		public GameObject rightBtn;
		public GameObject tapGO;

		private GameObject scaleDown;

		internal Signal<bool> move = new Signal<bool>();
		internal Signal stopmoveSignal = new Signal ();

		private bool isLeft;
		private bool isRight;

		public ControlPlayerView ()
		{

		}

		internal void Init(){
			scaleDown = GameObject.FindGameObjectWithTag ("tapcontainer");
		}

		public void OnPressLeft(){
			move.Dispatch (true);
			isLeft = true;
			GameObject tap = GameObject.Instantiate (tapGO, UICamera.lastHit.point, Quaternion.identity)as GameObject;
			tap.transform.parent = scaleDown.transform;
		}

		public void OnReleaseLeft(){
			isLeft = false;
			OnStopMove ();
		}

		public void OnPressRight(){
			move.Dispatch (false);
			isRight = true;
			GameObject tap = GameObject.Instantiate (tapGO, UICamera.lastHit.point, Quaternion.identity) as GameObject;
			tap.transform.parent = scaleDown.transform;
		}

		public void OnReleaseRight(){
			isRight = false;
			OnStopMove ();
 		}

		public void OnStopMove(){
			if (!isLeft && !isRight) {
				stopmoveSignal.Dispatch ();
			}
		}

	}
}
