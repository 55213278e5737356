/*
 * Drives an NGUI dialogue overlay for a Strange IoC view: a helper portrait with a name label,
 * message text, a tap hint, and optional OK or yes/no boxes. The two ChangeAssistant methods pick
 * the portrait's atlas, emotion sprite and side, then hand off to ProcessMessagePresentation. That
 * method hides every panel first and re-enables only those the dialogue type needs. Button
 * handlers and finished item animations report outward only through the Signal fields, so other
 * code reacts by adding listeners to them rather than by calling into this view.
 */
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using ChartboostSDK;
using UnityEngine;

namespace zalsario
{
	public class AssistantView : View
	{
		/// <summary>
		/// Portrait sprite; its atlas, size and sprite name are rewritten on every message.
		/// </summary>
		[SerializeField] UISprite assistantSprite;
        [SerializeField] UISprite avatar;
		[SerializeField] UILabel assistantText;
		[SerializeField] internal GameObject assistantGO;
		[SerializeField] GameObject tapIcon;
		[SerializeField] GameObject tapIconLine;
		[SerializeField] GameObject ulineIcon;

        /// <summary>
        /// Prefab cloned by OnDisplayItem for ordinary item results.
        /// </summary>
        [SerializeField] GameObject itemResultGO;
        [SerializeField] GameObject icon;
        /// <summary>
        /// Reassigned at runtime to the newest clone made by OnDisplayItem, so any value set in the
        /// inspector is replaced on first use.
        /// </summary>
        [SerializeField] GameObject itemResultDisplay;
        [SerializeField] GameObject assistantImage;

        /// <summary>
        /// Public so other code can toggle it; SPECIAL_DIALOGUE messages and HideCover switch it
        /// off.
        /// </summary>
        public GameObject cover;

		[SerializeField] UIAtlas assistantAtlas;
        [SerializeField] UIAtlas merchantAtlas;

		[SerializeField] UILabel npcName;
		[SerializeField] UILabel yesNoDialogBoxMessage;
		[SerializeField] UILabel okDialogBoxMessage;

		[SerializeField] GameObject yesNoDialogBox;
		[SerializeField] GameObject okDialogBox;
		[SerializeField] GameObject assistantParent;
		[SerializeField] GameObject assistantName;
        [SerializeField] GameObject tutorialDrag;
		[SerializeField] GameObject trainingDialogBox;
        public GameObject yesBtn;

		/// <summary>
		/// Each button signal fires with no payload. Only the matching OnClick handler dispatches
		/// it, and only when the ad check lets the click through.
		/// </summary>
		internal Signal closeBtnSignal = new Signal();
		internal Signal yesBtnSignal = new Signal();
		internal Signal noBtnSignal = new Signal();
        /// <summary>
        /// Carries the finished item-result GameObject; this view never destroys it itself.
        /// </summary>
        internal Signal<GameObject> finItemDisplaySignal = new Signal<GameObject>();

		public void ShowTrainingDialogBox(bool state)
		{
            trainingDialogBox.SetActive(state);            
		}

		public void OnClickYes()
		{
            // When the corporate setting is MIRIZO and a Chartboost impression is on screen, the
            // click is dropped and no signal is dispatched. The same guard is repeated in
            // OnClickNo and OnClickClose.
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO && Chartboost.isImpressionVisible())
            {
				return;
			}
			yesBtnSignal.Dispatch();
		}

