/*
 * Mediator for the Facebook login view: on register it subscribes LoginFB to the view's
 * loginFBSignal and calls view.init, and on removal it unsubscribes again.
 */
using UnityEngine;

namespace zalsario
{
	public class LoginFBMediator : strange.extensions.mediation.impl.Mediator
	{
		[Inject]
		public LoginFBView view{ get; set; }

		[Inject 
			("Networking")]
		public INetworking networking{ get; set; }

		[Inject]
		public LoadPreloaderSignal loadPreloader{ get; set; }

		public override void OnRegister ()
		{
			view.loginFBSignal.AddListener(LoginFB);
			view.init();
		}

		void LoginFB()
		{
		}

		public override void OnRemove ()
		{
			view.loginFBSignal.RemoveListener(LoginFB);
		}

	}

}
