using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using System.Linq;
using UnityEngine;
using Xunit;
using zalsario;

// the shop, the shrine, the stable, the bestiary, the camp, the profile and the daily rewards, entered from the main scene as the hub's buttons do
public class ItemsTests : GameTest
{
	IPlayer player;

	// the started game, its loaded player set up by the test, then entered as the host enters a scene: the title touched
	// (→ hub), then the hub's button for the scene (TELNOTIX: the hub goes on to the camp, then its common bar's button)
	void Go(string scene, System.Action before = null)
	{
		Open("main", 60);
		player = Get<IPlayer>();
		before?.Invoke();
		GameScenes.FromTitle(scene);
		Engine.Step(150);
	}

	static T Find<T>(string name = null) where T : Component
	{
		return Object.FindObjectsOfType<T>().First(c => name == null || c.name == name);
	}

	// the food sleeve → the food card's buy → the quantity window, 3 chosen, OK
	void BuyFood(int coins)
	{
		Go("shop");
		player.coins = coins;
		UICamera.Click(Find("foodSleeve"));
		Engine.Step(10);
		UICamera.Click(Find("food_1/frontItems/buyBtn"));
		Engine.Step(5);
		var qty = Find<ItemQuantityView>();
		UICamera.Click(Find("plusBtn"));
		UICamera.Click(Find("plusBtn"));
		UICamera.Click(qty.okButton.gameObject);
		Engine.Step(5);
	}

	[Fact]
	public void BuyingFoodWithCoinsTakesPriceTimesQuantity()
	{
		BuyFood(1000);
		int price = (int)Get<IShopItems>().foodItems[1].price;
		Assert.Equal(1000 - 3 * price, player.coins);
		Assert.Equal(3, player.GetItemCountByTypeId("food", "1"));
		// its sound, a type past the first two, plays on the other source than the buttons'
		Assert.True(Find<SoundView>().gfx.isPlaying);
		Assert.Equal("SHOP_PURCHASE", Find<SoundView>().gfx.clip.name);
	}

	[Fact]
	public void TooFewCoinsRefuseThePurchase()
	{
		BuyFood(50);
		Assert.Equal(50, player.coins);
		Assert.Equal(0, player.GetItemCountByTypeId("food", "1"));
		Click("ui_shop_buy_qty(Clone)/closeBtn");
		Assert.Null(Find("ui_shop_buy_qty(Clone)"));
	}

	[Fact]
	public void ARubyPurchaseIsRefusedUnpaid()
	{
		bool? paid = null;
		Go("shop", () => Get<RubyBuySignalSuccess>().AddListener((ok, why) => paid = ok));
		int gems = player.gems;
		UICamera.Click(Find("gemsSleeve"));
		Engine.Step(10);
		UICamera.Click(Find("ruby_0/frontItems/buyBtn"));
		Engine.Step(5);
		Assert.False(paid);
		Assert.Equal(gems, player.gems);
	}

	// TELNOTIX's shop holds the slot machine: its coin lever takes 1000 coins, rolls, and pays the prize its table gives for the roll
	[Fact]
	public void TheCoinLeverTakesItsPriceAndPaysThePrizeItsTableGivesForTheRoll()
	{
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.TELNOTIX;
		Go("shop");
		player.coins = 1500;
		var machine = Find<ShopMachineUIView>();
		Random.InitState(3);
		float roll = Random.Range(0f, 100f), sum = 0;
		string prize = machine.coinProbabilities.First(p => (sum += p.Value) >= roll).Key;
		string food = FoodLookup.GetFoodIdByName(prize).ToString();
		int had = player.GetItemCountByTypeId("food", food);
		Random.InitState(3);
		UICamera.Click(Find("goCoinLever"));
		Engine.Step(400);
		Assert.Equal(500, player.coins);
		Assert.Equal(prize, Find<UICenterOnChild>("coinCenterOnChild").centeredObject.name);
		Assert.Equal(had + 1, player.GetItemCountByTypeId("food", food));
	}

	// the player drags a token from the shrine's scroll onto its window
	static void DropToken()
	{
		UICamera.DragAndDrop(Find<ShrineTokenView>().gameObject, Vector2.zero, Find<BoxCollider>("Window").gameObject);
		Engine.Step(5);
	}

