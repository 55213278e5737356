/*
 * Shows one storage slot as a critter, an empty slot or a locked slot. Each init replaces the
 * small avatar child and rewires one click event to the matching StorageUIView handler. Handlers
 * from a previous view are removed before new ones are added. A click calls the event that matches
 * the current button type, and the handlers are removed again when the object is destroyed.
 */
using UnityEngine;

namespace zalsario
{
	public class StorageCritterItem : MonoBehaviour {
		public delegate void OnClickCritter(int critterIndex);
		public delegate void OnClickEmptySlot();
		public delegate void OnClickLockedSlot();
		
		[SerializeField]
		protected int critterIndex = -1;
		[SerializeField]
		protected UISprite critterImg;
		[SerializeField]
		protected UISprite shadow;
		[SerializeField]
		protected ICritter critter;
		[SerializeField]
		protected string critterItemType;
		[SerializeField]
		protected BUTTON_TYPE buttonType;

		[SerializeField]
		protected UILabel critterName;
		[SerializeField]
		protected GameObject starsParent;
		[SerializeField]
		private StorageUIView storageView;
		[SerializeField]
		protected UISprite critterFrame;

		public  GameObject smallCritterAvatar;

		public event OnClickCritter OnClickCritterEvent;
		public event OnClickEmptySlot OnClickEmptySlotEvent;
		public event OnClickLockedSlot OnClickLockedSlotEvent;
		
		public void InitCritterItem(BUTTON_TYPE buttonType, StorageUIView storageView, int critterIndex = -1, ICritter critter = null)
		{
			// Re-initialising destroys the previous avatar, so avatars do not pile up as children.
			if(smallCritterAvatar != null){
				Destroy(smallCritterAvatar);
			}
			GameObject t = NGUITools.AddChild(this.gameObject, Resources.Load("SmallCritterAvatar") as GameObject);
			// Only the y position is overridden, lifting the avatar to 36 in local space.
			t.transform.localPosition = new Vector3(t.transform.localPosition.x, 36f, t.transform.localPosition.z);
			CritterAvatar avatar =  t.GetComponentInChildren<CritterAvatar>();


			// Handlers from the old view are removed before the new view is stored. Without this,
			// calling init twice would subscribe twice, and one click would fire the handler
			// twice.
			if(this.storageView != null)
			{
				OnClickCritterEvent -= this.storageView.ClickCritter;
				OnClickEmptySlotEvent -= this.storageView.ClickEmptySlot;
				OnClickLockedSlotEvent -= this.storageView.ClickLockedSlot;
			}
			this.storageView = storageView;
			this.buttonType = buttonType;
			this.critterIndex = critterIndex;
			
			ICritterTypeLookup critterRef = null;
			
			if(critter != null){
				this.critter = critter;
				// critterRef is set only when a critter is passed in, so the CRITTER case below
				// requires a non-null critter.
				critterRef = CritterLookup.CritterReference(critter.type);
				
				int starsCount = critterRef.typeStarRating;
				ProcessStarsRanking(starsCount);
				critterName.text = critter.name;

			}
			switch(buttonType){
			case BUTTON_TYPE.CRITTER:
				// The level shown is derived from the critter's type and experience, and is passed
				// as text.
				avatar.SetAvatar(critterRef.urlIcon, CritterSkillLookup.GetCritterLevel(critter.type, critter.experience).ToString(), true, critter);
				
				Utilities.SetGOLayerRecursively(t.transform, LayerMask.NameToLayer("ui"));
				
				OnClickCritterEvent += this.storageView.ClickCritter;
				break;
			case BUTTON_TYPE.EMPTY_SLOT:
				avatar.SetAvatar("empty-portrait","1",true,null);
				Utilities.SetGOLayerRecursively(t.transform, LayerMask.NameToLayer("ui"));
				OnClickEmptySlotEvent += this.storageView.ClickEmptySlot;
				break;
			case BUTTON_TYPE.LOCKED_SLOT:
				avatar.SetAvatar("locked-portrait","1",true,null);
				Utilities.SetGOLayerRecursively(t.transform, LayerMask.NameToLayer("ui"));
				OnClickLockedSlotEvent += this.storageView.ClickLockedSlot;
				break;
			}
			smallCritterAvatar = t;
		}

		public virtual void OnClickCritterBtn()
		{
			switch(buttonType){
				case BUTTON_TYPE.CRITTER:
					// The matching event is subscribed only by InitCritterItem with the same
					// button type, so init must run before any click.
					OnClickCritterEvent(critterIndex);
					break;
				case BUTTON_TYPE.EMPTY_SLOT:
					OnClickEmptySlotEvent();
					break;
				case BUTTON_TYPE.LOCKED_SLOT:
					OnClickLockedSlotEvent();
					break;
			}
		}

		private void ProcessStarsRanking(int starCount)
		{
			UISprite[] sprites = starsParent.GetComponentsInChildren<UISprite>();
			
			// The first starCount star sprites are turned white. A rating of 3 lights sprites 0 to
			// 2, so starCount must not exceed the number of child sprites.
			for(int i = 0; i < starCount; i++)
			{
				sprites[i].color = Color.white;
			}
		}
		
		void OnDestroy()
		{
			// Unsubscribing on destroy means the view does not keep references to handlers on this
			// item.
			if(storageView!=null)
			{
				OnClickCritterEvent -= this.storageView.ClickCritter;
				OnClickEmptySlotEvent -= this.storageView.ClickEmptySlot;
				OnClickLockedSlotEvent -= this.storageView.ClickLockedSlot;
			}
		}
	}
}
