/*
 * Runs when the title screen is touched. It initialises the billing configuration and settles
 * whether the tutorial is finished. It then marks the main menu as started and dispatches a scene
 * transition into "ui_hub". When networking is off, the tutorial flag comes from the bootstrap
 * component. For guests, the flag comes from guest data instead, and an all-black preloader is
 * shown first.
 */
using UnityEngine;
using strange.extensions.context.api;

namespace zalsario {
    public class GameScreenTouchCommand : strange.extensions.command.impl.Command {
        private static bool SoomlaInitialized = false;

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set;}

        [Inject]
        public LoadPreloaderSignal loadPreloader { get; set;}

        [Inject]
        public IGameSettingsModel gameSettingsModel { get; set;}

        [Inject]
        public IUnibillConfig unibill {get;set;}

        [Inject]
        public LoadSubContextSignal loadContextSignal {get;set;}

        [Inject]
        public EnterSceneTransitionSignal enterSceneTransition { get; set;}


        [Inject]
        public EnterABSceneTransitionSignal enterABSceneTransitionSignal { get; set;}


        public override void Execute () {
            Debug.Log("INIT UNIBILL!");
            unibill.InitUnibill();

            // With useNetworking false there is no server data, so the flag set on the bootstrap
            // component is the only source of the tutorial state here.
            MainBootstrap mainBootstrap = contextView.GetComponent<MainBootstrap>();
            if (!mainBootstrap.useNetworking) {
                gameSettingsModel.isTutorialFinished = mainBootstrap.isTutorialFinished;
            }

            if (Networking.staticIsGuest) {
                loadPreloader.Dispatch(string.Empty, PRELOADER_TYPE.ALL_BLACK);
                gameSettingsModel.isTutorialFinished = GuestData.GetTutorialFinished();
            }

            gameSettingsModel.isMainMenuStarted = true;
            enterSceneTransition.Dispatch("ui_hub", false);
        }
    }
}
