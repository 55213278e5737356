/*
 * Links the intelligence minigame's GameManagerView to app-wide signals. On registration it
 * subscribes and preloads the game's text, from Resources or from a local asset bundle depending
 * on AssetBundleManager.useAssetBundles, and gives it to the view before BeforeInit. The view's
 * score-bar values go out as MinigameScoreValueSignal. The view's total score is graded GREAT,
 * GOOD or OK against the IMinigame's ranges and sent as MinigameFinalScoreSignal. Pause, start,
 * skip, refresh, end-timer and score signals each pass to the matching view method.
 */
using System;
using System.Collections;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;

namespace zalsario
{
	public class GameManagerMediator : Mediator {
		
		[Inject]
	    public GameManagerView view { get; set; }
		
		/// <summary>
		/// Stays null until the bundle callback stores the loaded bundle; LoadAssetBundleAssets
		/// polls it to know when loading is done.
		/// </summary>
		private UnityEngine.Object assetBundleGenericObject;
		
		[Inject]
	    public OnRefreshSignal refreshSignal {get;set;}
	    
	    [Inject]
	    public OnSendWordSignal sendwordsignal {get;set;}
	    
	    [Inject]
	    public OnSendScoreSignal scoresignal {get;set;}
	    
	    [Inject]
		public MinigameFinalScoreSignal scoreSignal{get;set;}
		
		[Inject]
		public PauseMinigameSignal pauseMinigame{get;set;}
		
		[Inject]
		public OnSkipMinigameSignal skipMiniGame {get;set;}
		
		[Inject]
		public StartGameSignal startGame{get;set;}
		
	   	[Inject]
		public IMinigame minigame {get;set;}
		 
	    [Inject]
	    public OnSendMoodResultSignal receiveresultsignal {get;set;}
	    
	    [Inject]
	    public EndMinigameTimerSignal endminigame {get;set;}

    	[Inject]
    	public MinigameScoreValueSignal minigamescoresignal {get;set;}
    	
    	[Inject]
        public IAssetBundleManager assetBundleManager {get;set;}

		
		public override void OnRegister(){

			view.scorebarSignal.AddListener(minigamescore);

			endminigame.AddListener(ReceiveEndTime);
			scoresignal.AddListener(OnReceiveScore);
			receiveresultsignal.AddListener(OnReceiveMoodResult);
			view.GameManagerSignal.AddListener(SendWord);
			
			view.TotalScoreSignal.AddListener(OnEndGame);
			refreshSignal.AddListener(Refresh);
			
			pauseMinigame.AddListener(OnPause);
			startGame.AddListener(OnStartMinigame);
			
            skipMiniGame.AddListener(SkipMiniGame);
			PreLoadAssets();
		}

		
		public override void OnRemove(){

			view.scorebarSignal.RemoveListener(minigamescore);

			endminigame.RemoveListener(ReceiveEndTime);
			scoresignal.RemoveListener(OnReceiveScore);
			receiveresultsignal.RemoveListener(OnReceiveMoodResult);
			view.GameManagerSignal.RemoveListener(SendWord);
			view.TotalScoreSignal.RemoveListener(OnEndGame);
			refreshSignal.RemoveListener(Refresh);
			
			pauseMinigame.RemoveListener(OnPause);
			startGame.RemoveListener(OnStartMinigame);
			skipMiniGame.RemoveListener(SkipMiniGame);
		}

		void minigamescore(float scoreVal, float scoreValNotDecimal){
			minigamescoresignal.Dispatch(scoreVal, scoreValNotDecimal);
		}

     	void ReceiveEndTime(){
			view.ReceiveEndTimer();
        }

		void OnReceiveMoodResult(string moodresult){
        }

		void SendWord(string word){
			sendwordsignal.Dispatch(word);
        }
        
        void Refresh(string refreshResult){
        	view.OnRefresh(refreshResult);
        }

