/*
 * Plays a five-part lore sequence and shows its text. Animation events from the
 * LoreAnimationTriggers on animatedLore drive the parts. When a part starts, its text comes in,
 * under a typewriter effect unless one of the two alternate corporate settings tested in Awake is
 * active, and the click collider is turned on. A click fast-forwards the animator. When the part
 * at index 4 ends or is clicked, endLoreSignal is dispatched once; under the alternate settings
 * the sequence instead stops and replays its first state after two seconds. Handlers attached in
 * OnEnable are detached in OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;
namespace zalsario
{
	public class LoreViewNew : View
	{
		public List<GameObject> background;

		public Camera camera;
		public float margin;
		/// <summary>
		/// Starts at -1 so that OnEnable measures this value, and imagepixelwidth1, only on the
		/// first enable and then keeps the cached result.
		/// </summary>
		private float bgwidth = -1;
		private float imagepixelwidth1 = -1;
		private TypewriterEffect test;
		private float loreStopX;
		private float lastBGHalfWidth;
		public string[] animationSet;
		public Animator animatedLore;
		private LoreAnimationTriggers loreTrigger;
		public bool nextbutton = true;

		[SerializeField] private AudioSource audioSource;
		[SerializeField] private UILabel loreText;
		[SerializeField] private UITexture loreBG;
		[SerializeField] private string[] loreTexts;
		[SerializeField] private string[] loreTextsForTelnotix;
		[SerializeField] private Transform bgs;
		[SerializeField] private GameObject goTextBg;

		private int animTriggerHashFastForward;

		private int loreIdx;

		public Animator loreAnimator;

		/// <summary>
		/// Makes EndLore dispatch endLoreSignal only once, even when both a click and the
		/// end-of-part event reach it.
		/// </summary>
		private bool loreFinishedPlaying;

		private int loreResetAnimHash;

		internal Signal endLoreSignal = new Signal();


		/// <summary>
		/// The animator hashes are computed once here. The collider stays off until a part starts.
		/// Under the alternate settings the audio object is hidden and the text and its backing are
		/// shown.
		/// </summary>
		private void Awake()
		{
			animTriggerHashFastForward = Animator.StringToHash("b_fastforward");
			loreResetAnimHash = Animator.StringToHash("loreA");
			GetComponent<Collider>().enabled = false;
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX
			    || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				audioSource.gameObject.SetActive(false);
				loreText.gameObject.SetActive(true);
				goTextBg.SetActive(true);
			}
			base.Awake();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			loreTrigger.startLorePart -= OnStartLorePart;
			loreTrigger.endLorePart -= OnEndLorePart;
			StopCoroutine("DelayAndResetLore");
		}

		public void OnEnable()
		{
			if (bgwidth <= 0) {
				// Uses the NGUI absolute bounds of the first background, less margin. background
				// must hold at least five entries, because index 4 is read next.
				bgwidth = NGUIMath.CalculateAbsoluteWidgetBounds(background[0].transform).size.x - margin;
			}
			if (imagepixelwidth1 <= 0) {
				imagepixelwidth1 = background[4].GetComponent<UITexture>().width;
			}
			loreText.color = new Color(1, 1, 1, 1);
			// The handlers attached here are the ones removed in OnDestroy.
			loreTrigger = animatedLore.GetComponent<LoreAnimationTriggers>();
			loreTrigger.endLorePart += OnEndLorePart;
			loreTrigger.startLorePart += OnStartLorePart;
		}

		internal void OnUpdateGameSettings(IGameSettingsModel gameSettings)
		{
			// Under the alternate settings the audio stays as Awake left it. Otherwise the volume
			// follows the background music volume and the music toggle switches the audio object
			// on or off.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX
			    || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				return;
			}
			audioSource.volume = gameSettings.bgmVolume;
			if (gameSettings.musicOn) {
				if (audioSource != null) {
					audioSource.gameObject.SetActive(true);
				}
			} else {
				if (audioSource != null) {
					audioSource.gameObject.SetActive(false);
				}
			}
		}

		private void OnEndLorePart(int x)
		{
			// Turns the collider off between parts so that a click cannot fast-forward a
			// transition. loreIdx is the index saved by the last start event. For example, 4 + 1 =
			// 5 meets the limit, so the last part ends the lore.
			GetComponent<Collider>().enabled = false;
			if (loreIdx + 1 >= 5) {
				EndLore();
			}
		}

		private void OnStartLorePart(int x)
		{
			GetComponent<Collider>().enabled = true;

			// Removes any earlier effect so that only one is attached and it types this part's
			// text from the start.
			var typeWriter = loreText.gameObject.GetComponent<TypewriterEffect>();
			if (typeWriter != null) {
				Destroy(typeWriter);
			}

			loreIdx = x;
			if (Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX
			    && Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO) {
				test = loreText.gameObject.AddComponent<TypewriterEffect>();
			}
			string newLoreText;
			// x indexes the text arrays directly, so each array needs an entry for every part
			// index the animation raises.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				newLoreText = loreTextsForTelnotix[x];
			} else {
				newLoreText = loreTexts[x];
			}

			// The word substitution runs under every setting except the first alternate one.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				newLoreText = newLoreText.Replace("Animonsters", "Critters");
			} else {
				newLoreText = newLoreText.Replace("Animonsters", "Critters");
			}
			loreText.text = newLoreText;
		}

		public void ClickLore()
		{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX
			    || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				return;
			}
			// Disabling the collider blocks repeated clicks until the next part starts it again.
			GetComponent<Collider>().enabled = false;
			loreAnimator.SetTrigger(animTriggerHashFastForward);
			if (loreIdx + 1 >= 5) {
				EndLore();
			}
		}

		private void EndLore()
		{
			// Under the alternate settings the lore loops instead of signalling its end.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX
			    || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				animatedLore.StopPlayback();
				StartCoroutine("DelayAndResetLore");
				return;
			}
			GetComponent<Collider>().enabled = false;
			if (!loreFinishedPlaying) {
				loreFinishedPlaying = true;
				endLoreSignal.Dispatch();
			}
		}

		/// <summary>
		/// Started by name, so the StopCoroutine call by the same name in OnDestroy can cancel it.
		/// After two seconds it replays the "loreA" state.
		/// </summary>
		IEnumerator DelayAndResetLore()
		{
			yield return new WaitForSeconds(2.0f);
			animatedLore.Play(loreResetAnimHash);
		}

		public void DestroyLore()
		{
			// Destroying the object runs OnDestroy, which detaches the trigger handlers.
			Destroy(gameObject);
		}
	}
}
