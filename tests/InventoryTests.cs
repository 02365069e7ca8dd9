/*
 * Opens the pause menu's inventory in a started level, drives its Back, Next, Use and Equip
 * buttons, and reads the slot in view, the stock and message texts, the energy texts and the saved
 * PlayerPrefs. Each test calls Level.NewGame (and sets any cheats) before Open, because Open
 * starts the level that reads those prefs. Open sets m, and Inv and Said read through it. Shown
 * identifies the displayed slot only by its local y.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// I1-I4: the in-game inventory in the pause menu
public class InventoryTests : EngineTest
{
	/// <summary>
	/// Set by Open; Inv and Said dereference it, so they need Open to have run first.
	/// </summary>
	PauseMenu m;
	PlayerInventoryItems Inv { get { return m.L.Inventory; } }
	string Said { get { return Inv.inventoryEquipUseErrorText.text; } }
	static void Tap(Component c) { GUIQuadTouch.Tap(c.gameObject); }

	// the level paused with the inventory shown
	void Open()
	{
		m = PauseMenu.Start();
		Tap(m.MenuButton);
		Tap(m.InventoryButton);
	}
	// the slot on show: the one item placed in view (y -70), the rest parked at 1001
	int Shown()
	{
		var shown = Enumerable.Range(0, 13).Where(i => Inv.transform.Find("item" + i).localPosition.y == -70).ToArray();
		// Fails unless exactly one slot sits at y -70.
		return Assert.Single(shown);
	}
	int[] Browse(Component button, int steps)
	{
		// Taps once per step and records the slot shown after each tap.
		return Enumerable.Range(0, steps).Select(_ => { Tap(button); return Shown(); }).ToArray();
	}

	[Fact]
	public void TheMenusInventoryButtonShowsTheViewAndResumeHidesIt()
	{
		Level.NewGame();
		Open();
		var buttons = new Component[] { Inv.bBack, Inv.bNext, Inv.bUse, Inv.bEquip };
		Assert.True(Inv.gameObject.active && m.InventoryBack.active);
		Assert.All(buttons, b => Assert.True(b.gameObject.active && !((GUIQuadObj)b.GetComponent(typeof(GUIQuadObj))).Flip));
		Tap(Inv.bNext);
		Assert.Equal(12, Shown());
		Tap(m.Resume);
		Assert.False(Inv.gameObject.active || m.InventoryBack.active);
	}

	[Theory]
	[InlineData(false, new[] { 12, 0, 1, 3 })]
	[InlineData(true, new[] { 5, 11, 7, 10, 8, 9, 4, 6, 12, 0, 1, 2, 3 })]
	public void BrowsesTheUnlockedSlotsInTheCodesOrder(bool all, int[] order)
	{
		Level.NewGame();
		if (all) { PlayerPrefs.SetInt("iwhantweapons", 1); PlayerPrefs.SetInt("iwhantitems", 1); }
		Open();
		// A new game opens on slot 3, the pistol, with 9/600.
		Assert.Equal(3, Shown());
		Assert.Equal("9/600", Inv.itemStock.text);
		Assert.Equal(order, Browse(Inv.bNext, order.Length));
		// Back retraces Next. With order 12, 0, 1, 3, Next ends on 3, so Back gives 1, 0, 12, then
		// 3.
		Assert.Equal(order.Reverse().Skip(1).Append(3), Browse(Inv.bBack, order.Length));
	}

	[Theory]
	[InlineData(1, 60, 85)]
	[InlineData(3, 60, 110)]
	[InlineData(1, 110, 120)]
	public void BandageHealsUpToTheTopEnergy(int index, int before, int after)
	{
		// The row with playerIndex 3 heals 60 to 110, while index 1 heals 60 to 85. For index 1,
		// 110 is capped at the top energy of 120.
		Level.NewGame(index);
		Open();
		// Two Next taps from slot 3 land on slot 0, the bandage.
		Browse(Inv.bNext, 2);
		m.L.Player.SetPlayerEnergy(before);
		Tap(Inv.bUse);
		Assert.Equal("bandage used.", Said);
		Assert.Equal("1", Inv.itemStock.text);
		int top = m.L.Player.GetPlayerTopEnergy();
		Assert.Equal(after + "/" + top, m.Energy.text);
		Assert.Equal(after + "/" + top + " : Energy", m.L.EnergyText.text);
	}

	[Fact]
	public void UseAndEquipRefuseTheWrongKindAndEmptySlotsLock()
	{
		Level.NewGame();
		Open();
		// Slot 3 is a gun, so Use is refused.
		Tap(Inv.bUse);
		Assert.Equal("weapons can only be equiped.", Said);
		// Next moves to slot 12, the adrenaline drink. A new game holds 2 of it, so the third Use
		// finds it empty.
		Tap(Inv.bNext);
		Tap(Inv.bEquip);
		Assert.Equal("items can only be used.", Said);
		Tap(Inv.bUse);
		Tap(Inv.bUse);
		Assert.Equal("adrenaline drink used.", Said);
		Tap(Inv.bUse);
		Assert.Equal("no more adrenaline drink left.", Said);
		// the empty slot is skipped from now on
		Assert.Equal(new[] { 0, 1, 3, 0 }, Browse(Inv.bNext, 4));
		Assert.Equal(new[] { 3, 1 }, Browse(Inv.bBack, 2));
	}

	[Fact]
	public void EquipMountsTheWeapon()
	{
		Level.NewGame();
		PlayerPrefs.SetInt("iwhantweapons", 1);
		Open();
		// With every weapon unlocked, three Next taps give 5, 11, 7. Slot 7 is the Assault-Rifle,
		// whose itemID 7 - 2 = 5 is the mounted weapon.
		Browse(Inv.bNext, 3);
		Tap(Inv.bEquip);
		Assert.Equal("Assault-Rifle equiped.", Said);
		Assert.Equal(5, m.L.Weapons.CheckMountedWeapon());
		Tap(m.Resume);
		Assert.NotNull(GameObject.Find("m16P"));
		Assert.Null(GameObject.Find("9mmP"));
		Assert.EndsWith(" : Assault-Rifle", m.L.AmmoText.text);
	}

	[Fact]
	public void EquippingTheChainsawStartsItsHumAtOnce()
	{
		Level.NewGame();
		PlayerPrefs.SetInt("iwhantweapons", 1);
		Open();
		var hum = m.L.Player.audioCachedChainSaw;
		hum.clip = new AudioClip();
		// Two Next taps land on slot 11, the Chainsaw.
		Browse(Inv.bNext, 2);
		Tap(Inv.bEquip);
		Assert.Equal("Chainsaw equiped.", Said);
		Assert.True(hum.isPlaying && hum.loop);
	}

	[Fact]
	public void NewGameDefaultsPickupsAndUsesAreSavedAtTheLevelEnd()
	{
		Level.NewGame();
		Open();
		// Starting the level has cleared the default flag and written the new-game quantities and
		// unlock flags.
		Assert.Equal(0, PlayerPrefs.GetInt("itemsToDefaultValues"));
		Assert.Equal(new[] { 2, 2, 0, 1, 2 }, new[] { 0, 1, 2, 3, 12 }.Select(i => PlayerPrefs.GetInt("itemsQt" + i)));
		Assert.Equal(new[] { 1, 1, 0, 1, 1 }, new[] { 0, 1, 2, 3, 12 }.Select(i => PlayerPrefs.GetInt("itemsUk" + i)));
		// Slot 0 (the bandage) is used, so its quantity drops from 2 to 1.
		Browse(Inv.bNext, 2);
		Tap(Inv.bUse);
		Tap(m.Resume);
		// the player walks onto the first-aid kit, then into the level's end
		var kit = Object.FindObjectsOfType(typeof(StreetItem)).Cast<StreetItem>().First(s => s.isItem && s.iCategory == 3);
		m.L.Player.transform.position = kit.transform.position;
		EngineHost.Run(0.2f);
		Assert.Equal("you got first aid kit.", m.L.ItemText.text);
		// The pickup shows its text, but itemsUk2 stays 0 until the level end saves.
		Assert.Equal(0, PlayerPrefs.GetInt("itemsUk2"));
		m.L.Player.transform.position = m.L.Exit.transform.position;
		EngineHost.Run(0.2f);
		Assert.Equal(new[] { 1, 2, 1 }, new[] { 0, 1, 2 }.Select(i => PlayerPrefs.GetInt("itemsQt" + i)));
		Assert.Equal(1, PlayerPrefs.GetInt("itemsUk2"));
		Assert.Equal(0, PlayerPrefs.GetInt("itemsArrayIndex"));
		// the next level loads the saved inventory
		Open();
		// Because itemsArrayIndex 0 was saved, the next level opens on slot 0.
		Assert.Equal(0, Shown());
		Assert.Equal("1", Inv.itemStock.text);
		Assert.Equal(new[] { 1, 2, 3 }, Browse(Inv.bNext, 3));
	}
}
