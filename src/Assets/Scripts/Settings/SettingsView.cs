/*
 * Fills the audio switch and the two volume sliders from the game settings model and forwards
 * button presses as signals to the mediator. Volume slider changes are written straight into the
 * model and followed by an update request. The audio switch reports on or off only when its state
 * actually changes. Guests see the login button instead of logout.
 */
using UnityEngine;


using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;


namespace zalsario
{
	public class SettingsView : View 
	{
		/// <summary>
		/// Last reported switch state, 0 for on and 1 for off, matching the slider values set in
		/// init.
		/// </summary>
		private int audioCurrentValue;
		
		#region injects
		[Inject]
		public IGameSettingsModel gameSettingsModel { get; set; }
		#endregion
	
		[SerializeField]
		private UISlider audioSwitch;
		
		[SerializeField]
		private UISlider bgmSlider;
		
		[SerializeField]
		private UISlider sfxSlider;

		[SerializeField]
		private GameObject fbLogin;
		[SerializeField]
		private GameObject logoutBtn;

		internal Signal<bool> clickAudio = new Signal<bool>();
		internal Signal clickExitGame = new Signal();
		internal Signal clickLogout = new Signal();
		internal Signal clickFaq = new Signal();
		internal Signal clickClose = new Signal();
		internal Signal clickFb = new Signal();
		internal Signal updateGameSettings = new Signal();

		internal void init ()
		{
			//for now we won't allow guests to logout
			if(PlayerPrefs.GetInt("isGuest") == 1)
			{
				logoutBtn.SetActive(false);
				fbLogin.SetActive(true);
			}
			
			bgmSlider.value = gameSettingsModel.bgmVolume;
			sfxSlider.value = gameSettingsModel.sfxVolume;
			
			if(gameSettingsModel.musicOn)
			{
				// The switch is inverted: 0 means audio on and 1 means off.
				audioSwitch.value = 0f;
				audioCurrentValue = 0;
			}
			else
			{
				audioSwitch.value = 1f;
				audioCurrentValue = 1;
			}
		}
		
		public void MusicOnOff()
		{
			// Adding or subtracting 1 snaps the switch to whichever end it is nearer. The checks
			// below dispatch only if that end differs from audioCurrentValue, so tapping the same
			// side again sends nothing.
			if(audioSwitch.value > 0.5f)
			{
				audioSwitch.value += 1;
			}
			else
			{
				audioSwitch.value -= 1;
			}

			if(audioSwitch.value == 1f && audioCurrentValue != 1)
			{
				audioCurrentValue = 1;
				clickAudio.Dispatch(false);
			}
			
			if(audioSwitch.value == 0f && audioCurrentValue != 0)
			{
				audioCurrentValue = 0;
				clickAudio.Dispatch(true);
			}
		}

		public void OnBGMSliderChange()
		{
			// The model is updated before the signal, so the update reads the new volume.
			gameSettingsModel.bgmVolume = bgmSlider.value;
			updateGameSettings.Dispatch();
		}

		public void OnSFXSliderChange()
		{
			gameSettingsModel.sfxVolume = sfxSlider.value;
			updateGameSettings.Dispatch();
		}

		public void ClickExitGame()
		{
			clickExitGame.Dispatch();
		}
		
		public void ClickFAQ()
		{
			clickFaq.Dispatch();
		}
		
		public void ClickClose()
		{
			clickClose.Dispatch();
		}
		
		public void ClickLogout()
		{
			clickLogout.Dispatch();
		}

		internal void Disable()
		{
			Utilities.DisableAllColliders(transform);
		}
		
		internal void Enable()
		{	
			Utilities.EnableAllColliders(transform);
			Utilities.SetAllNGUIButtonsState(transform,
				UIButtonColor.State.Normal, true);
		}

		public void SettingsFBLogIn()
		{
			clickFb.Dispatch();
		}
	}
}
