/*
 * Contract for the quest flow. It holds the current region and stage, the enemy lineup for that
 * stage, the player's chosen battle critters, and the lineup and critter selection windows. It
 * raises SelectedCritterEvent when a critter is picked, and ShowWorldEvent through
 * CallShowWorldEvent.
 */
using UnityEngine;

namespace zalsario
{
	public delegate void OnSelectedCritterEvent();
	public delegate void OnShowWorld();

	public interface IQuestManager
	{
		event OnSelectedCritterEvent SelectedCritterEvent;
		event OnShowWorld ShowWorldEvent;
		
		bool isShowingWorld 					{ get; set; }
		bool highlightShrineButton 				{ get; set; }
		bool isShowingWorldAfterBattle			{ get; set; }
		int currentRegion 						{ get; set; }
		int currentStage 						{ get; set; }
		GameObject lineupSelectionWindow		{ get; set; }
		GameObject critterSelectionWindow 		{ get; set; }
		ICritter[] currentStageEnemyCritters 	{ get; set; }
		ICritter[] playerBattleCritters			{ get; set; }
		int playerCritterLineupSelectionIndex	{ get; set; }
		IPlayer player 						    { get; set; }

		void CloseLineupSelectionWindow();
		void CloseCritterSelectionWindow();
		void CreateEnemyCrittersLineupAtCurrentStage();
		void CreateEnemyCrittersLineupForTutorial(string difficulty);
		void RemoveCritterFromBattle(int index); // for selection purposes

		void CallShowWorldEvent();
	}
}
