/*
 * Mediator for the terms view with empty register and remove hooks; OnClickAccept ignores its
 * MainBootstrap argument and only asks the view to destroy itself.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class TermsUIMediator : Mediator {
		
		[Inject]
		public TermsUIView view {get; set;}
		[Inject]
		public InitializeNetworkSignal initializeNetworkSignal {get;set;}
		
		public override void OnRegister()
		{
			
		}
		
		public override void OnRemove() {
			
		}
		
		//don't delete this. handled in mainbootstrap.cs
		public void OnClickAccept(MainBootstrap mb)
		{
			view.ClickBack();
		}
		
	}
}
