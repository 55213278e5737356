using strange.extensions.mediation.impl;

namespace zalsario
{
	public class LoreMediator : Mediator
	{
		[Inject] public LoreViewNew view { get; set; }
		[Inject] public IGameSettingsModel gameSettings { get; set; }
		[Inject] public EndLoreSignal endLoreSignal { get; set; }

		public override void OnRegister ()
		{
			view.OnUpdateGameSettings (gameSettings);
			view.endLoreSignal.AddListener (OnEndLore);
		}

		public override void OnRemove ()
		{
			view.endLoreSignal.RemoveListener (OnEndLore);
		}

		void OnEndLore ()
		{
			endLoreSignal.Dispatch ();
			view.DestroyLore ();
		}
	}
}
