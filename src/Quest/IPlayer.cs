/*
 * Contract for the player profile: currencies, action and pvp points, critters and lineup size,
 * item stacks, quest progress, and read-tip flags. Coin and gem spends return bool, while the
 * increase methods and the action and pvp point reductions return int. Events report coin and
 * storage gains, added or star-unlocked critters, collection and level milestones, and energy cap
 * increases.
 */
using UnityEngine;
using System.Collections.Generic;

namespace zalsario
{
	public delegate void OnCurrencyEvent(int x);
	public delegate void OnCritterEvent();
	public delegate void OnCritterEventWinArg(int x);
	public delegate void OnEnergyEvent();

	public interface IPlayer
	{
		/// <summary>
		/// Several events reuse OnCritterEventWinArg or OnCurrencyEvent, each of which passes a
		/// single int.
		/// </summary>
		event OnCurrencyEvent onIncreaseCoins; 
		event OnCritterEvent onAddCritter; 
		event OnCritterEventWinArg onUnlockStarCritter;
		event OnCurrencyEvent onIncreaseStorageItems;
		event OnCritterEventWinArg onCheckAllCritter;
		event OnCritterEventWinArg onReach10CritterLevel20;
		event OnCritterEventWinArg onCheckMaxLevelCritter;
		event OnEnergyEvent onEnergyMaxUp;

		//non-quest
		string playerName   { get; set; }
		string fbEmail 		{ get; set; }
		int actionPoints  	{ get; set; }
		int pvpPoints  		{ get; set; }
		int gems  			{ get; set; }
		int coins  			{ get; set; }

		int maxAPBonus 				 { get; set; }
		int maxAPBonusSecsRemaining  { get; set; }
		Critter[] critters    	{ get; set; }
		int activeCritterIndex	{ get; set; }
		int critterBattleSize	{ get; set; }
		int stableSize			{ get; set; }
		string[][] playerItems  { get; set; } // string playerItems[i][0] is item name; string playerItems[i][1] is quantity; 1 = main table, 2 = fury, 3 = armory

		//quest-variables
		int[][] questProgress 	 { get; set; }
		int[] defenseCritters  	 { get; set; }
		int eloRating		   	 { get; set; }
		int currentStageRetryCount { get; set; }
		int battleCountForRegion   { get; set; }

		//crm-variables
		Dictionary<string, object> customParams { get; set; }
		
		// inventory
		string[] critterCollection	{ get; set; }

		//non-quest functions
		void UpdateCoinsEvent(int val);

		int IncreaseActionPoints(int val);
		int IncreasePvpPoints(int val);
		int ReduceActionPoints(int val);
		int ReducePvpPoints(int val);
		
		int IncreaseCoins(int val);
		bool ReduceCoins(int val);
		
		int IncreaseGems(int val);
		bool ReduceGems(int val);

		IPlayer ClonePlayer(IPlayer player);

		/// <summary>
		/// Takes an index, unlike RemoveCritter, which takes a name and an optional id.
		/// </summary>
		bool FreeCritter(int critterIndex);
		string GetCurrentRegionInProgress();
		int GetCurrentLevelInRegionInProgress();

		/// <summary>
		/// Item id and quantity are passed as strings, matching the string pairs stored in
		/// playerItems.
		/// </summary>
		void AddItem(string itemType, string itemId, string qty);
		void RemoveItem(string itemType, string itemId, string qty);
		/// <summary>
		/// Counts come back as int, even though stored quantities are strings.
		/// </summary>
		int GetItemCountByTypeId(string itemType, string itemId);
		int GetItemCountByType(string itemType);			
		
		//inventory
		void AddCritter(string newCritterType);
		/// <summary>
		/// The overloads accept either a critter type name or a Critter object.
		/// </summary>
		void AddCritter(Critter newCritter);
		void AddCritterToCollection (string checkCritterType);
		/// <summary>
		/// When a caller passes only a name, baseOnID defaults to -1.
		/// </summary>
		void RemoveCritter(string critterName, int baseOnID = -1);
		void SetActiveCritter(int newId);
		int GetActiveCritter();
		
		//inventory - non-ui, critter is instantiated
		ICritter GetCritterByID(int idCheck);
		
		//tips
		void SetDoneReadingEnergy (bool val);
		void SetDoneReadingSad (bool val);
		void SetDoneReadingFat (bool val);
		void SetDoneReadingRanaway (bool val);

		bool GetDoneReadingEnergy ();
		bool GetDoneReadingSad ();
		bool GetDoneReadingRanaway ();
		bool GetDoneReadingFat ();

		void ArrangeCritters();
		
		/// <summary>
		/// Takes a bonus amount and a duration in seconds, alongside maxAPBonus and
		/// maxAPBonusSecsRemaining.
		/// </summary>
		int IncreaseMaxAP(int upAmount, int remainingTimeSecs);
		void ReduceMaxAP();
		int ReduceMaxAPTimeRemaining(int amount);
		bool IsStageLatestPlayerProgress(int intRegion, int intStage);

	}
}
