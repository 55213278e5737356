/*
 * Builds and shows the NGUI shop list and turns taps on its rows into buy signals. InitShopItems
 * stores the catalog and parks the window at y = -100. The MixedItems coroutine then destroys the
 * previous rows and builds one row per catalog entry from the itemSold prefab, for each requested
 * category in list order. It then lays out the grid and moves the window back to the origin. Every
 * row is tracked in mixedList so the next build can remove it, and its itemIndex is handed back on
 * click. Ruby taps go out on rubyBuySignal; the other categories share itemBuySignal with an
 * ITEM_TYPE. InitShopItems has to run before MixedItems, which reads its catalog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using zalsario;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;


namespace zalsario
{
	public class ShopWindowView : View
	{
		[SerializeField]
		private GameObject shopWindow;
		
		/// <summary>
		/// Row prefab; it must carry a ShopItemUI component, which every Display method uses
		/// directly.
		/// </summary>
		public GameObject itemSold;

		/// <summary>
		/// Every row built since the last MixedItems call, so the next call can destroy them and
		/// SetGridPosition can count them.
		/// </summary>
		private List<GameObject> mixedList = new List<GameObject>();
		public UIGrid gridParent;
		public UILabel shopCategory;
		public UIScrollView scrollView;

		internal void InitShopItems(IShopItems shopItems)
		{
			shopWindow.transform.position = new Vector3(0, -100, 0);
			this.shopItems = shopItems;
		}
		
		internal void EnableShopWindow()
		{
			shopWindow.transform.position = Vector3.zero;
		}

		/// <summary>
		/// Carries the tapped row's index into the gem item array.
		/// </summary>
		internal Signal<int> rubyBuySignal = new Signal<int>();
		internal Signal<int> critterEggBuySignal = new Signal<int>();
		internal Signal<int> foodBuySignal = new Signal<int>();
		internal Signal<int> energyBuySignal = new Signal<int>();
		internal Signal<int> coinsBuySignal = new Signal<int>();
		internal Signal<int> stableSlotBuySignal = new Signal<int>();
		/// <summary>
		/// Carries the category and the row's index within that category's array.
		/// </summary>
		internal Signal<ITEM_TYPE, int> itemBuySignal = new Signal<ITEM_TYPE, int>();
		internal Signal closeWindowSignal = new Signal();

		private SHOP_ITEMS shopType;
		private IShopItems shopItems;
		private int itemCount;

		[Inject]
		public IPlayer player { get; set; }

		/// <summary>
		/// Rebuilds the whole list for the given categories. Categories are built in list order, a
		/// category listed twice gets its rows twice, and values other than the six handled add
		/// nothing.
		/// </summary>
		internal IEnumerator MixedItems( List<SHOP_ITEMS> shopItem )
		{
			int i = 0;

			// Old rows are destroyed first; Unity removes them at the end of the frame, so the
			// yield below lets them go before the grid is laid out again.
			while(i<mixedList.Count)
			{
				GameObject clearGrid = mixedList[i];
				Destroy(clearGrid);
				i++;
			}

			mixedList.Clear();
			scrollView.ResetPosition();
			yield return null;
			// With the list now empty, this takes the fewer-than-four branch and centers the
			// content.
			yield return StartCoroutine( SetGridPosition() );
			gridParent.Reposition();

			foreach(SHOP_ITEMS shopItemType in shopItem)
			{
				if ( shopItemType == SHOP_ITEMS.COINS ) 
				{ 
					yield return StartCoroutine( DisplayCoinItems( shopItems.coinItems ) ); 
				}
				
				if ( shopItemType == SHOP_ITEMS.CRITTER_EGG ) 
				{ 
					yield return StartCoroutine( DisplayCritterEggItems( shopItems.critterEggItems ) ); 
				}
				
				if( shopItemType == SHOP_ITEMS.CRUCIBLE ) 
				{ 
					yield return StartCoroutine( DisplayStableSlotItems( shopItems.stableSlotItems ) ); 
				}

				if ( shopItemType == SHOP_ITEMS.ENERGY ) 
				{ 
					yield return StartCoroutine( DisplayEnergyItems( shopItems.energyItems ) ); 
				}
				
				if ( shopItemType == SHOP_ITEMS.FOOD ) 
				{ 
					yield return StartCoroutine( DisplayFoodItems( shopItems.foodItems ) ); 
				}
				
				if ( shopItemType == SHOP_ITEMS.RUBY ) 
				{
					yield return StartCoroutine( DisplayCashItems( shopItems.gemItems ) ); 
				}
			}
			// Once all categories are built, the scroll view and grid are reset and laid out again
			// so the new rows are in place before the window appears.
			gridParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
			gridParent.Reposition();

			SetGridPosition();
			yield return StartCoroutine( SetGridPosition() );
			gridParent.Reposition();

			// The window only returns to the origin after the rows are positioned.
			EnableShopWindow();
		}

		/// <summary>
		/// For gem rows, the quantity text is cut at its first '(' when that is past index 0. For
		/// example, "500 Rubies (Best)" has '(' at 11 and becomes "500 Rubies " with the trailing
		/// space kept; a text starting with '(' is left whole.
		/// </summary>
		IEnumerator DisplayCashItems( CashItem[] gemItems )
		{
			for(int i=0;i<gemItems.Length;i++)
			{
				GameObject item = Instantiate(itemSold, Vector3.zero, Quaternion.identity) as GameObject;
				item.transform.parent = gridParent.transform;
				item.transform.localScale = Vector3.one;
				item.name = "ruby_"+i;
				mixedList.Add(item);
				ShopItemUI itemUI = item.GetComponent<ShopItemUI>();
				itemUI.itemImg.spriteName = gemItems[i].iconName;
				itemUI.itemName.text = gemItems[i].cashItemQuantity;
				int t = itemUI.itemName.text.IndexOf("(");
				if(t > 0)
				itemUI.itemName.text = itemUI.itemName.text.Remove(t);
				itemUI.itemDesc.text = gemItems[i].description;
				// The index sent back on tap is the array position, which the buy handlers forward
				// unchanged.
				itemUI.itemIndex = i;
				itemUI.DisplayPrice( gemItems[i].cashItemPrice, gemItems[i].currencyUsed );
				itemUI.DisplayQuantitySold( gemItems[i].quantitySold.ToString(), gemItems[i].currencySold );
				itemUI.DisplayRubyQuantity( gemItems[i].quantitySold.ToString() );
				itemUI.OnClickBuyEvent += this.OnRubyBuy;
			}
			yield return null;
		}

		IEnumerator DisplayFoodItems( IItems[] foodItems )
		{
			// The loop starts at 1, so the first food entry gets no row; itemIndex still equals
			// the array position, so a tap on the second entry sends 1.
			for(int i=1;i<foodItems.Length;i++)
			{
				GameObject item = Instantiate(itemSold, Vector3.zero, Quaternion.identity) as GameObject;
				item.transform.parent = gridParent.transform;
				item.transform.localScale = Vector3.one;
				item.name = "food_"+i;
				ShopItemUI itemUI = item.GetComponent<ShopItemUI>();
				mixedList.Add(item);
				itemUI.DisplayPrice( foodItems[i].price.ToString(), foodItems[i].currencyUsed );
				itemUI.itemIndex = i;
				itemUI.itemImg.spriteName = foodItems[i].iconName;
				itemUI.itemDesc.text = foodItems[i].description;
				itemUI.itemName.text = foodItems[i].title;
				itemUI.OnClickBuyEvent += this.OnFoodBuy;
			}
			yield return null;
		}

		IEnumerator DisplayCritterEggItems( IItems[] critterEggItems )
		{
			for(int i=0;i<critterEggItems.Length;i++)
			{
				GameObject itemEgg = Instantiate(itemSold, Vector3.zero, Quaternion.identity) as GameObject;
				itemEgg.transform.parent = gridParent.transform;
				itemEgg.transform.localScale = Vector3.one;
				itemEgg.name = "critters_"+i;
				mixedList.Add(itemEgg);
				ShopItemUI itemUI = itemEgg.GetComponent<ShopItemUI>();
				itemUI.itemIndex = i;
				itemUI.itemImg.spriteName = critterEggItems[i].iconName;
				itemUI.itemName.text = critterEggItems[i].title;
				itemUI.itemDesc.text = critterEggItems[i].description;
				itemUI.DisplayPrice( critterEggItems[i].price.ToString() , critterEggItems[i].currencyUsed );
				itemUI.OnClickBuyEvent += this.OnCritterEggBuy;
			}
			yield return null;
		}

		IEnumerator DisplayEnergyItems( IItems[] energyItems )
		{
			for(int i=0 ; i<energyItems.Length; i++)
			{
				GameObject item = Instantiate(itemSold, Vector3.zero, Quaternion.identity) as GameObject;
				item.transform.parent = gridParent.transform;
				item.transform.localScale = Vector3.one;
				item.name = "energy_"+i;
				mixedList.Add(item);
				ShopItemUI itemUI = item.GetComponent<ShopItemUI>();
				itemUI.itemIndex = i;
				itemUI.itemImg.spriteName = energyItems[i].iconName;
				itemUI.itemDesc.text = energyItems[i].description;
				itemUI.DisplayPrice( energyItems[i].price.ToString(), energyItems[i].currencyUsed );
				itemUI.itemName.text = energyItems[i].title;
				itemUI.OnClickBuyEvent += this.OnEnergyBuy;
			}
			yield return null;
		}

		IEnumerator DisplayCoinItems( CoinItem[] coinItems )
		{
			for(int i=0 ; i<coinItems.Length; i++)
			{
				GameObject item = Instantiate(itemSold, Vector3.zero, Quaternion.identity) as GameObject;
				item.transform.parent = gridParent.transform;
				item.transform.localScale = Vector3.one;
				item.name = "zoin_"+i;
				mixedList.Add(item);
				ShopItemUI itemUI = item.GetComponent<ShopItemUI>();
				itemUI.itemIndex = i;
				itemUI.itemImg.spriteName = coinItems[i].iconName;
				itemUI.itemDesc.text = coinItems[i].description;
				itemUI.DisplayPrice( coinItems[i].price.ToString(), coinItems[i].currencyUsed );
				itemUI.DisplayQuantitySold( coinItems[i].quantitySold.ToString(), coinItems[i].currencySold );
				itemUI.DisplayCoinQuantity( coinItems[i].quantitySold.ToString() );
				itemUI.itemName.text = coinItems[i].title;
				itemUI.OnClickBuyEvent += this.OnCoinsBuy;
			}
			yield return null;
		}

		IEnumerator DisplayStableSlotItems( StableSlotItem[] stableSlotItems )
		{
			for(int i=0 ; i<stableSlotItems.Length; i++)
			{
				GameObject item = Instantiate(itemSold, Vector3.zero, Quaternion.identity) as GameObject;
				item.transform.parent = gridParent.transform;
				item.transform.localScale = Vector3.one;
				item.name = "stable_slot_"+i;
				mixedList.Add(item);
				ShopItemUI itemUI = item.GetComponent<ShopItemUI>();
				itemUI.itemIndex = i;
				itemUI.itemImg.spriteName = stableSlotItems[i].iconName;
				// Stable slot prices depend on the player, so GetPrice(player) is evaluated when
				// the row is built and written both directly and through DisplayPrice.
				itemUI.itemPrice.text = stableSlotItems[i].GetPrice(player).ToString();
				itemUI.itemDesc.text = stableSlotItems[i].description;
				itemUI.DisplayPrice( stableSlotItems[i].GetPrice(player).ToString(), stableSlotItems[i].currencyUsed );
				itemUI.itemName.text = stableSlotItems[i].title;
				itemUI.OnClickBuyEvent += this.OnStableSlotBuy;
			}
			yield return null;
		}

		/// <summary>
		/// Rubies go through their own signal; every other category dispatches itemBuySignal with
		/// its ITEM_TYPE.
		/// </summary>
		public void OnRubyBuy( int idx )
		{
			rubyBuySignal.Dispatch( idx );
		}

		public void OnCritterEggBuy( int idx )
		{
			itemBuySignal.Dispatch( ITEM_TYPE.CRITTER, idx );
		}
		
		public void OnFoodBuy( int idx )
		{
			itemBuySignal.Dispatch( ITEM_TYPE.FOOD, idx );
		}
		
		public void OnEnergyBuy( int idx )
		{
			itemBuySignal.Dispatch( ITEM_TYPE.ENERGY, idx );
		}
		public void OnCoinsBuy( int idx )
		{
			itemBuySignal.Dispatch( ITEM_TYPE.COIN, idx );
		}

		public void OnStableSlotBuy( int idx )
		{
			itemBuySignal.Dispatch( ITEM_TYPE.STABLE_SLOT, idx );
		}

		void Close()
		{
			closeWindowSignal.Dispatch();
		}
		
		/// <summary>
		/// Picks the scroll pivot after waiting one frame. Four or more rows align left so the list
		/// starts at the left edge, and fewer are centered; for example, three coin rows are
		/// centered and a fourth row switches the list to left.
		/// </summary>
		IEnumerator SetGridPosition()
		{
			scrollView.ResetPosition();
			yield return null;

			if ( mixedList.Count >= 4 )
			{
				scrollView.contentPivot = UIWidget.Pivot.Left;
				scrollView.ResetPosition();
			}
			else
			{
				gridParent.transform.parent.GetComponent<UIScrollView>().contentPivot = UIWidget.Pivot.Center;
				scrollView.contentPivot = UIWidget.Pivot.Center;
				scrollView.ResetPosition();
			}
		}
	}
}
