/*
 * Forwards each letter from ButtonView as OnSendLetterSignal, adding this button's GameObject so
 * listeners know the sender; the listener is attached before view.init.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class ButtonMediator : Mediator {

		[Inject]
		public ButtonView view {get; set;}
     	
	    [Inject]
     	public OnSendLetterSignal sendlettersignal {get;set;}

     	public override void OnRegister(){
        	view.buttonsignal.AddListener(SendLetter);
        	view.init();
      	}

     	public override void OnRemove(){
        	view.buttonsignal.RemoveListener(SendLetter);
     	}

		void SendLetter(string gameletter){
        	sendlettersignal.Dispatch(gameletter, base.gameObject);
      	}
	}
}
