/*
 * Mediates the shop's category screen. It waits for the scene transition to finish, then applies
 * the current audio settings to the view. If the game settings hold a pending category, it opens
 * that shop window straight away. Category taps from the view are recorded back on the view and
 * forwarded as a load-window request, and later settings updates keep the view's audio in step.
 */
using UnityEngine;
using System.Collections;

using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.sequencer.api;

namespace zalsario
{
	public class ShopUIMediator : Mediator
	{

        [Inject]
		public ShopUIView view { get; set; }

        [Inject]
        public LoadShopWindowSignal loadShopWindow { get; set; }

		/// <summary>
		/// Settings of the game
		/// </summary>
        [Inject]
		public IGameSettingsModel gameSettings { get; set; }

        /// <summary>
        /// Signal to update game settings
        /// </summary>
        [Inject]
        public UpdateGameSettingsSignal updateGameSettings { get; set; }
		
        [Inject]
        public HighlightButtonSignal highlightButton { get; set; }

        [Inject]
        public StartIntroSignal startIntro { get; set; }

        [Inject]
        public ExitSceneTransitionSignal exitSceneTransition { get; set; }

		/// <summary>
		/// Strange calls this after injection, so the view and signals are already set. Each
		/// listener added here is removed in OnRemove, and the pairs must stay matched so no
		/// callback outlives the mediator.
		/// </summary>
		public override void OnRegister()
		{
			updateGameSettings.AddListener(OnUpdateGameSettings);
            view.clickedItemCategory.AddListener(OnClickItemCategory);

            // After the loading of contexts has successfully completed
            exitSceneTransition.AddListener(OnFinishedLoadingContexts);
		}

		public override void OnRemove()
		{
			updateGameSettings.RemoveListener(OnUpdateGameSettings);
            view.clickedItemCategory.RemoveListener(OnClickItemCategory);

            exitSceneTransition.RemoveListener(OnFinishedLoadingContexts);
		}

		void OnFinishedLoadingContexts()
		{
            view.OnUpdateGameSettings(gameSettings);

            // Check if opening the shop to buy some items
            if(gameSettings.openShop != SHOP_ITEMS.NONE)
            {
                loadShopWindow.Dispatch(gameSettings.openShop);
                gameSettings.openShop = SHOP_ITEMS.NONE;
            }
            // Scene transition completed
            this.view.init();
		}
	
        IEnumerator DispatchStartIntro()
        {
            // Yields once, so the intro signal fires on the frame after the coroutine starts.
            yield return null;  // wait 1 frame
            this.startIntro.Dispatch();
        }
        
		void OnClickItemCategory(SHOP_ITEMS shopItem)
		{
            // Only WEALTH, CRITTER and HEALTH are handled, and the view stores the choice before
            // the window is requested. Any other value does nothing.
            switch(shopItem)
            {
                case SHOP_ITEMS.WEALTH:
                {
                        view.SetClickedShopType(SHOP_ITEMS.WEALTH);
                        loadShopWindow.Dispatch(SHOP_ITEMS.WEALTH);
                        break;
                }
                case SHOP_ITEMS.CRITTER:
                {   
                        view.SetClickedShopType(SHOP_ITEMS.CRITTER);
                        loadShopWindow.Dispatch(SHOP_ITEMS.CRITTER);
                        break;
                }
                case SHOP_ITEMS.HEALTH:
                {
                        view.SetClickedShopType(SHOP_ITEMS.HEALTH);
                        loadShopWindow.Dispatch(SHOP_ITEMS.HEALTH);
                        break;
                }
            }
		}

		void OnUpdateGameSettings()
		{
			view.OnUpdateGameSettings(this.gameSettings);
		}
	}
}
