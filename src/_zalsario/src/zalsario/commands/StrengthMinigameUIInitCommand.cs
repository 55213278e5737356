/*
 * Runs once, on the first StartSignal, to set up a new game. It looks up the critter type being
 * trained and creates the Tap To Start popup and the field from Resources. It then resets the
 * settings model and loads the critter prefab. With asset bundles the prefab arrives later through
 * an event; otherwise it is loaded from Resources at once. Either way, OnInstantiatedCritterGO
 * places the critter under RealCritterContainer, sets up its CritterContainerView and dispatches
 * MinigameReadyToStartSignal.
 */
using System;
using strange.extensions.signal.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.context.api;

namespace zalsario
{
	public class StrengthMinigameUIInitCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		[Inject]
		public IStrengthMinigameSettings strengthMinigameSettings { get; set; }

		[Inject]
		public IMinigame minigame { get; set; }

		[Inject]
		public IAssetBundleManager assetBundleManager { get; set; }

		[Inject]
		public MinigameReadyToStartSignal minigameReadyToStartSignal { get; set; }


		/// <summary>
		/// These fields keep the scene objects found during Execute, so the asset-bundle callback
		/// can still reach them after Execute returns.
		/// </summary>
		private GameObject TapToStart;
		private GameObject realCritterContainer;
		private GameObject critterScriptContainer;
		private GameObject field;
		private GameObject critter;

		public override void Execute()
		{
			string type = minigame.critterToTrain.type;
			ICritterTypeLookup critterTypeLookup = CritterLookup.CritterReference(type);

			strengthMinigameSettings.xCoordinate = -1.479885f;

			//Create the mandatory Tap To Start popup
			TapToStart = UnityEngine.Object.Instantiate(Resources.Load("StrengthMinigame/StrMinigame")) as GameObject;

			realCritterContainer = GameObject.Find("RealCritterContainer");

			// AddChild instantiates the Field prefab as a child of "Field Container". The scale
			// and position that follow are then applied in that parent's local space.
			field = NGUITools.AddChild(GameObject.Find("Field Container"), Resources.Load("StrengthMinigame/Field") as GameObject);
			field.transform.localScale = Vector3.one * 0.757048f;
			field.transform.localPosition = new Vector3(-0.35f, -0.05f, 0);
			TapToStart.transform.parent = contextView.transform;

			// These reset the settings for a new game. The timer starts at 30, and points and
			// total distance start at zero.
			strengthMinigameSettings.score = 0;
			strengthMinigameSettings.time = 30;
			strengthMinigameSettings.totalDistance = 0;

			strengthMinigameSettings.points = 0;
			strengthMinigameSettings.stopArrow = false;

			// The handler is attached before the load begins, so it is already listening when the
			// bundle finishes.
			assetBundleManager.OnAssetBundleAssetLoaded += HandleOnAssetBundleAssetLoaded;

			if (AssetBundleManager.useAssetBundles)
			{
				assetBundleManager.LoadAssetBundleCritter(critterTypeLookup, contextView.GetComponent<MonoBehaviour>());
			}
			else
			{
				// Here critter holds the prefab itself. AddChild in OnInstantiatedCritterGO makes
				// the copy that appears in the scene.
				critter = Resources.Load(critterTypeLookup.urlGameObject) as GameObject;
				OnInstantiatedCritterGO();
			}
		}

		void HandleOnAssetBundleAssetLoaded (object sender, AssetBundleGOEventArgs abgea)
		{
			if (this == null)
			{
				return;
			}

			// The handler detaches on its first call, so each subscription delivers at most one
			// critter.
			assetBundleManager.OnAssetBundleAssetLoaded -= HandleOnAssetBundleAssetLoaded;

			if (abgea != null)
			{
				critter = abgea.GO;
				OnInstantiatedCritterGO();
			}
			else
			{
				// Event args of null mean no critter arrived, and setup stops with an exception.
				throw new UnityException("training: can't load critter display");
			}
		}

		private void OnInstantiatedCritterGO()
		{
			NGUITools.AddChild(realCritterContainer, critter);
			CritterContainerView cc = realCritterContainer.GetComponent<CritterContainerView>();

			// With no CritterContainerView on the container, setup waits for
			// MinigameReadyToStartSignal to come from elsewhere and then tries once more in
			// OnCritterDisplayLoaded.
			if (cc != null)
			{
				Debug.Log("realCritterContainer.name " + cc);
				cc.InitializeCritterDisplay();
				minigameReadyToStartSignal.Dispatch();
			}
			else
				minigameReadyToStartSignal.AddListener(OnCritterDisplayLoaded);
		}
		private void OnCritterDisplayLoaded()
		{
			// The listener is removed first so the Dispatch below does not call this method again.
			// On this second try, a missing container view throws.
			minigameReadyToStartSignal.RemoveListener(OnCritterDisplayLoaded);

			CritterContainerView cc = realCritterContainer.GetComponent<CritterContainerView>();

			if (cc != null)
			{
				Debug.Log("realCritterContainer.name " + cc);
				cc.InitializeCritterDisplay();
				minigameReadyToStartSignal.Dispatch();
			}
			else
			{
				throw new UnityException("can't load critter display in strength minigame!?");
			}
		}

	}
}
