using UnityEngine;

namespace zalsario
{
	// One food in the feed scroll (the Feed/Feed prefab, beside FeedItemScript and FeedDragController).
	public class FeedView : MonoBehaviour
	{
		public int itemID;
		public int foodAmount;
		public int hungerDeduc;
		public int stressDeduc;
		public UILabel foodLbl;

		public void SetFoodAmount()
		{
			foodLbl.text = "x" + foodAmount;
		}
	}
}
