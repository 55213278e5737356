using UnityEngine;

namespace zalsario
{
	/// <summary>
	/// Holds settings in memory only, apart from isLoreFinished, which lives in PlayerPrefs.
	/// </summary>
	public class GameSettingsModel : IGameSettingsModel
	{
		/// <summary>
		/// musicOn, effectsOn, isTutorialFinished and the remaining times are not set here and keep
		/// their defaults: false and 0.
		/// </summary>
		public GameSettingsModel()
		{
			bgmVolume = 1.0f;
			sfxVolume = 1.0f;
			isFeedingTutorialFinished = false;
			isRestingTutorialFinished = false;
			isPVPTutorialFinished = false;
			openShop = SHOP_ITEMS.NONE;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="GameSettingsModel"/> music on.
		/// </summary>
		/// <value><c>true</c> if music on; otherwise, <c>false</c>.</value>
		public bool musicOn {get; set;}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="GameSettingsModel"/> effects on.
		/// </summary>
		/// <value><c>true</c> if effects on; otherwise, <c>false</c>.</value>
		public bool effectsOn {get; set;}

		/// <summary>
		/// Gets or sets the active context.
		/// </summary>
		/// <value>The active context.</value>
		public string activeContext { get; set;}

		/// <summary>
		/// Gets or sets the previous context.
		/// </summary>
		/// <value>The previous context.</value>
		public string previousContext { get; set;}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="zalsario.IGameSettingsModel"/> is network loaded.
		/// </summary>
		/// <value><c>true</c> if is network loaded; otherwise, <c>false</c>.</value>
		public bool isNetworkLoaded { get; set;}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="zalsario.GameSettingsModel"/> is tutorial finished.
		/// </summary>
		/// <value><c>true</c> if is tutorial finished; otherwise, <c>false</c>.</value>
		public bool isTutorialFinished {get;set;}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="zalsario.GameSettingsModel"/> is lore finished.
		/// </summary>
		/// <value><c>true</c> if is lore finished; otherwise, <c>false</c>.</value>
		public bool isLoreFinished {
			get{
				// Read from PlayerPrefs on every access. A missing key returns an empty string and
				// so reads as false.
				string isLoreKey = PlayerPrefs.GetString("loreFinished");
				// Any casing of "false" reads as false, and any other non-empty text reads as
				// true.
				if(string.IsNullOrEmpty(isLoreKey) || isLoreKey.ToLower().Equals("false")){
					return false;
				}else{
					return true;
				}
			}
			set{
				// bool.ToString writes "True" or "False", which is why the getter compares
				// case-insensitively. Save writes the change to disk immediately.
				PlayerPrefs.SetString("loreFinished", value.ToString());
				PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="zalsario.GameSettingsModel"/> is MainMenu started.
		/// </summary>
		/// <value><c>true</c> if is MainMenu started; otherwise, <c>false</c>.</value>
		public bool isMainMenuStarted {get;set;}

		/// <summary>
		/// The remainingTime property. This is used to save-keep track of Fly-Off Remaining Time whenever the application is paused or has been disconnected.
		/// </summary>
		/// <value>The remaining fly off time.</value>
		public int remainingTime {get; set;}
		public int remainingPPTime {get; set;}
		public int remainingMaxAPTime {get; set;}

		/// <summary>
		/// Gets or sets whether the Feeding tutorial is finished
		/// </summary>
		/// <value><c>true</c> if this instance is feeding tutorial finished; otherwise, <c>false</c>.</value>
		public bool isFeedingTutorialFinished {get;set;}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is resting tutorial finished.
		/// </summary>
		/// <value><c>true</c> if this instance is resting tutorial finished; otherwise, <c>false</c>.</value>
		public bool isRestingTutorialFinished {get;set;}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is PVP tutorial finished.
		/// </summary>
		/// <value><c>true</c> if this instance is PVP tutorial finished; otherwise, <c>false</c>.</value>
		public bool isPVPTutorialFinished {get;set;}

		/// <summary>
		/// Gets or sets background music volume.
		/// </summary>
		/// <value>The background music volume.</value>
		public float bgmVolume {get;set;}

		/// <summary>
		/// Gets or sets the sfx volume.
		/// </summary>
		/// <value>The sfx volume.</value>
		public float sfxVolume{get;set;}

		/// <summary>
		/// Answer for next/posible Shop page to be shown once the player has activated guest login.
		/// </summary>
		/// <value>The open shop.</value>
		public SHOP_ITEMS openShop {get;set;}
	}
}
