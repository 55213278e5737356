/*
 * Starts the main menu. Once Unity's cache is ready and cleaned, it requests themes. When themes
 * load, it activates the timer objects, resets context and menu state and reads the sound
 * preference. It then instantiates the title screen under the context view. The themes listener
 * removes itself on first call, so the setup runs once per command.
 */
using System.Collections;
using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.context.api;

namespace zalsario {
    public class MainStartCommand : strange.extensions.command.impl.Command {

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView {get;set;}

        [Inject]
        public IGameSettingsModel gameSettingsModel {get;set;}

        [Inject]
        public LoadThemesSignal loadThemesSignal {get;set;}

        [Inject]
        public OnThemesLoadedSignal onThemesLoadedSignal {get;set;}

        public override void Execute() {
            MainBootstrap.mainBootStrap.StartCoroutine(ExecuteInOrder());
        }


        protected IEnumerator ExecuteInOrder() {
            yield return null;
            // Caching must report ready before CleanCache is called; the cleaning result is
            // ignored.
            while(!Caching.ready) {
                yield return null;
            }
            if (!Caching.CleanCache()) { }

            // The listener is added before the dispatch, so a theme load that completes during
            // Dispatch still reaches it.
            onThemesLoadedSignal.AddListener(OnThemesLoaded);
            loadThemesSignal.Dispatch();

        }

        protected void OnThemesLoaded() {
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
            }

            onThemesLoadedSignal.RemoveListener(OnThemesLoaded);

            ActivateAPTimer();
            // The max-AP timer is activated only for two of the corporate settings, while the AP
            // and PP timers are activated for all.
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
                ActivateMaxAPTimer();
            }
            gameSettingsModel.previousContext = string.Empty;
            gameSettingsModel.activeContext = "main";
            // Cleared here and set by GameScreenTouchCommand; GameScreenMediator reads it to
            // choose between first start and returning to the hub.
            gameSettingsModel.isMainMenuStarted = false;

            // A missing key counts as on, so a first launch has music and effects enabled. Any
            // stored value other than 1 turns both off.
            if (PlayerPrefs.GetInt("isMusicOn") == 1 || !PlayerPrefs.HasKey("isMusicOn")) {
                gameSettingsModel.musicOn = true;
                gameSettingsModel.effectsOn = true;
            } else {
                gameSettingsModel.musicOn = false;
                gameSettingsModel.effectsOn = false;
            }

            // The touch label starts hidden; GameScreenMediator shows it in OnTapToPlay.
            GameObject gameScreen = GameObject.Instantiate(Resources.Load<GameObject>("ui_game_sceen_ngui")) as GameObject;
            gameScreen.transform.parent = contextView.transform;
            gameScreen.GetComponent<GameScreenView>().HideTouchLabel();
        }

        // Activates the AP_Timer from inactive to active.
        private void ActivateAPTimer() {
            Transform child = contextView.transform.FindChild("AP Timer");
            if (child != null) {
                child.gameObject.SetActive(true);
            }

            child = contextView.transform.FindChild("PP Timer");
            if (child != null) {
                child.gameObject.SetActive(true);
            }
        }

        private void ActivateMaxAPTimer() {
            Transform child = contextView.transform.FindChild("MaxAP Timer");
            if (child != null) {
                child.gameObject.SetActive(true);
            }
        }
    }
}
