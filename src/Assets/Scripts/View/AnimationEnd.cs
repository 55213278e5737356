using System;
using UnityEngine;

namespace zalsario
{
	// Raises OnAnimEnd once its animation (length seconds) has played, or when the clip's end event calls OnAnimationEnd.
	public class AnimationEnd : MonoBehaviour
	{
		public float length = 1f;
		public event Action OnAnimEnd;
		private float endTime = -1f;

		void Start()
		{
			endTime = Time.time + length;
		}

		void Update()
		{
			if (endTime >= 0f && Time.time >= endTime)
			{
				OnAnimationEnd();
			}
		}

		public void OnAnimationEnd()
		{
			endTime = -1f;
			if (OnAnimEnd != null)
			{
				OnAnimEnd();
			}
		}
	}
}
