/*
 * Links a critter-selection grid item view to quest services. StrangeIoC injects the view, quest
 * asset manager, quest manager, quest config and player, and OnRegister passes all four services
 * to the view's init; OnRemove does nothing.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
public class QuestCritterSelectGridItemMediator : Mediator
	{
		[Inject]
		public QuestCritterSelectGridItemView view
		{
			get;
			set;
		}

		[Inject]
		public IQuestAssetManager assetManager
		{
			get;
			set;
		}
		[Inject]
		public IQuestManager questManager
		{
			get;
			set;
		}
		[Inject]
		public IQuestConfig questConfig
		{
			get;
			set;
		}
		[Inject]
		public IPlayer player
		{
			get;
			set;
		}

		public override void OnRegister ()
		{
		view.init (questConfig, questManager,player, assetManager);
		}
		public override void OnRemove()
		{
		}
	}
}
