/*
 * Forwards the results screen's enterSceneTransition to the global EnterSceneTransitionSignal with
 * the same scene and flag. OnRegister adds the listener and OnRemove removes it.
 */
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using UnityEngine;

namespace zalsario
{
	public class EndTrainingResultsUIMediator : Mediator
	{
		public EndTrainingResultsUIMediator(){}

		[Inject]
		public EndTrainingResultsUIView view{get;set;}

		[Inject]
		 public EnterSceneTransitionSignal enterSceneTransitionSignal {get;set;}



		public override void OnRegister()
		{
			view.enterSceneTransition.AddListener (Next);
		}

		public override void OnRemove()
		{
			view.enterSceneTransition.RemoveListener (Next);
		}

		void Next(string scene, bool cond)
		{
			enterSceneTransitionSignal.Dispatch (scene, cond);
			// Destroying this GameObject removes the results UI, whose view shares the object.
			GameObject.Destroy (this.gameObject);
		}

	}
}
