/*
 * When hasTweenPosition is set, enables the object's TweenPosition at Start. It then sets the
 * tween's start and end x to the current local x plus fromXOffset and toXOffset, keeping their y
 * and z.
 */
using UnityEngine;

namespace zalsario
{
	public class StatfxPositioning : MonoBehaviour
	{
		public TweenPosition tweenPos;
		public bool hasTweenPosition;
		public float fromXOffset;
		public float fromYOffset;
		public float toXOffset;
		public float toYOffset;

		void Start()
		{
			if (hasTweenPosition)
			{
				gameObject.GetComponent<TweenPosition>().enabled = true;
				tweenPos.from = new Vector3(transform.localPosition.x + fromXOffset, tweenPos.from.y, tweenPos.from.z);
				tweenPos.to = new Vector3(transform.localPosition.x + toXOffset, tweenPos.to.y, tweenPos.to.z);
			}
		}

		void Update()
		{
		}
	}
}
