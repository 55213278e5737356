/*
 * Builds the camp feeding panel from the player's item rows and reports the user's choices through
 * strange signals. InitFoodDisplay clears the grid, adds one FoodUI prefab per "food" row and
 * re-lays out the grid. InitFoodDisplayListeners must run after it so that OnClickFood is attached
 * to the new children, which forwards the clicked Food through feedSignal.
 */
using System;
using strange.extensions.mediation.impl;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class CampUIFeedView : View
	{
		[SerializeField]
		private GameObject foodObj;
		[SerializeField]
		private Transform grid;

		internal Signal<Food> feedSignal = new Signal<Food>();
		internal Signal closeBtnSignal = new Signal ();

		public CampUIFeedView()
		{
		}

		internal void init ()
		{

		}

		internal void InitFoodDisplay(IPlayer player)
		{
			// Children are gathered first so that the grid is not changed while it is being
			// enumerated.
			List<GameObject> goList = new List<GameObject> ();

			// destroy childrens of grids
			foreach (Transform i in grid) {
				GameObject go = i.gameObject;
				goList.Add (go);
			}

			for (int k = 0; k < goList.Count; k++) {
				// Destroy only takes effect at the end of the frame, so unparenting keeps old
				// entries out of Reposition and the listener loop.
				goList [k].transform.parent = null;
				GameObject.Destroy (goList [k]);
			}


			// instantiate food objects
			for (int j = 0; j < player.playerItems.Length; j++) {
				// Row layout: index 0 is the type tag, and indices 1 and 2 are numeric strings
				// passed to Generate; a non-numeric value makes Convert throw.
				if (player.playerItems [j] [0].Equals ("food")) {
					GameObject feedObj;
					FoodUI foodUI;

					Food food = new Food ();

					feedObj = Instantiate (foodObj, Vector3.zero, Quaternion.identity) as GameObject;

					feedObj.transform.parent = grid;

					// Setting parent keeps the world scale, so the prefab's scale is assigned back
					// to the local scale.
					feedObj.transform.localScale = foodObj.transform.lossyScale;

					feedObj.name = "Food" + j;

					food.Generate (Convert.ToInt32 (player.playerItems [j] [1]), Convert.ToInt32 (player.playerItems [j] [2]));

					foodUI = feedObj.GetComponent<FoodUI> ();
					foodUI.food = food;
					foodUI.quantity.text = food.quantity.ToString ();
					foodUI.foodImg.spriteName = food.iconName;

					Debug.Log (foodUI.food.itemName);
				}
			}

			grid.GetComponent<UIGrid>().Reposition();
		}
			

		internal void InitFoodDisplayListeners ()
		{
			foreach (Transform i in grid) {
				GameObject go = i.gameObject;
				FoodUI foodUI = go.GetComponent<FoodUI> ();

				foodUI.OnClickFoodEvent += new FoodUI.OnClickFood (OnClickFood);
			}
		}

		internal void RemoveInitFoodDisplayListeners ()
		{
			foreach (Transform i in grid) {
				GameObject go = i.gameObject;
				FoodUI foodUI = go.GetComponent<FoodUI> ();

				// A new delegate over the same target and method compares equal, so this removes
				// the handler added earlier.
				foodUI.OnClickFoodEvent -= new FoodUI.OnClickFood (OnClickFood);
			}
		}
			
		public void OnClickFood(Food food)
		{
			Debug.Log (food.itemName);
			feedSignal.Dispatch (food);
		}

		public void OnCloseBtn()
		{
			closeBtnSignal.Dispatch ();
		}

	}
}
