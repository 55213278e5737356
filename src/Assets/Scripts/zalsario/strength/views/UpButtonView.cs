using strange.extensions.mediation.impl;
using UnityEngine;
using strange.extensions.signal.impl;

namespace zalsario
{
	//VIEWS ALWAYS EXTEND THE BASE VIEW
	public class UpButtonView : View
	{
		//CREATE SIGNALS TO BE DISPATCHED TO MEDIATOR
		//INTERNAL so they are only visible to mediators
		internal Signal upButtonTapped = new Signal();

		/// <summary>
		/// Raised only while CANPUNCH is set, telling the mediator that tapping stopped.
		/// </summary>
		internal Signal notTapping = new Signal();

		public GameObject tapGO;

		public GameObject scaleDown;

		/// <summary>
		/// Static fields, so one value is shared by every instance.
		/// </summary>
		public static bool CANPUNCH;

		public static bool endGame;

		/// <summary>
		/// Init clears endGame, so a new round accepts taps again.
		/// </summary>
		internal void Init()
		{
			scaleDown = GameObject.FindGameObjectWithTag ("tapcontainer");
			endGame = false;
		}

		public void NotTapping()
		{
			if (!CANPUNCH) {
				this.GetComponent<BoxCollider> ().enabled = false;
			} else {
				GetComponent<Collider> ().enabled = true;
				notTapping.Dispatch ();
			}
		}

		public void UpButtonTapped()
		{
			if (endGame)
			{
				return;
			}

			// With CANPUNCH set, a tap re-enables the collider, signals the mediator and spawns a
			// tap effect under the tapcontainer object; without it, the box collider is switched
			// off.
			if (CANPUNCH) {
				GetComponent<Collider> ().enabled = true;
				upButtonTapped.Dispatch ();
				GameObject obj = Instantiate (tapGO, UICamera.lastHit.point, Quaternion.identity) as GameObject;
				obj.transform.parent = scaleDown.transform;
			} else {
				this.GetComponent<BoxCollider> ().enabled = false;
			}

		}
	}
}
