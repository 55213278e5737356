/*
 * Username entry window. The text field mirrors into usernameLabel, and Update enables the OK
 * button only while that label has text. OnClickSubmitUsername dispatches submitUserNameSignal
 * once the name passes Utilities.IsNameAllowed. The TELNOTIX and MIRIZO corporate settings keep
 * the layout position and show goCover instead of the duplicate-name prompt.
 */
using UnityEngine;

namespace zalsario
{
	public class LoginUsernameView : strange.extensions.mediation.impl.View
	{
		public UILabel usernameLabel;
		public UILabel errorLabel;
		public UIInput textField;
		public UIInput input;
		public UISprite okButton;
		public Color enabledColor;
		public Color disabledColor;
		public GameObject goCover;
		public GameObject parentPos;


		internal strange.extensions.signal.impl.Signal submitUserNameSignal = new strange.extensions.signal.impl.Signal();

		protected override void Awake ()
		{
			base.Awake ();
			// Other corporate settings snap the content parent to its local origin.
			if(Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX
				&& Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO)
			{
				parentPos.transform.localPosition = Vector3.zero;
			}
		}

		internal void init(string submittedUsername)
		{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX
				|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				NGUITools.SetActive(goCover, true);
			}
			else if(submittedUsername != null)
			{
				usernameLabel.text = submittedUsername;
				errorLabel.text = "User already exists, please use another name";
				input.isSelected = true;
			}

			// When the OK button has an AnimatedColor, it is disabled; without one, nothing
			// changes.
			if (okButton.GetComponent<AnimatedColor>() != null)
			{
				okButton.GetComponent<AnimatedColor>().enabled = false;
			}
		}

		protected void DeletePlayerPrefs()
		{
		}

		public void OnClickSubmitUsername()
		{
			var name = textField.value;
			var isNameAllowed = Utilities.IsNameAllowed(name);
			// The label and defaultText update even when the name is rejected; only the dispatch
			// depends on the check.
			usernameLabel.text = textField.value;
			textField.defaultText = textField.value;
			Debug.Log("LOG IN VIEW CLICK SUBMIT NGUI: " + textField.value);
			if(isNameAllowed)
			{ 
				submitUserNameSignal.Dispatch();
			}
			else
			{
				errorLabel.text = "Name is not allowed.";
			}
		}

		public void OnChangeTextField()
		{
			usernameLabel.text = textField.value;
		}

		protected override void OnDestroy ()
		{
			Debug.Log("login view destroyed");
		}

		void Update()
		{
			// Runs every frame: an empty label greys the OK button and turns off its collider, and
			// OnChangeTextField refills the label as the user types.
			if(usernameLabel.text == string.Empty)
			{
				okButton.color =  disabledColor;
				okButton.GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				okButton.color =  enabledColor;
				okButton.GetComponent<BoxCollider>().enabled = true;
			}
		} 
	}

} // namespace
