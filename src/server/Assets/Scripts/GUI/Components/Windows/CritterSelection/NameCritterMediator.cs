/*
 * Mediator that relays NameCritterView's nameThatCritter signal as HideAssistantSignal. It also
 * passes a bought critter to the view's Init through OnCritterBought, called from outside.
 */
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class NameCritterMediator : Mediator
	{
		public NameCritterMediator ()
		{
		}


	   [Inject]
		public NameCritterView view
		{
			get;
			set;
		}
		
		[Inject]
		public ShowAssistantSignal showAssistant{get;set;}

		[Inject]
		public IAssistant assistant{get;set;}

		[Inject]
		public HideAssistantSignal hideAssistant{get;set;}

		public override void OnRegister()
		{
			view.nameThatCritter.AddListener(OnHideAssistant);
		}

		public override void OnRemove()
		{
			view.nameThatCritter.RemoveListener(OnHideAssistant);
		}


		public void OnCritterBought(ICritter critter)
		{
			view.Init(critter);
		}

		void OnHideAssistant()
		{
			hideAssistant.Dispatch();
		}
	}
}
