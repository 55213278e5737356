/*
 * View for one critter-select grid cell. It holds the critter, its page and index, and the NGUI
 * widgets, reports clicks as a page/index pair, and switches between locked, unlocked and named
 * display.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
    public class QuestCritterSelectGridItemView : View
    {
        public ICritter critterItem;
        public int pageNumber;
        public int indexNumber;

        public UIButton button;
        public UITexture critterPic;
        public UISprite critterAvatar;
        public UILabel critterName;
        public UIDragScrollView gridDragger;
        
        public Signal<Vector2> clickedCritterItem = new Signal<Vector2>();

        internal void init(IQuestConfig questConfig, IQuestManager questManager, IPlayer player, IQuestAssetManager assetManager)
        {
            NGUITools.SetActive(critterName.gameObject, false);  
        }

        public void OnClickCritter()
        {
            // Page and index are packed into a Vector2 as floats, so page 2, index 5 becomes (2,
            // 5), and listeners must convert them back to ints.
            clickedCritterItem.Dispatch(new Vector2(pageNumber, indexNumber));
        }

        public void ShowCritterName()
        {
            // critterItem must be set before this call; the icon comes from the lookup entry for
            // the critter's type.
            var critterInfo = CritterLookup.CritterReference(critterItem.type);
            critterName.text = critterItem.name;
            critterAvatar.spriteName = critterInfo.urlIcon;
        }

        public void LockGridItem()
        {
            critterAvatar.spriteName = "bav_0locked";
            button.isEnabled = false;
            NGUITools.SetActive(critterName.gameObject, false);
        }

        public void UnLockGridItem()
        {
            critterAvatar.spriteName = "bav_0";
            button.isEnabled = true;
            NGUITools.SetActive(critterName.gameObject, false);
        }

    }
}
