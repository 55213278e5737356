/*
 * Fills one reward row with an item's icon, name and quantity, for example "3x".
 */
using UnityEngine;

namespace zalsario
{
	public class ItemRewardedUI : MonoBehaviour 
	{
		public UISprite itemSprite;
		public UILabel itemQty;
		public UILabel itemName;

		public void InitItemForRewards(IItems item, int qty)
		{
			itemSprite.spriteName = item.iconName;
			itemQty.text = qty.ToString() + "x";
			itemName.text = item.itemName;
		}
	}
}
