/*
 * Mediates the achievements screen. On registration it hides the shared UI and scroll view,
 * initialises the view and fills it from the achievement manager; on removal it shows them again.
 * When the view reports an update, a coroutine pushes the player record and waits for the
 * networking busy flag to clear, then announces the new data and unloads the preloader. If context
 * loading finishes while this screen exists, the screen is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario{

	public class AchievementsMediator : Mediator {

		[Inject] public AchievementsView view {get;set;}
		
		[Inject] public IPlayer player {get;set;}
		[Inject] public IPlayeraAchievementsManager apm {get;set;}
		[Inject("Networking")] public INetworking networking {get;set;}
		[Inject] public IAssistant assistant{get;set;}
		[Inject] public HideAssistantSignal hideAssistant{get;set;}
		[Inject] public EnterSceneTransitionSignal enterSceneTransition{get;set;}
		[Inject] public EnterABSceneTransitionSignal enterABSceneTransitionSignal{get;set;}
		[Inject] public ShowCommonUISignal showCommonUISignal{get;set;}
		[Inject] public HideCommonUISignal hideCommonUISignal{get;set;}
		[Inject] public OnShowScrollViewSignal showUIScroll{get;set;}
		[Inject] public OnHideScrollViewSignal hideUIScroll{get;set;}
		[Inject] public IGameEventMetricsManager metricsManager{get;set;}
		[Inject] public IGameSettingsModel gameSettings{get;set;}
		[Inject] public FinishedLoadingContextsSignal finishedLoadingContextsSignal{get;set;}
		[Inject] public PlayerDataUpdatedSignal playerDataUpdated{get;set;}
		[Inject] public LoadPreloaderSignal loadPreloader{get;set;}
		[Inject] public UnloadPreloaderSignal unloadPreloader{get;set;}

		public override void OnRegister ()
		{
			finishedLoadingContextsSignal.AddListener(OnAbnormalStart);
			view.init(networking, player);
			view.critterRewardsOkBtnSignal.AddListener(OnClickOk);
			view.updateAchievements.AddListener(OnUpdateAchievements);

			hideCommonUISignal.Dispatch ();
			hideUIScroll.Dispatch ();

			view.SetAchievements (apm);
		}

		/// <summary>
		/// The OK button starts the transition back to the hub scene and destroys this screen.
		/// </summary>
		void OnClickOk(){
			ExitRewards ();
			Object.Destroy (gameObject);
		}

		void ExitRewards(){
			enterSceneTransition.Dispatch("ui_hub", false);
		}

		public override void OnRemove ()
		{
			finishedLoadingContextsSignal.RemoveListener(OnAbnormalStart);
			view.critterRewardsOkBtnSignal.RemoveListener(ExitRewards);
			view.updateAchievements.RemoveListener(OnUpdateAchievements);
			showCommonUISignal.Dispatch ();
			showUIScroll.Dispatch ();
		}

		void OnUpdateAchievements(IPlayeraAchievementsManager achievementsManager, IPlayer updatedPlayer){
			StartCoroutine(WaitForNetworking());
		}

		/// <summary>
		/// When connected, the busy flag is raised here and cleared by OnUpdatePlayer when the
		/// update returns, and the loop polls once per frame until then. When offline, guests go
		/// through the guest update and the flag is cleared at once, so the loop exits immediately.
		/// </summary>
		IEnumerator WaitForNetworking(){
			if(networking.isConnected){
				networking.isBusy = true;
				networking.UpdatePlayer(player, OnUpdatePlayer);
			}
			else{
				if(Networking.staticIsGuest){
					networking.UpdateGuestPlayer(player);
				}
				networking.isBusy = false;
			}
			while(networking.isBusy){
				yield return null;
			}
			playerDataUpdated.Dispatch();
			unloadPreloader.Dispatch();
		}

		public void OnUpdatePlayer(string result, object data){
			networking.isBusy = false;
		}

		void OnAbnormalStart(){
			Object.Destroy (gameObject);
		}
	}
}
