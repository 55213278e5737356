/*
 * Before a quest battle, this command builds the enemy critter lineup. Players who have finished
 * the tutorial get the lineup for the current stage, and others get the tutorial lineup. It then
 * hides the common UI and adds the stage-stats UI under the context view.
 */
using System;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.command.impl;
using strange.extensions.sequencer.api;
using strange.extensions.sequencer.impl;
using strange.extensions.dispatcher.api;

namespace zalsario
{
	public class StartQuestBattleLineupCommand : Command
	{
		public StartQuestBattleLineupCommand()
		{
			//nothing
		}
		
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView{get;set;}
		[Inject]
		public IBattleConfig battleConfig{get;set;}
		[Inject]
		public IQuestManager questManager{get;set;}
		[Inject]
		public IQuestAssetManager assetManager{get;set;}
		[Inject]
		public LoadMainContextSignal loadMain{get;set;}
		[Inject]
		public IGameSettingsModel gamesettings{get;set;}
		[Inject]
		public HideCommonUISignal hideCommonUiSignal{get;set;}

		public override void Execute()
		{			
			// The tutorial lineup is requested with the fixed difficulty "easy".
			if (gamesettings.isTutorialFinished) {
							questManager.CreateEnemyCrittersLineupAtCurrentStage ();
			} else {
							questManager.CreateEnemyCrittersLineupForTutorial("easy");
			}
			hideCommonUiSignal.Dispatch ();



			//ADD UI QUEST STAGE STAT - DISPLAY TO THE CAMERA
			GameObject ui_stage_stats = (GameObject)UnityEngine.Object.Instantiate((GameObject)assetManager.assets[QUEST_ASSET_ID.UI_STAGE_STATS.ToString()]);
			// Parenting under the context view ties the stats UI to this context's object tree;
			// this Unity setter keeps the object's world position.
			ui_stage_stats.transform.parent = contextView.transform;
		}
	}
}
