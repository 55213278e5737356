/*
 * Shows one networking dialog at a time and keeps the rest in three static queues of callback,
 * text and type, which stay in lockstep. The head of the queues is the dialog on screen. A button
 * press dequeues that head, calls its callback with true or false, hides the window, then shows
 * the next head. Because they are static, the queues and isVisible are shared by every instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace zalsario
{
	public class NetworkingMessageView : strange.extensions.mediation.impl.View
	{
		[Inject 
		 	("Networking")]
		public INetworking networking{ get; set; }

		public UILabel messageLbl;
		public UIButton okBtn;
		public UIButton yesBtn;
		public UIButton noBtn;

		protected static Queue<NetworkingMessageHandler> callbacks = new Queue<NetworkingMessageHandler>();
		protected static Queue<string> callbackMessages = new Queue<string>();
		protected static Queue<NETWORKING_MESSAGE_TYPE> callbackMessageTypes = new Queue<NETWORKING_MESSAGE_TYPE>();

		public static bool isVisible{ get; set; }
		internal void init()
		{
			ResetButtons();
			// Assigns rather than adds the tamper handler, replacing any handler ObscuredPrefs
			// held before.
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.onAlterationDetected = OnCheatingDetected;
		}

		protected void ResetButtons()
		{
			NGUITools.SetActive(okBtn.gameObject, false);
			NGUITools.SetActive(yesBtn.gameObject, false);
			NGUITools.SetActive(noBtn.gameObject, false);
		}

		protected void OnCheatingDetected()
		{
			SetMessage("App is detected to have been tampered, please reinstall the game", NETWORKING_MESSAGE_TYPE.OK, 
			           (res)=>{
				Utilities.UpdateGame(Networking.UpdateURL);
			});
		}

		internal void SetMessage(string message, NETWORKING_MESSAGE_TYPE type, NetworkingMessageHandler newCallback, bool isNewMessage = true)
		{
			ValidateCallbacks();
			if(isNewMessage)
			{
				callbacks.Enqueue(newCallback);
				callbackMessages.Enqueue(message);
				callbackMessageTypes.Enqueue(type);
				// While another dialog is visible, the new one only waits in the queue; e.g. with
				// A on screen, B is queued and appears after A is answered.
				if(isVisible)
				{
					return ;
				}
			}

			// With isNewMessage false, the already queued head is re-shown without being enqueued
			// again.
			messageLbl.text = message;
			// OK and TRY_AGAIN both show only okBtn and differ just in the label text set after
			// Show; an unknown type leaves the buttons as they were but still shows the window.
			switch(type)
			{
			case NETWORKING_MESSAGE_TYPE.OK:
			{
				NGUITools.SetActive(yesBtn.gameObject,  false);
				NGUITools.SetActive(noBtn.gameObject,  false);
				NGUITools.SetActive(okBtn.gameObject, true);
				break;
			}
			case NETWORKING_MESSAGE_TYPE.YES_NO:
			{
				NGUITools.SetActive(okBtn.gameObject,  false);
				NGUITools.SetActive(yesBtn.gameObject,  true);
				NGUITools.SetActive(noBtn.gameObject, true);
				break;
			}
			case NETWORKING_MESSAGE_TYPE.TRY_AGAIN:
			{
				NGUITools.SetActive(yesBtn.gameObject,  false);
				NGUITools.SetActive(noBtn.gameObject,  false);
				NGUITools.SetActive(okBtn.gameObject, true);
				break;
			}
			default:
				break;
			}
			Show();
			switch(type)
			{
			case NETWORKING_MESSAGE_TYPE.OK:
			{
				okBtn.GetComponentInChildren<UILabel>().text = "OK";
				break;
			}
			case NETWORKING_MESSAGE_TYPE.YES_NO:
			{
				break;
			}
			case NETWORKING_MESSAGE_TYPE.TRY_AGAIN:
			{
				okBtn.GetComponentInChildren<UILabel>().text = "Try Again";
				break;
			}
			default:
				break;
			}
		}

		public void OnPressOK()
		{
			OnPressGeneralRoutine(true);
		}

		public void OnPressYes()
		{
			OnPressGeneralRoutine(true);
		}

		public void OnPressNo()
		{
			OnPressGeneralRoutine(false);
		}

		protected void OnPressGeneralRoutine(bool selection)
		{
			// All three queues are dequeued together to stay aligned. The callback runs before
			// Hide, while isVisible is still true, so any dialog it raises is queued and shown
			// after this one closes.
			var currCallback = callbacks.Dequeue();
			callbackMessages.Dequeue();
			callbackMessageTypes.Dequeue();
			if(currCallback != null)
			{
				currCallback(selection);
			}
			Hide();

			if(callbacks != null && callbacks.Count > 0)
			{
				SetMessage(callbackMessages.Peek(), 
				           callbackMessageTypes.Peek(), 
				           callbacks.Peek(), false);
			}
		}

		internal void ValidateCallbacks()
		{
			// Only callbacks is checked, but all three queues are rebuilt together.
			if(callbacks == null)
			{
				callbacks = new Queue<NetworkingMessageHandler>();
				callbackMessages = new Queue<string>();
				callbackMessageTypes = new Queue<NETWORKING_MESSAGE_TYPE>();
			}
		}

		internal void Show()
		{
			NGUITools.SetActive(gameObject, true);
			isVisible = true;
		}

		internal void Hide()
		{
			Debug.Log("NETWORKMESSAGE HIDE");
			NGUITools.SetActive(gameObject, false);
			isVisible = false;
		}
	}
}
