// Items and care: the shop's panels (categories, item window with its item card, quantity window), the shrine's
// panels, the storage, the bestiary, the camp's and the feed scene's views, as their prefabs and scenes hold them.
using System;
using System.Linq;
using UnityEngine;
using zalsario;

public static partial class GameScenes
{
	static partial void AddItems ()
	{
		// the assistant's "item received" pop-up and drag hint (the assistant itself is the shell's)
		var assistant = Engine.PrefabFill ("ui_assistant_ngui");
		Engine.AddPrefab ("ui_assistant_ngui", go => {
			assistant?.Invoke (go);
			foreach (string pop in new[] { "itemResultGO", "tutorialDrag" }) {
				var item = go.transform.Find (pop).gameObject;
				new GameObject ("sprite").AddComponent<UISprite> ().transform.SetParent (item.transform, false);
				item.AddComponent<ItemResult> ();
			}
		});
		// once an item pop-up ends the common UI shows again, playing finalUI's Animator (until the hub's prefab has it)
		var common = Engine.PrefabFill ("ui_common_ngui");
		Engine.AddPrefab ("ui_common_ngui", go => {
			common?.Invoke (go);
			var finalUI = go.transform.Find ("finalUI");
			if (finalUI != null && finalUI.GetComponent<Animator> () == null)
				finalUI.gameObject.AddComponent<Animator> ();
		});
		// the shop: its four category sleeves, and the slot machine (levers, reels holding a child per prize)
		Prefab ("ui_shop_ngui", go => {
			go.tag = "ngui";
			Field<GameObject[]> (go.GetComponent<ShopUIView> (), "shopMenu", Children (go, "menu", 4));
		}, typeof(ShopUIView));
		Prefab ("NewUI/ShopMachineUI", go => {
			var view = go.GetComponent<ShopMachineUIView> ();
			foreach (string lever in new[] { "goCoinLever", "goRubyLever" })
				go.transform.Find (lever).gameObject.AddComponent<Animator> ();
			Field (view, "rubyItems", Children (go, view.rubyProbabilities.Keys));
			Field (view, "coinItems", Children (go, view.coinProbabilities.Keys));
		}, typeof(ShopMachineUIView));
		// the item window: its grid sits in the scroll view; the item card it clones has the card's parts
		Prefab ("ui_shop_window_ngui", go => {
			go.tag = "shopui";
			var view = go.GetComponent<ShopWindowView> ();
			view.gridParent.transform.SetParent (view.scrollView.transform, false);
			Wire (view.itemSold.AddComponent<ShopItemUI> (), 0);
		}, typeof(ShopWindowView));
		// the shrine: its panel, the token scroll (a grid), a token, the naming panel
		Prefab ("ui_shrine_ngui", go => {
			go.tag = "ngui";
			var view = go.GetComponent<ShrineUIView> ();
			view.token3DModel.AddComponent<Renderer> ();
			Children (go, new[] { "ground_shad" }) [0].AddComponent<SpriteRenderer> ();
			view.critterFadeMaterial = new Material (Shader.Find ("Unlit/Transparent"));
		}, typeof(ShrineUIView));
		Prefab ("ui_endless_scroll_ngui", go => new GameObject ("grid").AddComponent<UIGrid> ().transform.SetParent (go.transform, false));
		Prefab ("Shrine/ShrineToken", typeof(UISprite), typeof(ShrineTokenView), typeof(ShrineTokenDragController));
		Prefab ("ui_shrine_name_critt", go => {
			go.tag = "namethatcrittertag";
			var view = go.GetComponent<ShrineNameCritterView> ();
			view.okButton.gameObject.AddComponent<BoxCollider> ();
			view.lastInput.label = view.lastInput.gameObject.AddComponent<UILabel> ();
		}, typeof(ShrineNameCritterView));
		Prefab ("ui_shop_buy_qty", go => {
			var view = go.GetComponent<ItemQuantityView> ();
			view.okButton.gameObject.AddComponent<BoxCollider> ();
			view.itemCountTextBox.label = view.itemCountTextBox.gameObject.AddComponent<UILabel> ();
		}, typeof(ItemQuantityView));
		// the storage: three tab grids; the critter slot (name, five stars) and the item card it clones
		Prefab ("ui_storage_ngui", go => {
			go.tag = "ngui";
			var view = go.GetComponent<StorageUIView> ();
			view.grids = Children (go, "grid", 3);
			foreach (var grid in view.grids)
				grid.AddComponent<UIGrid> ();
			var slot = view.critterItemGO.AddComponent<StorageCritterItem> ();
			Field (slot, "storageView", view);
			Wire (slot, 0);
			Children (FieldOf<GameObject> (slot, "starsParent"), "star", 5).ToList ().ForEach (s => s.AddComponent<UISprite> ());
			var card = view.storageItemGO.AddComponent<StorageItem> ();
			Field (card, "storageView", view);
			Wire (card, 0);
		}, typeof(StorageUIView));
	}

	static void Field<T> (object o, string name, T value)
	{
		o.GetType ().GetField (name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue (o, value);
	}

	static T FieldOf<T> (object o, string name)
	{
		return (T)o.GetType ().GetField (name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue (o);
	}

	static GameObject[] Children (GameObject parent, string prefix, int n)
	{
		return Children (parent, System.Linq.Enumerable.Range (0, n).Select (i => prefix + i));
	}

	static GameObject[] Children (GameObject parent, System.Collections.Generic.IEnumerable<string> names)
	{
		return names.Select (n => {
			var child = new GameObject (n);
			child.transform.SetParent (parent.transform, false);
			return child;
		}).ToArray ();
	}
}