	[Fact]
	public void ATokenDroppedOnTheShrineBecomesACritter()
	{
		Go("shrine", () => player.AddItem("token", "0", "1"));
		DropToken();
		Assert.Equal(0, player.GetItemCountByTypeId("token", "0"));
		Assert.Single(player.critters);
		Assert.False(string.IsNullOrEmpty(player.critters[0].name));
		Assert.DoesNotContain(Debug.Lines, l => l.Contains("Exception"));
	}

	// TELNOTIX draws an exotic token's critter from its own table, each weight a share of their sum: the roll always finds one
	[Fact]
	public void ATelnotixExoticTokenAwakensACritter()
	{
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.TELNOTIX;
		Go("shrine", () => player.AddItem("token", "2", "1"));
		Random.InitState(3);
		DropToken();
		Assert.Equal(0, player.GetItemCountByTypeId("token", "2"));
		Assert.Single(player.critters);
		Assert.DoesNotContain(Debug.Lines, l => l.Contains("Exception"));
	}

	// a full stable offers a slot; once it is bought the shrine rebuilds its token scroll, and the token then awakens a critter
	[Fact]
	public void AFullStableOffersASlotAndTheTokenAwakensACritterOnceItIsBought()
	{
		string offer = null;
		Go("shrine", () => {
			player.AddItem("token", "0", "1");
			player.stableSize = 0;
			player.gems = 100;
			Get<ShowYesNoAssistantSignal>().AddListener((text, t, p, n) => offer = text);
		});
		DropToken();
		Assert.Equal(1, player.GetItemCountByTypeId("token", "0"));
		Assert.Empty(player.critters);
		Assert.Contains("No slot available", offer);
		PressAssistant("yesBtn");
		Engine.Step(90);
		PressAssistant("cover");
		Engine.Step(5);
		Assert.Equal(1, player.stableSize);
		Assert.NotNull(Find("shrine_ui/ui_shrine_ngui(Clone)"));
		DropToken();
		Assert.Single(player.critters);
		Assert.Equal(0, player.GetItemCountByTypeId("token", "0"));
		Assert.DoesNotContain(Debug.Lines, l => l.Contains("Exception"));
	}

	// the revealed critter is named through the form: a refused name keeps the form open, an accepted one renames it,
	// and leaving the shrine saves it (here in a guest's prefs)
	[Fact]
	public void ARevealedCritterIsNamedThroughTheFormAndSaved()
	{
		Go("shrine", () => {
			Networking.staticIsGuest = true;
			player.AddItem("token", "0", "1");
			PlayerPrefs.SetString(GuestData.GuestDataPrefix + "isTutorialFinished", "true"); // a guest who has played the tutorial
		});
		DropToken();
		UICamera.Click(Find<ShrineUIView>().skipAnimButton);
		PressAssistant("cover");
		var form = Find<ShrineNameCritterView>();
		foreach (string name in new[] { "shithead", "Bob" }) {
			Assert.True(form.nameCritterForm.activeSelf);
			form.lastInput.value = name;
			Engine.Step();
			UICamera.Click(form.okButton.gameObject);
		}
		Assert.False(form.nameCritterForm.activeSelf);
		Assert.Equal("Bob", player.critters[0].name);
		UICamera.Click(Find("ui_shrine_ngui(Clone)/backBtn"));
		Engine.Step(120);
		Assert.Contains("\"name\":\"Bob\"", PlayerPrefs.GetString(GuestData.GuestDataPrefix + "player"));
	}

	static string AType => CritterLookup.CritterReference().Keys.First();

	// the stable's pages of eight slots are built until they hold the stable: its critter, its empty slots, then locked ones
	[Fact]
	public void TheStorageListsCrittersAndItemsAndAnEnergyRefillFillsAP()
	{
		Go("stable", () => {
			player.AddCritter(AType);
			player.stableSize = 10;
			player.AddItem("energy", "0", "1");
			player.AddItem("food", "1", "2");
			player.actionPoints = 5;
		});
		var storage = Find<StorageUIView>();
		Assert.Equal(player.critters[0].name, storage.grids[0].GetComponentInChildren<StorageCritterItem>().GetComponentInChildren<UILabel>().text);
		// the critter, the stable's 9 empty slots and the 3 locked ones
		Assert.Equal(13, storage.grids[0].GetComponentsInChildren<StorageCritterItem>().Length);
		UICamera.Click(storage.tabButtons[1]);
		var cards = storage.grids[1].GetComponentsInChildren<StorageItem>();
		Assert.Equal(player.playerItems.Count(e => e[0] == "food" || e[0] == "energy"), cards.Length);
		UICamera.Click(cards.Single(c => c.GetComponentsInChildren<UILabel>().Any(l => l.text == "Energy Refill")).gameObject);
		PressAssistant("yesBtn");
		Engine.Step(5);
		Assert.Equal(Player.MAX_AP, player.actionPoints);
		Assert.Equal(0, player.GetItemCountByTypeId("energy", "0"));
	}

