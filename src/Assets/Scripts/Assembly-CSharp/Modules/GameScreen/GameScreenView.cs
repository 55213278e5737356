/*
 * Runs the title screen. Init picks the background texture from the corporate setting, turns the
 * music object on or off from the settings, and can cache an interstitial ad. Taps reach
 * OnTouchScreen, which dispatches touchScreenSignal while isTouched is false. HideTouchLabel and
 * ShowTouchLabel flip isTouched, and HideSplashScreen and ShowSplashScreen call them while they
 * hide or show the background and build label. The login-button methods and SetTrainerName drive
 * the greeting label and raise loginDiffUserSignal for listeners.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using System.Collections;
using UnityEngine;

namespace zalsario
{
	public class GameScreenView : View
	{
		[SerializeField]
		private GameObject touchLbl;

		/// <summary>
		/// Gates OnTouchScreen: while true, taps dispatch nothing. In this class only
		/// HideTouchLabel sets it and only ShowTouchLabel clears it.
		/// </summary>
		[SerializeField]
		private bool isTouched;

		internal Signal touchScreenSignal = new Signal();

		internal Signal showRewardManager = new Signal();

		public UILabel loggedInUserLabel;

		public UIButton loginDiffUserBtn;

		internal Signal loginDiffUserSignal = new Signal();

		[SerializeField]
		internal UILabel buildVersion;

		public bool forceDailyRewardToShow;

		public bool forceInGameAds;

		public ADS_TYPE ads_mode = ADS_TYPE.SHOW_4_ADS;

		[SerializeField]
		private GameObject loreGO;

		[SerializeField]
		private GameObject cover;

		[SerializeField]
		public AudioSource bgSource;

		/// <summary>
		/// Static, so the texture chosen by Init is shared across every instance of this view.
		/// </summary>
		private static Texture2D bgTex;

		public UITexture bg;

		public Texture2D bgZalsaRio;

		public Texture2D bgCreatureCamp;

		public Texture2D bgAnimonsters;

		private void Start()
		{
			base.Start();
			// Under two corporate settings with asset bundles in use, the splash is hidden at
			// start, which also sets isTouched so taps are ignored.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				if (AssetBundleManager.useAssetBundles)
				{
					this.HideSplashScreen();
				}
			}
		}

		public static IEnumerator LoadBG(IAssetBundleManager assetBundleManager)
		{
			yield return null;
		}

		/// <summary>
		/// Uses one texture for two settings, a second for a third setting, and the default for the
		/// rest. A null texture leaves bg showing whatever it already had.
		/// </summary>
		internal void Init(IGameSettingsModel gameSettings)
		{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				bgTex = bgCreatureCamp;
			}
			else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				bgTex = bgAnimonsters;
			}
			else
			{
				bgTex = bgZalsaRio;
			}
			if (bgTex != null)
			{
				bg.mainTexture = bgTex;
			}
			// Music plays only while its AudioSource object is active, so this mirrors musicOn.
			if (gameSettings.musicOn)
			{
				bgSource.gameObject.SetActive(true);
			}
			else
			{
				bgSource.gameObject.SetActive(false);
			}
            // Under this one setting, an interstitial is requested for caching ahead of use.
            if(Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {
                ChartBoostAppManager.Instance.CacheInterstitial();
            }

		}

		public void OnTouchScreen()
		{
            // While an ad impression is visible under this setting, taps are ignored so they don't
            // count as screen touches.
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO && ChartboostSDK.Chartboost.isImpressionVisible())
            {
                return;
            }
			if (!isTouched)
			{
				// isTouched is not set here, so a second tap before HideTouchLabel runs dispatches
				// again.
				this.touchScreenSignal.Dispatch();
				NGUITools.SetActive(touchLbl, false);
			}
		}

		public void HideCover()
		{
			UISprite component = cover.GetComponent<UISprite>();
			component.alpha = 0f;
		}

		public void HideTouchLabel()
		{
			isTouched = true;
			NGUITools.SetActive(touchLbl, false);
		}

		public void HideSplashScreen()
		{
			NGUITools.SetActive(bg.gameObject, false);
			NGUITools.SetActive(buildVersion.gameObject, false);
			HideTouchLabel();
		}

		public void ShowSplashScreen()
		{
			NGUITools.SetActive(bg.gameObject, true);
			NGUITools.SetActive(buildVersion.gameObject, true);
			ShowTouchLabel();
		}

		public void ShowTouchLabel()
		{
			isTouched = false;
			NGUITools.SetActive(touchLbl, true);
		}

		public void OnLoginDiffUserBtn()
		{
			this.loginDiffUserSignal.Dispatch();
		}

		internal void DisableLoginDiffUSerBtn()
		{
			NGUITools.SetActive(loggedInUserLabel.gameObject, false);
			NGUITools.SetActive(loginDiffUserBtn.gameObject, false);
		}

		internal void EnableLoginDiffUSerBtn()
		{
			NGUITools.SetActive(loggedInUserLabel.gameObject, true);
			NGUITools.SetActive(loginDiffUserBtn.gameObject, true);
		}

		/// <summary>
		/// For trainerName "Ash", isNewPlayer false gives "Welcome back Ash!" and true gives
		/// "Welcome Ash!".
		/// </summary>
		internal void SetTrainerName(string trainerName, bool isNewPlayer)
		{
			if (!isNewPlayer)
			{
				loggedInUserLabel.text = "Welcome back " + trainerName + "!";
			}
			else
			{
				loggedInUserLabel.text = "Welcome " + trainerName + "!";
			}
		}
	}
}
