/*
 * Sets up the minigame's Strange signal context. It registers signals as injectable singletons,
 * pairs each view type with its mediator so the mediator attaches when the view appears, and maps
 * StartSignal to GameStartCommand.
 */
using UnityEngine;
using strange.extensions.context.impl;
using strange.extensions.command.impl;

namespace zalsario{
	public class GameContext : SignalContext{
		
		public GameContext(MonoBehaviour contextView) : base (contextView)
		 {
		 }
		
		protected override void mapBindings()
		{
			// Base bindings go first so the signal and command machinery exists before the
			// bindings below.
			base.mapBindings();
			
			// Only the first context binds this signal as a cross-context singleton, so later
			// contexts share that one instance.
			if(firstContext == this){
				injectionBinder.Bind<MinigameFinalScoreSignal>().ToSingleton().CrossContext();
			}
		
			injectionBinder.Bind<OnRefreshSignal>().ToSingleton();
			injectionBinder.Bind<OnSendLetterSignal>().ToSingleton();
			injectionBinder.Bind<OnSendWordSignal>().ToSingleton();
			injectionBinder.Bind<OnSendScoreSignal>().ToSingleton();
			injectionBinder.Bind<OnSendMoodResultSignal>().ToSingleton();
			injectionBinder.Bind<EndMinigameTimerSignal>().ToSingleton();
			
			// Bind the views to their mediators
			mediationBinder.Bind<GameManagerView>().To<GameManagerMediator>();
			mediationBinder.Bind<CountdownView>().To<CountdownMediator>();
			mediationBinder.Bind<WordTextboxView>().To<WordTextboxMediator>();
			mediationBinder.Bind<ButtonView>().To<ButtonMediator>();
			mediationBinder.Bind<MinigameTimerView>().To<MinigameTimerMediator>();
			mediationBinder.Bind<MinigameScoreManagerView>().To<MinigameScoreManagerMediator>();
			
			commandBinder.Bind<StartSignal>().
				To<GameStartCommand>();
			
			
			
			
			
			
		}
	}
}