	// TELNOTIX's common bar (in the camp, its home) leads to the bestiary; a card opens the profile, and its close closes it
	[Fact]
	public void TheBestiaryGroupsOwnedAndLockedTypesByStarsAndOpensAProfile()
	{
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.TELNOTIX;
		Go("camp", () => player.AddCritter(AType));
		Click("camp/common/ui_common_ngui(Clone)/arenaButton", 150);
		var grids = Find<BestiaryUIViewTG>().grids;
		var types = CritterLookup.CritterReference().Values;
		for (int i = 0; i < 3; i++)
			Assert.Equal(types.Where(t => System.Math.Max(t.typeStarRating - 3, 0) == i).Select(t => t.type).OrderBy(t => t),
				grids[i].GetComponentsInChildren<BestiaryCritterItem>(true).Select(c => c.critterItemType).OrderBy(t => t));
		var cards = grids.SelectMany(g => g.GetComponentsInChildren<BestiaryCritterItem>(true)).ToList();
		Assert.All(cards, c => Assert.Equal(c.critterItemType != AType, c.isLocked));
		UICamera.Click(cards.Single(c => !c.isLocked).gameObject);
		Engine.Step(5);
		Assert.Equal(CritterLookup.CritterReference(AType).description, Find<CritterProfileView>().critterDesc.text);
		Click("ui_common_critter_profile_window_ngui(Clone)/closeBtn");
		Assert.Null(Find("ui_common_critter_profile_window_ngui(Clone)"));
		Assert.False(Logged("Exception"));
	}

	[Fact]
	public void TheProfileShowsACrittersStatsAndFreeingItLetsItGo()
	{
		Go("stable", () => { player.AddCritter(AType); player.AddCritter(AType); });
		var critter = player.critters[1];
		UICamera.Click(Find<StorageUIView>().grids[0].GetComponentsInChildren<StorageCritterItem>()[1].gameObject);
		Engine.Step(5);
		var profile = Find<CritterProfileView>();
		Assert.Equal(critter.GetStr().ToString(), profile.str.text);
		Assert.Equal(critter.GetVit().ToString(), profile.vit.text);
		Assert.Equal(CritterLookup.CritterReference(AType).skills[0].skillName, profile.skills[0].text);
		UICamera.Click(profile.removeCritterButton);
		PressAssistant("yesBtn");
		Engine.Step(5);
		Assert.DoesNotContain(critter, player.critters);
		Assert.Single(player.critters);
		Assert.False(Logged("Exception"));
	}

	// the player's one critter (the active one, as the camp makes it), hungry and stressed, with 5 AP
	void TiredCritter()
	{
		player.AddCritter(AType);
		player.activeCritterIndex = 0;
		player.critters[0].IncreaseHunger(60);
		player.critters[0].IncreaseStress(60);
		player.actionPoints = 5;
	}

	[Fact]
	public void FeedingLowersHungerAndCostsAPAndTheFood()
	{
		Go("stable", () => { TiredCritter(); player.AddItem("food", "1", "2"); });
		var storage = Find<StorageUIView>();
		UICamera.Click(storage.tabButtons[1]);
		UICamera.Click(storage.grids[1].GetComponentsInChildren<StorageItem>().Single(c => c.GetComponentsInChildren<UILabel>().Any(l => l.text == FoodLookup.GetFoodInfoById(1).title)).gameObject);
		PressAssistant("yesBtn");
		Engine.Step(150);
		var critter = player.critters[0];
		int hunger = critter.GetHunger();
		var food = Object.FindObjectsOfType<FeedView>().Single(f => f.itemID == 1);
		UICamera.DragAndDrop(food.gameObject, Vector2.zero, Find<FeedUIView>().feedCollider.gameObject);
		Engine.Step(5);
		Assert.Equal(hunger - FoodLookup.GetFoodInfoById(1).hungerDeductionPoints, critter.GetHunger());
		Assert.Equal(4, player.actionPoints);
		Assert.Equal(1, player.GetItemCountByTypeId("food", "1"));
		Click("FeedUI/closeBtn", 150);
		Assert.NotNull(Find("camp"));
	}