		void OnReceiveScore(int score){
			view.RecieveScore(score);
        }
        
        /// <summary>
        /// GREAT is checked first, so it wins where the ranges overlap. For example, with great
        /// 80–100 and good 50–79, 85 gives GREAT, 79 GOOD, and 101 or any negative score OK.
        /// </summary>
        void OnEndGame(int finalScore){
	      	MINIGAME_RESULT result;
	      	
	      	
	      	
	      	if (finalScore >= (int)minigame.greatValMin &&
				finalScore <= (int)minigame.greatValMax) {
				
				result = MINIGAME_RESULT.GREAT;
				
			} else if (finalScore >= (int)minigame.goodValMin &&
					   finalScore <= (int)minigame.goodValMax) {
				
				result = MINIGAME_RESULT.GOOD;
				
			} else {
				
				result = MINIGAME_RESULT.OK;
			}
	      	
	      	scoreSignal.Dispatch(result);
      	}
      	
      	void OnPause(bool isPaused){
      	 	view.OnClickPause(isPaused);
      	}
      	
      	void OnStartMinigame(){
      	 view.OnStart(minigame.critterToTrain.type);
      	}
		
		void PreLoadAssets(){	
			
			// Cleared so a bundle load can tell when this load has finished.
			assetBundleGenericObject = null;

            if(AssetBundleManager.useAssetBundles){
            	// The bundle path is asynchronous and runs as a coroutine on the context view's
            	// MonoBehaviour.
            	contextView.GetComponent<MonoBehaviour>().StartCoroutine(LoadAssetBundleAssets());
            }
            else {
            	LoadAssets();
            	// On this path view.init runs inside LoadAssets before BeforeInit; the bundle path
            	// calls only BeforeInit.
            	view.BeforeInit(minigame.critterToTrain.type);
            }
            
            
			
		}
		
		void LoadAssets(){
			TextAsset txt = Resources.Load("intTrainingText/intgame") as TextAsset;
			// Resources.Load returns null when the asset is missing, so this access would then
			// throw.
			string content = txt.text;
			view.text = content;
			view.init(minigame.critterToTrain.type);
		}
		
		IEnumerator LoadAssetBundleAssets(){
			// Waits one frame before starting the bundle load.
			yield return null;

			MonoBehaviour mbRef = contextView.GetComponent<MonoBehaviour>();

	        string urlGameObjectAssetBundle = Utilities.FixLocalAssetBundleName("Minigame/intgame");

	        assetBundleManager.LoadLocalAssetBundle(urlGameObjectAssetBundle, mbRef, HandleOnAssetBundleLoaded);

	        // If the callback throws on an empty result, the field is never set, and this loop
	        // keeps yielding every frame.
	        while (assetBundleGenericObject == null) {
	            yield return null;
	        }
		}
		
		void HandleOnAssetBundleLoaded(object sender, AssetBundleEventArgs e){
			// An empty bundle array is treated as a failed load and raises a UnityException.
			if (e.assetBundles.Length == 0) {
				throw new UnityException ("could not load preload local asset bundle for int minigame");
            }
            
            string globalVariableAssetBundleName = Utilities.FixLocalAssetBundleName("Minigame/intgame");
            string globalVariableAssetName =  Utilities.FixLocalAssetBundleAssetName("Minigame/intgame");

            // The cast throws if the asset is not a TextAsset, and a null asset makes intGame.text
            // throw below.
            TextAsset intGame = (TextAsset)assetBundleManager.LoadAssetBundleAsset(globalVariableAssetBundleName, globalVariableAssetName, typeof(TextAsset));


            // Setting this lets the polling loop in LoadAssetBundleAssets finish on its next
            // frame.
            assetBundleGenericObject = e.assetBundles[0];
            view.text = intGame.text;
			view.BeforeInit(minigame.critterToTrain.type);
		}
		
		void SkipMiniGame(){
			view.ReceiveSkipSignal();
		}
	}
}
