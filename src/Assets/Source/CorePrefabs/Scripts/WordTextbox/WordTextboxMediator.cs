/*
 * Relays between the word textbox view and the context signals. Incoming words and letters go to
 * the view. The view's refresh results, scores and mood results are sent on as OnRefreshSignal,
 * OnSendScoreSignal and OnSendMoodResultSignal. Each correctness result from the view spawns the
 * right or wrong effect and plays the matching sound. The end-of-timer signal hides the word's
 * letters.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class WordTextboxMediator : Mediator {
		[Inject] 
		public WordTextboxView view {get; set;}

		[Inject] 
		public OnRefreshSignal refreshsignal {get ;set;}

		[Inject] 
		public OnSendLetterSignal sendlettersignal {get ;set;}

		[Inject]
		public OnSendWordSignal sendwordsignal {get; set;}

		[Inject]
		public OnSendScoreSignal scoresignal {get; set;}

		[Inject]
		public OnSendMoodResultSignal moodresultsignal {get; set;}

		[Inject]
		public EndMinigameTimerSignal endminigame{ get; set; }

		[Inject]
		public SoundEffectSignal soundEffect { get; set; }

		public WordTextboxMediator () 
		{
		}

		public override void OnRegister ()
		{ 
			endminigame.AddListener(DisableGivenWord);
			sendwordsignal.AddListener(OnRecieveWord);
			sendlettersignal.AddListener(OnRecieveGameLetter);
			view.refreshTextboxSignal.AddListener(OnRefresh);
			view.sendscoresignal.AddListener(OnSendScore);
			view.MoodResultSignal.AddListener(OnSendMoodResult);

			view.isCorrectLettter.AddListener(PlaySfx);
		}

		public override void OnRemove()
		{
			endminigame.RemoveListener(DisableGivenWord);
			sendwordsignal.RemoveListener(OnRecieveWord);
			sendlettersignal.RemoveListener(OnRecieveGameLetter);
			view.refreshTextboxSignal.RemoveListener(OnRefresh);
			view.sendscoresignal.RemoveListener(OnSendScore);
			view.MoodResultSignal.RemoveListener(OnSendMoodResult);

			view.isCorrectLettter.RemoveListener(PlaySfx);
		}

		/// <summary>
		/// The effect is placed using the button stored by the view's most recent ReceiveLetter,
		/// which dispatched this result.
		/// </summary>
		private void PlaySfx(bool val) {
			if (val) {
				view.InstantiateGFX(true);
				soundEffect.Dispatch(SOUND_TYPES.MINIGAME_INT_RIGHT);
			} else {
				view.InstantiateGFX(false);
				soundEffect.Dispatch(SOUND_TYPES.MINIGAME_INT_WRONG);
			}
		}

		private void DisableGivenWord() {
			view.DisablegivenWord();
		}

		private void OnSendMoodResult(string moodresult)
		{
			moodresultsignal.Dispatch(moodresult);
		}

		private void OnRefresh(string refreshResult){
			refreshsignal.Dispatch(refreshResult);
		}

		private void OnRecieveWord(string word){
			view.RecieveWord(word);
		}


		private void OnRecieveGameLetter(string gameletter, GameObject go){
			// ReceiveLetter waits 0.2 s after a completed word, so it runs as a coroutine hosted
			// by this mediator.
			StartCoroutine(view.ReceiveLetter(gameletter, go));
		}
		private void OnSendScore(int sendscore){
			scoresignal.Dispatch(sendscore);
		}



	}
}
