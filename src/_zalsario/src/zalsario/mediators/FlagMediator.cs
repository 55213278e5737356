/*
 * Places the target flag and shares its position. On registration and after every cleanup, the
 * flag moves to a random x between 1.01 and 2.2 at y 0.92. Every frame it writes the absolute tree
 * position into the settings, where CharacterMediator measures distance from it. It also copies
 * the view's on-flag and off-flag signals into gameSettings.onFlag.
 */
using System;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace zalsario
{
	public class FlagMediator : Mediator
	{

		[Inject]
		public FlagView view { get; set; }

		[Inject]
		public IStrengthMinigameSettings gameSettings { get; set; }

		[Inject]
		public CleanUpSignal cleanUpSignal {get ;set; }

		public override void OnRegister()
		{
			view.onFlagSignal.AddListener(IsOnFlag);
			view.offFlagSignal.AddListener(IsNotOnFlag);
			cleanUpSignal.AddListener(CleanUp);

			// UnityEngine.Random.Range with float arguments can return either end of the range, so
			// x can be anywhere from 1.01 to 2.2.
			transform.localPosition = new Vector2(UnityEngine.Random.Range(1.01f, 2.2f), 0.92f);
		}

		public override void OnRemove()
		{
			view.onFlagSignal.RemoveListener(IsOnFlag);
			view.offFlagSignal.RemoveListener(IsNotOnFlag);
			cleanUpSignal.RemoveListener(CleanUp);
		}

		public void IsOnFlag()
		{
			gameSettings.onFlag = true;
		}

		public void IsNotOnFlag()
		{
			gameSettings.onFlag = false;
		}

		void Update()
		{
			gameSettings.treeLocation = Mathf.Abs(view.treePosition);
		}

		public void CleanUp()
		{
			transform.localPosition = new Vector2(UnityEngine.Random.Range(1.01f, 2.2f), 0.92f);
		}
	}
}
