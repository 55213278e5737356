/*
 * A button variant whose finished animation only plays the button sound. Its captured click
 * handlers run only when DoCustomAnimationEvent is called on it.
 */
using zalsario;
using UnityEngine;
using System.Collections.Generic;

public class MainMenuButtonBehavior : CCButtonBehavior {
	/// <summary>
	/// This is declared virtual rather than override, so it hides the base method. The delegate
	/// built in this class's Refresh binds to this version.
	/// </summary>
	public virtual void OnFinishedAnimation(){
		SoundMediator.soundEffectSingleton.Dispatch (SOUND_TYPES.BUTTON);
	}

	//public so we can call from mediator of main menu buttons
	public override void Refresh(){
		eventTrigger = GetComponent<UIEventTrigger> ();
		if (eventTrigger != null) {
			if (eventTrigger.onPress != null && eventTrigger.onPress.Count > 0) {
				onClickDelegates.AddRange (eventTrigger.onPress);
			}
			eventTrigger.onPress = null;
			
			if (eventTrigger.onClick != null && eventTrigger.onClick.Count > 0) {
				onClickDelegates.AddRange (eventTrigger.onClick);
			}
			
			eventTrigger.onClick = null;
		} 
		
		uiButton = GetComponent<UIButton> ();
		if (uiButton != null) {
			if (uiButton.onClick != null && uiButton.onClick.Count > 0) {
				onClickDelegates.AddRange (uiButton.onClick);
			}
			
			uiButton.onClick = null;
		}
		
		// Always do this to reset the listeners
		animationPlayer.onFinished = new List<EventDelegate> ();
		animationPlayer.onFinished.Add (new EventDelegate (OnFinishedAnimation));
	}
	
	/// <summary>
	/// This hides the empty base method, so it runs only when called through a
	/// MainMenuButtonBehavior reference.
	/// </summary>
	public void DoCustomAnimationEvent(){
		EventDelegate.Execute(onClickDelegates);
	}
}
