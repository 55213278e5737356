/*
 * Mediates the login screen. View signals start a guest or Facebook login through the injected
 * networking service. Networking events either restore the login buttons or close the screen.
 * OnRemove detaches exactly the handlers that OnRegister attaches, so both lists must change
 * together.
 */
using UnityEngine;

namespace zalsario
{
	public class LoginMediator : strange.extensions.mediation.impl.Mediator
	{

		[Inject]
		public LoginView view{ get; set; }

		[Inject 
			("Networking")]
		public INetworking networking{ get; set; }

		[Inject]
		public LoadPreloaderSignal loadPreloader{ get; set; }

		public override void OnRegister ()
		{
			networking.OnNetworkingError += HandleOnNetworkingError;
			networking.OnNetworkingInitialized += CloseLogin;
			networking.OnNetworkingFBLoginCancelled += CancelFBLogin;

			view.loginAsFBUserSignal.AddListener(LoginFBUser);
			view.loginAsGuestSignal.AddListener(LoginGuestUser);
			view.loginFBSignal.AddListener(LoginFB);
			view.init();
		}

		void LoginFBUser()
		{
			// The buttons stay hidden during the Facebook attempt; CancelFBLogin and error codes
			// 10 or 12 bring them back.
			loadPreloader.Dispatch("noText", PRELOADER_TYPE.WHOLE_SCREEN);
			view.HideFBLoginButton();
			networking.netFacebookInstance.Login();
		}

		void LoginGuestUser()
		{
			networking.LoginAsGuest();
			Destroy(view.gameObject);
		}

		void LoginFB()
		{
			Debug.Log("DESTROY LOGIN FB");
			networking.netFacebookInstance.Login();
			// Unlike LoginFBUser, this path closes the screen at once instead of waiting for
			// OnNetworkingInitialized.
			Destroy(view.gameObject);
		}

		void HandleOnNetworkingError (int resCode, object data)
		{
			// Only codes 10 and 12 are handled, both by re-showing the Facebook and guest buttons;
			// other codes leave the screen as it is.
			switch (resCode)
			{
			case 10:
				view.ShowFBLoginButton();
				break;
			case 12:
				view.ShowFBLoginButton();
				break;
			default:
				break;
			}
		}

		void CloseLogin()
		{
			// LoginGuestUser or LoginFB may already have destroyed the view, so it is checked
			// before use.
			if(view != null && view.gameObject != null)
			{
				if(!MainBootstrap.mainBootStrap.noMetrics)
				{
					view.InstantiateMetricsManager();
				}
				Destroy(view.gameObject);
			}
		}

		void CancelFBLogin()
		{
			view.ShowFBLoginButton();
		}

		public override void OnRemove ()
		{
			networking.OnNetworkingError -= HandleOnNetworkingError;
			networking.OnNetworkingInitialized -= CloseLogin;
			networking.OnNetworkingFBLoginCancelled -= CancelFBLogin;

			view.loginAsFBUserSignal.RemoveListener(LoginFBUser);
			view.loginAsGuestSignal.RemoveListener(LoginGuestUser);
			view.loginFBSignal.RemoveListener(LoginFB);
		}
		
	}

}
