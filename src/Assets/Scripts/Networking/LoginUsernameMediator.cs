/*
 * Mediates the username entry window. A submitted, non-empty name goes to networking either as a
 * new login or as a rename, depending on the main tutorial style, and the window then closes. The
 * window also closes when networking reports it is initialized.
 */
using UnityEngine;

namespace zalsario
{
	public class LoginUsernameMediator : strange.extensions.mediation.impl.Mediator
	{
		[Inject]
		public LoginUsernameView view{ get; set; }

		[Inject
			("Networking")]
		public INetworking networking{ get; set; }

		[Inject]
		public LoadPreloaderSignal loadPreloader{ get; set; }

		public override void OnRegister ()
		{
			networking.OnNetworkingInitialized += CloseLogin;
			view.submitUserNameSignal.AddListener(OnSubmitUsername);
			// editUserName carries a previously submitted name; when it is non-null, the view
			// shows it with an "already exists" error.
			view.init(networking.editUserName);
		}

		void OnSubmitUsername()
		{
			view.usernameLabel.text = view.textField.value;
			Debug.Log("textfield.value: " + view.textField.value);
			// Empty input only logs and keeps the window open.
			if (!view.textField.value.Equals(string.Empty))
			{
				// Tutorial styles other than these two skip both networking calls but still close
				// the window.
				if(Tutorial.TutorialStyleMain == TUTORIAL_STYLE_MAIN.MAIN_DEFAULT)
				{
					networking.LoginUsername(view.textField.value);

					if(AssetBundleManager.useAssetBundles)
					{
						loadPreloader.Dispatch("noText", PRELOADER_TYPE.WHOLE_SCREEN);
					}
				}
				else if(Tutorial.TutorialStyleMain == TUTORIAL_STYLE_MAIN.MAIN_STYLE_1)
				{
					networking.UpdatePlayerName(view.textField.value);
				}


				// Detaches CloseLogin and the submit listener before destroying, so a later
				// initialization event does not try to destroy the view again.
				OnRemove();
				Destroy(view.gameObject);
			}
			else
			{
				Debug.Log ("USERNAME LABEL: " + view.usernameLabel.text);
			}
		}

		void CloseLogin()
		{
			Destroy(view.gameObject);
		}

		public override void OnRemove ()
		{
			networking.OnNetworkingInitialized -= CloseLogin;
			view.submitUserNameSignal.RemoveListener(OnSubmitUsername);
		}

	}
}
