using System.Linq;
using UnityEngine;
using Xunit;

// C1: each cheat's effect in play. The flag is in PlayerPrefs as CheatManager saved it, then the level starts.
public class CheatEffectsTests : EngineTest
{
	static Level Play(params object[] flags)
	{
		if (!PlayerPrefs.HasKey("Level Index")) Level.NewGame();
		Level.Prefs(flags);
		return Level.Start();
	}

	[Fact]
	public void IAmFastRunsFiveTimesAsFast()
	{
		var l = Play("iamfast", 1);
		Level.Walk(0.5f); // walker speed 1 instead of 0.2: 70 units/s
		Near(new Vector3(40, 0, 0), l.Player.transform.position);
		Assert.True(l.Player.animation.IsPlaying("run"));
	}

	// iamgod: a zombie or the boss comes and swings but never hurts; iaminvisible: it never comes
	[Theory]
	[InlineData("iamgod", false)]
	[InlineData("iamgod", true)]
	[InlineData("iaminvisible", false)]
	[InlineData("iaminvisible", true)]
	public void GodModeTakesNoHitAndAnInvisiblePlayerIsNotChased(string cheat, bool isBoss)
	{
		var l = Play(cheat, 1);
		Component m = l.Wave[0];
		if (isBoss)
		{
			l.Zombies.StartCoroutine(l.Zombies.InstantiateBoss());
			EngineHost.Run(2.1f);
			m = (boss)Object.FindObjectOfType(typeof(boss));
		}
		l.Place(m, 30);
		EngineHost.Run(5);
		float d = Vector3.Distance(m.transform.position, l.Player.transform.position);
		if (cheat == "iamgod") Assert.InRange(d, 0, 8);
		else Assert.InRange(d, 20, 50);
		Assert.Equal("120/120 : Energy", l.EnergyText.text);
	}

	// iwhanttokill: one pistol shot kills whatever the energy; iwhantmoney: the kill pays on top of $30,000,000
	[Fact]
	public void OneShotKillsAndPaysOnTopOfTheCheatMoney()
	{
		var l = Play("iwhanttokill", 1, "iwhantmoney", 1);
		Assert.Equal(30000000, l.Money.GetPlayerMoney());
		EngineHost.PressButton("Use");
		var z = l.Wave[0];
		int energy = z.GetZombieEnergy();
		l.Place(z, 8);
		z.HealZombie(100000);
		Level.Click();
		Assert.False(z.gameObject.active);
		Assert.Equal(30000000 + 15 + energy - 2, l.Money.GetPlayerMoney());
	}

	// idontreload: the reload button does nothing and the shots hit without spending the clip
	[Fact]
	public void IDontReloadFiresOnWithoutSpendingOrReloading()
	{
		Level.Prefs("Level Index", 2, "mountedWeapon", 1, "playerWeaponsClipSize0", 9, "playerWeaponsClipIndex0", 3, "playerWeaponsAmmoCount0", 600);
		var l = Play("idontreload", 1);
		EngineHost.PressButton("Use");
		EngineHost.PressButton("Reload");
		EngineHost.Run(1);
		Assert.Equal("3/600 : Handgun 9 Cal", l.AmmoText.text);
		var z = l.Wave[0];
		z.HealZombie(1000);
		int energy = z.GetZombieEnergy();
		for (int i = 0; i < 12; i++) { l.Place(z, 8); Level.Click(); }
		Assert.Equal(12 * 20, energy - z.GetZombieEnergy());
		Assert.Equal("3/600 : Handgun 9 Cal", l.AmmoText.text);
	}

	// iwhantweapons unlocks every gun slot with its gun; iwhantitems unlocks and fills the four consumables
	[Fact]
	public void TheInventoryCheatsUnlockTheGunsAndFillTheItems()
	{
		var l = Play("iwhantweapons", 1, "iwhantitems", 1);
		var slots = Enumerable.Range(0, 13);
		Assert.All(slots, i => Assert.True(l.Inventory.CheckIfItemIsUnlocked(i)));
		Assert.Equal(new[] { 30000, 20000, 10000, 1, 1, 1, 1, 1, 1, 1, 1, 1, 10000 },
			slots.Select(i => l.Inventory.transform.Find("item" + i).GetComponent<Item>().quantity));
	}
}
