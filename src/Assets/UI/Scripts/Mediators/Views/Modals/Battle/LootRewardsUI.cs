/*
 * Fills a loot scroll-view entry with an item's icon, title, quantity and description.
 */
using UnityEngine;


namespace zalsario
{
	public class LootRewardsUI : MonoBehaviour 
	{
		public UISprite itemImage;
		public UILabel itemQuantity;
		public UILabel itemName;
		public UILabel itemDescription;


		/// <summary>
		/// Inits the item UI gameObject with relevant information.
		/// </summary>
		/// <param name="item">Item.</param>
		/// <param name="qty">Qty.</param>
		public void Init(IItems item, int qty)
		{
			itemImage.spriteName = item.iconName;
			// Under these two settings the quantity goes in its own label, so qty 3 shows "x3".
			// Under any other setting, quantity and title share the name label with NGUI colour
			// tags.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				itemQuantity.text = "x" + qty.ToString ();
				itemName.text = item.title;
			}
			else
			{
				itemName.text = "[8B6A4D]" + qty.ToString () + " [-][397AFC]" + item.title + "[-]";
			}

			itemDescription.text = item.description;
		}

	}
}
