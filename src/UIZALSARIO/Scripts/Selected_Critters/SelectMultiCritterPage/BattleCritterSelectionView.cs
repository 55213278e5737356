/*
 * Quest-mode battle preparation screen built on MultiCritterSelectionPageBase. init stores the
 * quest manager, battle config, rewards and asset manager, keeping any that are already set. It
 * then shows the stage's AP cost and builds reward icons from stage loot, the stage's token reward
 * and event drops before calling the base init. The overridden hooks take the opponents from the
 * quest manager's current stage and preload them. The rest drives tutorial highlighting through
 * panel depths and guide arrows, opens critter profiles from the clicked collider, and gates the
 * start button while the tutorial is unfinished.
 */
using UnityEngine;
using System.Collections.Generic;

namespace zalsario
{
	public class BattleCritterSelectionView : MultiCritterSelectionPageBase
	{
		[SerializeField]
		private GameObject
			dropsGO;

		[SerializeField]
		private UIGrid
			dropsGOGrid;

		[SerializeField]
		private UILabel
			apLabel;

		[SerializeField]
		private GameObject
			lootContainer1;

		[SerializeField]
		private GameObject
			lootContainer2;

		[SerializeField]
		private GameObject
			lootContainer3;

		[SerializeField]
		private GameObject
			lootContainer4;

		[SerializeField]
		private GameObject
			movableParentOfloot;

		[SerializeField]
		private GameObject
			vsLabel;

		[SerializeField]
		private GameObject
			startButton;

		[SerializeField]
		private GameObject
			playerCritters;

		[SerializeField]
		private UIPanel
			dropsMainPanel;

		[SerializeField]
		private UIPanel
			dropsGridPanel;

		[SerializeField]
		private UILabel
			lblEnergy;

		private IQuestManager questManager;
		public IBattleConfig battleConfig;

		private ICritterSelectionAssetManager critterSelectionAssetManager;
		[Inject]
		public IGameSettingsModel gameSettings {get; set;}

		[Inject]
		public ITutorial tutorial {get; set;}

		[SerializeField]
		private List <IItems>
			itemRewards = new List <IItems>();

		public GameObject startBtn;

		public GameObject selectArrow1;
		public GameObject selectArrow2;
		public GameObject selectArrow3;
		public GameObject selectArrow4;

		internal void init(IQuestManager questManager, IBattleRewards battleRewards, IBattleConfig battleConfig, ICritterSelectionAssetManager critterSelectionAssetManager)
		{
			// Only null fields are filled, so a value injected earlier wins over the argument.
			// questManager, unlike the others, is always overwritten.
			if (this.battleConfig == null) {
				this.battleConfig = battleConfig;
			}

			this.questManager = questManager;

			//setter injection
			if (this.battleRewards == null) {
				this.battleRewards = battleRewards;
			}

			if (this.critterSelectionAssetManager == null) {
				this.critterSelectionAssetManager = critterSelectionAssetManager;
			}

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				lblEnergy.transform.parent.gameObject.SetActive (true);
			} else {
				lblEnergy.transform.parent.gameObject.SetActive (false);
			}

			// The AP table is indexed [region][stage], the same pair the loot tables use in
			// CreateDrops.
			apLabel.text = (QuestLookup.StageAPCost [questManager.currentRegion] [questManager.currentStage]).ToString ();
			// CreateDrops reads questManager and battleConfig, so both must be assigned above this
			// call.
			CreateDrops();
			base.init(true);
		}

