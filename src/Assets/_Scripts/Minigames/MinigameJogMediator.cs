/*
 * Connects the jog view to application signals through strange's injection. On register it
 * subscribes to pause, start, skip and GFX signals, starts the view's critter load and forwards
 * the view's score signals outward; OnRemove removes those listeners. After the critter is placed,
 * the view asks for a GFX check, and this class either continues at once or loads graphics first.
 * Final scores become one of three result grades.
 */
using UnityEngine;
using System.Collections;

namespace zalsario {

	public class MinigameJogMediator : strange.extensions.mediation.impl.Mediator {
		[Inject]

		public MinigameJogView view { get; set; }

		[Inject]
		public PauseMinigameSignal pauseMinigameSignal {get;set;}

		[Inject]
		public MinigameFinalScoreSignal scoreSignal {get;set;}

		[Inject]
		public StartGameSignal startGame {get;set;}

		[Inject]
		public IMinigame minigame {get ;set;}

		[Inject]
		public MinigameScoreValueSignal minigameScoreValue {get; set;}

		[Inject]
		public OnSkipMinigameSignal skipMiniGame {get; set;}

		[Inject]
		public IAssetBundleManager assetBundleManager {get; set;}

		[Inject]
		public MinigameInstantiateGFXSignal minigameInstantiateGFXSignal {get;set;}

		[Inject]
		public MinigameClearGFXSignal minigameClearGFXSignal {get;set;}
		
		[Inject]
		public IGFXManager gfxManager {get;set;}

		public override void OnRegister()
		{
			Debug.Log("JOG MED");
			pauseMinigameSignal.AddListener(OnPauseMinigame);
			view.jogCheckGFXSignal.AddListener(OnCheckGFX);


			// init may place the critter synchronously and dispatch jogCheckGFXSignal, so that
			// listener is added first.
			view.init(minigame.critterToTrain.type);
			
			view.finalScoreSignal.AddListener(MinigameFinalScore);

			view.minigameScoreValSignal.AddListener(OnMinigameScoreValueDispatch);

			startGame.AddListener(OnStartMinigame);
			
			skipMiniGame.AddListener(SkipMiniGame);
			minigameInstantiateGFXSignal.AddListener(InstantiateGFX);
			minigameClearGFXSignal.AddListener(ClearGFX);
		}

		public override void OnRemove()
		{
		
			// The view subscribes to this event when loading starts and unsubscribes only when a
			// load arrives, so it is removed here as well.
			assetBundleManager.OnAssetBundleAssetLoaded-=view.HandleOnAssetBundleAssetLoaded;
			pauseMinigameSignal.RemoveListener(OnPauseMinigame);
			view.finalScoreSignal.RemoveListener(MinigameFinalScore);
			startGame.RemoveListener(OnStartMinigame);
			view.minigameScoreValSignal.RemoveListener(OnMinigameScoreValueDispatch);
			view.BeforeRemove();
			view.jogCheckGFXSignal.RemoveListener(OnCheckGFX);
			skipMiniGame.RemoveListener(SkipMiniGame);
			minigameInstantiateGFXSignal.RemoveListener(InstantiateGFX);
			minigameClearGFXSignal.RemoveListener(ClearGFX);
		}

		private void InstantiateGFX(GameObject go, string name, bool isGround)
		{
			gfxManager.ApplyMinigameGFX(go,name,isGround,MINIGAME_TYPE.MINIGAME_TRACKS);
		}

		private void ClearGFX(GameObject go)
		{
			gfxManager.ClearGFXOnMiniGame(go);
		}





		internal void OnCheckGFX()
		{
			GFXManager mgr = gfxManager as GFXManager;
			// Graphics not yet loaded are loaded in a coroutine before the view continues;
			// otherwise the view continues immediately.
			if (mgr.gfx== null)
			{
				StartCoroutine(EmergencyLoadGFX());
			}
			else{
				view.AfterOnInstantiatedCritterGO();
			}
		}


		internal IEnumerator EmergencyLoadGFX()
		{
			// Waits one frame before starting the load.
			yield return null;
			GFXManager mgr = gfxManager as GFXManager;
			mgr.InitLoadAssets(this);
			if (AssetBundleManager.useAssetBundles)
			{
				// With asset bundles it polls every frame until slot 3 of gfx is filled; without
				// them it continues right after InitLoadAssets.
				while(mgr.gfx[3] == null)
				{
					yield return null;
				}
			}
			view.AfterOnInstantiatedCritterGO();
		}




		/// <summary>
		/// The stop argument is ignored; each call toggles the view's pause state.
		/// </summary>
		public void OnPauseMinigame(bool stop)
		{
			view.OnClickPause();
		}

		public void MinigameFinalScore(float finalScore)
		{

			MINIGAME_RESULT result;
			// Example: 70 gives GREAT, 69.9 and 55 give GOOD, 54.9 gives OK, and the 0 sent on
			// skip gives OK.
			if (finalScore >= 70 )
			{
					result = MINIGAME_RESULT.GREAT;
			}
			else if(finalScore >= 55 && finalScore <70)
			{
					result = MINIGAME_RESULT.GOOD;
			}
			else
			{
					result = MINIGAME_RESULT.OK;
			}

			scoreSignal.Dispatch(result);
		}

		private void OnStartMinigame()
		{
			view.OnMinigameStart();
		}

		private void OnMinigameScoreValueDispatch(float scoreVal,float scoreValNotDecimal)
		{
			minigameScoreValue.Dispatch(scoreVal,scoreValNotDecimal);
		}

		private void SkipMiniGame()
		{
			view.ReceiveSkipSignal();
		}




	}
} // end namepsace
