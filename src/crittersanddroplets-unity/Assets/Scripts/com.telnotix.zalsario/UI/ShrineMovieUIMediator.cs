/*
 * Connects the shrine's critter-extraction signals to the movie view by passing each signal it
 * hears on to one view method. Listeners are added in OnRegister and removed in OnRemove, and the
 * view is initialised only after the listeners are in place. A token extraction first stops any
 * drag animation and then starts the reveal for that token's rarity. The finished signal carries
 * the new critter type to the view, and the end of naming re-enables the movie animation.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class ShrineMovieUIMediator : Mediator
	{
		public ShrineMovieUIMediator ()
		{
		}
		
		[Inject]
		public ShrineMovieUIView view { get; set; }
		
		[Inject]
		public IPlayer player{ get; set; }
		
		[Inject]
		public ShowAssistantSignal showAssistantSignal { get; set; }
		
		[Inject]
		public ShowYesNoAssistantSignal showYesNoAssistant { get; set; }
		
		[Inject]
		public HideAssistantSignal hideAssistant { get; set; }
		
		[Inject]
		public IAssistant assistant { get; set; }
		
		[Inject]
		public EnterSceneTransitionSignal enterSceneTransition { get; set; }
		
		[Inject]
		public IGameSettingsModel gameSettings { get; set; }
		
		[Inject]
		public UpdateGameSettingsSignal updateGameSettings { get; set; }

		[Inject]
		public BackButtonCommonSignal commonUIBackButtonClick { get; set; }
		
		[Inject]
		public HighlightButtonSignal highlightButton { get; set; }
	
		[Inject]
		public OpenWindowSignal openWindow { get; set; }
		
		[Inject]
		public PlayerDataUpdatedSignal playerUpdated { get; set; }
		
		[Inject]
		public ShowAssistantSignal showAssistant { get; set; }
		
		[Inject("Networking")]
		public INetworking networking { get; set; }
		
		[Inject]
		public ExtractCritterFromTokenSignal extractCritterFromTokenSignal { get; set; }
		
		[Inject]
		public ExtractCritterFromTokenFinishedSignal extractCritterFromTokenFinishedSignal { get; set; }
		
		[Inject]
		public ShrineCritterNameFinishedSignal shrineCritterNameFinishedSignal { get; set; }
		
		[Inject]
		public StopDragAnimationSignal stopDragAnimation { get; set; }
		
		public override void OnRegister ()
		{
			extractCritterFromTokenSignal.AddListener(OnStartAnimation);
			extractCritterFromTokenFinishedSignal.AddListener(OnFinishAnimation);
			shrineCritterNameFinishedSignal.AddListener(OnFinishNamingCritter);
			view.init();
		}
		
		public override void OnRemove()
		{
            // Removes exactly the three handlers added in OnRegister. A handler added there
            // without a matching removal here would stay attached to its signal after this
            // mediator is gone.
            extractCritterFromTokenSignal.RemoveListener(OnStartAnimation);
            extractCritterFromTokenFinishedSignal.RemoveListener(OnFinishAnimation);
			shrineCritterNameFinishedSignal.RemoveListener(OnFinishNamingCritter);
		}
		
		private void OnStartAnimation(int tokenRarity) {
			stopDragAnimation.Dispatch();
			view.StartGetCritterAnimation(tokenRarity);
		}
		
		private void OnFinishAnimation(string newCritterType) {
			view.FinishGetCritterAnimation(newCritterType);
		}
		
		private void OnFinishNamingCritter() {
			view.EnableMovieAnimation();
		}
	}
}
