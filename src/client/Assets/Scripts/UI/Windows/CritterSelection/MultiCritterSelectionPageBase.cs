/*
 * A base page where the player picks up to three critters from a grid and also sees the opponent's
 * critters. Clicks on grid items reach ClickCritter. ClickCritter reserves a slot in
 * MultiCritterSelectionView and then loads that critter's model into the placeholder for that
 * slot. Model loads go through a queue: only the head load runs, and each load that finishes
 * removes itself and starts the next one. Subclasses override InitCompCritters to supply opponents
 * and PreloadCritters to choose a preload chain, and each chain ends by dispatching
 * finishedLoadingCrittersSignal. init needs multiCritterSelectionView's grid to be built already,
 * or the click callback attaches to no items.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class MultiCritterSelectionPageBase : View
	{
		/// CORE
		public MultiCritterSelectionView multiCritterSelectionView;
		public UIGrid critterSelectionGrid;
		/// <summary>
		/// Prefab cloned for every placeholder, on both the player side and the opponent side.
		/// </summary>
		public GameObject playerCrittersGO;
		public UIGrid playerCrittersGOGrid;

		/// <summary>
		/// Set when a start request passes validation; init clears it.
		/// </summary>
		internal bool isStartClickedAlready = false;

		protected bool isOnHighlight;
		/// <summary>
		/// Opponent critters; placeholders and preloads are sized and indexed from this array.
		/// </summary>
		public ICritter[] compCritters;
		/// <summary>
		/// Cursor for the opponent preload chain; each finished load advances it by one.
		/// </summary>
		protected int compCritterPreloadIndex = 0;
		protected int playerCritterPreloadIndex = 0;
		protected int playerDefCritterPreloadIndex = 0;
		
		public UIGrid compCrittersGOGrid;
		public UISprite cover;
		protected IBattleRewards battleRewards;
		public AudioSource audioSource;
		public Camera uiCamera;
		public GameObject compCritterProfile;
		public QuestCritterProfile questCritterProfile;
		
		internal Signal showCommonUI = new Signal();
		internal Signal closeWindowSignal = new Signal();
		internal Signal startBattleSignal = new Signal();
		internal Signal noCritterPressStart = new Signal();
		internal Signal<bool> clickCritterBtnSignal = new Signal<bool>();
		internal Signal finishedLoadingCrittersSignal = new Signal();

		protected bool dontAllowCritterProfile;
		/// <summary>
		/// Indexed by selection slot: entry i is the placeholder for slot i of
		/// selectedCritterIndices.
		/// </summary>
		protected List<CritterSelectionUI> playerCritterSelectionUI = new List<CritterSelectionUI>();
		protected List<CritterSelectionUI> compCritterSelectionUI = new List<CritterSelectionUI>();
		
		/// <summary>
		/// Grid index of the last critter picked through ClickCritter, or -1 before any pick; new
		/// placeholders copy it.
		/// </summary>
		protected int currentCritterId = -1;
		
		/// <summary>
		/// Pending LoadCritterGO calls; element 0 is the load in progress, and each completion
		/// removes it and starts the new head.
		/// </summary>
		private List<LoadCritterGOParams> queueLoadCritterGO = new List<LoadCritterGOParams>();
		
		
		
		[Inject]
		public IAssetBundleManager assetBundleManager{get;set;}

		[Inject]
		public IPlayer player{get;set;}
		
		[Inject]
		public IGameEventMetricsManager metricsManager{get;set;}
		
		[Inject("Networking")]
		public INetworking networking{get;set;}
		
		internal virtual void init(bool enableProfileDisplay = false)
		{
			// Zeroes the static counters on SetMaterialAssetCommand before this page starts any
			// loads.
			SetMaterialAssetCommand.callCount = 0;
			SetMaterialAssetCommand.currentProcess = 0;
			isStartClickedAlready = false;
			
			// assign self to multi critter selection view
			multiCritterSelectionView.AssignClickCritterEventCallback(ClickCritter);
			
			// create comp critters references
			InitCompCritters();
			
			// create player critters placeholders
			CreatePlayerCritterPlaceholders(3, enableProfileDisplay);
			// Sized from compCritters, so InitCompCritters must run before this line.
			CreateEnemyCritterPlaceholders(compCritters.Length, enableProfileDisplay);
			
			// init selection constraints
			multiCritterSelectionView.InitSelectionConstraints(3);
			
			// preload critter game objects
			PreloadCritters();
		}
		
		protected virtual void InitCompCritters()
		{
			// Default is no opponents; subclasses that show enemies override this.
			compCritters = new ICritter[0];
		}
		
		/// <summary>
		/// Empty hook; subclasses start one of the preload chains below from here.
		/// </summary>
		protected virtual void PreloadCritters()
		{
		}
		
		/////////////////////////////////////////////////////////
		////////			  UI CONTROL
		/////////////////////////////////////////////////////////

		public virtual void CloseWindow()
		{
			// Common UI is restored before listeners close the window.
			showCommonUI.Dispatch();
			closeWindowSignal.Dispatch();
		}
		
		/// <summary>
		/// Compacts the selection by dropping empty (-1) slots, e.g. [-1, 4, 2] becomes [4, 2]. If
		/// every slot is empty it dispatches noCritterPressStart and leaves the selection
		/// unchanged.
		/// </summary>
		protected virtual void ValidateSelectedCrittersAndStartBattle()
		{
			// don't go if no critter is selected
			List<int> temp = new List<int>();
			
			foreach(int critterIndex in multiCritterSelectionView.selectedCritterIndices)
			{
				if(critterIndex >= 0)
				{
					temp.Add(critterIndex);
				}
			}
			
			if(temp.Count <= 0)
			{
				noCritterPressStart.Dispatch();
				return;
			}
			else
			{
				multiCritterSelectionView.selectedCritterIndices = temp.ToArray();
				
				isStartClickedAlready = true;
				startBattleSignal.Dispatch();
			}
		}
		
		/// <summary>
		/// Ignored while a highlight is on, the opponent profile is open or profiles are blocked.
		/// An occupied slot is cleared through its placeholder; otherwise the view's slot is
		/// cleared directly.
		/// </summary>
		public virtual void ClickSelection(int selectionIndex, bool occupy)
		{
			if(isOnHighlight || (compCritterProfile != null && compCritterProfile.activeSelf) || dontAllowCritterProfile)
				return;
			
			// basically set the player status to unselected
			if(occupy)
				playerCritterSelectionUI[selectionIndex].RemoveCritter();
			else
				multiCritterSelectionView.DeselectFromSelectionIndex(selectionIndex);
		}
		
		/// <summary>
		/// Toggles a grid critter: if it already holds a slot, that placeholder is cleared;
		/// otherwise it takes the lowest free slot and its model load is queued. When all slots are
		/// full, the click does nothing.
		/// </summary>
		public virtual void ClickCritter(int gridIndex)
		{
			if(questCritterProfile.gameObject.activeSelf)
				return;
			
			// Slot index holding this grid index, or -1 if it holds none.
			int alreadyHere = multiCritterSelectionView.GetSelectionIndexFromGridIndex(gridIndex);
			if(alreadyHere >= 0)
			{
				playerCritterSelectionUI[alreadyHere].RemoveCritter();
				clickCritterBtnSignal.Dispatch(false);
			} else
			{
				// The slot is reserved in the view before the model loads, so later clicks see it
				// as taken.
				int freeSlot = multiCritterSelectionView.SelectFromGridIndex(gridIndex);
				if(freeSlot < 0)
				{
					return;
				}
				
				currentCritterId = gridIndex;
				
				StartCoroutine(LoadPlayerCritterGO(gridIndex, freeSlot));
				clickCritterBtnSignal.Dispatch(true);
			}
		}
		
		
		/////////////////////////////////////////////////////////
		////////			  LOADING
		/////////////////////////////////////////////////////////
		
		protected virtual IEnumerator LoadPlayerCritterGO(int gridIndex, int crittersSelectedIndex, System.Action onFinishCallback = null, bool forceDisplay = false)
		{
			// Waits for the shared LoadCritterGO, which may return at once if the call is only
			// queued.
			yield return StartCoroutine(LoadCritterGO(true, gridIndex, crittersSelectedIndex, onFinishCallback, forceDisplay));
		}
		
		protected virtual IEnumerator LoadEnemyCritterGO(int gridIndex, int crittersSelectedIndex, System.Action onFinishCallback = null, bool forceDisplay = false)
		{
			// Same as the player variant but reads compCritters and the opponent placeholders.
			yield return StartCoroutine(LoadCritterGO(false, gridIndex, crittersSelectedIndex, onFinishCallback, forceDisplay));
		}
        
		/// <summary>
		/// isIteration is true only when the queue itself starts this call, so the call is not
		/// enqueued a second time.
		/// </summary>
		protected virtual IEnumerator LoadCritterGO(bool isPlayer, int gridIndex, int crittersSelectedIndex, System.Action onFinishCallback = null, bool forceDisplay = false, bool isIteration = false)
		{
			if(!isIteration)
			{
				LoadCritterGOParams lcgp = new LoadCritterGOParams();
				lcgp.isPlayer = isPlayer;
				lcgp.gridIndex = gridIndex;
				lcgp.crittersSelectedIndex = crittersSelectedIndex;
				lcgp.onFinishCallback = onFinishCallback;
				lcgp.forceDisplay = forceDisplay;
				queueLoadCritterGO.Add(lcgp);
				
				// More than one entry means an earlier load is still running; this call's
				// parameters wait in the queue and run later with isIteration set.
				if(queueLoadCritterGO.Count > 1)
				{
					Debug.Log("Another critterGOLoad is happening, queueing this call for later");
					yield break;
				}
			}

			// Waits one frame before reading the critter data and starting the load.
			yield return null;

			int useID = gridIndex;
			
			// make handles
			ICritterTypeLookup critterTypeLookup;
			CritterSelectionUI crittSelUI;
			
			// gridIndex picks the critter and crittersSelectedIndex picks the placeholder, from
			// player data or opponent data.
			if(isPlayer)
			{
				critterTypeLookup = CritterLookup.CritterReference(player.critters[gridIndex].type);
				crittSelUI = playerCritterSelectionUI[crittersSelectedIndex];
			}
			else
			{
				critterTypeLookup = CritterLookup.CritterReference(compCritters[gridIndex].type);
				crittSelUI = compCritterSelectionUI[crittersSelectedIndex];
			}
			
			GameObject loadedCritter = null;
			
			// Asset bundles complete asynchronously through two callbacks; the Resources path
			// below runs the same completion steps inline.
			if(AssetBundleManager.useAssetBundles)
			{
				EventHandler<AssetBundleGOEventArgs> HandleOnAssetBundleAssetLoadedCritters = null;
				CritterGOView.OnEvent WaitToLoadMaterial = null;
				
				HandleOnAssetBundleAssetLoadedCritters = delegate(object sender, AssetBundleGOEventArgs abgea) 
				{
					// if they destroy this python GO, just don't bother
					if(this == null)
						return;
					
					if(abgea != null)
					{
						// the critter go is just the model
						loadedCritter = crittSelUI.InstantiateCritter(abgea.GO, isPlayer);
						// Completion waits until the model reports its assets are loaded.
						loadedCritter.GetComponent<CritterGOView>().onDoneLoadingAssets += WaitToLoadMaterial;
					}
					else
					{
						throw new UnityException("critter select: can't load critter display");
					}
				};
				
				WaitToLoadMaterial = delegate() 
				{
					// Unsubscribes itself so the completion steps run once per load.
					loadedCritter.GetComponent<CritterGOView>().onDoneLoadingAssets -= WaitToLoadMaterial;
								
					if(isPlayer)
					{
						// after loading a critter gameobject, undim the player critter portrait
						if(multiCritterSelectionView.GetGridIndexFromSelectionIndex(crittersSelectedIndex) == gridIndex || forceDisplay)
						{
							crittSelUI.index = crittersSelectedIndex;
							crittSelUI.playerCritterID = useID;
						} else {
							crittSelUI.playerCritterID = -1;
							crittSelUI.RemoveCritter();
						}
					}
					
					// Preload chains pass their step method here, so the next preload starts only
					// after this one completes.
					if(onFinishCallback != null)
					{
						onFinishCallback();
					}
					
					// Drops the head entry, which belongs to this load.
					queueLoadCritterGO.RemoveAt(0);
					
					if(queueLoadCritterGO.Count >= 1)
					{
						LoadCritterGOParams temp = queueLoadCritterGO[0];
						// isIteration true keeps the replayed call from enqueueing itself again.
						StartCoroutine(LoadCritterGO(temp.isPlayer, temp.gridIndex, temp.crittersSelectedIndex, temp.onFinishCallback, temp.forceDisplay, true));
					}
				};
				
				assetBundleManager.LoadAssetBundleCritter(critterTypeLookup, this, HandleOnAssetBundleAssetLoadedCritters);
			}
			else
			{
				// create go component gameobject pairs
				crittSelUI.InstantiateCritter((GameObject)Resources.Load(critterTypeLookup.urlGameObject), isPlayer);
				
				if(isPlayer)
				{
					// after loading a critter gameobject, undim the player critter portrait
					if(multiCritterSelectionView.GetGridIndexFromSelectionIndex(crittersSelectedIndex) == gridIndex || forceDisplay)
					{
						crittSelUI.index = crittersSelectedIndex;
						crittSelUI.playerCritterID = useID;
					} else {
						crittSelUI.playerCritterID = -1;
						crittSelUI.RemoveCritter();
					}
				}
				
				if(onFinishCallback != null)
				{
					onFinishCallback();
				}
				
				// Same queue advance as the asset bundle branch.
				queueLoadCritterGO.RemoveAt(0);
				
				if(queueLoadCritterGO.Count >= 1)
				{
					LoadCritterGOParams tempLCGP = queueLoadCritterGO[0];
					StartCoroutine(LoadCritterGO(tempLCGP.isPlayer, tempLCGP.gridIndex, tempLCGP.crittersSelectedIndex, tempLCGP.onFinishCallback, tempLCGP.forceDisplay, true));
				}
			}
		}

		
		/////////////////////////////////////////////////////////
		////////			  DIRECT DISPLAY
		/////////////////////////////////////////////////////////

		protected virtual void CreatePlayerCritterPlaceholders(int numPlaceholders, bool enableProfileDisplay)
		{
			CreateCritterPlaceholders(true, numPlaceholders, enableProfileDisplay);
		}

		protected virtual void CreateEnemyCritterPlaceholders(int numPlaceholders, bool enableProfileDisplay)
		{
			CreateCritterPlaceholders(false, numPlaceholders, enableProfileDisplay);
		}

		/// <summary>
		/// Fills the player grid or the opponent grid with placeholders cloned from
		/// playerCrittersGO, adds each to its side's list, and marks one placeholder to center on.
		/// </summary>
		protected virtual void CreateCritterPlaceholders(bool isPlayer, int numPlaceholders, bool enableProfileDisplay)
		{
			// holder of the execution
			UIGrid intendedGrid;
			List<CritterSelectionUI> intendedCritterUIList;

			// decide
			if(isPlayer)
			{
				intendedGrid = playerCrittersGOGrid;
				intendedCritterUIList = playerCritterSelectionUI;
			} else
			{
				intendedGrid = compCrittersGOGrid;
				intendedCritterUIList = compCritterSelectionUI;
			}

			// do
			for(int i = 0; i < numPlaceholders; i++)
			{
				GameObject critterSelect = (GameObject)Instantiate(playerCrittersGO);
				CritterSelectionUI critterSelectUI = critterSelect.GetComponent<CritterSelectionUI>();
				// Copies the last picked grid index; opponent placeholders overwrite it below with
				// their own index.
				critterSelectUI.playerCritterID = currentCritterId;
				
				critterSelectUI.isPlayer = isPlayer;
				// Each placeholder knows its index and this page.
				critterSelectUI.Init(i, this);
				
				intendedCritterUIList.Add(critterSelectUI);
				
				critterSelect.transform.parent = intendedGrid.transform;
				critterSelect.transform.localScale = Vector3.one;
				
				if(isPlayer)
				{
					critterSelect.name = "player"+i;
					AddProfileDisplayListenersToCritterSelectionUI(critterSelect);
					// On release, the placeholder's ClickPosition runs in addition to the profile
					// handlers.
					critterSelect.GetComponent<UIEventTrigger>().onRelease.Add(new EventDelegate(critterSelect.GetComponent<CritterSelectionUI>().ClickPosition));
					// With one owned critter, only placeholder 0 is made and centered. With two,
					// the loop stops after placeholder 1, which is centered. Otherwise placeholder
					// 1 of 3 is centered.
					if((player.critters.Length == 1 && i == 0) || (player.critters.Length == 2 && i == 1))
					{
						critterSelect.AddComponent<UICenterOnChild>();
						break;
					}
					else if(i == 1)
					{
						critterSelect.AddComponent<UICenterOnChild>();
					}
				} else
				{
					critterSelect.name = "comp"+i;
					AddProfileDisplayListenersToCritterSelectionUI(critterSelect);
					// Opponent placeholder i shows compCritters[i].
					critterSelectUI.playerCritterID = i;
					// Centered placeholder by opponent count: 1 opponent gives i 0, 3 or 4 give i
					// 1, and 5 or more give i 2.
					if((i == 0 && compCritters.Length < 2) ||
						(i == 1 && compCritters.Length > 2) && (i == 1 && compCritters.Length < 5) ||
						(i == 2 && compCritters.Length >= 5))
					{
						critterSelect.AddComponent<UICenterOnChild>();
					}
				}
			}
			
			if(intendedGrid != null)
			{	
				intendedGrid.Reposition();
				// Expects the grid's parent to carry the scroll view.
				intendedGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
			}
		}
		
		/// <summary>
		/// Press and release feed the view's long-press timer.
		/// </summary>
		protected virtual void AddProfileDisplayListenersToCritterSelectionUI(GameObject selection)
		{
			selection.GetComponent<UIEventTrigger>().onPress.Add(new EventDelegate(multiCritterSelectionView.PressShowCritter));
			selection.GetComponent<UIEventTrigger>().onRelease.Add(new EventDelegate(multiCritterSelectionView.CritterProfileRelease));
			
			// The collider is resized to 100 by 200 and centered at y 100, so it covers local y
			// from 0 to 200 above the placeholder's origin.
			NGUITools.AddWidgetCollider(selection);
			selection.GetComponent<BoxCollider>().center = new Vector3(1f, 100, 1);
			selection.GetComponent<BoxCollider>().size = new Vector3(100, 200, 0);
		}
		

		/////////////////////////////////////////////////////////
		////////			  LOCAL PRELOAD GRIDS
		/////////////////////////////////////////////////////////
		
		// preload opposing critters to avoid lag
		protected virtual void PreloadCompCritters()
		{
			compCritterPreloadIndex = 0;
			LoopPreloadCompCritters();
		}
		
		protected virtual void LoopPreloadCompCritters()
		{
			if(compCritterPreloadIndex < compCritters.Length)
				StartCoroutine(LoadEnemyCritterGO(compCritterPreloadIndex, compCritterPreloadIndex, OnPreloadCompCritter));
			else
				OnPreloadCompCrittersFinished();
		}
		protected virtual void OnPreloadCompCritter()
		{
			compCritterPreloadIndex++;
			LoopPreloadCompCritters();
		}
		protected virtual void OnPreloadCompCrittersFinished()
		{
			finishedLoadingCrittersSignal.Dispatch();
		}
		
		
		
		
		/// <summary>
		/// Same chain for player.critters, loading critter i into placeholder i.
		/// </summary>
		protected virtual void PreloadPlayerCritters()
		{
			playerCritterPreloadIndex = 0;
			LoopPreloadPlayerCritters();
		}
		
		protected virtual void LoopPreloadPlayerCritters()
		{
			if(playerCritterPreloadIndex < player.critters.Length)
				StartCoroutine(LoadPlayerCritterGO(playerCritterPreloadIndex, playerCritterPreloadIndex, OnPreloadPlayerCritter));
			else
				OnPreloadPlayerCrittersFinished();
		}
		protected virtual void OnPreloadPlayerCritter()
		{
			playerCritterPreloadIndex++;
			LoopPreloadPlayerCritters();
		}
		protected virtual void OnPreloadPlayerCrittersFinished()
		{
			finishedLoadingCrittersSignal.Dispatch();
		}


		/// <summary>
		/// Selects the player's defense critters by id through ClickCritter, skipping ids with no
		/// grid entry. It advances right away without waiting for loads, so the finish signal can
		/// fire while models are still queued.
		/// </summary>
		protected virtual void PreloadPlayerDefCritters()
		{
			playerDefCritterPreloadIndex = 0;
			LoopPreloadPlayerDefCritters();
		}
		
		protected virtual void LoopPreloadPlayerDefCritters()
		{	
			if(playerDefCritterPreloadIndex < player.defenseCritters.Length)
			{
				int gridIndex = multiCritterSelectionView.GetGridIndexFromActualCritterId(player.defenseCritters[playerDefCritterPreloadIndex]);
				if(gridIndex >= 0)
				{
					ClickCritter(gridIndex);
				}

				OnPreloadPlayerDefCritter();
			}
			else
				OnPreloadPlayerDefCrittersFinished();
		}
		protected virtual void OnPreloadPlayerDefCritter()
		{
			playerDefCritterPreloadIndex++;
			LoopPreloadPlayerDefCritters();
		}
		protected virtual void OnPreloadPlayerDefCrittersFinished()
		{
			finishedLoadingCrittersSignal.Dispatch();
		}
		
		internal virtual void OnUpdateGameSettings(IGameSettingsModel gameSettings)
		{
			// In the quest context, music stays off whatever the settings say.
			if(LoadMainContextNewCommand.contextToLoad.Equals("quest"))
			{
				audioSource.gameObject.SetActive(false);
				return;
			}
			
			audioSource.volume = gameSettings.bgmVolume;
			if(gameSettings.musicOn == true)
			{
				audioSource.gameObject.SetActive(true);
			}
			else
			{
				audioSource.gameObject.SetActive(false);
			}
		}
		
		internal virtual void ActualCrittersAtBack()
		{
			// Depth 97; Unity renders cameras in increasing depth, so the UI camera now draws
			// after cameras of lower depth. ActualCrittersAtFront lowers it back to 1.
			uiCamera.depth = 100 - 3;
		}
		
        internal virtual void ActualCrittersAtFront()
		{
			uiCamera.depth = 1;
		}
	}
	
	/// <summary>
	/// Saved arguments of a queued LoadCritterGO call, replayed when the call reaches the queue
	/// head.
	/// </summary>
	public class LoadCritterGOParams
	{
		public bool isPlayer;
		public int gridIndex;
		public int crittersSelectedIndex;
		public System.Action onFinishCallback = null;
		public bool forceDisplay = false;
	}
}
