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
			endLoreSignal.AddListener (view.DestroyLore);
		}

		public override void OnRemove ()
		{
			view.endLoreSignal.RemoveListener (OnEndLore);
			endLoreSignal.RemoveListener (view.DestroyLore);
		}

		void OnEndLore ()
		{
			endLoreSignal.Dispatch ();
			view.DestroyLore ();
		}
	}
}
