// The quest's prefabs: the world map (a location per region, named by its number), a map per region (a location
// per stage, its back button to the world map), the lineup window (critter grid, selection slots, drops) and the
// friend progress badge.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using zalsario;

public static partial class GameScenes
{
	static partial void AddQuest ()
	{
		Prefab ("Quest/ui_quest_world_ngui", go => {
			var world = go.GetComponent<QuestWorldView> ();
			go.tag = "ngui"; // QuestRegionView finds the world map by it
			FieldOf<UIPanel> (world, "questWorldPanel").gameObject.AddComponent<UIScrollView> ();
			world.worldRegions = Locations<QuestWorldLocation> (go, QuestLookup.QuestRegionNames.Length, l => l.OnClickLocation);
		}, typeof(QuestWorldView));
		for (int r = 0; r < QuestLookup.QuestRegionMaps.Length; r++) {
			int stages = QuestLookup.QuestStageNames [r].Length;
			Prefab (QuestLookup.QuestRegionMaps [r], go => {
				var region = go.GetComponent<QuestRegionView> ();
				region.regionStages = Locations<QuestRegionLocation> (go, stages, l => l.OnClickLocation);
				Button (Blanks (go, "backBtn", 1) [0], region.OnClickBack);
			}, typeof(UIPanel), typeof(QuestRegionView));
		}
		Prefab ("Quest/friendProgressDisplay", typeof(QuestWorldFriendProgDisplayView));
		// the lineup window: its grid's critter item (portrait, "critterpic" press area whose press and release reach the
		// item, level label), the selection slot placeholder, the scroll views the grids sit in; the energy label under
		// its own holder; the start button
		Prefab ("Quest/ui_quest_critter_selection", go => {
			var view = go.GetComponent<BattleCritterSelectionView> ();
			go.AddComponent<UIScrollView> ();
			Button (FieldOf<GameObject> (view, "startButton"), view.StartBattle);
			FieldOf<GameObject> (view, "dropsGO").AddComponent<UISprite> ();
			var energy = new GameObject ("energy");
			energy.transform.SetParent (go.transform, false);
			FieldOf<UILabel> (view, "lblEnergy").transform.SetParent (energy.transform, false);
			var slot = view.playerCrittersGO.AddComponent<CritterSelectionUI> ();
			Field (slot, "multiCritterSelectionPageBase", view);
			var colors = Blanks (slot.gameObject, "color", 3);
			foreach (var color in colors)
				color.SetActive (false);
			Field (slot, "cointainerColors", colors);
			Wire (slot, 0);
			UnityEngine.Object.DestroyImmediate (FieldOf<GameObject> (slot, "critterInst"));
			Field<GameObject> (slot, "critterInst", null); // the slot's critter, empty until one is placed
			view.playerCrittersGO.AddComponent<UIEventTrigger> ();
			var grid = view.multiCritterSelectionView;
			grid.gameObject.AddComponent<UIScrollView> ();
			// the critter profiles open on a long press only
			view.questCritterProfile.gameObject.SetActive (false);
			view.compCritterProfile.SetActive (false);
			grid.questCritterProfile.gameObject.SetActive (false);
			var item = FieldOf<GameObject> (grid, "multiCritterSelectionPrefab");
			item.AddComponent<TweenPosition> ();
			var critter = item.AddComponent<CritterSelectionItem> ();
			var pic = new GameObject ("critterpic");
			pic.transform.SetParent (item.transform, false);
			pic.AddComponent<BoxCollider> ();
			var press = pic.AddComponent<UIEventTrigger> ();
			EventDelegate.Add (press.onPress, critter.OnPressCritter);
			EventDelegate.Add (press.onRelease, critter.OnReleaseCritterBtn);
			pic.AddComponent<UILabel> ();
		}, typeof(BattleCritterSelectionView));
		Prefab ("SmallCritterAvatar", typeof(CritterAvatar));
		Prefab ("ui_common_scroll_description", typeof(CommonScrollView));
	}

	// children named 1…n carrying T, each with the "friendProgress" holder the views fill; a click on one runs its handler
	static T[] Locations<T> (GameObject map, int n, Func<T, EventDelegate.Callback> onClick) where T : Component
	{
		return Enumerable.Range (1, n).Select (i => {
			var location = new GameObject (i.ToString ());
			location.transform.SetParent (map.transform, false);
			new GameObject ("friendProgress").transform.SetParent (location.transform, false);
			T t = location.AddComponent<T> ();
			Wire (t, 0);
			Button (location, onClick (t));
			return t;
		}).ToArray ();
	}
}
