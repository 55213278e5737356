using System;
using UnityEngine;

namespace zalsario
{
	public class DestroyBalls : MonoBehaviour
	{

		public DestroyBalls ()
		{
		}

		private void Update ()
		{
		 	if (FallingBallsManagerView.gameOver) {
				Destroy (gameObject);
				gameObject.SetActive (false);
			}

		}
		private void OnCollisionEnter2D(Collision2D collis){
 			if (collis.gameObject.name.Contains ("waller")) {
 				Destroy (gameObject);
			}
 			if (collis.gameObject.name.Contains ("ParentCritter")) {
				Destroy (gameObject);
			}
		}
	}

}
