using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	// an arrow circles the dial for a round; each tap while it crosses the target arc scores a point
	public class CircleView : View
	{
		internal Signal<int> EndOfRoundSignal = new Signal<int>();
		internal Signal<string> TargetResultSignal = new Signal<string>();

		public Transform arrow;
		public float arrowSpeed = 180f;
		public float targetStart = 60f;
		public float targetEnd = 120f;
		public float roundTime = 5f;
		public int roundScore;

		private float rotation;
		private float timeLeft;
		private bool isRoundOn;
		private bool isPaused;

		internal void init()
		{
			roundScore = 0;
			isRoundOn = false;
		}

		internal void OnStartMinigameRound()
		{
			roundScore = 0;
			rotation = 0;
			timeLeft = roundTime;
			isRoundOn = true;
		}

		internal void RecordInput()
		{
			if (!isRoundOn || isPaused) return;
			bool hit = rotation >= targetStart && rotation <= targetEnd;
			if (hit) roundScore++;
			TargetResultSignal.Dispatch(hit ? "Success!" : "Fail!");
		}

		internal void OnPause(bool isPaused)
		{
			this.isPaused = isPaused;
		}

		internal void ReceiveSkipSignal()
		{
			if (isRoundOn) EndRound();
		}

		void Update()
		{
			if (!isRoundOn || isPaused) return;
			rotation = (rotation + arrowSpeed * Time.deltaTime) % 360f;
			if (arrow != null) arrow.localEulerAngles = new Vector3(0, 0, -rotation);
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0) EndRound();
		}

		private void EndRound()
		{
			isRoundOn = false;
			EndOfRoundSignal.Dispatch(roundScore);
		}
	}
}
