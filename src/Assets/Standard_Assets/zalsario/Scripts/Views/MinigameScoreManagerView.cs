/*
 * Moves a UIProgressBar to follow minigame scores and turns the bar's level into ok, good and
 * great feedback. The mediator calls InitializeScoreBarValue to set the starting level for the
 * score type and re-arm the band flags. It then calls OnScoreValueReceive for each score: dodging
 * and lifting ease the bar through iTween, while jogging and reading set it at once. Update calls
 * TweenScoreResult every frame so band highlights follow the bar during tweens, and it adjusts the
 * thumb near the ends.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	/// <summary>
	/// This script is attached on UIProgressBar foreground/background game object
	/// </summary>
	public class MinigameScoreManagerView : View
	{
		#region Injections
		[Inject]
		public SyncScoreBarToMinigameScoreSignal scoreSyncSignal {get;set;}
		#endregion
		
		#region Private Variables
		/// <summary>
		/// -1 marks these as unset; InitializeScoreBarValue copies the minigame's values whenever
		/// these are zero or below.
		/// </summary>
		float okValMin = -1;
		float goodValMin = -1;
		
		private UIProgressBar scoreBar;
		
		private string minigameType;
		
		private float prevScoreBarVal;
		private float newScoreBarVal;
		
		bool playOnceGreat = true;
		bool playOnceGood = true;
		bool playOnceOk = true;
		
		#region Minigame References
		public TweenAlpha tweenAlphaGreat;
		public TweenAlpha tweenAlphaGood;
		public TweenAlpha tweenAlphaOk;
		
		public GameObject highlightGreat;
		public GameObject highlightGood;
		public GameObject highlightOk;
		
		public GameObject[] animatedTextGfx;
		
		public GameObject scoreBarThumb;
		#endregion
		
		MINIGAME_SCORE_TYPE minigameScoreType;
		IMinigame mg;
		
		private bool callOnce;
		#endregion
		
		/// <summary>
		/// This is set by the mediator
		/// Sanitizes the minigame score type received, that the minigame doesnt load any wrong progress bar values
		/// </summary>
		internal void InitializeScoreBarValue(IMinigame minigame)
		{
			if(goodValMin <= 0)
			{
				goodValMin = minigame.goodValMin;
			}
			
			if(okValMin <= 0)
			{
				okValMin = minigame.okValMin;
			}
			
			scoreBar = this.gameObject.GetComponent<UIProgressBar>();
			
			// The stored type is kept after the first call, but the switch below reads the
			// minigame's current type.
			if(minigameScoreType == MINIGAME_SCORE_TYPE.NONE)
			{
				minigameScoreType = minigame.minigameScoreType;
			}
			
			switch(minigame.minigameScoreType)
			{
			// Dodging starts full and drains, so the first result sent is GREAT; the other three
			// types start empty and send OK.
			case MINIGAME_SCORE_TYPE.DODGING:
				scoreBar.value = 1f;
				prevScoreBarVal = scoreBar.value;
				
				playOnceGreat = true;
				playOnceGood = true;
				playOnceOk = true;
				scoreSyncSignal.Dispatch(MINIGAME_RESULT.GREAT);
				break;
				
			case MINIGAME_SCORE_TYPE.JOGGING:
				// Jogging and reading never tween, so they do not set prevScoreBarVal.
				scoreBar.value = 0f;
				
				playOnceGreat = true;
				playOnceGood = true;
				playOnceOk = true;
				scoreSyncSignal.Dispatch(MINIGAME_RESULT.OK);
				break;
				
			case MINIGAME_SCORE_TYPE.LIFTING:
				scoreBar.value = 0f;
				prevScoreBarVal = scoreBar.value;
				
				playOnceGreat = true;
				playOnceGood = true;
				playOnceOk = true;
				scoreSyncSignal.Dispatch(MINIGAME_RESULT.OK);
				break;
				
			case MINIGAME_SCORE_TYPE.READING:
				scoreBar.value = 0f;
				
				playOnceGreat = true;
				playOnceGood = true;
				playOnceOk = true;
				scoreSyncSignal.Dispatch(MINIGAME_RESULT.OK);
				break;
			}
		}
		
		/// <summary>
		/// This handles the modification of the score value received
		/// </summary>
		internal void OnScoreValueReceive(IMinigame minigame, float scoreVal, float scoreValNotDecimal)
		{
			// Stored so that TweenScoreResult, which Update calls with no arguments, can read the
			// score type.
			mg = minigame;
			switch(minigame.minigameScoreType)
			{
			case MINIGAME_SCORE_TYPE.DODGING:
				TweenScoreResult();
				// Dodging subtracts from the bar's current value: at 0.8 with scoreVal 0.1, the
				// target is 0.7, eased over 0.25 s starting from prevScoreBarVal.
				newScoreBarVal = scoreBar.value - scoreVal;
				iTween.ValueTo(this.gameObject, iTween.Hash("from", prevScoreBarVal, "to", newScoreBarVal, "time", 0.25f, "onupdate", "OnFinishITween", "onupdateparams", newScoreBarVal));
				break;
			case MINIGAME_SCORE_TYPE.JOGGING:
				// Jogging takes scoreVal as the absolute bar value, while reading adds it to the
				// current value.
				scoreBar.value = scoreVal;
				TweenScoreResult();
				break;
				
			case MINIGAME_SCORE_TYPE.LIFTING:
				TweenScoreResult();
				newScoreBarVal = scoreBar.value + scoreVal;
				iTween.ValueTo(this.gameObject, iTween.Hash("from", prevScoreBarVal, "to", newScoreBarVal, "time", 0.25f, "onupdate", "OnFinishITween", "onupdateparams", newScoreBarVal));
				break;
				
			case MINIGAME_SCORE_TYPE.READING:
				scoreBar.value += scoreVal;
				TweenScoreResult();
				break;
			}
		}
		
		private void Update()
		{
			TweenScoreResult();
			
			if(scoreBarThumb != null)
			{
				ProgressBarHighlight();
			}
		}
		
		/// <summary>
		/// Called by iTween on tween updates; saving prevScoreBarVal makes the next tween start
		/// where this one stopped.
		/// </summary>
		public void OnFinishITween(float newScoreBarVal)
		{
			scoreBar.value = newScoreBarVal;
			prevScoreBarVal = newScoreBarVal;
		}
		
		/// <summary>
		/// The checks run in order, and later ones can show the thumb again. At exactly 0 or 1 it
		/// stays hidden. At 0.05 the second check shows it and starts its alpha pulse. At 0.5 the
		/// third check shows it in opaque white.
		/// </summary>
		private void ProgressBarHighlight()
		{
			if(scoreBar.value == 1 || scoreBar.value == 0)
			{
				scoreBarThumb.SetActive(false);
			}
			if(scoreBar.value <= 0.1f && scoreBar.value != 0)
			{
				scoreBarThumb.SetActive(true);
				scoreBarThumb.GetComponent<TweenAlpha>().enabled = true;
			}
			
			if(scoreBar.value >= 0.95f && scoreBar.value != 1)
			{
				scoreBarThumb.SetActive(true);
				scoreBarThumb.GetComponent<TweenAlpha>().enabled = true;
			}
			
			if(scoreBar.value > 0.1f && scoreBar.value != 1)
			{
				scoreBarThumb.SetActive(true);
				scoreBarThumb.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
			}
			if(scoreBar.value < 0.95f && scoreBar.value != 0)
			{
				scoreBarThumb.SetActive(true);
			}
		}
		
		private void TweenScoreResult()
		{
			// Update calls this before any score arrives, while mg is still null.
			if(mg == null)
			{
				return;
			}
			
			// Bands: 0.77 and up is great, 0.5 up to 0.77 is good, and 0 up to 0.5 is ok. Once a
			// band's flag is cleared, only InitializeScoreBarValue re-arms it. Leaving a band
			// hides its highlight and rewinds its tween but leaves the flag as it is.
			if(scoreBar.value >= 0.77f)
			{
				if(playOnceGreat == true)
				{
					highlightGreat.SetActive(true);
					tweenAlphaGreat.ResetToBeginning();
					tweenAlphaGreat.PlayForward();
					
					// Dodging gets no great text or result here and keeps playOnceGreat set.
					if (mg.minigameScoreType != MINIGAME_SCORE_TYPE.DODGING)
					{
						animatedTextGfx[2].gameObject.SetActive(true);
						animatedTextGfx[2].transform.GetChild (0).GetComponent<Animator> ().StopPlayback ();
						animatedTextGfx[2].transform.GetChild (0).GetComponent<Animator> ().Play ("great_anim");
						scoreSyncSignal.Dispatch (MINIGAME_RESULT.GREAT);
						playOnceGreat = false;
					}
				}
			}
			else
			{
				tweenAlphaGreat.ResetToBeginning();
				highlightGreat.SetActive(false);
				
				if(scoreBar.value >= 0.5f)
				{
					if(playOnceGood == true)
					{
						highlightGood.SetActive(true);
						tweenAlphaGood.ResetToBeginning();
						tweenAlphaGood.PlayForward();
						playOnceGood = false;
						
						animatedTextGfx[1].gameObject.SetActive(true);
						animatedTextGfx[1].transform.GetChild (0).GetComponent<Animator> ().StopPlayback ();
						animatedTextGfx[1].transform.GetChild (0).GetComponent<Animator> ().Play ("good_anim");
						scoreSyncSignal.Dispatch(MINIGAME_RESULT.GOOD);
					}
				}
				else
				{
					tweenAlphaGood.ResetToBeginning();
					highlightGood.SetActive(false);

					if(scoreBar.value >= 0f)
					{
						if(playOnceOk == true)
						{
							highlightOk.SetActive(true);
							tweenAlphaOk.ResetToBeginning();
							tweenAlphaOk.PlayForward();
							playOnceOk = false;

							// Only dodging shows the ok text and sends OK from here; the other
							// types already sent OK at initialization.
							if (mg.minigameScoreType == MINIGAME_SCORE_TYPE.DODGING)
							{
								animatedTextGfx[0].gameObject.SetActive(true);
								animatedTextGfx[0].transform.GetChild (0).GetComponent<Animator> ().StopPlayback ();
								animatedTextGfx[0].transform.GetChild (0).GetComponent<Animator> ().Play ("ok_anim");
								scoreSyncSignal.Dispatch (MINIGAME_RESULT.OK);
							}
						}
					}
					else
					{
						tweenAlphaOk.ResetToBeginning();
						highlightOk.SetActive(false);
					}
				}
			}
		}
	}
}