	[Fact]
	public void RestingLowersStressAndCostsAP()
	{
		Go("camp", TiredCritter);
		int stress = player.critters[0].GetStress();
		UICamera.Click(GameObject.Find("camp/CampUI/restButton"));
		Engine.Step(2);
		PressAssistant("yesBtn");
		Engine.Step(120);
		Assert.Equal(stress - 20, player.critters[0].GetStress());
		Assert.Equal(4, player.actionPoints);
	}

	// the camp's common bar leads back to the hub
	[Fact]
	public void TheCampsHomeButtonLeadsToTheHub()
	{
		Go("camp");
		Click("camp/common/ui_common_ngui(Clone)/bottomBar/anchor/grid/homeBtn", 150);
		Assert.Null(Find("camp"));
		Assert.NotNull(Find("ui_hub/ui_hub_ngui(Clone)"));
	}

	// after a rest the camp's training buttons are refused
	[Fact]
	public void TheCampRefusesTrainingAfterARest()
	{
		Go("camp", TiredCritter);
		Click("camp/CampUI/restButton");
		PressAssistant("yesBtn");
		Engine.Step(120);
		Click("camp/CampUI/agiButton", 150);
		Assert.Null(GameObject.Find("training"));
	}

	int ItemCount() => player.playerItems.Sum(e => int.Parse(e[2]));

	// the title's touch checks for the daily reward, the player's last login (kept in the backend) that many days back: cards are dealt
	// only on a new day, and the card picked grants the prize ProbabilityComputationManager chose
	[Theory]
	[InlineData(1, true)]
	[InlineData(0, false)]
	public void ADailyRewardComesOnANewDayWithThePickedPrize(int daysSinceLogin, bool dealt)
	{
		string lastLogin = (Utilities.GetUTCTimeStampNow() - daysSinceLogin * 86400).ToString();
		App42API.BuildStorageService().InsertJSONDocument("ZALSARIO", GameCollections.PlayerNetInfo, "{\"username\":\"ash\",\"timeStampLastLogin\":\"" + lastLogin + "\"}", new NetworkingStorageCallback());
		LogIn("ash");
		player = Get<IPlayer>();
		Click("main/ui_game_sceen_ngui(Clone)", 400);
		Assert.Equal(dealt, Object.FindObjectsOfType<RewardItemUI>().Any());
		if (!dealt)
			return;
		int coins = player.coins, gems = player.gems, items = ItemCount();
		UICamera.Click(Find<RewardItemUI>("RewardItem2").gameObject);
		int prize = Get<IProbabilityComputationManager>().GetChosenIndex();
		string symbol = RewardManagerConstants.symbolname[prize];
		Assert.Equal(RewardItemUI.quantity, symbol == "c" ? player.coins - coins : symbol == "r" ? player.gems - gems : ItemCount() - items);
		Assert.Contains(Find<RewardItemUI>("RewardItem2").GetComponentsInChildren<UILabel>(), l => l.text == RewardManagerConstants.actualNames[prize]);
	}

	// the hub's status check (on entering it from the title) gives a hungry or sick active critter a notice with its status and hunger
	[Theory]
	[InlineData(60, ILLNESS_TYPE.NONE, "Hungry")]
	[InlineData(0, ILLNESS_TYPE.MEASLES, "Sick")]
	[InlineData(0, ILLNESS_TYPE.NONE, null)]
	public void AHungryOrSickCritterGetsANoticeInTheHub(int hunger, ILLNESS_TYPE illness, string status)
	{
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.MELRILOR;
		Open("main", 60);
		player = Get<IPlayer>();
		player.AddCritter(AType);
		player.activeCritterIndex = 0;
		player.critters[0].IncreaseHunger(hunger);
		player.critters[0].illness = (int)illness;
		Click("main/ui_game_sceen_ngui(Clone)", 150);
		Assert.NotNull(Find("ui_hub"));
		Assert.False(Logged("Exception"));
		var notice = Object.FindObjectsOfType<CritterNotificationView>().SingleOrDefault();
		Assert.Equal(status, notice?.hunger.text);
		if (status != null)
		{
			Assert.True(notice.window.activeSelf);
			Assert.Equal(hunger.ToString(), notice.hungerLevel.text);
		}
	}
}
