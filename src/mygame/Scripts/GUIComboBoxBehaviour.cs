/*
 * Draws each registered combo box on every GUI pass, taking its position from a parallel list of
 * position holders. While any box reports its button clicked, all other boxes are drawn disabled
 * so only that box takes input.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIComboBoxBehaviour : MonoBehaviour {
		private static List<GUIComboBox> comboBoxList = new List<GUIComboBox>();
		private static List<GUIComboBoxPositioningRect> comboBoxRectList = new List<GUIComboBoxPositioningRect>();
	
		void OnGUI() {
			GUI.depth = 100;
			int clickedIndex = -1;
			// If several boxes report a click, the last one in list order is kept.
			for (int i = 0; i < comboBoxList.Count; i++) {
				if (comboBoxList[i].isClickedComboButton) {
					clickedIndex = i;
				}
			}
			for (int i = 0; i < comboBoxList.Count; i++) {
				GUIComboBoxPositioningRect selectedComboBoxPositioningRect = comboBoxRectList[i];
				comboBoxList[i].SetRect(selectedComboBoxPositioningRect.GetRect());
				if (clickedIndex >= 0) {
					if (i != clickedIndex) {
						GUI.enabled = false;
					}
				}
				comboBoxList[i].Show();
				GUI.enabled = true;
			}
		}
	
		public static void InsertComboBox(GUIComboBox newComboBox, GUIComboBoxPositioningRect newRect) {
			// Both lists insert at index 0 together so that index i still pairs each box with its
			// rect.
			comboBoxList.Insert(0, newComboBox);
			comboBoxRectList.Insert(0, newRect);
		}
	
		public static void ClearComboBoxes() {
			comboBoxList.Clear();
			comboBoxRectList.Clear();
		}
}
