/*
 * Builds a grid item for each of the player's critters and keeps the selection state.
 * selectedCritterIndices has one slot per selectable critter, each holding a grid index or -1 for
 * empty. The page calls init, then AssignClickCritterEventCallback and InitSelectionConstraints;
 * the selection methods need the slot array, and GetGridIndexFromActualCritterId needs the player
 * that init caches. A press sets a flag, and FixedUpdate accumulates time and fires onPressTime
 * once the threshold passes while the list isn't being dragged.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;


namespace zalsario
{
	public class MultiCritterSelectionView : View
	{
		/// <summary>
		/// Child name that marks the portrait to wire for long-press; it is renamed to the item
		/// index after wiring.
		/// </summary>
		private const string CONST_STR_CRITTERPIC = "critterpic";
		
		// PREFABS AND CACHE REFERENCES ARE HERE
		// scroll view positioner
		[SerializeField] private UIScrollView multiCritterScrollView;
		
		// CREATOR PREFAB
		[SerializeField] private GameObject multiCritterSelectionPrefab;
		
		// CREATOR CACHE
		[SerializeField] private UIGrid multiCritterSelectionGrid;
		/// <summary>
		/// Index here equals grid index and index into player.critters.
		/// </summary>
		[SerializeField] private List<CritterSelectionItem> critterSelectionItems = new List<CritterSelectionItem>();
		
		// CRITTER SELECTION DATA
		internal int[] selectedCritterIndices;
		
		public QuestCritterProfile questCritterProfile;
		
		internal int maxCrittersToSelect;
		
		private IPlayer cachedPlayer;
	
		//Ang press time to show the critter name, lvl, description
		public float pressTime = 0f;

		/// <summary>
		/// Seconds a press must last before the profile fires.
		/// </summary>
		public float pressTreshold = 0.5f;
		
		//When is it pressed?
		public bool isPressed = false;


		public bool isPVP;
		internal Signal onPressTime = new Signal();
		/// <summary>
		/// Callbacks kept so RemoveClickCritterEventCallbacks can unsubscribe them.
		/// </summary>
		private List<CritterSelectionItem.OnClickCritter> selectionOnClickCallback = new List<CritterSelectionItem.OnClickCritter>();

		
		public void init(IPlayer player)
		{

			pressTreshold = 0.5f;

			// 	create player critters on grid view
			
			for(int i = 0; i < player.critters.Length; i++)
			{
				GameObject critterSelection = Instantiate(multiCritterSelectionPrefab) as GameObject;
				critterSelection.name = i.ToString();
				
				// Only the first matching child is wired.
				foreach(Transform child in critterSelection.transform)
				{
					//showing critter name, lvl and desc
					if(child.name.Equals(CONST_STR_CRITTERPIC))
					{
						child.GetComponent<UIEventTrigger>().onPress.Add(new EventDelegate(PressShowCritter));
						child.GetComponent<UIEventTrigger>().onRelease.Add(new EventDelegate(CritterProfileRelease));
						child.name = i.ToString();
						break;
					}
				}
				
				CritterSelectionItem csi = critterSelection.GetComponent<CritterSelectionItem>();
				
				// remember the selection button for caching
				csi.InitCritterItem(BUTTON_TYPE.CRITTER, i, player.critters[i]);
				
				// set position on grid
				critterSelection.transform.parent = multiCritterSelectionGrid.transform;
				critterSelection.transform.localScale = Vector3.one;
			
			
				//remember critter selection item
				critterSelectionItems.Add(csi);
			
				// The level label is filled unless the corporate setting is one of the two listed
				// values.
				if(Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX && 
				 Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO)
				{
					critterSelection.GetComponentInChildren<UILabel>().text = CritterSkillLookup.GetCritterLevel(player.critters[i].type,player.critters[i].experience).ToString();
				}
			}
			
			// set the grid position once we have the critter count
			SetGridPosition(player);
			multiCritterSelectionGrid.Reposition();
			
			multiCritterSelectionGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
			
			// Cached last; GetGridIndexFromActualCritterId and OnPressTime read it.
			cachedPlayer = player;
		}
		
		protected void SetGridPosition(IPlayer player)
		{
			// With 8 or more critters the list starts at the left; with fewer it is centered.
			if(player.critters.Length >= 8)
				multiCritterSelectionGrid.transform.parent.GetComponent<UIScrollView>().contentPivot = UIWidget.Pivot.Left;
			else
				multiCritterSelectionGrid.transform.parent.GetComponent<UIScrollView>().contentPivot = UIWidget.Pivot.Center;
		}
		
		/// <summary>
		/// Attaches only to items present now; the callback is also stored so it can be removed
		/// later.
		/// </summary>
		public void AssignClickCritterEventCallback(CritterSelectionItem.OnClickCritter callback)
		{
			selectionOnClickCallback.Add(callback);
			foreach(Transform t in multiCritterSelectionGrid.transform)
			{
				CritterSelectionItem csi = t.GetComponent<CritterSelectionItem>();
				csi.OnClickCritterEvent += callback;
			}
		}
		
		/// <summary>
		/// Every slot starts empty, e.g. 3 gives [-1, -1, -1].
		/// </summary>
		public void InitSelectionConstraints(int numMaxSelectableCritters)
		{
			maxCrittersToSelect = numMaxSelectableCritters;
			selectedCritterIndices = new int[maxCrittersToSelect];
			
			for(int i = 0; i < selectedCritterIndices.Length; i++)
			{
				selectedCritterIndices[i] = -1;
			}
		}
		
		//Functions for pressing the critter displays critter attribute
		public void PressShowCritter()
		{
			// Adds one frame's delta; FixedUpdate continues the count while held.
			pressTime += Time.deltaTime;
			isPressed = true;
		}
		
		public void CritterProfileRelease()
		{
			pressTime = 0f;
			isPressed = false;
		}

		// Press critter profile timer
		protected void FixedUpdate()
		{
			if(isPressed && 
				multiCritterScrollView.isDragging == false)
			{
				pressTime += Time.deltaTime;
				
				// Once past the threshold, it dispatches on every fixed step until release resets
				// pressTime.
				if(pressTime > pressTreshold)
				{
					onPressTime.Dispatch();
					OnPressTime();
				}
			}
		}

		public void OnPressTime()
		{
			// The profile popup is only shown in PvP.
			if(isPVP == false)
			{
				return;
			}
			
			// Needs a hidden profile and a clicked item; only a player critter gets its
			// description set.
			if(!questCritterProfile.gameObject.activeSelf && CritterSelectionItem.currentClicked != -1)
			{		
				questCritterProfile.gameObject.SetActive(true);
				
				if(CritterSelectionItem.isClickedPlayer)
				{
					questCritterProfile.SetCritterDesc(cachedPlayer.critters[CritterSelectionItem.currentClicked], false);
				}
			}
			
		}
		
		//Ang tawag kapag pinindot na yung critter pic
		public int SelectFromGridIndex(int gridIndex)
		{
			// Puts the grid index into the lowest free slot and raises its portrait. For example,
			// [4, -1, -1] with grid 2 becomes [4, 2, -1] and returns 1. It returns -1 with no
			// change when all slots are full.
			int emptySelectionSlot = SearchForUnoccupied();
			if(emptySelectionSlot >= 0)
			{
				selectedCritterIndices[emptySelectionSlot] = gridIndex;
				critterSelectionItems[gridIndex].CritterPortraitRise();
			}
			return emptySelectionSlot;
		}
		
		// if you need to clear a selected critter
		public void DeselectFromSelectionIndex(int selectionIndex)
		{
			// An empty slot reads -1 and fails the range check, so nothing changes.
			int gridIndex = GetGridIndexFromSelectionIndex(selectionIndex);
			if(gridIndex >= 0 && gridIndex < critterSelectionItems.Count)
			{
				selectedCritterIndices[selectionIndex] = -1;
				critterSelectionItems[gridIndex].CritterPortraitReturn();
			}
		}
		
		/////////////////////////////////////////////////////////
		////////			  HELPER TASKS
		/////////////////////////////////////////////////////////
		
		public int SearchForUnoccupied()
		{
			for(int i = 0; i < selectedCritterIndices.Length; i++)
			{
				if(selectedCritterIndices[i] == -1)
					return i;
			}
			return -1;
		}
		
		public int GetSelectionIndexFromGridIndex(int gridIndex)
		{
			for(int i = 0; i < selectedCritterIndices.Length; i++)
			{
				if(selectedCritterIndices[i] == gridIndex)
					return i;
			}
			return -1;
		}
		
		public int GetGridIndexFromSelectionIndex(int selectionIndex)
		{
			// Returns the raw slot value, -1 when empty; selectionIndex must lie within the slot
			// array.
			return selectedCritterIndices[selectionIndex];
		}
		
		public int GetGridIndexFromActualCritterId(int critterId)
		{
			// Linear search over the cached player's critters by id; returns -1 when no id
			// matches.
			for(int i = 0; i < cachedPlayer.critters.Length; i++)
			{
				if(cachedPlayer.critters[i].id == critterId)
				{
					return i;
				}	
			}
			return -1;
		}
		
		public void DoDestroy()
		{
			RemoveClickCritterEventCallbacks();
		}
		
		public void RemoveClickCritterEventCallbacks()
		{
			// Removes each stored callback from each current grid item; the stored list itself is
			// kept.
			for(int j = 0; j < selectionOnClickCallback.Count; j++)
			{
				CritterSelectionItem.OnClickCritter cachedOnClickCritter = selectionOnClickCallback[j];
				foreach(Transform t in multiCritterSelectionGrid.transform)
				{
					CritterSelectionItem csi = t.GetComponent<CritterSelectionItem>();
					csi.OnClickCritterEvent -= cachedOnClickCritter;
				}
			}
		}
	}
}
