/*
 * Shoves the object named "Person" sideways by a force taken from the arrow rotation, then
 * dispatches HasPunchedSignal. The context binds this command to AfterPunchSignal, which
 * CritterContainerMediator fires after the punch animation. HasPunchedSignal starts
 * CharacterMediator's countdown before the round is scored.
 */
using strange.extensions.signal.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using UnityEngine;

namespace zalsario
{
	public class CharacterCommand : Command
	{

		[Inject]
		public IStrengthMinigameSettings gameSettings { get; set; }

		[Inject]
		public DisplayResultSignal displayResultSignal { get; set; }

		[Inject]
		public HasPunchedSignal hasPunchedSignal { get; set; }

		public override void Execute()
		{
			// An active object named "Person" with a Rigidbody2D must exist in the scene when this
			// runs.
			GameObject person = GameObject.Find("Person");
			Rigidbody2D personRB = person.GetComponent<Rigidbody2D>();
			Debug.Log("gameSettings.arrowRotation " + gameSettings.arrowRotation);
			// forceLeft is overwritten on every run, so the push grows directly with the rotation:
			// a rotation of 200 gives a force of 200 along +x.
			gameSettings.forceLeft = gameSettings.arrowRotation;
			personRB.AddForce (Vector3.right * gameSettings.forceLeft);

			hasPunchedSignal.Dispatch();

			Debug.Log("PUNCHING PERSON");


		}

	}
}
