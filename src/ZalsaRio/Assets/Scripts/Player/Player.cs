/*
 * Holds one player's state (currencies, action and PvP points, critters, item stacks and quest
 * progress) and applies the game's rules when it changes. The point methods clamp values and, for
 * guests, save the last update time through GuestData and flush PlayerPrefs. Items are rows of
 * [type, id, quantity] strings in playerItems, and quest progress is one int array per region,
 * compared with QuestLookup stage constants. Critter methods grow and shrink the critters array,
 * give each new critter the highest id plus one, and track the active critter both as an index and
 * as the id in _activeCritter, which ArrangeCritters reconciles after sorting. Events report coin,
 * item, energy and critter milestones to subscribers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace zalsario
{
	public class Player : IPlayer
	{
		/// <summary>
		/// Starts with empty arrays rather than null, so the loops in the item, quest and critter
		/// methods run zero times on a new player; currentStageRetryCount starts at -1.
		/// </summary>
		public Player()
		{
			playerName = string.Empty;
			stableSize = INITIAL_STABLE_SIZE;
			fbEmail = string.Empty;
			
			critters = new Critter[0];
			
			playerItems = new string[0][];
			questProgress = new int[0][];
			defenseCritters = new int[MAX_DEF_CRITTERS];
			
			customParams = new Dictionary<string, object>();
			maxAPBonus = 0;
			maxAPBonusSecsRemaining = 0;
			
			critterCollection = new string[0];
			
			currentStageRetryCount = -1;
			battleCountForRegion = 0;
		}
		/// <summary>
		/// These limits are static and mutable, so changing one affects every Player instance.
		/// </summary>
		public static int MAX_AP = 40;
		public static int MAX_PP = 10;
		public static int DEFAULT_MAX_AP_INCREASE = 20;
		public static int DEFAULT_MAX_AP_INCREASE_TIME_SECS = 300;
		public static int MAX_DEF_CRITTERS = 3;
		public static int INITIAL_STABLE_SIZE = 10;

		/// <summary>
		/// Regeneration intervals in seconds: one action point per 300 s and one PvP point per 3600
		/// s.
		/// </summary>
		public static int SECONDS_PER_AP_GAIN = 300;
		public static int SECONDS_PER_PP_GAIN = 3600;
	
		// action point functions
		#region IPlayer implementation
		public string playerName { get; set; }
		public string fbEmail { get; set; }
		public int actionPoints { get; set; }
		public int pvpPoints { get; set; }		// can't go above MAX_PP
		public int gems { get; set; }
		public int coins { get; set; }
		public int maxAPBonus { get; set; }
		public int maxAPBonusSecsRemaining{ get; set; }
		public Critter[] critters { get; set; }
		public int activeCritterIndex { get; set; }
		public int critterBattleSize { get; set; }
		public int stableSize { get; set; }
		public string[][] playerItems { get; set; }
		public int[][] questProgress { get; set; }
		public int[] defenseCritters { get; set; }
		public int eloRating { get; set; }
		public int currentStageRetryCount { get; set; }
		public int battleCountForRegion { get; set; }
		public Dictionary<string, object> customParams { get; set; }
		public string[] critterCollection{ get; set; }
		/// <summary>
		/// The cap is MAX_AP + maxAPBonus. With no bonus, 35 + 10 reaches the cap of 40, so
		/// actionPoints becomes 40 and 40 is returned, while 30 + 5 stays under and returns 35. If
		/// points already exceed the cap, they are left as they are when no bonus is active, and
		/// lowered to the cap when a bonus is active.
		/// </summary>
		public	int IncreaseActionPoints (int val)
		{	
			// in temporary game design, energy can't go above maxap
			
			int result = actionPoints + val;
			if (result >= MAX_AP + maxAPBonus) {
				if(actionPoints < MAX_AP + maxAPBonus){
					
					// Set only on the call that crosses the cap, not when points already sat at or
					// above it.
					PlayerPrefs.SetInt("isEnergyFull",1);
					
				}
				
				// user just ate something or triggered event with cap of max energy
				if (maxAPBonus > 0) {			
					actionPoints = MAX_AP + maxAPBonus;
				} else if (actionPoints <= MAX_AP + maxAPBonus) {
					actionPoints = MAX_AP + maxAPBonus;
				} else {	// since plus the karma would make the energy above temporary max
					//no match conditions for this
				}

				result = actionPoints;
			} else {
				actionPoints += val;
			}
			
			// update lastAPUpdateTime
			if( Networking.staticIsGuest ){
				
				GuestData.SaveLastAPUpdateTime();
				
				PlayerPrefs.Save();
			}

			return result;

		}
		
		/// <summary>
		/// There is no bonus term here: any sum at or above MAX_PP sets pvpPoints to 10 and sets
		/// isPPFull on every such call, even when points were already full. Below the cap the new
		/// total is returned, e.g. 8 + 1 returns 9.
		/// </summary>
		public	int IncreasePvpPoints (int val)
		{	
			int result = pvpPoints + val;
			if (result >= MAX_PP) {
				pvpPoints = MAX_PP;
				result = pvpPoints;

				PlayerPrefs.SetInt("isPPFull",1);
				
			} else {
				pvpPoints += val;
			}
			
			// update lastAPUpdateTime
			if( Networking.staticIsGuest ){
				
				GuestData.SaveLastAPUpdateTime();
				
				PlayerPrefs.Save();
			}
			
			return result;
			
		}

		/// <summary>
		/// Returns the amount passed in when enough points remain, but 0 when the subtraction went
		/// below zero, because val is overwritten with the clamped value; e.g. 5 points minus 8
		/// leaves 0 and returns 0.
		/// </summary>
		public	int ReduceActionPoints (int val)
		{
			actionPoints -= val;
			if (actionPoints < 0) {
				actionPoints = 0;
				val = actionPoints;
			}
			
			// update lastAPUpdateTime
			if( Networking.staticIsGuest ){
				
				GuestData.SaveLastAPUpdateTime();
				
				PlayerPrefs.Save();
			}

			return val;
		}
		
		/// <summary>
		/// Same clamping and return rule as ReduceActionPoints, applied to pvpPoints.
		/// </summary>
		public	int ReducePvpPoints (int val)
		{
			pvpPoints -= val;
			if (pvpPoints < 0) {
				pvpPoints = 0;
				val = pvpPoints;
			}
			
			// update lastAPUpdateTime
			if( Networking.staticIsGuest ){
				
				GuestData.SaveLastAPUpdateTime();
				
				PlayerPrefs.Save();
			}
			
			return val;
		}
		
		/// <summary>
		/// Raised by IncreaseCoins and UpdateCoinsEvent with the amount added.
		/// </summary>
		public event OnCurrencyEvent onIncreaseCoins;
		
		/// <summary>
		/// Raised by AddItem only when a new stack row is created, with the total quantity held
		/// before that row was added.
		/// </summary>
		public event OnCurrencyEvent onIncreaseStorageItems;
		
		public event OnCritterEvent onAddCritter;

		/// <summary>
		/// Raised by IncreaseMaxAP when a bonus is granted.
		/// </summary>
		public event OnEnergyEvent onEnergyMaxUp;
		
		/// <summary>
		/// Raised by OnCheck10CrittersReachlevel20 with the highest critter level it found.
		/// </summary>
		public event OnCritterEventWinArg onCheckMaxLevelCritter;
		
		/// <summary>
		/// Raised with the number of critters at level 20 or above, stopping at 10.
		/// </summary>
		public event OnCritterEventWinArg onReach10CritterLevel20;
		
		/// <summary>
		/// Raised with the number of distinct critter types on the roster.
		/// </summary>
		public event OnCritterEventWinArg onCheckAllCritter;
		
		/// <summary>
		/// Raised by AddCritter(string) with the new critter type's star rating.
		/// </summary>
		public event OnCritterEventWinArg onUnlockStarCritter;
		
		/// <summary>
		/// No upper limit or sign check is applied; returns val unchanged.
		/// </summary>
		public	int IncreaseCoins (int val)
		{
			coins += val;

			if (onIncreaseCoins != null) {
				onIncreaseCoins (val);
			}
			return val;
		}
		
		/// <summary>
		/// All or nothing: coins change only when the balance covers val. For example, 50 coins
		/// minus 60 returns false and leaves 50.
		/// </summary>
		public	bool ReduceCoins (int val)
		{
			int result = coins - val;
			if (result >= 0) {
				coins = result;
				return true;
			} else {
				return false;
			}
		}
		
		/// <summary>
		/// Unlike IncreaseCoins, this raises no event.
		/// </summary>
		public int IncreaseGems(int val)
		{
			gems += val;
			return val;
		}
		
		public	bool ReduceGems (int val)
		{
			int result = gems - val;
			if (result >= 0) {
				gems = result;
				return true;
			} else {
				return false;
			}
		}
		
		/// <summary>
		/// Scans regions in order and returns the name of the first region with a stage below
		/// STAGE_PROG_FINISHED; a null region row returns the first region's name. When every stage
		/// is finished, the final-row branch returns the last region's name, so the fallback at the
		/// end is reached only when questProgress is empty or its last row has no stages.
		/// </summary>
		public string GetCurrentRegionInProgress()
		{
		 	for(int i=0; i<questProgress.Length; i++)
			{
				if(questProgress[i]!=null)
				{
					for(int j=0; j<questProgress[i].Length; j++)
					{
						//this stage is not yet finished and probably its the current stage
						//this region is not yet cleared, so search for next stage
						if(questProgress[i][j] < QuestLookup.STAGE_PROG_FINISHED) 
						{
							return QuestLookup.QuestRegionNames[i];
						}
						
						//last iteration, the last stage of the last region is currently in progress and the result is cleared
						else if(i== questProgress.Length-1)
						{
							return QuestLookup.QuestRegionNames[i];
						}

					}
				}
				else
				{
					return QuestLookup.QuestRegionNames[0];
				}
			}
			
			//there's no region in prog and ends up null, so return beginners path
			return QuestLookup.QuestRegionNames[0];
		}
		
		/// <summary>
		/// Follows the same path as GetCurrentRegionInProgress but returns a stage index: the first
		/// unfinished stage, the last stage index when everything is finished, or 0 for a null
		/// region or empty progress. For example, rows {finished, finished} and {finished, current}
		/// give 1.
		/// </summary>
		public int GetCurrentLevelInRegionInProgress()
		{
			for(int i=0; i<questProgress.Length; i++)
			{
				if(questProgress[i]!=null)
				{
					for(int j=0; j<questProgress[i].Length; j++)
					{
						//this stage is not yet finished and probably its the current stage
						//this region is not yet cleared, so search for next stage
						if(questProgress[i][j] < QuestLookup.STAGE_PROG_FINISHED) 
						{
							return j;
						}
						
						//last iteration, the last stage of the last region is currently in progress and the result is cleared
						else if(i== questProgress.Length-1 && j == questProgress[i].Length-1)
						{
							return j;
						}

					}
				}
				else
				{
					return 0;
				}
			}
			
			//there's no region in prog and ends up null, so return beginners path
			return 0;
		}
		
		/// <summary>
		/// Builds a new array of copied strings, so the clone's item rows and collection do not
		/// share arrays with the source player.
		/// </summary>
		private string[] ArrayCopy(string[] source)
		{
			string[] result = new string[source.Length];
			for(int i=0; i<result.Length; i++)
			{
				result[i] = string.Copy(source[i]);
			}
			
			return result;
		}
		
		/// <summary>
		/// Copies the given player's state into this instance and returns the argument. playerItems
		/// rows, critterCollection and customParams get new containers, but critters and
		/// questProgress are assigned by reference, so both players share those arrays.
		/// defenseCritters values go into this instance's existing array, so the source must not
		/// hold more entries than that array (MAX_DEF_CRITTERS after construction).
		/// </summary>
		public IPlayer ClonePlayer (IPlayer player)
		{
			this.playerName = player.playerName;
			this.fbEmail = player.fbEmail;
			this.actionPoints = player.actionPoints;
			this.pvpPoints = player.pvpPoints;
			this.gems = player.gems;
			this.coins = player.coins;
			this.critters = player.critters;
			this.SetActiveCritter(player.GetActiveCritter());
			this.activeCritterIndex = player.activeCritterIndex;
			this.critterBattleSize = player.critterBattleSize;
			this.stableSize = player.stableSize;
			
			this.playerItems = new string[player.playerItems.Length][];
			for(int i=0; i<playerItems.Length; i++)
			{
				playerItems[i] = ArrayCopy(player.playerItems[i]);
			}
			
			this.questProgress = player.questProgress;
			this.eloRating = player.eloRating;
			
			for (int i=0; i < player.defenseCritters.Length; i++) {
				this.defenseCritters[i] = player.defenseCritters[i];
			}

			if( player.customParams != null )
				this.customParams = new Dictionary<string, object>(player.customParams);
			else
				this.customParams = new Dictionary<string, object>();
			
			this.maxAPBonus = player.maxAPBonus;
			this.maxAPBonusSecsRemaining = player.maxAPBonusSecsRemaining;
			
			this.critterCollection = ArrayCopy(player.critterCollection);
			
			this.currentStageRetryCount = player.currentStageRetryCount;
			this.battleCountForRegion = player.battleCountForRegion;
			
			return player;
		}
		
		/// <summary>
		/// Rebuilds critters without the given index; an out-of-range index keeps every critter.
		/// The method returns false and leaves the array untouched when the result would be empty,
		/// so it never empties the roster. Defense slots and the active critter are not updated
		/// here.
		/// </summary>
		public bool FreeCritter(int critterIndex)
		{
			List<Critter> listOfCritters = new List<Critter>();
			for (int i=0; i<critters.Length; i++) {
				if(i != critterIndex)
				{
					listOfCritters.Add(critters[i]);
					Debug.Log(i);
				}
			}
			if (listOfCritters.Count >= 1) {
				critters = listOfCritters.ToArray();
				
				return true;
			} else {
				return false;
			}
		}
		
		/// <summary>
		/// An existing [type, id] row has its quantity increased in place and raises no event.
		/// Otherwise a new row is appended, and onIncreaseStorageItems receives the sum of all
		/// quantities held before the append, e.g. 5 for rows holding 3 and 2. Quantities are
		/// parsed from strings, so qty must be numeric.
		/// </summary>
		public void AddItem(string itemType, string itemId, string qty)
		{
			int prevCount = 0;
			int newCount = 0;

			for(int i=0; i<playerItems.Length; i++)
			{
				if(playerItems[i][0].Equals(itemType) && playerItems[i][1].Equals(itemId))
				{
					playerItems[i][2] = Math.Min(Convert.ToInt32(playerItems[i][2])+Convert.ToInt32(qty), int.MaxValue).ToString();
					return;
				}
			}
			
			//reaches here if item doesn't exist.
			for(int i=0; i<playerItems.Length; i++)
			{
				newCount = int.Parse(playerItems[i][2]);
				prevCount += newCount;
			}
			List<String[]> playerItemList = new List<string[]>(playerItems);
			playerItemList.Add(new string[]{itemType,itemId,qty});
			playerItems = playerItemList.ToArray();

			if (onIncreaseStorageItems != null) 
			{
				onIncreaseStorageItems(prevCount);
			}

		}
		
		/// <summary>
		/// Subtracts qty from the matching row. When qty is at least the amount held, the row is
		/// set to "0" and rows at 0 or below are dropped from the list. An unknown item only logs a
		/// message.
		/// </summary>
		public void RemoveItem(string itemType, string itemId, string qty)
		{
			for(int i=0; i<playerItems.Length; i++)
			{
				if(playerItems[i][0].Equals(itemType) && playerItems[i][1].Equals(itemId))
				{
					if(Convert.ToInt32(qty) < Convert.ToInt32(playerItems[i][2]))
					{
						playerItems[i][2] = (Convert.ToInt32(playerItems[i][2])-Convert.ToInt32(qty)).ToString();
					}
					else
					{
						playerItems[i][2] = "0";
						List<string[]> playerItemsList = new List<string[]>(playerItems);
						for(int j=0; j<playerItemsList.Count; j++)
						{
							if(Convert.ToInt32(playerItemsList[j][2])<=0)
							{
								playerItemsList.RemoveAt(j);
							}
						}
						
						playerItems = playerItemsList.ToArray();
					}
					
					return;
				}
			}
			
			Debug.Log("player doesn't have item of type "+itemType+" and id "+itemId);
		}
		
		/// <summary>
		/// Returns 0 for an item the player does not hold; when rows repeat, the first match is
		/// used.
		/// </summary>
		public int GetItemCountByTypeId(string itemType, string itemId)
		{
			for(int i=0; i<playerItems.Length; i++)
			{
				if(playerItems[i][0].Equals(itemType) && playerItems[i][1].Equals(itemId))
				{
					return Convert.ToInt32(playerItems[i][2]);
				}
			}
			
			return 0;
		}
		
		/// <summary>
		/// Sums quantities over every row of the type, whatever the id.
		/// </summary>
		public int GetItemCountByType(string itemType)
		{
			int total = 0;
			
			for(int i=0; i<playerItems.Length; i++)
			{
				if(playerItems[i][0].Equals(itemType))
				{
					total += Convert.ToInt32(playerItems[i][2]);
				}
			}
			
			return total;
		}

		/// <summary>
		/// Id, not index, of the active critter; ArrangeCritters and RemoveCritter keep it in step
		/// with activeCritterIndex.
		/// </summary>
		private int _activeCritter;

		/// <summary>
		/// Read-state flags for four notifications, changed only through the setter and getter
		/// pairs at the end of the class.
		/// </summary>
		private bool doneReadingNotificationEnergy;
		private bool doneReadingNotificationSad;
		private bool doneReadingNotificationFat;
		private bool doneReadingNotificationRanAway;

		/// <summary>
		/// Creates a default critter of the given type and appends it by growing the array one
		/// slot. It then records the type in critterCollection and raises the star, added and
		/// distinct-type events, in that order. SetCritterID runs only when critters already exist,
		/// so the first critter of an empty roster skips it.
		/// </summary>
		public void AddCritter(string newCritterType)
		{
			Critter tempC = new Critter();
			//make sure that critters have an up to date id 
			
			//necessary for critter stored in the db so that we can retrieve them even after update of the game

			if (critters.Length > 0) {
				SetCritterID(tempC);
			}

			tempC.GenerateDefault(newCritterType);

			Critter[] cList = critters;
			// Array.Resize replaces cList with a larger array, so it must be assigned back to
			// critters before the new slot is written.
			Array.Resize(ref cList, critters.Length + 1);
			critters = cList;
			critters[critters.Length - 1] = tempC;
			
			ICritterTypeLookup newCTL = CritterLookup.CritterReference(tempC.type);
			
			// add to collection
			AddCritterToCollection(tempC.type); // would store even not in battle
			
			if (onUnlockStarCritter != null) {
				onUnlockStarCritter(newCTL.typeStarRating);
			}
			
			if (onAddCritter != null) {
				onAddCritter();
			}
			
			if (onCheckAllCritter != null) {
				onCheckAllCritter(GetCountCritterUniquely());
			}
		}
		
		/// <summary>
		/// Unlike the string overload, this always assigns a fresh id (1 on an empty roster) and
		/// raises no events.
		/// </summary>
		public void AddCritter(Critter newCritter)
		{

			if (critters.Length >= 0) {
				SetCritterID(newCritter);
			}

			Critter[] cList = critters;
			Array.Resize(ref cList, critters.Length + 1);
			critters = cList;
			critters[critters.Length - 1] = newCritter;

			ICritterTypeLookup newCTL = CritterLookup.CritterReference(newCritter.type);

			// add to collection
			AddCritterToCollection(newCritter.type);
			// would store even not in battle
		}
		
		/// <summary>
		/// Appends the type only when Array.IndexOf finds no exact match, so the collection holds
		/// each type string once.
		/// </summary>
		public void AddCritterToCollection(string checkCritterType){
			
			string[] newCollection = critterCollection;
			
			int index = Array.IndexOf(newCollection,checkCritterType);
			
			if( index < 0 ){	// different to all! safe to add
				
				// resize now
				Array.Resize(ref newCollection, newCollection.Length+1);
				// critterCollection points at the resized array before the last slot is filled;
				// both names refer to the same array, so the write lands in critterCollection.
				critterCollection = newCollection;
				
				newCollection[newCollection.Length - 1] = checkCritterType;
				
			}
			
		}
		
		/// <summary>
		/// The new id is one above the highest current id, or 1 when the roster is empty or all ids
		/// are 0 or below; e.g. ids 3, 7 and 5 give 8. A removed id comes back only if it was the
		/// highest.
		/// </summary>
		private void SetCritterID(Critter c)
		{
			int newID = 0;
			for (int i = 0; i < critters.Length; i++) {
				if (critters[i].id > newID) {
					newID = critters[i].id;
				}
			}
			c.id = newID + 1;
		}
		
		/// <summary>
		/// Counts distinct types by comparing the type each critter resolves to through
		/// CritterLookup, with a quadratic scan; e.g. types A, B, A give 2.
		/// </summary>
		private int GetCountCritterUniquely()
		{
			List<Critter> uniqueCritter = new List<Critter>();
			for (int i = 0; i < critters.Length; i++) {
				bool isDuplicate = false;
				for (int j = 0; j < uniqueCritter.Count; j++) {
					if (CritterLookup.CritterReference(uniqueCritter[j].type).type == CritterLookup.CritterReference(critters[i].type).type) {
						isDuplicate = true;
						break;
					}
				}
				if (!isDuplicate) {
					uniqueCritter.Add(critters[i]);
				}
			}
			return uniqueCritter.Count;
		}

		/// <summary>
		/// Raises onIncreaseCoins without changing coins, for a balance updated elsewhere.
		/// </summary>
		public void UpdateCoinsEvent(int val)
		{
			if (onIncreaseCoins != null) {
				onIncreaseCoins (val);
			}
		}
		
		/// <summary>
		/// Sorts critters in place with a bubble sort: non-elderly before elderly, then higher
		/// level first, then higher star rating, then higher element value. The active critter is
		/// tracked by id across the sort and its new index is written back. Does nothing on an
		/// empty roster.
		/// </summary>
		public void ArrangeCritters()
		{
			if(critters.Length < 1)
				return;

			if (onCheckAllCritter != null) {
				onCheckAllCritter(GetCountCritterUniquely());
			}
			
			// An out-of-range index falls back to 0, and the active id is taken from that index
			// before sorting, so on entry the index decides which critter is active.
			if( activeCritterIndex >= critters.Length || activeCritterIndex < 0 )
				activeCritterIndex = 0;
			SetActiveCritter(critters[activeCritterIndex].id);
			
			for (int i=0; i<critters.Length; i++) {
				for (int j=0; j<critters.Length-1; j++) {
					string cj_m = critters[j].GetMaturity();
					string cj_plus_one_m = critters[j+1].GetMaturity();
					
					int cj_m_val = 0;
					int cj_plus_one_m_val = 0;
					
					if (cj_m == "elderly") {
						cj_m_val = 1;
					}
					if (cj_plus_one_m == "elderly") {
						cj_plus_one_m_val = 1;
					}
					
					//put all elderly critters at last
					if (cj_m_val < cj_plus_one_m_val) {
						Critter tempC = critters[j+1];
						critters[j+1] = critters[j];
						critters[j] = tempC;
					} 
					
					else if (cj_m_val == cj_plus_one_m_val) {
						int cj_xp = CritterLookup.GetCritterLevel(critters[j].type, critters[j].experience);
						int cj_plus_one_xp = CritterLookup.GetCritterLevel(critters[j+1].type, critters[j+1].experience);
						if (cj_xp < cj_plus_one_xp) {
							Critter tempC = critters[j+1];
							critters[j+1] = critters[j];
							critters[j] = tempC;
						} 
						
						//sort by star rating
						else if (cj_xp == cj_plus_one_xp) {
												
							int cj_s = CritterLookup.CritterReference(critters[j].type).typeStarRating;
							int cj_plus_one_s = CritterLookup.CritterReference(critters[j+1].type).typeStarRating;
							if (cj_s < cj_plus_one_s) {
								Critter tempC = critters[j+1];
								critters[j+1] = critters[j];
								critters[j] = tempC;
							} 
							
							//sort by element
							else if (cj_s == cj_plus_one_s) {
								int cj_type = (int)CritterLookup.CritterReference(critters[j].type).element;
								int cj_plus_one_type = (int)CritterLookup.CritterReference(critters[j+1].type).element;
								if (cj_type < cj_plus_one_type) {
									Critter tempC = critters[j+1];
									critters[j+1] = critters[j];
									critters[j] = tempC;
								}
							}
							
						}
					}
				}
			}
			// Milestone events are raised after sorting and before the active index is recomputed.
			OnCheck10CrittersReachlevel20();
			
			// reset activecritter data despite of the sorting
			for(int i=0; i < critters.Length; i++){
				if(critters[i].id == GetActiveCritter() )
				{
					activeCritterIndex = i;
					_activeCritter = critters[activeCritterIndex].id;
					return;
				}
			}
			activeCritterIndex = 0;
			_activeCritter = critters[activeCritterIndex].id;
		}
		
		/// <summary>
		/// With baseOnID at -1 this removes the critter at activeCritterIndex; otherwise it removes
		/// every critter whose id equals baseOnID. Removed critters are cleared from defense slots,
		/// the active critter resets to the first remaining one, and ArrangeCritters sorts the
		/// roster again.
		/// </summary>
		public void RemoveCritter(string critterName, int baseOnID = -1)
		{
			List<Critter> tempC = new List<Critter>();
			for (int i = 0; i < critters.Length; i++)
			{
				if (i == activeCritterIndex && baseOnID == -1)
				{
					RemoveCritterFromDefense(critters[i].id);
				}
				else if (critters[i].id == baseOnID)
				{
					RemoveCritterFromDefense(critters[i].id);
				}
				else
				{
					tempC.Add(critters[i]);
				}
			}
			
			critters = new Critter[tempC.Count];
			
			for (int i = 0; i < tempC.Count; i++) {
				critters[i] = tempC[i];
			}

			// by default, the first critter after a remove or a death would be mainslot critter
			activeCritterIndex = 0;
			if (critters.Length > 0)
				_activeCritter = critters[activeCritterIndex].id;
			
			ArrangeCritters();
		}
		
		/// <summary>
		/// Every slot holding the id is set to 0, the value a new player's slots start with.
		/// </summary>
		private void RemoveCritterFromDefense(int critterID){
			for (int i = 0; i < defenseCritters.Length; i++) {
				if(defenseCritters[i] == critterID){
					defenseCritters[i] = 0;
				}
			}
		}
		
		/// <summary>
		/// Counts critters at level 20 or above and tracks the highest level seen. Once ten
		/// qualify, it reports 10 with the maximum found so far and stops scanning, so that maximum
		/// covers only the critters checked up to that point. Otherwise it reports the full count
		/// and maximum after the loop.
		/// </summary>
		void OnCheck10CrittersReachlevel20 ()
		{
			int count20 = 0;
			int countCriteria = 10;
			int countMaxLevel = 0;

			for (int j = 0; j < critters.Length; j++) {
				int critterLevel = CritterLookup.GetCritterLevel(critters[j].type, critters[j].experience);
				if (critterLevel > countMaxLevel) {
					countMaxLevel = critterLevel;
				}
				if (critterLevel >= 20) {
					count20++;
				}
				if (count20 >= countCriteria) {
					if (onReach10CritterLevel20 != null) {
						onReach10CritterLevel20(countCriteria);
					}
					if (onCheckMaxLevelCritter != null) {
						onCheckMaxLevelCritter(countMaxLevel);
					}
					return;
				}
			}
			if (onReach10CritterLevel20 != null) {
				onReach10CritterLevel20(count20);
			}
			if (onCheckMaxLevelCritter != null) {
				onCheckMaxLevelCritter(countMaxLevel);
			}
		}
		
		/// <summary>
		/// Returns the first critter with the id, or critters[0] when none matches, so a miss looks
		/// the same as a hit on the first critter. The roster must not be empty.
		/// </summary>
		public ICritter GetCritterByID(int idCheck){
			for (int i=0; i<critters.Length; i++) {
				if(critters[i].id == idCheck)
				{
					return critters[i];
				}
			}
			return critters[0];
		}
		
		/// <summary>
		/// Grants a bonus only when none is running (seconds remaining at 0 or below) and returns
		/// the bonus. While one runs, the call is ignored and returns 0, so bonuses neither stack
		/// nor extend.
		/// </summary>
		public int IncreaseMaxAP(int upAmount, int remainingTimeSecs)
		{
			if (maxAPBonusSecsRemaining <= 0)
			{
				maxAPBonus = upAmount;
				maxAPBonusSecsRemaining = remainingTimeSecs;
				
				if(onEnergyMaxUp != null){
					onEnergyMaxUp();
				}
				return maxAPBonus;
			}
			
			return 0;
		}
		
		/// <summary>
		/// Ends the bonus at once; actionPoints above the base cap are left as they are.
		/// </summary>
		public void ReduceMaxAP()
		{
			//for temporary energy system
			maxAPBonus = 0;
			maxAPBonusSecsRemaining = 0;
		}
		
		/// <summary>
		/// reduce the remaining bonus AP time remaining
		/// </summary>
		/// <returns>The time remaining.</returns>
		/// <param name="amount">Amount.</param>
		public int ReduceMaxAPTimeRemaining(int amount)
		{
			// Clamped at 0, so a large elapsed time ends the countdown without going negative; the
			// bonus amount itself is cleared only by ReduceMaxAP.
			maxAPBonusSecsRemaining = Mathf.Max(0, maxAPBonusSecsRemaining - amount);
			
			return maxAPBonusSecsRemaining;
		}
	
	
		/// <summary>
		/// this will check if the stage is really the latest stage in the server
		/// </summary>
		/// <returns>The latest player progress.</returns>
		/// <param name="intRegion">Int region.</param>
		/// <param name="intStage">Int stage.</param>
		public bool IsStageLatestPlayerProgress(int intRegion, int intStage)
		{
			// Finds the first stage marked STAGE_PROG_CURRENT in region-then-stage order and
			// returns true only if it sits at the given indices. A later current stage is ignored,
			// and no current stage gives false. Every row must be non-null here, unlike in the
			// region lookups above.
			for(int i=0; i<questProgress.Length; i++){
				for(int j=0; j<questProgress[i].Length; j++){
					if(questProgress[i][j] == QuestLookup.STAGE_PROG_CURRENT)
					{
						if(i==intRegion && j == intStage)
						{
							return true;
						}
						
						return false;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Stores only the id and leaves activeCritterIndex alone; ArrangeCritters reconciles the
		/// two.
		/// </summary>
		public void SetActiveCritter(int newId){
			_activeCritter = newId;
		}
		
		public int GetActiveCritter(){
			return _activeCritter;
		}
		#endregion
			
		public void SetDoneReadingEnergy(bool val)
		{
			doneReadingNotificationEnergy = val;
		}

		public void SetDoneReadingSad(bool val)
		{
			doneReadingNotificationSad = val;
		}

		public void SetDoneReadingFat(bool val)
		{
			doneReadingNotificationFat = val;
		}
	
		
	
		public void SetDoneReadingRanaway(bool val)
		{
			doneReadingNotificationRanAway = val;
		}

		public bool GetDoneReadingEnergy()
		{
			return doneReadingNotificationEnergy;
		}

		public bool GetDoneReadingSad()
		{
			return doneReadingNotificationSad;
		}
		
		public bool GetDoneReadingRanaway()
		{
			return doneReadingNotificationRanAway;
		}

		public bool GetDoneReadingFat()
		{
			return doneReadingNotificationFat;
		}
	}
}
