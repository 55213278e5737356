/*
 * Drives one minigame session. init stores the minigame, swaps the help wording and additively
 * loads the scene chosen by statToTrain. It then starts a per-scene coroutine that sets the result
 * bands, announces the score type and finds the scene's audio. UI handlers toggle pause, skip,
 * tutorial videos and help panels, raising the signals declared at the top for listeners
 * elsewhere. ShowTutorial reads miniGame, so init must run first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class MinigameManagerView : View
	{
		#region Signals
		internal Signal pauseButtonSignal = new Signal();
		internal Signal resumeButtonSignal = new Signal();
		internal Signal onClickSkipSignal = new Signal();
		internal Signal<MINIGAME_SCORE_TYPE> minigameScoreType = new Signal<MINIGAME_SCORE_TYPE>();
		internal Signal finishedTweenAlpha = new Signal();
		internal Signal finishedWaitingForMinigameLoading = new Signal();
		#endregion

		#region Injections
		[Inject]
		public IGameSettingsModel gameSettings{ get; set; }
		[Inject]
		public TutorialHelpSignal tutorialHelpSignal { get; set; }
		[Inject]
		public ITutorial tutorial{ get; set; }
		[Inject]
		public IAssetBundleManager assetBundleManager { get; set; }
		[Inject]
		public StartMinigame startMinigameSignal { get; set; }
		#endregion

		#region Variables
		/// <summary>
		/// Set only by OnClickSkip and never cleared in this class.
		/// </summary>
		private bool isSkipped = false;
		[SerializeField]
		private AudioSource audioSource;
		[SerializeField]
		internal GameObject cover;
		public GameObject skipBtn;
		public GameObject pauseBtn;
		public GameObject tutCol;
		
		#region Game Object References
		/// <summary>
		/// Game objects that serve as references
		/// </summary>
		public GameObject evolveEffect;
		public Transform evolveEffectParent;
		public GameObject timesUp;
		public GameObject pause;
		public GameObject[] helpGO;
		#endregion
		
		#region Variables
		private IMinigame miniGame;
		private GameObject minigameInst;

		public GameObject[] tutorialVideos;
		public GameObject tapObj;

		#endregion

		

		#endregion

		#region Static Variables
		static Dictionary<string, int> act;
		static Dictionary<string, int> acu;
		#endregion
		/// <summary>
		/// Must run as a coroutine; a statToTrain outside vit, agi, str and int loads no scene and
		/// starts no follow-up coroutine.
		/// </summary>
		internal IEnumerator init(IMinigame minigame)
		{
			miniGame = minigame;
			SwitchHelpTexts();
			string abSceneToLoad = string.Empty;
			switch (miniGame.statToTrain)
			{
			case "vit":
				Application.LoadLevelAdditive("jogging");
				// Waits one frame so the additively loaded scene is in place before its follow-up
				// coroutine runs.
				yield return null;
				StartCoroutine(OnVitMinigameSceneLoaded());
				break;
				
			case "agi":
				Application.LoadLevelAdditive("dodging");
				yield return null;
				StartCoroutine(OnAgiMinigameSceneLoaded());
				break;
				
			case "str":
				Application.LoadLevelAdditive("lifting");
				yield return null;
				StartCoroutine(OnStrMinigameSceneLoaded());
				break;
				
			case "int":
				Application.LoadLevelAdditive("reading");
				yield return null;
				StartCoroutine(OnIntMinigameSceneLoaded());
				break;
				
			}
			
		}

		private void SwitchHelpTexts()
		{
			// The two settings checked first keep the help text as authored. The next setting and
			// every other setting each swap the word Creature, in three letter cases, for a
			// different term.
			if(Networking.CorporateSettings == 
				CORPORATE_SETTINGS.LANTEVIA || 
				Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				return;
			}

			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				for(int i = 0 ; i < helpGO.Length; i++)
				{
					GameObject go = helpGO[i];
					
					// Null slots in helpGO are skipped.
					if(go != null)
					{
						Utilities.ReplaceNGUIText(go.transform, new string[][]
						                          {
							new string[]{"Creature", "Animonster"}, 
							new string[]{"creature", "animonster"},
							new string[]{"CREATURE", "ANIMONSTER"}
						}    );
					}
				}
			}
			else
			{
				for(int i = 0 ; i < helpGO.Length; i++)
				{
					GameObject go = helpGO[i];
					
					if(go != null)
					{
						Utilities.ReplaceNGUIText(go.transform, new string[][]
						                          {
							new string[]{"Creature", "Critter"}, 
							new string[]{"creature", "critter"},
							new string[]{"CREATURE", "CRITTER"}
						}    );
					}
				}
			}
		}


		/// <summary>
		/// Video slots are ordered vit, str, agi, int, unlike helpGO, where int is 2 and agi is 3.
		/// The finished flag is saved as "&lt;type&gt;_isTutorialFinished" even for a type that
		/// matched no slot.
		/// </summary>
		public void ShowTutorialVideos(string minigameType)
		{
			skipBtn.SetActive(false);
			pauseBtn.SetActive(false);
			cover.SetActive(false);
			tapObj.SetActive(true);


			if(minigameType.Equals("vit"))
			{
				tutorialVideos[0].SetActive(true);
			}
			else if(minigameType.Equals("str"))
			{
				tutorialVideos[1].SetActive(true);
			}
			else if(minigameType.Equals("agi"))
			{
				tutorialVideos[2].SetActive(true);
			}
			else if(minigameType.Equals("int"))
			{
				tutorialVideos[3].SetActive(true);
			}


			
			string id = minigameType + "_isTutorialFinished";
			PlayerPrefs.SetString(id, "true");
		}


		/// <summary>
		/// Undoes ShowTutorialVideos, then dispatches StartMinigame; needs at least four
		/// tutorialVideos entries.
		/// </summary>
		public void StartMinigame()
		{
			skipBtn.SetActive(true);
			pauseBtn.SetActive(true);
			cover.SetActive(true);
			tapObj.SetActive(false);

			tutorialVideos[0].SetActive(false);
			tutorialVideos[1].SetActive(false);
			tutorialVideos[2].SetActive(false);
			tutorialVideos[3].SetActive(false);
			startMinigameSignal.Dispatch();
		}


		#region JOGGING (VITALITY)
		/// <summary>
		/// Bands for jogging are great 81 to 100, good 51 to 80, and ok from 0.
		/// </summary>
		internal IEnumerator OnVitMinigameSceneLoaded()
		{
			minigameScoreType.Dispatch(MINIGAME_SCORE_TYPE.JOGGING);
			miniGame.greatValMax = 100f;
			miniGame.greatValMin = 81f;

			miniGame.goodValMax = 80f;
			miniGame.goodValMin = 51f;

			miniGame.okValMin = 0f;

			yield return null;

			minigameInst = GameObject.Find("jogging");
			// Takes the first AudioSource under the scene root, inactive ones included; the root
			// must hold at least one, or the index throws.
			audioSource = minigameInst.GetComponentsInChildren<AudioSource>(true)[0];
		}
		#endregion

		#region LIFTING (STRENGTH)
		internal IEnumerator OnStrMinigameSceneLoaded()
		{
			minigameScoreType.Dispatch(MINIGAME_SCORE_TYPE.LIFTING);

			miniGame.greatValMax = 200f;
			miniGame.greatValMin = 90f;

			miniGame.goodValMax = 89f;
			miniGame.goodValMin = 60f;

			// Lifting's ok floor is 59, one below goodValMin, while the other three minigames use
			// 0.
			miniGame.okValMin = 59f;

			yield return null;

			minigameInst = GameObject.Find("lifting");
			audioSource = minigameInst.GetComponentsInChildren<AudioSource>(true)[0];
		}
		#endregion

		#region READING (INTELLIGENCE)
		internal IEnumerator OnIntMinigameSceneLoaded()
		{
			minigameScoreType.Dispatch(MINIGAME_SCORE_TYPE.READING);

			miniGame.greatValMax = 70f;
			miniGame.greatValMin = 50f;

			miniGame.goodValMax = 49f;
			miniGame.goodValMin = 30f;

			miniGame.okValMin = 0f;

			yield return null;

			minigameInst = GameObject.Find("reading");
			audioSource = minigameInst.GetComponentsInChildren<AudioSource>(true)[0];
		}
		#endregion

		#region DODGING (Agility)
		internal IEnumerator OnAgiMinigameSceneLoaded()
		{
			minigameScoreType.Dispatch(MINIGAME_SCORE_TYPE.DODGING);

			miniGame.greatValMax = 90f;
			miniGame.greatValMin = 77f;

			miniGame.goodValMax = 76f;
			miniGame.goodValMin = 59f;

			miniGame.okValMin = 0f;

			yield return null;

			minigameInst = GameObject.Find("dodging");
			audioSource = minigameInst.GetComponentsInChildren<AudioSource>(true)[0];
		}
		#endregion

		/// <summary>
		/// Pauses by signalling listeners first, then showing the pause panel and hiding the skip
		/// and pause buttons; OnTapScreen reverses each step.
		/// </summary>
		public void OnClickCloseBtn()
		{
			pauseButtonSignal.Dispatch();
			pause.SetActive(true);

			NGUITools.SetActive (skipBtn, false);
			NGUITools.SetActive (pauseBtn, false);
		}

		public void OnTapScreen()
		{
			resumeButtonSignal.Dispatch();
			pause.SetActive(false);

			NGUITools.SetActive (skipBtn, true);
			NGUITools.SetActive (pauseBtn, true);

		}

		/// <summary>
		/// isSkipped is set before the signal, so listeners that call GetIsSkipped during dispatch
		/// already read true.
		/// </summary>
		public void OnClickSkip()
		{
			FinishMinigame();
			isSkipped = true;
			onClickSkipSignal.Dispatch();
		}

		/// <summary>
		/// Shows the same time's-up visuals as a skip but leaves isSkipped false.
		/// </summary>
		internal void PlayTweenAlpha()
		{
			FinishMinigame();
		}
		

		private void FinishMinigame()
		{
			timesUp.SetActive(true);
			cover.SetActive (true);
		}

		public void OnFinishedTween()
		{
			cover.SetActive (false);
			finishedTweenAlpha.Dispatch();
		}

		/// <summary>
		/// Indexes helpGO as vit 0, str 1, int 2, agi 3; needs miniGame from init.
		/// </summary>
		public void ShowTutorial()
		{
			switch(miniGame.statToTrain)
            {
            case "vit":
                helpGO[0].SetActive(true);
                break;
                
            case "str":
                helpGO[1].SetActive(true);
                break;
                
            case "int":
                helpGO[2].SetActive(true);
                break;
                
            case "agi":
                helpGO[3].SetActive(true);
                break;
                
            }
		}

		public void HideTutorial()
		{
			helpGO[0].SetActive(false);
			helpGO[1].SetActive(false);
			helpGO[2].SetActive(false);
			helpGO[3].SetActive(false);

		}

		public void TutorialEnd()
		{
			Debug.Log("TUTORIAL END");
			tutCol.SetActive(false);
			tutorialHelpSignal.Dispatch(false);
		}

		/// <summary>
		/// Uses audioSource, which each scene coroutine replaces with the loaded scene's source.
		/// Volume is applied even when music is off; in that case the object is only deactivated.
		/// </summary>
		internal void OnUpdateGameSettings(IGameSettingsModel gameSettings)
		{
			audioSource.volume = gameSettings.bgmVolume;
			
			if(gameSettings.musicOn)
			{
				audioSource.gameObject.SetActive(true);
			}
			else
			{
				audioSource.gameObject.SetActive(false);
			}
		}

		public bool GetIsSkipped()
		{
			return isSkipped;
		}

		public void OnClickCover()
		{

		}
	}
}
