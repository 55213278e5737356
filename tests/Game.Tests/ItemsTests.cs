using System.Linq;
using UnityEngine;
using Xunit;
using zalsario;

// Jobs 9 to 15: the shop, the shrine, the stable, the bestiary, the camp, the profile and the daily rewards, entered from the main scene as the hub's buttons do
public class ItemsTests : GameTest
{
	IPlayer player;

	void Go(string scene, System.Action before = null)
	{
		Open("main", 30);
		player = Get<IPlayer>();
		before?.Invoke();
		Get<EnterSceneTransitionSignal>().Dispatch(scene, false);
		Engine.Step(120);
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
		Find<ShopUIView>().OnClickFood();
		Engine.Step(10);
		Find<ShopItemUI>("food_1").OnClickBuyBtn();
		Engine.Step(5);
		var qty = Find<ItemQuantityView>();
		qty.OnClickPlus();
		qty.OnClickPlus();
		qty.OnClickOk();
		Engine.Step(5);
	}

	[Fact]
	public void BuyingFoodWithCoinsTakesPriceTimesQuantity()
	{
		BuyFood(1000);
		int price = (int)Get<IShopItems>().foodItems[1].price;
		Assert.Equal(1000 - 3 * price, player.coins);
		Assert.Equal(3, player.GetItemCountByTypeId("food", "1"));
	}

	[Fact]
	public void TooFewCoinsRefuseThePurchase()
	{
		BuyFood(50);
		Assert.Equal(50, player.coins);
		Assert.Equal(0, player.GetItemCountByTypeId("food", "1"));
	}

	[Fact]
	public void ARubyPurchaseIsRefusedUnpaid()
	{
		bool? paid = null;
		Go("shop", () => {
			Get<IUnibillConfig>().InitUnibill();
			Get<RubyBuySignalSuccess>().AddListener((ok, why) => paid = ok);
		});
		int gems = player.gems;
		Find<ShopUIView>().OnClickGems();
		Engine.Step(10);
		Find<ShopItemUI>("ruby_0").OnClickBuyBtn();
		Engine.Step(5);
		Assert.False(paid);
		Assert.Equal(gems, player.gems);
	}

	[Fact]
	public void ATokenDroppedOnTheShrineBecomesACritter()
	{
		Go("shrine", () => player.AddItem("token", "0", "1"));
		Find<ShrineTokenView>().DispatchExtractSignal(null);
		Engine.Step(5);
		Assert.Equal(0, player.GetItemCountByTypeId("token", "0"));
		Assert.Single(player.critters);
		Assert.False(string.IsNullOrEmpty(player.critters[0].name));
	}

	[Fact]
	public void AFullStableOffersASlotInstead()
	{
		string offer = null;
		Go("shrine", () => {
			player.AddItem("token", "0", "1");
			player.stableSize = 0;
			Get<ShowYesNoAssistantSignal>().AddListener((text, t, p, n) => offer = text);
		});
		Find<ShrineTokenView>().DispatchExtractSignal(null);
		Engine.Step(5);
		Assert.Equal(1, player.GetItemCountByTypeId("token", "0"));
		Assert.Empty(player.critters);
		Assert.Contains("No slot available", offer);
	}

	static string AType => CritterLookup.CritterReference().Keys.First();

	[Fact]
	public void TheStorageListsCrittersAndItemsAndAnEnergyRefillFillsAP()
	{
		Go("stable", () => {
			player.AddCritter(AType);
			player.AddItem("energy", "0", "1");
			player.AddItem("food", "1", "2");
			player.actionPoints = 5;
		});
		var storage = Find<StorageUIView>();
		Assert.Equal(player.critters[0].name, storage.grids[0].GetComponentInChildren<StorageCritterItem>().GetComponentInChildren<UILabel>().text);
		var cards = storage.grids[1].GetComponentsInChildren<StorageItem>(true);
		Assert.Equal(player.playerItems.Count(e => e[0] == "food" || e[0] == "energy"), cards.Length);
		cards.Single(c => c.GetComponentsInChildren<UILabel>().Any(l => l.text == "Energy Refill")).ClickItem();
		Find<AssistantView>().OnClickYes();
		Engine.Step(5);
		Assert.Equal(Player.MAX_AP, player.actionPoints);
		Assert.Equal(0, player.GetItemCountByTypeId("energy", "0"));
	}
}
