/*
 * Builds the end-of-training results screen. It loads the EndTrainingResultsUIv2 prefab from
 * Resources, instantiates it and parents it under the context view, then hands the injected stat,
 * increment values, result, critter and game settings to the prefab's
 * EndTrainingResultsUIView.init.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine;

namespace zalsario
{
	public class InstantiateEndTrainingResultsUICommand : Command
	{
		public InstantiateEndTrainingResultsUICommand(){}

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		[Inject]
		public string stat {get;set;}

		[Inject]
		public int[] incVal {get;set;}

		[Inject]
		public MINIGAME_RESULT result {get;set;}

		[Inject]
		public Critter critter {get;set;}

		[Inject]
		public IGameSettingsModel gameSettings {get;set;}

		public override void Execute()
		{
			GameObject eor = GameObject.Instantiate(Resources.Load("NewUI/EndTrainingResultsUIv2")) as GameObject;
			// This replaces the name Unity gives clones, which would be the prefab name plus
			// "(Clone)", with one that has no v2 suffix.
			eor.name = "EndTrainingResultsUI(Clone)";
			eor.transform.parent = contextView.transform;
			eor.GetComponent<EndTrainingResultsUIView>().init(stat, incVal, result, critter, gameSettings);
		}
	}
}
