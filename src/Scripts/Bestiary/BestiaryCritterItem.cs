/*
 * Represents one clickable critter entry in the bestiary list. InitCritterItem stores the owning
 * BestiaryUIViewTG, the button type and the critter type string, and shows the type string as the
 * name label. It also hands the drag camera to the item's UIDragCamera component. For CRITTER
 * buttons it subscribes the view's ClickCritter to OnClickCritterEvent. OnClickCritterBtn raises
 * that event with the item itself, and OnDestroy removes the subscription.
 */
using UnityEngine;

namespace zalsario
{
    public class BestiaryCritterItem : MonoBehaviour
    {
        [SerializeField]
        protected UISprite critterImg;
        [SerializeField]
        protected UISprite shadow;
        public string critterItemType;
        [SerializeField]
        protected BUTTON_TYPE buttonType;
        public UILabel critterName;
        [SerializeField]
        private BestiaryUIViewTG bestiaryView;
        public delegate void OnClickCritter(BestiaryCritterItem currentCritterItem);
        public event OnClickCritter OnClickCritterEvent;
        public GameObject critterTransformParent;
        public bool isLocked = false;

        public void InitCritterItem(BUTTON_TYPE buttonType, BestiaryUIViewTG bestiaryView, string critterType, UIDraggableCamera dragCamera)
        {
            this.bestiaryView = bestiaryView;
            this.buttonType = buttonType;
            critterItemType = critterType;
            critterName.text = critterType;
            ICritterTypeLookup critter = CritterLookup.CritterReference(critterType);
            // A UIDragCamera component must be present on the same GameObject; without one,
            // GetComponent returns null and this assignment throws.
            GetComponent<UIDragCamera>().draggableCamera = dragCamera;
            
            // Only the CRITTER type subscribes a handler, and OnClickCritterBtn below likewise
            // raises the event only for CRITTER.
            switch(buttonType)
            {
                case BUTTON_TYPE.CRITTER:
                        OnClickCritterEvent += this.bestiaryView.ClickCritter;
                        break;
            }
        }

        public virtual void OnClickCritterBtn()
        {
            switch(buttonType)
            {
                case BUTTON_TYPE.CRITTER:
                        OnClickCritterEvent(this);
                        break;
            }
        }

        /// <summary>
        /// The unsubscribe runs only when a view has been assigned, either by InitCritterItem or
        /// through the serialized field.
        /// </summary>
        void OnDestroy()
        {
            if(bestiaryView != null)
            {
                OnClickCritterEvent -= bestiaryView.ClickCritter;
            }
        }
    }
}