		public void OnClickNo()
		{
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO && Chartboost.isImpressionVisible())
            {
				return;
			}
			noBtnSignal.Dispatch();
		}

		public void OnClickClose()
		{
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO && Chartboost.isImpressionVisible())
            {
				return;
			}
			closeBtnSignal.Dispatch();
		}

		internal void ChangeAssistantMessage(string message, DIALOGUE_TYPE emotions, ASSISTANT_POSITION assistantPos, ASSISTANT_NPC npc = ASSISTANT_NPC.AVA)
		{
            // The npc parameter is reassigned here, so the branch below reads this value and not
            // the caller's argument.
            npc = (ASSISTANT_NPC.AVA);

            if (npc == ASSISTANT_NPC.MERCHANT) {
                // The chained assignment gives the portrait and the avatar the same atlas. The
                // portrait is sized from the encouraging frame, so each emotion sprite is drawn at
                // that frame's width and height.
                assistantSprite.atlas = avatar.atlas = merchantAtlas;
                assistantSprite.SetDimensions(merchantAtlas.GetSprite("npc_asst_encouraging").width, merchantAtlas.GetSprite("npc_asst_encouraging").height);
                npcName.text = "Noj";
            } else {
                assistantSprite.atlas = avatar.atlas = assistantAtlas;
                assistantSprite.SetDimensions(assistantAtlas.GetSprite("npc_asst_encouraging").width, assistantAtlas.GetSprite("npc_asst_encouraging").height);
                npcName.text = "Ava";
            }

            // Emotions share the DIALOGUE_TYPE enum with layout types. Types such as OK_ONLY match
            // none of these branches and leave the previous sprite name in place.
            if (emotions == DIALOGUE_TYPE.ENCOURAGING)
			{
                assistantSprite.spriteName = "npc_asst_encouraging";
			}
			else if (emotions == DIALOGUE_TYPE.HAPPY)
			{
                assistantSprite.spriteName = "npc_asst_happy";
			}
			else if (emotions == DIALOGUE_TYPE.SAD)
			{
                assistantSprite.spriteName = "npc_asst_sad";
			}
			else if (emotions == DIALOGUE_TYPE.SURPRISED)
			{
                assistantSprite.spriteName = "npc_asst_surprised";
			}
			else if (emotions == DIALOGUE_TYPE.WORRIED)
			{
                assistantSprite.spriteName = "npc_asst_worried";
			}
			else if (emotions == DIALOGUE_TYPE.SPECIAL_DIALOGUE)
			{
                // These objects are hidden here and again in ProcessMessagePresentation's
                // SPECIAL_DIALOGUE case.
                NGUITools.SetActive(cover.gameObject, false);
                NGUITools.SetActive(tapIcon.gameObject, false);
                NGUITools.SetActive(tapIconLine.gameObject, false);
			}
			if (assistantPos == ASSISTANT_POSITION.RIGHT)
			{
				// RIGHT forces a positive x scale and LEFT forces a negative one, so the portrait
				// faces the other way on each side. For example, a scale x of -1 becomes 1 for
				// RIGHT and stays -1 for LEFT.
				assistantImage.transform.localScale = new Vector3(Mathf.Abs(assistantImage.transform.localScale.x), assistantImage.transform.localScale.y, assistantImage.transform.localScale.z);
				assistantImage.transform.localPosition = new Vector3(449, assistantImage.transform.localPosition.y, assistantImage.transform.localPosition.z);
			}else if(assistantPos == ASSISTANT_POSITION.LEFT)
			{
				assistantImage.transform.localScale = new Vector3(-Mathf.Abs(assistantImage.transform.localScale.x), assistantImage.transform.localScale.y, assistantImage.transform.localScale.z);
                assistantImage.transform.localPosition = new Vector3(-395, assistantImage.transform.localPosition.y, assistantImage.transform.localPosition.z);
			}else if(assistantPos == ASSISTANT_POSITION.MID)
			{
				// MID rebuilds the scale from its own components, so the portrait keeps whichever
				// facing it had from the previous message.
				assistantImage.transform.localScale = new Vector3(assistantImage.transform.localScale.x, assistantImage.transform.localScale.y, assistantImage.transform.localScale.z);
                assistantImage.transform.localPosition = new Vector3(0, assistantImage.transform.localPosition.y, assistantImage.transform.localPosition.z);
			}else
			{
				// Any position not matched above hides the portrait. ProcessMessagePresentation
				// turns it back on only when the position is not NONE.
				assistantImage.SetActive(false);
			}
			ProcessMessagePresentation(message, emotions, false, assistantPos);
		}

		/// <summary>
		/// Sets up the portrait the same way as ChangeAssistantMessage, but has no SPECIAL_DIALOGUE
		/// branch of its own and passes fromYesNo as true. With that flag, the SPECIAL_DIALOGUE and
		/// default layouts also open the yes/no box with the message.
		/// </summary>
		internal void ChangeAssistantYesNoMessage(string message, DIALOGUE_TYPE emotions, ASSISTANT_POSITION assistantPos, ASSISTANT_NPC npc = ASSISTANT_NPC.AVA)
		{
            npc = (ASSISTANT_NPC.AVA);
            if (npc == ASSISTANT_NPC.MERCHANT) {
                assistantSprite.atlas = avatar.atlas = merchantAtlas;
                assistantSprite.SetDimensions(merchantAtlas.GetSprite("npc_asst_encouraging").width, merchantAtlas.GetSprite("npc_asst_encouraging").height);
                npcName.text = "Noj";
            } else {
                assistantSprite.atlas = avatar.atlas = assistantAtlas;
                assistantSprite.SetDimensions(assistantAtlas.GetSprite("npc_asst_encouraging").width, assistantAtlas.GetSprite("npc_asst_encouraging").height);
                npcName.text = "Ava";
            }

            if (emotions == DIALOGUE_TYPE.ENCOURAGING)
			{
                assistantSprite.spriteName = "npc_asst_encouraging";
			}
			else if (emotions == DIALOGUE_TYPE.HAPPY)
			{
                assistantSprite.spriteName = "npc_asst_happy";
			}
			else if (emotions == DIALOGUE_TYPE.SAD)
			{
                assistantSprite.spriteName = "npc_asst_sad";
			}
			else if (emotions == DIALOGUE_TYPE.SURPRISED)
			{
                assistantSprite.spriteName = "npc_asst_surprised";
			}
			else if (emotions == DIALOGUE_TYPE.WORRIED)
			{
                assistantSprite.spriteName = "npc_asst_worried";
			}
            
			if (assistantPos == ASSISTANT_POSITION.RIGHT)
			{
				assistantImage.transform.localScale = new Vector3(Mathf.Abs(assistantImage.transform.localScale.x), assistantImage.transform.localScale.y, assistantImage.transform.localScale.z);
                assistantImage.transform.localPosition = new Vector3(449, assistantImage.transform.localPosition.y, assistantImage.transform.localPosition.z);
			}else if(assistantPos == ASSISTANT_POSITION.LEFT)
			{
				assistantImage.transform.localScale = new Vector3(-Mathf.Abs(assistantImage.transform.localScale.x), assistantImage.transform.localScale.y, assistantImage.transform.localScale.z);
                assistantImage.transform.localPosition = new Vector3(-395, assistantImage.transform.localPosition.y, assistantImage.transform.localPosition.z);
			}else if(assistantPos == ASSISTANT_POSITION.MID)
			{
				assistantImage.transform.localScale = new Vector3(assistantImage.transform.localScale.x, assistantImage.transform.localScale.y, assistantImage.transform.localScale.z);
                assistantImage.transform.localPosition = new Vector3(0, assistantImage.transform.localPosition.y, assistantImage.transform.localPosition.z);
			}else
			{
				assistantImage.SetActive(false);
			}
			ProcessMessagePresentation(message, emotions, true, assistantPos);
		}

        /// <summary>
        /// Called last by both ChangeAssistant methods, after the sprite and position are set, so
        /// the layout chosen here is what appears on screen.
        /// </summary>
        internal void ProcessMessagePresentation (string message, DIALOGUE_TYPE dt, bool fromYesNo, ASSISTANT_POSITION ap)
        {
            // Resets to a known state before the switch enables anything, so panels from an
            // earlier message never linger. The portrait image and the cover are not part of this
            // reset.
            NGUITools.SetActive(okDialogBox, false);
            NGUITools.SetActive(yesNoDialogBox, false);
            NGUITools.SetActive(assistantParent.gameObject, false);
            NGUITools.SetActive(assistantName.gameObject, false);
            NGUITools.SetActive(tapIcon, false);
            NGUITools.SetActive(ulineIcon, false);

            switch (dt) {
            // YES_NO_ONLY and OK_ONLY show only their box. Portrait, name, tap icon and underline
            // stay hidden from the reset above.
            case DIALOGUE_TYPE.YES_NO_ONLY:
                NGUITools.SetActive(yesNoDialogBox,true);
                yesNoDialogBoxMessage.text = message;
                break;

            case DIALOGUE_TYPE.OK_ONLY:
                NGUITools.SetActive(okDialogBox,true);
                okDialogBoxMessage.text = message;
                break;

            case DIALOGUE_TYPE.ASSISTANT_WITH_OK:
                NGUITools.SetActive(okDialogBox,true);
                NGUITools.SetActive(assistantParent.gameObject, true);
                NGUITools.SetActive(assistantName.gameObject, true);
                NGUITools.SetActive(tapIcon, true);
                NGUITools.SetActive(ulineIcon, true);

                okDialogBoxMessage.text = message;
                // Overrides any emotion sprite set by the caller, so this layout always shows the
                // happy face.
                assistantSprite.spriteName = "npc_asst_happy";
                break;

            case DIALOGUE_TYPE.SPECIAL_DIALOGUE:
                NGUITools.SetActive(assistantParent.gameObject, true);
                NGUITools.SetActive(assistantName.gameObject, true);
                NGUITools.SetActive(cover.gameObject, false);
                NGUITools.SetActive(tapIcon.gameObject, false);
                NGUITools.SetActive(tapIconLine.gameObject, false);
                NGUITools.SetActive(ulineIcon, true);

                // The portrait may have been hidden by the NONE position branch. It is re-enabled
                // for any other position.
                if (ap != ASSISTANT_POSITION.NONE) {
                    NGUITools.SetActive(assistantImage, true);
                }
                if (fromYesNo) {
                    NGUITools.SetActive(yesNoDialogBox,true);
                    yesNoDialogBoxMessage.text = message;
                }
                break;
            
            // Emotion values such as HAPPY or SAD land here: portrait, name and tap hint are
            // shown, and the yes/no box opens only when fromYesNo is true.
            default:
                NGUITools.SetActive(assistantParent.gameObject, true);
                NGUITools.SetActive(assistantName.gameObject, true);
                NGUITools.SetActive(tapIcon, true);
                NGUITools.SetActive(ulineIcon, true);

                if (ap != ASSISTANT_POSITION.NONE){
                    NGUITools.SetActive(assistantImage, true);
                }
                if (fromYesNo) {
                    NGUITools.SetActive(yesNoDialogBox,true);
                    yesNoDialogBoxMessage.text = message;
                }
                break;
            }
            // Written for every dialogue type, including the box-only ones, so the assistant label
            // always holds the latest message even while hidden.
            assistantText.text = message;
		}

        /// <summary>
        /// The two tutorial keys clone the drag prefab and pick a drag sprite set: index 0 for the
        /// token and index 1 for the asparagus. Any other string is used directly as the item
        /// sprite name on a clone of itemResultGO.
        /// </summary>
        internal void OnDisplayItem(string item)
        {
            if(item == "tutorialDragToken" || item =="tutorialDragAsparagus"){
                //tutorialdrag
                itemResultDisplay = Instantiate(tutorialDrag) as GameObject;
                // Parenting the clone to this view's parent places it beside the dialogue instead
                // of inside it.
                itemResultDisplay.transform.parent = this.transform.parent;
                ItemResult temp = itemResultDisplay.GetComponent<ItemResult>();
                if(item == "tutorialDragToken")
                    temp.ChangeDragSprites(0);
                else
                    temp.ChangeDragSprites(1);
                
                // DestroyDisplayItem runs when the clone's animation ends. It reads the
                // itemResultDisplay field, which a later OnDisplayItem call will have pointed at
                // its own clone.
                temp.animationEnd.OnAnimEnd += DestroyDisplayItem;
                
                
            }else{
                //normal item
                itemResultDisplay = Instantiate(itemResultGO) as GameObject;
                itemResultDisplay.transform.parent = this.transform.parent;
                ItemResult temp = itemResultDisplay.GetComponent<ItemResult>();
                temp.itemSprite.spriteName = item;
                temp.animationEnd.OnAnimEnd += DestroyDisplayItem;
            }
        }

        internal void DestroyDisplayItem()
        {
            // A Unity object tests false when it is null or already destroyed, so nothing is
            // dispatched in either case. Any cleanup is left to listeners of finItemDisplaySignal.
            if(itemResultDisplay){
                finItemDisplaySignal.Dispatch(itemResultDisplay);  
            }
        }

        /// <summary>
        /// HideCover and ShowCover toggle the cover directly, without going through
        /// ProcessMessagePresentation.
        /// </summary>
        public void HideCover()
        {
            cover.SetActive(false);
        }
        public void ShowCover()
        {
            cover.SetActive(true);
        }
	}
}
