/*
 * Displays one kind of shrine token with its owned count, and turns a drop on the shrine into
 * either an extraction or a request for a stable slot. Init picks the sprite matching the token
 * id. SetQuantity and UpdateQuantityLbl keep the count label and the drag controller's cloneOnDrag
 * in step with the player's stock. DispatchExtractSignal checks the player set through
 * SetPlayerData for a free stable slot. Destroying the object always raises
 * scrollTokenDestroyedSignal.
 */
using UnityEngine;
using System;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class ShrineTokenView : View
	{
		/// <summary>
		/// Token id, not only a rarity. Init accepts 0 to 4, 100 to 107 and 201 to 203, and the
		/// same value is sent with the extract signal and used as the item type id when counting.
		/// </summary>
		public int tokenRarity;
		private IPlayer player;
		public UISprite commonToken;
		public UISprite rareToken;
		public UISprite exoticToken;
		public UISprite delugeToken;
		public UISprite ruinedToken;
		public UISprite briarToken;
		public UISprite lavaToken;
		public UISprite mudToken;
		public UISprite glacialToken;
		public UISprite enchantedToken;
		public UISprite ancientToken;
		public UISprite eventToken;
		public UISprite holyToken;
		public UISprite healthToken;
		
		private GameObject tokenDragged; // used when dragging from window to mono shrine
		
		public UILabel numLbl;
		/// <summary>
		/// Owned count shown on numLbl; after SetQuantity or UpdateQuantityLbl has run it is never
		/// below 1.
		/// </summary>
		private int _quantity;
		
		/// <summary>
		/// While true, ShrineTokenScroll stops rescaling and rotating this token; Drop clears it.
		/// </summary>
		public bool isDrag;
		
		public Transform uiGrid; 
		public int itemIndex;
		
		/// <summary>
		/// Raised when a drop finds no free stable slot; the mediator answers by offering a stable
		/// slot purchase.
		/// </summary>
		public Signal noSlotAvailableForCritter = new Signal();
			
		[Inject]
		public ScrollTokenDestroyedSignal scrollTokenDestroyedSignal { get; set; }
		
		[Inject]
		public ExtractCritterFromTokenSignal extractCritterFromTokenSignal { get; set; }
		
		[Inject]
		public UpdateTokenCountSignal updateTokenCountSignal { get; set; }
		
		public void Init (int tokenRarity)
		{
			this.tokenRarity = tokenRarity;
			//hide all tokens
			HideAllTokens();
			
			//show only the selected one
			if(tokenRarity == 0 || tokenRarity == 3 || tokenRarity == 4) {
				NGUITools.SetActive(commonToken.gameObject, true);			
			} else if(tokenRarity == 1) {
				NGUITools.SetActive(rareToken.gameObject, true);
			} else if(tokenRarity == 2) {
				NGUITools.SetActive(exoticToken.gameObject, true);
			} else if(tokenRarity == 100) {
				NGUITools.SetActive(delugeToken.gameObject, true);
			} else if(tokenRarity == 101) {
				NGUITools.SetActive(ruinedToken.gameObject, true);
			} else if(tokenRarity == 102) {
				NGUITools.SetActive(briarToken.gameObject, true);
			} else if(tokenRarity == 103) {
				NGUITools.SetActive(lavaToken.gameObject, true);
			} else if(tokenRarity == 104) {
				NGUITools.SetActive(mudToken.gameObject, true);
			} else if(tokenRarity == 105) {
				NGUITools.SetActive(glacialToken.gameObject, true);
			} else if(tokenRarity == 106) {
				NGUITools.SetActive(enchantedToken.gameObject, true);
			} else if(tokenRarity == 107) {
				NGUITools.SetActive(ancientToken.gameObject, true);
			} else if(tokenRarity == 201) {
				NGUITools.SetActive(eventToken.gameObject, true);
			} else if(tokenRarity == 202) {
				NGUITools.SetActive(holyToken.gameObject, true);
			} else if(tokenRarity == 203) {
				NGUITools.SetActive(healthToken.gameObject, true);
			} else {
				throw new Exception("unknown token id: " + tokenRarity);
			}
		}
		
		private void HideAllTokens() {
			NGUITools.SetActive(commonToken.gameObject, false);
			NGUITools.SetActive(rareToken.gameObject, false);
			NGUITools.SetActive(exoticToken.gameObject, false);
			NGUITools.SetActive(delugeToken.gameObject, false);
			NGUITools.SetActive(ruinedToken.gameObject, false);
			NGUITools.SetActive(briarToken.gameObject, false);
			NGUITools.SetActive(lavaToken.gameObject, false);
			NGUITools.SetActive(mudToken.gameObject, false);
			NGUITools.SetActive(glacialToken.gameObject, false);
			NGUITools.SetActive(enchantedToken.gameObject, false);
			NGUITools.SetActive(ancientToken.gameObject, false);
			NGUITools.SetActive(eventToken.gameObject, false);
			NGUITools.SetActive(holyToken.gameObject, false);
			NGUITools.SetActive(healthToken.gameObject, false);
		}
		
		private void ShowAllTokens() {
			NGUITools.SetActive(commonToken.gameObject, true);
			NGUITools.SetActive(rareToken.gameObject, true);
			NGUITools.SetActive(exoticToken.gameObject, true);
			NGUITools.SetActive(delugeToken.gameObject, true);
			NGUITools.SetActive(ruinedToken.gameObject, true);
			NGUITools.SetActive(briarToken.gameObject, true);
			NGUITools.SetActive(lavaToken.gameObject, true);
			NGUITools.SetActive(mudToken.gameObject, true);
			NGUITools.SetActive(glacialToken.gameObject, true);
			NGUITools.SetActive(enchantedToken.gameObject, true);
			NGUITools.SetActive(ancientToken.gameObject, true);
			NGUITools.SetActive(eventToken.gameObject, true);
			NGUITools.SetActive(holyToken.gameObject, true);
			NGUITools.SetActive(healthToken.gameObject, true);
		}	
		
		public void DispatchExtractSignal(GameObject tokenToDestroy) {
			tokenDragged = tokenToDestroy;
			//an empty stable slot is avail
			if(player.stableSize > player.critters.Length) {
				extractCritterFromTokenSignal.Dispatch(tokenRarity);
				if(_quantity == 1) {
					//the actual token that's dragged is not the same as this token here which was enabled from a scroll
					GameObject.Destroy(gameObject);
				}
			} else {//no empty stable slots, so buy more
				noSlotAvailableForCritter.Dispatch();
			}
		}
		
		public void SetPlayerData(IPlayer player) {
			this.player = player;
		}
		
		public void DestroyTokenDragged() {
			Debug.Log(name + " Token quan: " + this._quantity);
			// Decrements, then relabels through SetQuantity, which sets the stored count back to 1
			// when it is 1 or below.
			_quantity--;
			SetQuantity(_quantity);
			if(_quantity <= 0) {
				//this is the token that we're dragging around, just destroy it
				GameObject.Destroy(tokenDragged);
			}
		}
		
		public void SetQuantity(int quantity) {
			numLbl.text = quantity.ToString();
			_quantity = quantity;
			// At one item or fewer the label is hidden and cloneOnDrag is turned off, so dragging
			// moves this item itself instead of a copy.
			if(_quantity <= 1) {
				GetComponent<ShrineTokenDragController>().cloneOnDrag = false;
				numLbl.gameObject.SetActive(false);
				_quantity = 1;
			}
		}
		
		public void Drag() {
			isDrag = true;
		}

		public void Drop() {
			isDrag = false;
		}
		
		public void UpdateQuantityLbl() {
			// Unity's overloaded equality makes a destroyed component compare equal to null, so a
			// call arriving after destruction returns here.
			if(this == null)
				return;
			// Three cases by stock count: above 1 updates the label, exactly 1 hides it and
			// disables cloning, and 0 or less destroys this token.
			if(player.GetItemCountByTypeId("token", tokenRarity.ToString()) > 1) {
				Debug.Log("rarity: " + tokenRarity + " value: " + player.GetItemCountByTypeId("token", tokenRarity.ToString()));
				_quantity = player.GetItemCountByTypeId("token", tokenRarity.ToString());
				numLbl.text = _quantity.ToString();
				Debug.Log("more than one: " + tokenRarity + " value: " + player.GetItemCountByTypeId("token", tokenRarity.ToString()));
			} else if(player.GetItemCountByTypeId("token", tokenRarity.ToString()) == 1) {
				Debug.Log("equal than one: " + tokenRarity + " value: " + player.GetItemCountByTypeId("token", tokenRarity.ToString()));
				gameObject.GetComponent<ShrineTokenDragController>().cloneOnDrag = false;
				numLbl.gameObject.SetActive(false);
				_quantity = 1;
			} else {
				Debug.Log("Destroy: " + tokenRarity + " value: " + player.GetItemCountByTypeId("token", tokenRarity.ToString()));
				GameObject.Destroy(gameObject);
			}
		}
	
		protected void OnDestroy() {
			scrollTokenDestroyedSignal.Dispatch();
		}
	}
}
