using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.injector.api;
using strange.extensions.context.api;

namespace zalsario
{
	public class StartLoadingDodgingMinigameCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {get;set;}

		[Inject]
		public IMinigame minigame {get;set;}

		[Inject]
		public IAssetBundleManager assetBundleManager{ get; set; }

		[Inject]
		public MinigameReadyToStartSignal minigameReadyToStartSignal{ get; set;}

		private GameObject critterDisplay;

		private GameObject minigameGO;
		private GameObject parentCritter;



		public StartLoadingDodgingMinigameCommand ()
		{
			
		}

		public override void Execute(){
			
		 	Debug.Log("RECEIVED MINIGAME TYPE: " + minigame.minigameScoreType);

			minigameGO = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/dodging_minigame_prefab")) as GameObject;
			parentCritter = GameObject.FindGameObjectWithTag("Player");

			minigameGO.transform.parent = contextView.transform;
			parentCritter.transform.parent = minigameGO.transform;
			parentCritter.transform.localScale = new Vector3(-60,60,320);
			ICritterTypeLookup actualCritter = CritterLookup.CritterReference(minigame.critterToTrain.type);

			if(AssetBundleManager.useAssetBundles){
				assetBundleManager.OnAssetBundleAssetLoaded += HandleOnAssetBundleAssetLoaded;
				assetBundleManager.LoadAssetBundleCritter(actualCritter, contextView.GetComponent<MonoBehaviour>()); //loads actual critter
			}else{
				critterDisplay = GameObject.Instantiate(Resources.Load<GameObject>(actualCritter.urlGameObject)) as GameObject;
				OnInstantiatedCritterGO();
			}
		}

		private void HandleOnAssetBundleAssetLoaded (object sender, AssetBundleGOEventArgs abgea)
		{
			if (this == null)
				return;

			assetBundleManager.OnAssetBundleAssetLoaded -= HandleOnAssetBundleAssetLoaded;

			if(abgea != null){
				critterDisplay = GameObject.Instantiate(abgea.GO) as GameObject;
				OnInstantiatedCritterGO();
			}else{
				throw new UnityException("dodging: can't load critter display");
			}

		}

		private void OnInstantiatedCritterGO(){
			Utilities.ChangeLayersRecursively(critterDisplay,"battlecritterleft");
			critterDisplay.tag = "Player";

			critterDisplay.transform.parent = parentCritter.transform;
			critterDisplay.transform.localPosition = new Vector3(0,0,0);
			critterDisplay.transform.localScale = new Vector3(1,1,1);
			critterDisplay.transform.FindChild("ground_shad").gameObject.SetActive(false);
			parentCritter.GetComponent<PlayerCollideView>().InitializePlayerCollideView();
			minigameReadyToStartSignal.Dispatch();
		}
	}
}
