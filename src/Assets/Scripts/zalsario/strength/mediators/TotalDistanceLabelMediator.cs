/*
 * On ChangeDistancelabelSignal, adds the current distance to the running total in the shared
 * settings and refreshes this label with the points value, not the distance.
 */
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class TotalDistanceLabelMediator : Mediator
	{

		[Inject]
		public ChangeDistancelabelSignal changeDistanceLabelSignal { get; set; }



		[Inject]
		public IStrengthMinigameSettings gameSettings { get; set; }

		public override void OnRegister()
		{
			changeDistanceLabelSignal.AddListener (ChangeLabel);
		}

		public override void OnRemove()
		{
			changeDistanceLabelSignal.RemoveListener (ChangeLabel);
		}

		public void ChangeLabel()
		{
			// Each dispatch adds once, so two dispatches for one round count that distance twice.
			gameSettings.totalDistance += gameSettings.distance;
			UILabel label = this.gameObject.GetComponent<UILabel> ();
			label.text = "Points : " + gameSettings.points.ToString ();
		}
	}
}
