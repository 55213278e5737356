/*
 * Draws the transition overlay: one TweenAlpha for every fade, a preloader animation with whole,
 * part or black covers, and random tips on two labels. Because one tween serves all fades, state
 * records which fade is running. OnFinishedTween reads it to dispatch changeSceneSignal after an
 * enter or doneLoadingSceneSignal after an exit. The static isTransitioning spans from
 * OnEnterSceneTransition until the exit fade is handled. The view also records app pause and
 * checks connectivity on resume.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace zalsario
{

    public class SceneTransitionView : View
    {
        /// <summary>
        /// COVER marks fades after which OnFinishedTween does nothing.
        /// </summary>
        private enum TRANSITION_STATE
        {
            ENTER,
            EXIT,
            COVER
        }

        public GameObject goAdminMode;

        [SerializeField]
        private TweenAlpha tweenObj;

        [SerializeField]
        private Camera nguiCam;

        [SerializeField]
        private Animator preloader;

        [SerializeField]
        private GameObject preloaderWholeCover;

        [SerializeField]
        private GameObject preloaderPartCover;

        [SerializeField]
        private GameObject preLoaderWholeBlack;

        [SerializeField]
        private UILabel preLoaderLabel;

        [SerializeField]
        private TweenAlpha labelTween;

        [SerializeField]
        private UILabel logInLabel;

        /// <summary>
        /// Shared pool for both tip labels. With an empty array, Random.Range returns 0 and
        /// indexing throws.
        /// </summary>
        [SerializeField]
        private string[] logInTips;

        private string targetScene;

        private TRANSITION_STATE state;

        internal bool useAssetBundles;

        internal Signal<string> changeSceneSignal = new Signal<string>();

        internal Signal doneLoadingSceneSignal = new Signal();

        /// <summary>
        /// Static and fetched lazily in OnLoadPreloader. Unity's overloaded == treats a destroyed
        /// component as null, so a later instance fetches its own.
        /// </summary>
        private static UITexture bg;

        private bool canRefreshTip = true;

        private static Texture2D bgTex = null;

        /// <summary>
        /// Holds the running progress loop so OnUnloadPreloader can stop it. Null when none is
        /// running.
        /// </summary>
        private IEnumerator tempDelayedDownloadProgressCoroutine;


        [Inject]
        public IGameSettingsModel gameSettings
        {
            get;
            set;
        }


        [Inject]
        public IAssetBundleManager assetBundleManager
        {
            get;
            set;
        }


        [Inject]
        public LoadPreloaderSignal loadPreloaderSignal 
        { 
            get; 
            set; 
        }

        [Inject]
        public IQuestManager questManager
        {
            get;
            set;
        }

        /// <summary>
        /// Static, so other code can check it without a reference to this view.
        /// </summary>
        public static bool isTransitioning;

        /// <summary>
        /// The admin-mode object stays on only under two corporate settings when RichMode is on. In
        /// every other case it is hidden.
        /// </summary>
        internal void Init()
        {
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
                Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {
                if (!MainBootstrap.mainBootStrap.RichMode)
                {
                    //Disabling admin mode
                    goAdminMode.SetActive(false);
                }
            }
            else
            {
                //Disabling admin mode
                goAdminMode.SetActive(false);
            }
        }


        public static IEnumerator LoadBG(IAssetBundleManager assetBundleManager)
		{
		    yield return null;
		}

        /// <summary>
        /// Under two settings, type is forced to WHOLE_SCREEN. Whole and part covers hide the login
        /// tip. Black and delayed covers show a random tip, and delayed also starts the progress
        /// loop. Under other settings, PART_SCREEN shows only the part cover. loaderMessage is used
        /// as the animator state to play.
        /// </summary>
        internal void OnLoadPreloader(string loaderMessage, PRELOADER_TYPE type)
        {
            if (bg == null)
            {
                bg = preloaderWholeCover.GetComponent<UITexture>();
                if (bgTex != null)
                {
                    bg.mainTexture = bgTex;
                }
            }
            // Resets timeScale so the animator and WaitForSeconds run even if the game had been
            // paused through timeScale.
            Time.timeScale = 1f;
            NGUITools.SetActive(preloader.gameObject, true);
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
                Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {
	            type = PRELOADER_TYPE.WHOLE_SCREEN;
            }

            switch (type)
            {
                case PRELOADER_TYPE.WHOLE_SCREEN:
                    NGUITools.SetActive(preloaderWholeCover, true);
                    NGUITools.SetActive(preloaderPartCover, false);

                    NGUITools.SetActive(preLoaderWholeBlack, false);

                    StopLoggingInTips();
                    break;
                case PRELOADER_TYPE.PART_SCREEN:
                    NGUITools.SetActive(preloaderWholeCover, false);
                    NGUITools.SetActive(preloaderPartCover, true);

                    NGUITools.SetActive(preLoaderWholeBlack, false);

                    StopLoggingInTips();
                    break;
                case PRELOADER_TYPE.ALL_BLACK:
                    NGUITools.SetActive(preloaderWholeCover, false);
                    NGUITools.SetActive(preloaderPartCover, false);

                    NGUITools.SetActive(preLoaderWholeBlack, true);

                    LoadTips();
                    break;
                case PRELOADER_TYPE.DELAYED_LOADING:
                    NGUITools.SetActive(preloaderWholeCover, false);
                    NGUITools.SetActive(preloaderPartCover, false);

                    NGUITools.SetActive(preLoaderWholeBlack, true);

                    LoadTips();
                    tempDelayedDownloadProgressCoroutine = MonitorABDownloadProgress();
                    StartCoroutine(tempDelayedDownloadProgressCoroutine);
                    break;
            }
            preloader.Play(loaderMessage);
        }

        /// <summary>
        /// Leaves the animator alone if it is already hidden. Stops the progress loop and hides its
        /// label only if a loop was started.
        /// </summary>
        internal void OnUnloadPreloader()
        {
            if (preloader.gameObject.activeSelf)
            {
                preloader.StopPlayback();

                UnLoadTips();

                NGUITools.SetActive(preloader.gameObject, false);
            }
            if(tempDelayedDownloadProgressCoroutine != null)
            {
                StopCoroutine(tempDelayedDownloadProgressCoroutine);
                tempDelayedDownloadProgressCoroutine = null;
                NGUITools.SetActive(preLoaderLabel.gameObject, false);
            }
        }

        /// <summary>
        /// For "quest" with the world not showing, the preloader comes up through the part-screen
        /// signal. Otherwise it is only activated. The fade runs 0 to 1. Under two settings, if
        /// "ui_hub" exists with no LoreMediator beneath it, from is 1, so the overlay holds full
        /// opacity with no visible fade. Tips are shown only when the whole cover is inactive.
        /// </summary>
        internal void OnEnterSceneTransition(string scene )
        {
            isTransitioning = true;
            if (scene.Equals("quest"))
            {
                if (!questManager.isShowingWorld)
                {
                    loadPreloaderSignal.Dispatch(string.Empty, PRELOADER_TYPE.PART_SCREEN);
                }
                else
                {
                    NGUITools.SetActive(preloader.gameObject, true);
                }
            }
            else
            {
                NGUITools.SetActive(preloader.gameObject, true);
            }
            Time.timeScale = 1f;
            state = TRANSITION_STATE.ENTER;
            targetScene = scene;
            tweenObj.value = 1f;
            tweenObj.to = 1f;
            tweenObj.from = 0f;
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
                Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {
                // For sake of safety, just trying to globally find it. 
                var hubContext = GameObject.Find("ui_hub");
                if (hubContext != null && hubContext.GetComponentInChildren<LoreMediator>() == null)
                {
                    tweenObj.from = 1f;
                }
            }
            tweenObj.ResetToBeginning();
            tweenObj.PlayForward();
            if(!preloaderWholeCover.gameObject.activeSelf)
                LoadTips();
        }

        /// <summary>
        /// Fades 1 to 0. Under the same hub-without-lore condition it skips the tween and calls
        /// OnFinishedTween directly, so doneLoadingSceneSignal fires in the same call.
        /// </summary>
        internal void OnExitSceneTransition()
        {
            UnLoadTips();

            state = TRANSITION_STATE.EXIT;
            tweenObj.value = 1f;
            tweenObj.to = 0f;
            tweenObj.from = 1f;
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
                Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {
                // For sake of safety, just trying to globally find it. 
                var hubContext = GameObject.Find("ui_hub");

                if (hubContext != null && hubContext.GetComponentInChildren<LoreMediator>() == null)
                {
                    OnFinishedTween();
                    return;
                }
            }
            tweenObj.ResetToBeginning();
            tweenObj.PlayForward();
        }

        public void ActivateAdminMode()
        {
            var currentStatus = MainBootstrap.mainBootStrap.adminMode;
            MainBootstrap.mainBootStrap.adminMode = !currentStatus;
        }

        /// <summary>
        /// ENTER hands targetScene to the mediator's ChangeScene. EXIT ends isTransitioning. COVER
        /// does nothing.
        /// </summary>
        public void OnFinishedTween()
        {
            switch (state)
            {
                case TRANSITION_STATE.ENTER:
                    changeSceneSignal.Dispatch(targetScene);
                    break;

                case TRANSITION_STATE.EXIT:
                    doneLoadingSceneSignal.Dispatch();
                    isTransitioning = false;
                    break;
            }
        }

        public void OnApplicationPause(bool pause)
        {
            // Stored statically so code outside this view can read the pause state.
            MainBootstrap.isAppPaused = pause;
            if (!pause)
            {
                //If there was full connection reset, bring it back again
                //Check if the device is connected to internet or not, so that it doesn't
                //Crash the game
                Networking.CheckInternetConnection(CheckConnection);
            }
        }

        /// <summary>
        /// Only ever sets the reset flag; a good connection never clears one already set.
        /// </summary>
        public void CheckConnection(bool isConnected)
        {
            if (!isConnected)
                MainBootstrap.resetOnResume = true;
        }

        //Rest stuff
        public void OnLoadingRest()
        {
            // Runs with state COVER so that, when the fade in ends, nothing changes scene. A
            // part-screen preloader is then shown.
            Time.timeScale = 1f;
            state = TRANSITION_STATE.COVER;
            tweenObj.to = 1f;
            tweenObj.from = 0f;
            tweenObj.ResetToBeginning();
            tweenObj.PlayForward();
            OnLoadPreloader("noText", PRELOADER_TYPE.PART_SCREEN);
        }

        internal void OnUnloadRest()
        {
            state = TRANSITION_STATE.COVER;
            // Duration stays at one second for every later fade on this tween, enter and exit
            // included.
            tweenObj.duration = 1f;
            tweenObj.to = 0f;
            tweenObj.from = 1f;
            tweenObj.ResetToBeginning();
            tweenObj.PlayForward();
            OnUnloadPreloader();
        }

        //Buffer stuff
        public void LoadingBuffer()
        {
            // Same steps as OnLoadingRest, but without its 0.8-second delay in the mediator.
            Time.timeScale = 1f;
            state = TRANSITION_STATE.COVER;
            tweenObj.to = 1f;
            tweenObj.from = 0f;
            tweenObj.ResetToBeginning();
            tweenObj.PlayForward();
            OnLoadPreloader("noText", PRELOADER_TYPE.PART_SCREEN);
        }

        // TIP CODE
        private void LoadTips()
        {
            // Integer Random.Range excludes the upper bound, so for a non-empty pool the index
            // stays in range.
            var tip = UnityEngine.Random.Range(0, logInTips.Length);
            preLoaderLabel.text = logInTips[tip];
            // The first condition is true for every corporate setting but one. In that case both
            // labels swap the word in both capitalisations.
            if (Networking.CorporateSettings != CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
            {
                logInLabel.text = logInLabel.text.Replace("Creature", "Critter").Replace("creature", "critter");
                preLoaderLabel.text = preLoaderLabel.text.Replace("Creature", "Critter").Replace("creature", "critter");
            }
            else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
            {
                logInLabel.text = logInLabel.text.Replace("Creature", "Animonster").Replace("creature", "animonster");
                preLoaderLabel.text = preLoaderLabel.text.Replace("Creature", "Animonster").Replace("creature", "animonster");
            }
            NGUITools.SetActive(preLoaderLabel.gameObject, true);
            // The tip label fades in from 0 to 1 each time a tip is loaded.
            labelTween.value = 0f;
            labelTween.to = 1f;
            labelTween.from = 0f;
            labelTween.ResetToBeginning();
            labelTween.PlayForward();
        }

        private void UnLoadTips()
        {
            NGUITools.SetActive(preLoaderLabel.gameObject, false);
        }

        public void StopLoggingInTips()
        {
            NGUITools.SetActive(logInLabel.gameObject, false);
        }

        /// <summary>
        /// Fills only the login label with a random tip; it does not activate the label.
        /// </summary>
        public void LogInTip()
        {
            var tip = UnityEngine.Random.Range(0, logInTips.Length);
            logInLabel.text = logInTips[tip];
            if (Networking.CorporateSettings != CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
            {
                logInLabel.text = logInLabel.text.Replace("Creature", "Critter").Replace("creature", "critter");
            }
            else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
            {
                logInLabel.text = logInLabel.text.Replace("Creature", "Animonster").Replace("creature", "animonster");
            }
        }

        /// <summary>
        /// Runs until OnUnloadPreloader stops it. Each second, if file progress is above zero, it
        /// shows it as a rounded percentage: 0.374 gives "Updating assets...37%". At zero the label
        /// keeps its tip.
        /// </summary>
        private IEnumerator MonitorABDownloadProgress()
        {
            while (true)
            {
                if (assetBundleManager.FileProgress() > 0)
                {
                    preLoaderLabel.text = "Updating assets..." + Mathf.RoundToInt(assetBundleManager.FileProgress() * 100) + "%";
                    Debug.Log("delayed quest ab file download progress: " + assetBundleManager.FileProgress());
                    Debug.Log("delayed quest ab overall download progress: " + assetBundleManager.Progress());
                }
                yield return new WaitForSeconds(1f);
            }
        }
    }
}