		void Update()
		{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				// Shows current AP over the maximum: with 12 AP and a bonus of 5 it reads "12/"
				// followed by MAX_AP + 5.
				lblEnergy.text = player.actionPoints + "/" + (Player.MAX_AP + player.maxAPBonus).ToString ();
			}
		}

		protected override void InitCompCritters()
		{
			//Quest mode, instantiate predetermined opponent critters per stage
			compCritters = questManager.currentStageEnemyCritters;

			//can't handle more than 4 comp critters (no UI ingame), very unlikely scenario anyways
			if (compCritters.Length >= Constants.BATTLE_CRITTERS_NEEDED)
			{
				float tempX1 = vsLabel.transform.localPosition.x;
				float tempX2 = startButton.transform.localPosition.x;
				float tempX3 = playerCritters.transform.localPosition.x;

				// The offset is 25 per opponent: with 4 opponents, the vs label, start button and
				// player group each move 100 units left.
				float tempOffset = compCritters.Length * 25;

				vsLabel.transform.localPosition = new Vector2(tempX1 - tempOffset, vsLabel.transform.localPosition.y);
				startButton.transform.localPosition = new Vector2(tempX2 - tempOffset, startButton.transform.localPosition.y);
				playerCritters.transform.localPosition = new Vector2(tempX3 - tempOffset, playerCritters.transform.localPosition.y);
			}
		}

		protected override void PreloadCritters()
		{
			//foreach in compCritters spawns a critters prefabs
			PreloadCompCritters();
		}

		private void CreateDrops()
		{
			FOOD_TYPE[][][] stageLoot = QuestLookup.StageDroppableItemReward;
			// Each FOOD_TYPE entry for this region and stage is looked up as Food by its numeric
			// value.
			int count = stageLoot[questManager.currentRegion] [questManager.currentStage].Length;

			for (int i = 0; i < count; i++)
			{
				Food tempFood = new Food();
				tempFood = FoodLookup.GetFoodInfoById ((int)stageLoot [questManager.currentRegion] [questManager.currentStage] [i]);
				itemRewards.Add (tempFood);
			}

			IItems tempJigsaw = null;

			// Only the entry at i == currentStage is used, so at most one token is added. A value
			// of -1 means that stage has no token.
			for (int i = 0; i < QuestLookup.NonRegionTokenReward[questManager.currentRegion].Length; i++) {
				if (i == questManager.currentStage && QuestLookup.NonRegionTokenReward[questManager.currentRegion][i] != -1) {
					tempJigsaw = CritterTokenItemLookup.GetCritterTokenItemById (QuestLookup.NonRegionTokenReward[questManager.currentRegion][i]);
					itemRewards.Add (tempJigsaw);
				}
			}

			if (battleConfig.rewards.eventDrops != null && battleConfig.rewards.eventDrops.Length > 0)
			{
				for (int i = 0; i < battleConfig.rewards.eventDrops.Length; i++)
				{
					// Each event drop is a pair of strings: kind ("token", "food" or "misc") then
					// numeric id. Other kinds are skipped, and an id that is not a number makes
					// int.Parse throw.
					switch (battleConfig.rewards.eventDrops[i][0])
					{
					case "token":
						tempJigsaw = CritterTokenItemLookup.GetCritterTokenItemById (int.Parse (battleConfig.rewards.eventDrops[i][1]));
						itemRewards.Add (tempJigsaw);
						break;
					case "food":
						Food tempFood = FoodLookup.GetFoodInfoById (int.Parse (battleConfig.rewards.eventDrops[i] [1]));
						itemRewards.Add (tempFood);
						break;
					case "misc":
						Misc tempMisc = MisckLookUp.GetMiscInfoById (int.Parse (battleConfig.rewards.eventDrops [i] [1]));
						itemRewards.Add (tempMisc);
						break;
					}
				}
			}

			// One icon per reward, in the order added: stage foods, stage token, then event drops.
			for (int i = 0; i < itemRewards.Count; i++)
			{
				GameObject instance = (GameObject)GameObject.Instantiate(dropsGO);
				UISprite instanceSprite = instance.GetComponent <UISprite>();
				instanceSprite.spriteName = itemRewards [i].iconName;
				instanceSprite.depth = 103;
				instanceSprite.autoResizeBoxCollider = true;

				Utilities.SetGOLayerRecursively(dropsGO.transform, LayerMask.NameToLayer("UI"));

				//set rewards parent to be the grid
				instance.transform.parent = dropsGOGrid.transform;
				//scale smaller because grid only displays 3 items at a time
				instance.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				instance.transform.position = Vector3.zero;
			}

			//reposition grid to currently added items
			dropsGOGrid.Reposition();

			//reset grid position to 0,0 ._.
			dropsGOGrid.transform.parent.GetComponent <UIScrollView>().ResetPosition();

			// The container choice below depends on the final itemRewards.Count.
			DisplayLootContainer();
		}

		private void DisplayLootContainer()
		{
			Vector3 curPosition = movableParentOfloot.transform.localPosition;
			float offset = 40f;

			// Counts 1 to 4 activate the matching container. Any other count activates none, but
			// the shift below still applies.
			switch (itemRewards.Count)
			{
			case 1:
				lootContainer1.SetActive(true);
				break;
			case 2:
				lootContainer2.SetActive(true);
				break;
			case 3:
				lootContainer3.SetActive(true);
				break;
			case 4:
				lootContainer4.SetActive(true);
				break;
			}

			// The parent moves 40 left for each reward beyond the first: 3 rewards move it 80.
			// With 0 rewards it moves 40 right.
			curPosition.x = curPosition.x - (((itemRewards.Count - 1) * offset));
			movableParentOfloot.transform.localPosition = curPosition;
		}

		public void StartBattle()
		{
			//prevent multiple quickclicks on start battle button
			if (isStartClickedAlready)
				return;

			// if tutorial is not yet finished (due to not having play in either quest or prac mode)
			if (!gameSettings.isTutorialFinished) {
				// if we are initializing the firsthalf of the battle tutorial OR
				// if we are initializing the second half of a battle tutorial after visiting the creador
				if (tutorial.tutorialStatus == TUTORIAL_STATUS.BATTLE_END ||
				    tutorial.tutorialStatus == TUTORIAL_STATUS.BATTLE2_TO ||
				    tutorial.tutorialStatus == TUTORIAL_STATUS.BATTLE_ROUND_1_BASIC ||
				    tutorial.tutorialStatus == TUTORIAL_STATUS.BATTLE_EMPTY) {

					//allow starting of battle
					ValidateSelectedCrittersAndStartBattle ();
				}
				// if this is not a battle tutorial, do not allow user to start battle
				else {
					Debug.Log ("use of start button here not yet allowed");
				}

			}
			else
			{
				// Once the tutorial is finished, starting is always allowed apart from the
				// quick-click guard.
				ValidateSelectedCrittersAndStartBattle();
			}
		}

		internal void OnHighlightButton(string button)
		{
			// Each case hides arrows first and then brings one area forward over the cover. Any
			// unknown string restores the normal layout and hides the cover.
			switch(button)
			{
			case "drops":
				dontAllowCritterProfile = true;
				selectArrow1.SetActive(false);
				selectArrow2.SetActive(false);
				selectArrow3.SetActive(false);

				//isOnHighlight is responsible for bringing up th guide image
				isOnHighlight = true;
				cover.gameObject.SetActive(true);
				cover.depth = 99;

				DropsAtFront();
				ActualCrittersAtBack();
				selectArrow2.SetActive(true);
				break;
			case "start":
				selectArrow1.SetActive(false);
				selectArrow2.SetActive(false);
				selectArrow3.SetActive(false);

				//isOnHighlight is responsible for bringing up th guide image
				isOnHighlight = true;
				cover.gameObject.SetActive(true);
				cover.depth = 105;

				if (tutorial.tutorialStatus == TUTORIAL_STATUS.BATTLE_END)
					selectArrow3.SetActive (true);

				// StartBtnAtFront adds cover.depth to each start-button widget, so cover.depth
				// must be set before this call.
				StartBtnAtFront();
				DropsAtBack();
				ActualCrittersAtBack();
				selectArrow3.SetActive(true);
				break;
			case "critters":
				selectArrow1.SetActive(false);
				selectArrow2.SetActive(false);
				selectArrow3.SetActive(false);
				// This case only changes the cover depth and the first arrow. It leaves
				// isOnHighlight and the panel depths as they were.
				cover.depth = 11;
				selectArrow1.SetActive(true);
				break;
			default:
				isOnHighlight = false;
				cover.depth = 0;
				cover.gameObject.SetActive(false);

				DropsAtFront();
				ActualCrittersAtFront();
				selectArrow1.SetActive(false);
				selectArrow2.SetActive(false);
				selectArrow3.SetActive(false);

				break;
			}

			// Region and stage are shown 1-based: region 0, stage 2 reads "1-3".
			string text = (questManager.currentRegion + 1) + "-" + (questManager.currentStage + 1);

			Dictionary <string, object> args = new Dictionary <string, object> ();
			args ["isQuest"] = true;
			args ["AP_where"] = text;
			args ["AP_cost"] = apLabel.text;
		}

		internal void DropsAtBack()
		{
			// In both layouts the grid panel stays one depth above its main panel.
			dropsMainPanel.depth = 18;
			dropsGridPanel.depth = 19;
		}

		internal void DropsAtFront()
		{
			dropsMainPanel.depth = 39;
			dropsGridPanel.depth = 40;
		}

		internal void StartBtnAtFront()
		{
			Transform[] children = startBtn.GetComponentsInChildren<Transform>(true);

			foreach(Transform child in children)
			{
				UIWidget widget = child.gameObject.GetComponent<UIWidget>();

				// Adds to the widget's existing depth rather than replacing it.
				widget.depth = widget.depth + cover.depth;
			}
		}

		internal void OnPressTime()
		{
			if (!compCritterProfile.activeSelf)
			{
				// Profiles stay closed while the drops highlight has disabled them or while any
				// guide arrow is shown.
				if(dontAllowCritterProfile || selectArrow1.activeSelf || selectArrow2.activeSelf ||selectArrow3.activeSelf || selectArrow4.activeSelf)
				{
					return;
				}

				//get game object that is clicked, get string name
				GameObject instance = UICamera.lastHit.collider.gameObject;

				switch (instance.name)
				{
				case "player0":
					// A negative selected index means this player slot is empty, so no profile
					// opens.
					if (multiCritterSelectionView.selectedCritterIndices [0] >= 0) {
						compCritterProfile.SetActive (true);
						questCritterProfile.SetCritterDesc (player.critters[multiCritterSelectionView.selectedCritterIndices [0]], false);
					}
					break;
				case "player1":
					if (multiCritterSelectionView.selectedCritterIndices [1] >= 0) {
						compCritterProfile.SetActive (true);
						questCritterProfile.SetCritterDesc (player.critters[multiCritterSelectionView.selectedCritterIndices [1]], false);
					}
					break;
				case "player2":
					if (multiCritterSelectionView.selectedCritterIndices [2] >= 0) {
						compCritterProfile.SetActive (true);
						questCritterProfile.SetCritterDesc (player.critters[multiCritterSelectionView.selectedCritterIndices [2]], false);
					}
					break;
				case "comp0":
					compCritterProfile.SetActive(true);
					questCritterProfile.SetCritterDesc(compCritters[0], false);
					break;
				case "comp1":
					compCritterProfile.SetActive(true);
					questCritterProfile.SetCritterDesc(compCritters[1], false);
					break;
				case "comp2":
					compCritterProfile.SetActive(true);
					questCritterProfile.SetCritterDesc(compCritters[2], false);
					break;
				case "comp3":
					compCritterProfile.SetActive(true);
					questCritterProfile.SetCritterDesc(compCritters[3], false);
					break;
				default:
					int instanceInt = -1;
					//check if number, should be the critter avatar
					if (char.IsDigit(instance.name, 0))
					{
						compCritterProfile.SetActive(true);
						instanceInt = int.Parse(instance.name);
						questCritterProfile.SetCritterDesc(player.critters[instanceInt], false);
					}
					else
					{
						Debug.Log("invalid critter selection on collider: " + instance.name);
					}
					break;
				}

			}
		}

		public void ShowArrowStart()
		{
			// The y position of arrow 4 depends on the corporate setting. Any other setting keeps
			// its current position.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || 
			   Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
			{
				selectArrow4.transform.localPosition = new Vector3(selectArrow4.transform.localPosition.x, -5.35f, selectArrow4.transform.localPosition.z);
			}
			else if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA||
				Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				selectArrow4.transform.localPosition = new Vector3(selectArrow4.transform.localPosition.x, -32f, selectArrow4.transform.localPosition.z);
			}



			selectArrow4.SetActive(true);
		}

		public void DisAbleArrows()
		{
			// Only arrows 1 and 3 are hidden; arrows 2 and 4 keep their state.
			selectArrow1.SetActive(false);
			selectArrow3.SetActive(false);
		}
	}
}
