/*
 * Displays one stable slot in one of three states, critter, empty or locked, and records its index
 * and button type for the mediator. A click arrives through SelectItem and is raised as a
 * different signal depending on the state. Outline changes show which item is selected.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class StableCritterUIView : View {

		public UILabel critterName;
		public UISprite critterAvatar;
		public UISprite outline;
		public ICritter selectedCritter;

		public int slotIndex;
		public BUTTON_TYPE buttonType;

		/// <summary>
		/// These are internal per-view signals that only this view's mediator listens to. They are
		/// separate from the context's singleton signals.
		/// </summary>
		internal Signal selectItemCritter = new Signal();
		internal Signal selectItemEmpty = new Signal();
		internal Signal selectItemLocked = new Signal();
		
		internal void InitCritterSlot(int critterIndex, ICritter critter){
			selectedCritter = critter;
			slotIndex = critterIndex;
			buttonType = BUTTON_TYPE.CRITTER;
			critterName.text = critter.name;
			// The name label is hidden in all three states. For critters the text is set anyway.
			NGUITools.SetActive (critterName.gameObject, false);
			ICritterTypeLookup critterTypeLookup = CritterLookup.CritterReference(critter.type);
			// The avatar sprite comes from the critter type's lookup entry, not from the critter
			// instance.
			critterAvatar.spriteName = critterTypeLookup.urlIcon;
		}
		
		internal void InitEmptySlot(int critterIndex){
			slotIndex = critterIndex;
			buttonType = BUTTON_TYPE.EMPTY_SLOT;
			NGUITools.SetActive (critterName.gameObject, false);
			critterAvatar.spriteName = "bav_0";
		}
		
		internal void InitLockedSlot(int critterIndex){
			slotIndex = critterIndex;
			buttonType = BUTTON_TYPE.LOCKED_SLOT;
			NGUITools.SetActive (critterName.gameObject, false);
			critterAvatar.spriteName = "bav_0locked";
		}

		public void SelectItem(){

			switch(buttonType){
				case BUTTON_TYPE.CRITTER : 
					// Only a critter slot enlarges and reddens its outline when selected. Empty
					// and locked slots just raise their signal.
					outline.gameObject.transform.localScale = new Vector3(1.07f, 1.06f, 0); 
					outline.color = Color.red;
						selectItemCritter.Dispatch();
						break;
				case BUTTON_TYPE.EMPTY_SLOT : 
						selectItemEmpty.Dispatch();
						break;
				case BUTTON_TYPE.LOCKED_SLOT : 
						selectItemLocked.Dispatch();
						break;
			}
		}

		public void DisableItem(){

			critterAvatar.color = Color.gray;
			outline.GetComponent<Collider>().enabled = false;
		}
		
		public void EnableItem(){

			critterAvatar.color = Color.white;
			outline.GetComponent<Collider>().enabled = true;
		}

		internal void DeselectItem(int selectedItemId){
			// The item whose index matches the broadcast keeps its highlight. Every other item
			// goes back to unit scale and the dark blue outline.
			if(selectedItemId != slotIndex){
				outline.gameObject.transform.localScale = new Vector3(1f, 1f, 0); 
				outline.color = new Color(23f/255f,33f/255f,130f/255f,255f/255f);
			}
		}
	}
}
