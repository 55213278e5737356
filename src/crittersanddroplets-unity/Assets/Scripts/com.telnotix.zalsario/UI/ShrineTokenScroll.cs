/*
 * Each frame, unless the token is being dragged, scales and turns the token by its horizontal
 * viewport position. A token at x 0.5 gets scale 1 and no turn. One at x 0.25 gets 1 - 0.5 = 0.5,
 * clamped to 0.75, and a -10 degree Y rotation.
 */
using UnityEngine;

namespace zalsario
{
	public class ShrineTokenScroll : MonoBehaviour
	{
		public float midScreen;
		public float scaleVal;
		public float distance;
		public float tempScaleVal;

		public float minScaleFactor = 0.75f;
		public float maxScaleFactor = 1.0f;

		public Camera shrineCam;
		ShrineTokenView stv;	
	
		private void Start () {
			shrineCam = GameObject.Find("OrthoCamera").GetComponent<Camera>();
			stv = GetComponent<ShrineTokenView>();
		}
			
		void Update () {
			if(!stv.isDrag) {		
				Transform tms = transform;
				Vector3 pos = shrineCam.WorldToViewportPoint(tms.position);
				tempScaleVal = maxScaleFactor - Mathf.Abs(pos.x - 0.5f) * 2;
				float rotationY = (pos.x * 2 - maxScaleFactor) * 20; //20 is just a random number
				float normalizedScaleVal = Mathf.Max(minScaleFactor, Mathf.Min(maxScaleFactor, tempScaleVal));
				tms.localRotation = Quaternion.Euler(0, rotationY, 0);
				tms.localScale = new Vector3(normalizedScaleVal, normalizedScaleVal, 0);
			}
			
		}
	}
}
