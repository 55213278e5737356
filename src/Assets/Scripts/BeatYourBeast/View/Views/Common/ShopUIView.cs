/*
 * Drives the shop's category screen. On wake it picks the category button sprite and shows or
 * hides the menu entries and the assistant according to the corporate setting. Each category tap
 * then becomes a SHOP_ITEMS signal for the mediator. It also applies music volume and on/off from
 * game settings and keeps the last category the mediator recorded.
 */
using UnityEngine;
using UnityEngine.UI;

using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace zalsario
{
    /// <summary>
    /// Creature shop.
    /// </summary>
    public class ShopUIView : View
    {
        [SerializeField]
        private AudioSource audioSource;

        [SerializeField]
        private GameObject [] shopMenu;

        [SerializeField]
        private GameObject goAssistant;

        private SHOP_ITEMS clickedItemType;
        public UISprite creatureBtn;

        /// <summary>
        /// ShopUIMediator listens to this; it carries WEALTH, CRITTER or HEALTH from the three
        /// click handlers below.
        /// </summary>
        internal Signal<SHOP_ITEMS> clickedItemCategory = new Signal<SHOP_ITEMS>();


        protected void Awake()
        {
            // Two corporate settings use the creature button art and all others use the critter
            // art; each branch invalidates the sprite after renaming it.
            if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
            {
                creatureBtn.spriteName ="shop_btn_creature";
                creatureBtn.Invalidate(false);
            }
            else
            {
                creatureBtn.spriteName ="shop_btn_critter";
                creatureBtn.Invalidate(false);
            }


            // Expects shopMenu to hold at least four entries. For two corporate settings the first
            // four entries and the assistant are hidden, otherwise they are shown, and any later
            // entries are left untouched.
            if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {
                shopMenu[0].SetActive(false);
                shopMenu[1].SetActive(false);
                shopMenu[2].SetActive(false);
                shopMenu[3].SetActive(false);

                goAssistant.SetActive(false);

            }else
            {
                shopMenu[0].SetActive(true);
                shopMenu[1].SetActive(true);
                shopMenu[2].SetActive(true);
                shopMenu[3].SetActive(true);

                goAssistant.SetActive(true);
            }

            base.Awake();
        }

        internal void init()
        {
        }

        /// <summary>
        /// Upon tapping Wealth "gems" sleeve.
        /// </summary>
        public void OnClickGems()
        {
            clickedItemCategory.Dispatch(SHOP_ITEMS.WEALTH);
        }

        /// <summary>
        /// Upon tapping Critters "mushroom" sleeve.
        /// </summary>
        public void OnClickCritters()
        {
            clickedItemCategory.Dispatch(SHOP_ITEMS.CRITTER);
        }

        /// <summary>
        /// Upon tapping Health "food" sleeve.
        /// </summary>
        public void OnClickFood()
        {
            clickedItemCategory.Dispatch(SHOP_ITEMS.HEALTH);
        }

        internal void OnUpdateGameSettings(IGameSettingsModel gameSettings)
        {
            // Volume is applied even when music is off, so turning music back on resumes at the
            // stored bgmVolume. The audio source's whole GameObject is toggled rather than the
            // source itself.
            audioSource.volume = gameSettings.bgmVolume;
            if(gameSettings.musicOn)
            {   
                audioSource.gameObject.SetActive(true);
            }
            else
            {
                audioSource.gameObject.SetActive(false);
            }
        }
        
        /// <summary>
        /// Gets the type of the clicked shop.
        /// </summary>
        /// <returns>The clicked shop type.</returns>
        public SHOP_ITEMS GetClickedShopType()
        {
            return clickedItemType;
        }
        
        /// <summary>
        /// Sets the type of the clicked shop. GEMS, CRITTERS or FOOD
        /// </summary>
        /// <param name="si">Si.</param>
        public void SetClickedShopType(SHOP_ITEMS si)
        {
            // ShopUIMediator writes this before it requests a window; nothing else in this view
            // changes it.
            clickedItemType = si;
        }
    }
}
