/*
 * Rewrites this object's UILabel on every ChangeDistancelabelSignal, which CharacterMediator sends
 * each frame. The distance is shown with two decimals, so 0.4 becomes "Distance From Target : 0.40
 * m".
 */
using strange.extensions.mediation.impl;
using zalsario;
using UnityEngine;

namespace zalsario
{
	public class DistanceLabelMediator : Mediator
	{

		[Inject]
		public ChangeDistancelabelSignal changeDistanceLabelSignal { get; set; }

		[Inject]
		public IStrengthMinigameSettings gameSettings { get; set; }

		public override void OnRegister()
		{
			changeDistanceLabelSignal.AddListener(ChangeLabel);
		}

		public override void OnRemove()
		{
			changeDistanceLabelSignal.RemoveListener(ChangeLabel);
		}

		public void ChangeLabel()
		{
			// The UILabel is fetched again on every call and must be on the same object as this
			// mediator.
			UILabel distanceLabel = gameObject.GetComponent<UILabel>();
			distanceLabel.text =  "Distance From Target : " +  (gameSettings.distance).ToString("F2") + " m";
		}
	
	}
}
