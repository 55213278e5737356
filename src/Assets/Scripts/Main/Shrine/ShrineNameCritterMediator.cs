/*
 * Drives the naming screen shown after a critter is bought. On purchase it fills and shows the
 * view, then either starts the tutorial intro or has the assistant announce the critter. When the
 * view reports a finished name, it advances the tutorial step where needed and dispatches either
 * the finished signal or the intro signal. It hides the common UI while the critter profile window
 * loads and restores both the common UI and this view when a window closes. Each view enable
 * subscribes to the assistant's hide event, so the name form opens after the assistant dialogue
 * closes, but only once the tutorial is finished.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class ShrineNameCritterMediator : Mediator 
	{
		#region injects
		[Inject]
		public ShrineNameCritterView view { get; set; }

		[Inject]
		public CritterBoughtSignal critterBoughtSignal { get; set; }

		[Inject]
		public ShrineCritterNameFinishedSignal shrineCritterNameFinishedSignal { get; set; }

		[Inject]
		public LoadedCritterProfileWindowSignal loadedCritterProfileWindowSignal { get; set; }

		[Inject]
		public ShowCommonUISignal showCommonUISignal { get; set; }

		[Inject]
		public HideCommonUISignal hideCommonUISignal { get; set; }

		[Inject]
		public ShowAssistantSignal showAssistant { get; set; }

		[Inject]
		public HideAssistantSignal hideAssistant { get; set; }

		[Inject]
		public IAssistant assistant { get; set; }

		[Inject]
		public IPlayer player { get; set; }

		[Inject]
		public IGameSettingsModel gameSettings { get;set; }

		[Inject]
		public ITutorial tutorial { get;set; }
		
		[Inject]
		public StartIntroSignal startIntro { get;set; }

		[Inject]
		public EnterSceneTransitionSignal enterSceneTransitionSignal { get;set; }
		
		[Inject]
		public EnterABSceneTransitionSignal enterABSceneTransitionSignal { get;set; }
		
		[Inject]
		public ShowNameThatCritterFormSignal showNameThatCritterFormSignal {get;set;}
		
		[Inject("Networking")]
		public INetworking networking { get; set; }
		
		[Inject]
		public OpenWindowSignal openWindow { get;set; }
		#endregion

		string newCritterName;

		public override void OnRegister ()
		{
			// Moves the critter parent onto the battlecritterleft layer, looked up by name at run
			// time.
			view.critterParent.gameObject.layer = LayerMask.NameToLayer("battlecritterleft");
			
			critterBoughtSignal.AddListener (OnCritterBought);
			view.finishCritterName.AddListener(OnFinishChangeName);
			loadedCritterProfileWindowSignal.AddListener(OnLoadedCritterProfileWindow);
			openWindow.AddListener(OnCritterProfileWindowCloseOpenCheck);
			view.onEnableView.AddListener(OnEnableView);
			showNameThatCritterFormSignal.AddListener(ShowNameCritterForm);
			
			// The view starts hidden; only OnCritterBought and a window close show it.
			view.Hide();
		}

		/// <summary>
		/// Removes the six listeners added in OnRegister, so a removed mediator gets no further
		/// signals.
		/// </summary>
		public override void OnRemove ()
		{
			critterBoughtSignal.RemoveListener (OnCritterBought);
			view.finishCritterName.RemoveListener(OnFinishChangeName);
			loadedCritterProfileWindowSignal.RemoveListener(OnLoadedCritterProfileWindow);
			openWindow.RemoveListener(OnCritterProfileWindowCloseOpenCheck);
			showNameThatCritterFormSignal.RemoveListener(ShowNameCritterForm);
			view.onEnableView.RemoveListener(OnEnableView);
		}

		private void OnCritterBought(ICritter critter)
		{
			int startValue = 0;
		
			view.Init(critter);
			view.Show();
			
			// Both conditions need an unfinished tutorial. The intro runs at either shrine
			// tutorial step; in every other case the assistant names the bought critter in upper
			// case.
			if(!gameSettings.isTutorialFinished && tutorial.tutorialStatus == TUTORIAL_STATUS.SHRINE2  || !gameSettings.isTutorialFinished && tutorial.tutorialStatus == TUTORIAL_STATUS.REPEAT_SHRINE2 )
			{
				startIntro.Dispatch();
			}
			else
			{
				showAssistant.Dispatch("You got a " + critter.name.ToUpper() + "!",
					DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.LEFT, ASSISTANT_NPC.AVA);
			}
		}
		
		/// <summary>
		/// Stores the name, then branches on the tutorial step. At SHRINE_FIN_NAME_CRITTER the step
		/// moves to SHRINE_FIN, and the intro starts either after the assistant's comment hides or
		/// at once, depending on the tutorial style; the second check then dispatches the finished
		/// signal. At REPEAT_SHRINE2 the finished signal is dispatched, then the step becomes
		/// SHRINE_FIN2 and the intro starts. In all other cases only the finished signal is
		/// dispatched.
		/// </summary>
		private void OnFinishChangeName(string newCritterName)
		{
			this.newCritterName = newCritterName;
			
			if(!gameSettings.isTutorialFinished && tutorial.tutorialStatus == TUTORIAL_STATUS.SHRINE_FIN_NAME_CRITTER)
			{
				tutorial.tutorialStatus = TUTORIAL_STATUS.SHRINE_FIN;
				if(Tutorial.TutorialStyleMain == TUTORIAL_STYLE_MAIN.MAIN_DEFAULT)
				{
					// Subscribed before the dialogue is shown, and OnShrineFinNameCritter removes
					// itself, so the intro starts once per hide.
					assistant.HideEvent += OnShrineFinNameCritter;
					showAssistant.Dispatch(newCritterName + " is a cute name for your Herp.",
						DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				}
				else if(Tutorial.TutorialStyleMain == TUTORIAL_STYLE_MAIN.MAIN_STYLE_1)
				{
					OnShrineFinNameCritter();
				}
			}
			else if(!gameSettings.isTutorialFinished && tutorial.tutorialStatus == TUTORIAL_STATUS.REPEAT_SHRINE2)
			{
				shrineCritterNameFinishedSignal.Dispatch();
			}
			
			if(!gameSettings.isTutorialFinished && tutorial.tutorialStatus == TUTORIAL_STATUS.REPEAT_SHRINE2)
			{
				tutorial.tutorialStatus = TUTORIAL_STATUS.SHRINE_FIN2;
				startIntro.Dispatch();
			}
			else
			{
				shrineCritterNameFinishedSignal.Dispatch();
			}
		}

		private void OnShrineFinNameCritter()
		{
			assistant.HideEvent -= OnShrineFinNameCritter;
			startIntro.Dispatch();
		}
		
		private void OnLoadedCritterProfileWindow(ICritter critter, string caller)
		{			
			hideCommonUISignal.Dispatch();
		}
		
		/// <summary>
		/// Runs for every window open or close. Any close, not only the profile window's, brings
		/// back the common UI and this view.
		/// </summary>
		private void OnCritterProfileWindowCloseOpenCheck(bool isOpened)
		{
			if(!isOpened)
			{
				showCommonUISignal.Dispatch();
				view.Show();
			}
		}
		
		/// <summary>
		/// OnEnableView subscribes this on each show, and it removes itself on its first call, so
		/// each show opens the form at most once.
		/// </summary>
		private void OnHideAssistant()
		{
			assistant.HideEvent -= OnHideAssistant;
			if(gameSettings.isTutorialFinished)
			{
				hideAssistant.Dispatch();
				view.ShowNameThatCritterForm();
			}
		}
		
		private void ShowNameCritterForm()
		{
			view.ShowNameThatCritterForm();
		}
		
		private void OnEnableView()
		{
			assistant.HideEvent += OnHideAssistant;
		}
	}
}
