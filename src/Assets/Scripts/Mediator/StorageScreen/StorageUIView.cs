using System;
using System.Collections;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	// Tabs: 0 critters (with empty and locked slots), 1 consumables (food, medicine, energy), 2 misc (tokens, misc).
	public class StorageUIView : View
	{
		private const int HIGHLIGHT_DEPTH = 50;

		internal Signal<ICritter> clickCritterSignal = new Signal<ICritter>();
		internal Signal clickEmptySlotSignal = new Signal();
		internal Signal clickLockedSlotSignal = new Signal();
		internal Signal clickedForTutorialSignal = new Signal();
		internal Signal<IItems> clickFoodItemSignal = new Signal<IItems>();
		internal Signal<IItems> clickEnergySignal = new Signal<IItems>();

		[SerializeField]
		private AudioSource audioSource;

		public GameObject goDisplayItem;
		public GameObject critterItemGO;
		public GameObject storageItemGO;
		public GameObject[] grids;
		public GameObject[] tabButtons;
		public GameObject gridCover;
		public UIScrollView gridsPanel;
		public GameObject[] lockedSlots = new GameObject[3];

		[NonSerialized]
		public int activeTab = -1;
		[NonSerialized]
		public STORAGE_TUTORIAL_STATE storageTutorialState;

		private IPlayer player;

		internal IEnumerator init(IPlayer player)
		{
			this.player = player;
			FillCritters();
			FillItems();
			ShowTab(0);
			yield break;
		}

		internal void RefreshStorageUI()
		{
			FillCritters();
			FillItems();
		}

		private void FillCritters()
		{
			ClearGrid(grids[0]);
			for (int i = 0; i < player.critters.Length; i++)
			{
				AddCritterItem(BUTTON_TYPE.CRITTER, i, player.critters[i]);
			}
			for (int i = player.critters.Length; i < player.stableSize; i++)
			{
				AddCritterItem(BUTTON_TYPE.EMPTY_SLOT, -1, null);
			}
			for (int i = 0; i < lockedSlots.Length; i++)
			{
				lockedSlots[i] = AddCritterItem(BUTTON_TYPE.LOCKED_SLOT, -1, null);
			}
			grids[0].GetComponent<UIGrid>().Reposition();
		}

		private GameObject AddCritterItem(BUTTON_TYPE buttonType, int critterIndex, ICritter critter)
		{
			GameObject go = Instantiate(critterItemGO) as GameObject;
			go.transform.parent = grids[0].transform;
			go.transform.localScale = Vector3.one;
			go.GetComponent<StorageCritterItem>().InitCritterItem(buttonType, this, critterIndex, critter);
			return go;
		}

		internal IEnumerator FillMisc()
		{
			FillItems();
			yield break;
		}

		private void FillItems()
		{
			ClearGrid(grids[1]);
			ClearGrid(grids[2]);
			for (int i = 0; i < player.playerItems.Length; i++)
			{
				string[] entry = player.playerItems[i];
				IItems item = ItemOf(entry[0], Convert.ToInt32(entry[1]));
				if (item == null || Convert.ToInt32(entry[2]) <= 0)
				{
					continue;
				}
				int tab = (entry[0] == "food" || entry[0] == "medicine" || entry[0] == "energy") ? 1 : 2;
				GameObject go = Instantiate(storageItemGO) as GameObject;
				go.transform.parent = grids[tab].transform;
				go.transform.localScale = Vector3.one;
				go.GetComponent<StorageItem>().InitItem(item, entry[2], this, item.description);
			}
			grids[1].GetComponent<UIGrid>().Reposition();
			grids[2].GetComponent<UIGrid>().Reposition();
		}

		private static IItems ItemOf(string itemType, int id)
		{
			switch (itemType)
			{
				case "food":
				case "medicine":
					return FoodLookup.GetFoodInfoById(id);
				case "energy":
					return EnergyItemLookup.GetEnergyItemById(id);
				case "token":
					return CritterTokenItemLookup.GetCritterTokenItemById(id);
				case "misc":
					return MisckLookUp.GetMiscInfoById(id);
			}
			return null;
		}

		private static void ClearGrid(GameObject grid)
		{
			foreach (Transform child in grid.GetComponent<UIGrid>().GetChildList())
			{
				child.parent = null;
				Destroy(child.gameObject);
			}
		}

		internal void OnUpdateGameSettings(IGameSettingsModel gameSettings)
		{
			if (audioSource == null)
			{
				return;
			}
			audioSource.volume = gameSettings.bgmVolume;
			audioSource.gameObject.SetActive(gameSettings.musicOn);
		}

		internal void SetGridCoverState(bool state)
		{
			NGUITools.SetActive(gridCover, state);
		}

		internal void HighlightGameObject(string target)
		{
			switch (target)
			{
				case "consumables":
					tabButtons[1].GetComponent<UISprite>().depth = HIGHLIGHT_DEPTH;
					break;
				case "info":
					foreach (StorageItem item in grids[1].GetComponentsInChildren<StorageItem>())
					{
						item.SetInfoBtnDepth(HIGHLIGHT_DEPTH);
					}
					break;
				case "asp_desc":
					foreach (StorageItem item in grids[1].GetComponentsInChildren<StorageItem>())
					{
						item.SetWindowDepth(HIGHLIGHT_DEPTH);
					}
					break;
			}
		}

		private void ShowTab(int tab)
		{
			activeTab = tab;
			for (int i = 0; i < grids.Length; i++)
			{
				NGUITools.SetActive(grids[i], i == tab);
			}
			if (gridsPanel != null)
			{
				gridsPanel.ResetPosition();
			}
		}

		public void OnClickCritters()
		{
			ShowTab(0);
		}

		public void OnClickConsumables()
		{
			ShowTab(1);
			if (storageTutorialState == STORAGE_TUTORIAL_STATE.CONSUMABLES_TAB)
			{
				clickedForTutorialSignal.Dispatch();
			}
		}

		public void OnClickMisc()
		{
			ShowTab(2);
		}

		public void ClickCritter(int critterIndex)
		{
			clickCritterSignal.Dispatch(player.critters[critterIndex]);
		}

		public void ClickEmptySlot()
		{
			clickEmptySlotSignal.Dispatch();
		}

		public void ClickLockedSlot()
		{
			clickLockedSlotSignal.Dispatch();
		}

		public void ClickFood(IItems item)
		{
			clickFoodItemSignal.Dispatch(item);
		}

		public void ClickEnergy(IItems item)
		{
			clickEnergySignal.Dispatch(item);
		}
	}
}
