/*
 * Builds the shop scene with thirteen Items wired into the shop's slot fields by reflection. The
 * tests then tap next, back, buy and exit and read the shown slot, the money, price and message
 * texts, and the prefs saved on exit. Shop fills the shared fields the helpers use, so each test
 * calls it before tapping. Exit waits until the level load has happened.
 */
using System;
using Object = UnityEngine.Object;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : EngineTest
{
	// the shop's slots as the code orders them: item1-3, gun1-9, item4; and its browse cycle
	static readonly string[] slotFields = { "item1", "item2", "item3", "gun1", "gun2", "gun3", "gun4", "gun5", "gun6", "gun7", "gun8", "gun9", "item4" };
	/// <summary>
	/// Slot indexes in the order next visits them from slot 0; back walks the same order in
	/// reverse.
	/// </summary>
	static readonly int[] cycle = { 0, 1, 2, 3, 5, 11, 7, 10, 8, 9, 4, 6, 12 };
	PlayerInventoryItemsShop shop;
	GameObject[] slots;
	GUIText money, description, price, error;

	// the shop scene: every slot's item (consumables cost 100, guns 450), the buttons and texts
	void Shop()
	{
		EngineHost.BuildScene(() =>
		{
			shop = Add<PlayerInventoryItemsShop>("shop");
			Add<AudioSource>(shop.gameObject);
			slots = new GameObject[13];
			for (int i = 0; i < 13; i++)
			{
				var item = Add<Item>(slotFields[i]);
				item.named = "slot" + i; item.description = "about slot" + i;
				// Slots 3 to 11 are guns at 450; the rest are consumables at 100.
				bool gun = i > 2 && i < 12;
				item.category = gun ? 2 : 1; item.price = gun ? 450 : 100;
				slots[i] = item.gameObject;
				typeof(PlayerInventoryItemsShop).GetField(slotFields[i]).SetValue(shop, item.gameObject);
				// Each slot needs both its GameObject field and the matching Item field set.
				typeof(PlayerInventoryItemsShop).GetField(slotFields[i] + "Item").SetValue(shop, item);
			}
			shop.bBack = Button<ButtonShopBack>("back"); shop.bNext = Button<ButtonShopNext>("next");
			shop.bBuy = Button<ButtonShopBuy>("buy"); shop.bExit = Button<ButtonShopBuy>("exit");
			shop.playerMoneyText = money = Add<GUIText>("money"); shop.itemDescription = description = Add<GUIText>("description");
			shop.itemPrice = price = Add<GUIText>("price"); shop.inventoryEquipUseErrorText = error = Add<GUIText>("error");
		});
		EngineHost.Frame();
	}

	void Tap(string button, int times = 1) { for (int i = 0; i < times; i++) GUIQuadTouch.Tap(GameObject.Find(button)); }
	int ShownSlot()
	{
		// The shown slot sits at y -70, and every other slot is parked at y 1001.
		var shown = Enumerable.Range(0, 13).Where(i => slots[i].transform.localPosition.y == -70).ToArray();
		Assert.True(shown.Length == 1 && slots.All(s => s.transform.localPosition.y == -70 || s.transform.localPosition.y == 1001));
		Assert.Equal("about slot" + shown[0], description.text);
		return shown[0];
	}
	void Exit() { Tap("exit"); EngineHost.Run(2f); }
	static int[] Ints(string prefix, int n) { return Enumerable.Range(0, n).Select(i => PlayerPrefs.GetInt(prefix + i)).ToArray(); }

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void ShopMusicIsKeptAcrossLoadsUnlessMutedAndTheMenuMusicGoes(int muted)
	{
		PlayerPrefs.SetInt("muteMusic", muted);
		EngineHost.NewPrefab("prefabs/sounds/bgm/shopTheme").AddComponent<AudioSource>();
		EngineHost.SetSceneLoader(level => Add<PreShopTheme>("preShop"));
		// A main-menu music object kept across loads. After scene 9 loads it must be gone, and one
		// bgmShop must exist unless music is muted.
		EngineHost.BuildScene(() => { Object.DontDestroyOnLoad(new GameObject("bgmMainMenu")); Add<PreShopTheme>("preShop"); });
		EngineHost.Frame();
		EngineHost.LoadLevelNow(9);
		EngineHost.Frame();
		Assert.Null(GameObject.Find("bgmMainMenu"));
		Assert.Equal(1 - muted, Object.FindObjectsOfType(typeof(AudioSource)).Count(a => a.name == "bgmShop"));
	}

	[Fact]
	public void BuyAConsumableAmmoAndAWeaponThenExitSavesAndLoadsLevel8()
	{
		PlayerPrefs.SetInt("playerMoney", 1000);
		Shop();
		Assert.Equal(new[] { "$1000", "$100" }, new[] { money.text, price.text });
		Tap("buy");
		Assert.Equal(new[] { "$900", "slot0 bought." }, new[] { money.text, error.text });
		Tap("next", 3);
		Assert.Equal(3, ShownSlot());
		// Slot 3 offers ammo at 45 beside the gun's 450.
		Assert.Equal("Ammo $45 / $450", price.text);
		Tap("buy");
		// 900 - 45 = 855. Next from slot 3 goes to slot 5, whose 450 leaves 405.
		Assert.Equal(new[] { "$855", "ammo for slot3 bought." }, new[] { money.text, error.text });
		Tap("next");
		Tap("buy");
		Assert.Equal(new[] { "$405", "slot5 bought." }, new[] { money.text, error.text });
		Tap("exit");
		EngineHost.Run(1.9f);
		// Exit loads level 8 between 1.9 and 2.1 seconds after the tap.
		Assert.Equal(0, LevelLoaded());
		EngineHost.Run(0.2f);
		Assert.Equal(8, LevelLoaded());
		Assert.Equal(405, PlayerPrefs.GetInt("playerMoney"));
		// Quantities include what the shop starts with: one buy leaves slot 0 at 2, and slot 12
		// reads 2 without being bought.
		Assert.Equal(new[] { 2, 1, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 2 }, Ints("itemsQt", 13));
		Assert.Equal(new[] { 1, 1, 0, 1, 0, 1, 0, 0, 0, 0, 0, 0, 1 }, Ints("itemsUk", 13));
		// The 100 rounds bought with slot 3 go to the first counter.
		Assert.Equal(new[] { 100, 0, 0, 0, 0, 0, 0, 0, 0 }, Ints("playerWeaponsAmmoCount", 9));
	}

	[Fact]
	public void NextAndBackWalkTheThirteenSlotsInTheCodesCycleShowingOnlyTheSelectedOne()
	{
		Shop();
		var seen = new int[13];
		for (int i = 0; i < 13; i++) { seen[i] = ShownSlot(); Tap("next"); }
		Assert.Equal(cycle, seen);
		Assert.Equal(0, ShownSlot());
		// Back from slot 0 wraps to the last entry of the cycle.
		for (int i = 12; i >= 0; i--) { Tap("back"); Assert.Equal(cycle[i], ShownSlot()); }
	}

	// money exactly the price buys; one less gives the error and changes nothing
	[Theory]
	[InlineData(0, 100, "itemsQt0", 2, "slot0 bought.")]
	[InlineData(0, 99, "itemsQt0", 1, "no enough money to buy the slot0")]
	[InlineData(12, 100, "itemsQt12", 3, "slot12 bought.")]
	[InlineData(4, 450, "itemsUk5", 1, "slot5 bought.")]
	[InlineData(4, 449, "itemsUk5", 0, "no enough money to buy the slot5")]
	[InlineData(3, 45, "playerWeaponsAmmoCount0", 100, "ammo for slot3 bought.")]
	[InlineData(3, 44, "playerWeaponsAmmoCount0", 0, "no enough money to buy slot3 ammo.")]
	public void BuyTakesThePriceOnlyWhenTheMoneyIsEnough(int nexts, int cash, string key, int value, string text)
	{
		PlayerPrefs.SetInt("playerMoney", cash);
		Shop();
		// Tapping next that many times reaches cycle[nexts]; four taps land on slot 5, which is
		// why those rows check itemsUk5.
		Tap("next", nexts);
		Tap("buy");
		Assert.Equal(text, error.text);
		// Every refusal message starts with no.
		bool bought = !text.StartsWith("no");
		Assert.Equal("$" + (bought ? 0 : cash), money.text);
		Exit();
		// A refused buy leaves the pref at its starting value.
		Assert.Equal(value, PlayerPrefs.GetInt(key));
		Assert.Equal(bought ? 0 : cash, PlayerPrefs.GetInt("playerMoney"));
	}

	[Theory]
	[InlineData(3, 0, 100)]
	[InlineData(4, 8, 600)]
	[InlineData(5, 1, 100)]
	[InlineData(6, 2, 600)]
	[InlineData(7, 3, 32)]
	[InlineData(8, 4, 150)]
	[InlineData(9, 5, 600)]
	[InlineData(10, 6, 64)]
	[InlineData(11, 7, 300)]
	public void AmmoForAnOwnedGunGoesToItsCounter(int slot, int counter, int rounds)
	{
		PlayerPrefs.SetInt("playerMoney", 1000);
		// Every itemsQt and itemsUk pref is set to 1, so buying a gun slot buys its ammo.
		for (int i = 0; i < 13; i++) { PlayerPrefs.SetInt("itemsQt" + i, 1); PlayerPrefs.SetInt("itemsUk" + i, 1); }
		Shop();
		// The slot's place in the cycle is the number of next taps needed to reach it.
		Tap("next", Array.IndexOf(cycle, slot));
		Tap("buy");
		Exit();
		var expected = new int[9];
		expected[counter] = rounds;
		Assert.Equal(expected, Ints("playerWeaponsAmmoCount", 9));
		// Each gun's ammo costs 45: 1000 - 45 = 955.
		Assert.Equal(955, PlayerPrefs.GetInt("playerMoney"));
	}

	[Fact]
	public void WithTheMoneyCheatTheShopHas30000000AndDoesNotSaveMoney()
	{
		PlayerPrefs.SetInt("playerMoney", 500);
		PlayerPrefs.SetInt("iwhantmoney", 1);
		Shop();
		// The money cheat shows 30000000 whatever amount is saved.
		Assert.Equal("$30000000", money.text);
		Tap("next", 4);
		Tap("buy");
		Assert.Equal("$29999550", money.text);
		Exit();
		// The saved 500 is kept even though the gun was bought.
		Assert.Equal(500, PlayerPrefs.GetInt("playerMoney"));
		Assert.Equal(1, PlayerPrefs.GetInt("itemsUk5"));
	}
}
