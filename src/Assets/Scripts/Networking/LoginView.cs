/*
 * Login screen view. Its buttons raise loginAsGuestSignal, loginAsFBUserSignal or loginFBSignal
 * for the mediator; guests first confirm a yes/no dialog sent through networkingMessageSignal. It
 * records the chosen mode in PlayerPrefs ("isGuest" 1 for guest, 2 for Facebook) and clears the
 * stored session before a Facebook login. It also opens the username window for new users.
 */
using UnityEngine;

namespace zalsario
{
	public class LoginView : strange.extensions.mediation.impl.View
	{
		[Inject
		 	("Networking")]
		public INetworking networking{ get; set; }

		[Inject]
		public NetworkingMessageSignal networkingMessageSignal{get;set;}

		public GameObject fbLoginButton;
		public GameObject guestLoginButton;
		public GameObject createNewUserButton;

		internal strange.extensions.signal.impl.Signal loginAsGuestSignal = new strange.extensions.signal.impl.Signal();
		internal strange.extensions.signal.impl.Signal loginAsFBUserSignal = new strange.extensions.signal.impl.Signal();
		internal strange.extensions.signal.impl.Signal loginFBSignal = new strange.extensions.signal.impl.Signal();


		internal void init()
		{
			// Both login buttons start hidden; the mediator shows them again on cancellation or on
			// error codes 10 and 12.
			HideFBLoginButton();
			// A stored settingsFB of 1 triggers one automatic Facebook login; rewriting it to 2
			// stops that from repeating on the next init.
			if(PlayerPrefs.GetInt("settingsFB")==1)
			{
				OnClickLoginFBUser();
				PlayerPrefs.SetInt("settingsFB",2);
			}
		}

		public void OnClickLoginGuest()
		{
			networkingMessageSignal.Dispatch("You will log in using a guest account. Some features will be disabled and your progress will not be saved online. Proceed?", NETWORKING_MESSAGE_TYPE.YES_NO, OnClickGuest);
		}

		/// <summary>
		/// Runs as the dialog callback; a "No" answer (false) leaves everything unchanged.
		/// </summary>
		private void OnClickGuest(bool result)
		{
			if(result)
			{
				loginAsGuestSignal.Dispatch();
				APTimerView.SetPlayerTimerPrefsName(null, true);
				PPTimerView.SetPlayerTimerPrefsName(null, true);
				MaxAPTimerView.SetPlayerTimerPrefsName(null, true);
				PlayerPrefs.SetInt("isGuest", 1);
			}
		}

		protected void DeletePlayerPrefs()
		{
			// Key names depend on guest state: a guest uses GuestData.GuestDataPrefix before
			// "userNeym", and others use the bare key.
			string playerName = Networking.staticIsGuest ? GuestData.GuestDataPrefix : string.Empty;

			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey(playerName + "userNeym");
			PlayerPrefs.DeleteKey("SessionId");
			PlayerPrefs.DeleteKey("LoggedInUser");
		}

		public void OnClickLoginFBUser()
		{
			loginAsFBUserSignal.Dispatch();
			// Listeners run synchronously on Dispatch, so the mediator starts the Facebook login
			// before the session keys are deleted.
			DeletePlayerPrefs();
			PlayerPrefs.SetInt("isGuest", 2);
		}

		public void OnClickCreateUser()
		{
			// App42 is prepared before the username window is loaded from Resources and
			// instantiated; this view keeps no reference to it.
			networking.PreLoginInitializeApp42();
			var obj = Resources.Load<GameObject>("Networking/ui_login_username_ngui");
			var window = Instantiate(obj);

		}

		/// <summary>
		/// The Facebook and guest buttons are shown or hidden together.
		/// </summary>
		public void ShowFBLoginButton()
		{
			NGUITools.SetActive(fbLoginButton.gameObject, true);
			NGUITools.SetActive(guestLoginButton.gameObject, true);
		}

		public void HideFBLoginButton()
		{
			NGUITools.SetActive(fbLoginButton.gameObject, false);
			NGUITools.SetActive(guestLoginButton.gameObject, false);
		}

		public void HideCreateNewUserButton()
		{
			NGUITools.SetActive(createNewUserButton.gameObject, false);
		}

		public void Update()
		{

		}

		public void InstantiateMetricsManager()
		{
			// Called by LoginMediator.CloseLogin unless MainBootstrap reports noMetrics.
			var prefab = Resources.Load<GameObject>("MetricsManager");
			var managerPrefab = MonoBehaviour.Instantiate(prefab);
		}
	}
}
