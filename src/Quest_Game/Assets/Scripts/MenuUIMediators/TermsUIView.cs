/*
 * NGUI terms view. Accept and back both destroy the view's object. Decline hides the buttons,
 * shows a full-screen preloader and disconnects networking, then resets the app once the
 * disconnect is reported. RunFirstRun and RunOnSettings prepare the two entry points, and the
 * checkbox controls whether accept and decline respond.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.context.api;
using strange.extensions.command.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class TermsUIView : View {
		[Inject]
		public ResetAppSignal resetAppSignal { get; set; }

		[Inject("Networking")]
		public INetworking networking{get;set;}

		[Inject]
		public LoadPreloaderSignal loadPreloaderSignal{get;set;}

		public UISprite checkBUtton;
		public UISprite acceptButton;
		public UISprite declineButton;

		public Color disabledColor;
		public Color enabledColor;

		public GameObject closeButton;

		public UIScrollView scrollView;

		MainBootstrap mb;

		/// <summary>
		/// Destroys the view three seconds after the call, through HideCredits.
		/// </summary>
		public void StartHide() {
			StartCoroutine("HideDelay");
		}
		
		IEnumerator HideDelay()
		{
			yield return new WaitForSeconds(3);
			HideCredits();
		}

		public void HideCredits() {
			Destroy(gameObject);
		}

		/// <summary>
		/// Collider states are computed before the checkbox is toggled, so afterwards both buttons
		/// are clickable and coloured as enabled exactly when the checkbox sprite is shown.
		/// </summary>
		public void ClickCheckBox() {
			acceptButton.GetComponent<Collider>().enabled = !checkBUtton.gameObject.activeSelf;
			declineButton.GetComponent<Collider>().enabled = !checkBUtton.gameObject.activeSelf;

			checkBUtton.gameObject.SetActive(!checkBUtton.gameObject.activeSelf);

			if(checkBUtton.gameObject.activeSelf) {
				acceptButton.color = enabledColor;
				declineButton.color = enabledColor;
			}else {
				acceptButton.color = disabledColor;
				declineButton.color = disabledColor;
			}
		}

		public void ClickAccept() {
		
			ClickBack();
	
		}

		public void ClickDecline() {
			DisableButtons();

			loadPreloaderSignal.Dispatch("noText", PRELOADER_TYPE.WHOLE_SCREEN);
			// Set to null first so the lambda can refer to itself and unsubscribe, making the
			// reset run once. It is subscribed before Disconnect, so a disconnect reported during
			// that call is still handled.
			NetworkingHandler OnDisconnected = null;
			OnDisconnected = () =>{
				networking.OnNetworkingDisconnected -= OnDisconnected;
				resetAppSignal.Dispatch();
			};
			networking.OnNetworkingDisconnected += OnDisconnected;
			networking.Disconnect(true);
		}

		protected void DisableButtons() {
			NGUITools.SetActive(acceptButton.gameObject, false);
			NGUITools.SetActive(declineButton.gameObject, false);
			NGUITools.SetActive(checkBUtton.gameObject, false);
			NGUITools.SetActive(closeButton.gameObject, false);
		}

		public void ClickBack() {
	
			Destroy(this.gameObject);
		
		}
		/// <summary>
		/// First run enables both buttons regardless of the checkbox and hides the close button, so
		/// the user must answer.
		/// </summary>
		public void RunFirstRun()
		{
			acceptButton.color = enabledColor;
			acceptButton.GetComponent<Collider>().enabled = true;
			declineButton.color = enabledColor;
			declineButton.GetComponent<Collider>().enabled = true;
			
			closeButton.SetActive(false);
		}

		public void RunOnSettings() {
			acceptButton.gameObject.SetActive(false);
			declineButton.gameObject.SetActive(false);
			
			closeButton.SetActive(true);
			// Sets the scroll panel's rect to 1000 by 400 at (0, -30) for the settings layout,
			// where accept and decline are hidden.
			scrollView.panel.SetRect(0f,-30,1000, 400);	
		}
	}
}
