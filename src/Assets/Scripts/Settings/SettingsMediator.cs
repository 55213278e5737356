/*
 * Handles the settings window's actions: the audio toggle, volume updates, exit, logout, the terms
 * page, close and a login option. The view raises signals, and this mediator turns them into model
 * changes, preference writes and app-level signals. Exit and logout each ask a yes/no question
 * through the assistant and subscribe a one-shot handler to its HideYesNoEvent. After a confirmed
 * logout, the app disconnects and resets once the disconnect callback arrives.
 */
using UnityEngine;
using strange.extensions.mediation.impl;


namespace zalsario
{
	public class SettingsMediator : Mediator 
	{

		#region injects
		[Inject]
		public SettingsView view { get; set; }

		[Inject]
		public IGameSettingsModel gameSettings { get; set; }

		[Inject]
		public UpdateGameSettingsSignal updateGameSettings { get; set; }

		[Inject]
		public SoundEffectSignal soundEffect {get;set;}

		[Inject]
		public ShowYesNoAssistantSignal showYesNoAssistant { get;set; }
		
		[Inject]
		public HideAssistantSignal hideAssistant { get;set; }
		
		[Inject]
		public IAssistant assistant { get;set; }
		
		[Inject]
		public IPlayer player { get;set; }
		
		[Inject]
		public EnableCommonUIBottomSignal enableCommonUIBottomSignal {get;set;}
		
		[Inject]
		public NetworkingMessageSignal networkingMessageSignal { get; set; }
		
		[Inject]
		public HideCommonUISignal hideCommonUISignal {get;set;}
		
		[Inject]
		public OnHideScrollViewSignal hideScrollView {get;set;}
		
		[Inject]
		public OnShowScrollViewSignal showScrollView {get;set;}
		
		[Inject]
		public DisableMainHubSignal disableMainHubSignal {get;set;}
		
		[Inject]
		public OnShowCreditsPageSignal showCreditsSignal {get;set;}
		
		[Inject("Networking")]
		public INetworking networking { get; set; }

		[Inject]
		public ShowCommonUISignal showCommonUISignal {get;set;}
		
		[Inject]
		public OnShowTermsPageSignal showTerms {get;set;}
		
		[Inject]
		public LoadPreloaderSignal loadPreloader {get;set;}
		#endregion

		public override void OnRegister ()
		{
			view.clickAudio.AddListener(OnClickAudio);
			view.clickExitGame.AddListener(OnClickExitGame);
			view.clickLogout.AddListener(OnSettingsClickLogout);
			view.clickFaq.AddListener(TermsPage);
			view.clickClose.AddListener(OnClickCloseWindow);
			view.clickFb.AddListener(ClickLoginFb);
			view.updateGameSettings.AddListener(OnUpdateGameSettings);
			
			// The scroll view stays hidden while the window exists; OnRemove dispatches the
			// matching show.
			hideScrollView.Dispatch();
			view.init();
		}
		
		public override void OnRemove ()
		{
			view.clickAudio.RemoveListener(OnClickAudio);
			view.clickExitGame.RemoveListener(OnClickExitGame);
			view.clickLogout.RemoveListener(OnSettingsClickLogout);
			view.clickFaq.RemoveListener(TermsPage);
			view.clickClose.RemoveListener(OnClickCloseWindow);
			view.clickFb.RemoveListener(ClickLoginFb);
			view.updateGameSettings.RemoveListener(OnUpdateGameSettings);
			
			showScrollView.Dispatch();
		}

		/// <summary>
		/// One switch drives both music and effects, but only the music flag is persisted, as 1 or
		/// 0 under isMusicOn.
		/// </summary>
		private void OnClickAudio (bool isOn)
		{
			if(isOn)
			{
				gameSettings.musicOn = true;
				gameSettings.effectsOn = true;
				PlayerPrefs.SetInt("isMusicOn",1);
			}
			else
			{
				gameSettings.musicOn = false;
				gameSettings.effectsOn = false;
				PlayerPrefs.SetInt("isMusicOn",0);
			}
			
			soundEffect.Dispatch(SOUND_TYPES.BUTTON);
			// Sent after the model changes, so listeners read the new flags.
			updateGameSettings.Dispatch();
		}

		private void OnUpdateGameSettings()
		{
			updateGameSettings.Dispatch();
		}
		
		private void OnClickCloseWindow()
		{
			showCommonUISignal.Dispatch();
			// Destroys the game object this mediator sits on, which closes the window.
			Destroy(gameObject);
		}
		
		private void OnClickExitGame()
		{
			// The prompt includes the player's name and remaining action points.
			showYesNoAssistant.Dispatch("Trainer " + player.playerName + ", you still have " + player.actionPoints + " energy left. Do you really want to quit?",
				DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
			
			assistant.HideYesNoEvent += OnYesNo;
		}
		
		public void OnYesNo(bool accept)
		{
			// Unsubscribed first, so a later yes/no dialogue from elsewhere does not reach this
			// handler.
			assistant.HideYesNoEvent -= OnYesNo;
			if (accept)
			{
				hideAssistant.Dispatch();
				hideCommonUISignal.Dispatch();
				disableMainHubSignal.Dispatch();
				view.Disable();
				// Before quitting, the assistant, common UI and main hub are hidden and the view's
				// colliders disabled.
				Application.Quit();
			}
			else
			{
				hideAssistant.Dispatch();
			}
		}
		
		private void OnSettingsClickLogout()
		{
			showYesNoAssistant.Dispatch("This will reset the game and log you out of Facebook. Continue?",
			DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
			assistant.HideYesNoEvent += OnLogoutYesNo;
		}
		
		private void OnLogoutYesNo(bool continueLogout)
		{
			assistant.HideYesNoEvent -= OnLogoutYesNo;
			if(continueLogout)
			{
				hideCommonUISignal.Dispatch();
				disableMainHubSignal.Dispatch();
				view.Disable();
				// Subscribed before Disconnect, so the callback is caught even if it fires during
				// the call; the handler removes itself and resets the app.
				networking.OnNetworkingDisconnected += HandleOnNetworkingDisconnected;
				networking.Disconnect(true);
			}
			else
			{
				hideAssistant.Dispatch();
			}
		}

		private void HandleOnNetworkingDisconnected()
		{
			networking.OnNetworkingDisconnected -= HandleOnNetworkingDisconnected;
			MainBootstrap.mainBootStrap.ResetApp();
		}

		private void ShowCreditsPage()
		{
			showCreditsSignal.Dispatch();
		}

		private void TermsPage()
		{
			// Wired to the view's FAQ button; the false argument is passed on to the terms page
			// signal.
			showTerms.Dispatch(false);
		}

		private void ClickLoginFb()
		{
			// Shows a full-screen preloader, stores 1 under settingsFB in PlayerPrefs and reloads
			// the main scene.
			loadPreloader.Dispatch("noText",PRELOADER_TYPE.WHOLE_SCREEN);
			PlayerPrefs.SetInt("settingsFB",1);
			Application.LoadLevel("main");
		}
	}
}
