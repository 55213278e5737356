/*
 * Holds one food entry's data, image and quantity label, and forwards a button click to
 * OnClickFoodEvent with that food; listeners are dropped on destroy.
 */
using UnityEngine;
#pragma warning disable 0219
#pragma warning disable 0168
namespace zalsario{
	public class FoodUI : MonoBehaviour {

		public Food food;
		public UISprite foodImg;
		public UILabel quantity;
		public delegate void OnClickFood(Food foodDet);

		public event OnClickFood OnClickFoodEvent;

		public void OnClickFoodBtn(){
			Debug.Log ("CLICK FOOD " + name);
			OnClickFoodEvent (food);
		}

		public void OnDestroy() {
			OnClickFoodEvent = null;
		}
	}
}
