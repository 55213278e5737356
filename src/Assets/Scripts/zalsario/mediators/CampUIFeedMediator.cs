/*
 * Connects the camp feeding view to the game. A chosen food is forwarded as FeedCritterSignal, and
 * closing the window dispatches OpenWindowSignal with false. Whenever the assistant is hidden, the
 * food list is rebuilt from the player. OnRegister attaches every listener and builds the display,
 * and OnRemove detaches them, so the two must stay paired.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

#pragma warning disable 0219

namespace zalsario
{
	public class CampUIFeedMediator : Mediator
	{
        [Inject]
        public HideAssistantSignal hideAssSig { get; set; }

        [Inject]
        public CampUIFeedView view { get; set; }

        [Inject]
        public FeedCritterSignal feedCritter { get; set; }

        [Inject]
        public ShowYesNoAssistantSignal showYesNoAssistant { get; set; }

        [Inject]
        public IAssistant assistant { get; set; }

        [Inject]
        public IPlayer player { get; set; }

		[Inject]
		public CloseFeedInventorySignal closeFeedInventory { get; set; }

		[Inject]
		public OpenWindowSignal openWindow { get; set; }

		[Inject]
		public IGameSettingsModel gameSettings { get; set; }

		public override void OnRegister () {
			closeFeedInventory.AddListener (OnClose);
            hideAssSig.AddListener(OnHideAssistant);
            view.feedSignal.AddListener(OnFeedCritter);
            view.closeBtnSignal.AddListener(OnCloseBtn);
            view.InitFoodDisplay(player);
            view.InitFoodDisplayListeners();
            view.init();
		}

		public override void OnRemove () {
            view.feedSignal.RemoveListener(OnFeedCritter);
            view.closeBtnSignal.RemoveListener(OnCloseBtn);
            hideAssSig.RemoveListener(OnHideAssistant);
            view.RemoveInitFoodDisplayListeners();
			closeFeedInventory.RemoveListener (OnClose);
		}

		public void OnFeedCritter(Food food){
			feedCritter.Dispatch(food);
		}

		public void OnClose(){
			openWindow.Dispatch (false);
		}

		/// <summary>
		/// The close button also destroys this mediator's GameObject, whereas
		/// CloseFeedInventorySignal only reports the window closed.
		/// </summary>
		public void OnCloseBtn()
		{
			openWindow.Dispatch (false);
			UnityEngine.Object.Destroy(gameObject);
		}

        /// <summary>
        /// Listeners are removed before the rebuild so the new entries are not wired twice.
        /// </summary>
        private void OnHideAssistant()
        {
            view.RemoveInitFoodDisplayListeners();
            view.InitFoodDisplay(player);
            view.InitFoodDisplayListeners();
        }
	}
}
