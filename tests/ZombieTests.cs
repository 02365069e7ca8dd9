using System.Linq;
using UnityEngine;
using Xunit;

public class ZombieTests : EngineTest
{
	[Theory]
	[InlineData(1, 5)]
	[InlineData(4, 6)]
	[InlineData(10, 9)]
	[InlineData(11, 10)]
	[InlineData(20, 15)]
	[InlineData(39, 20)]
	[InlineData(40, 30)]
	[InlineData(46, 0)] // the boss gate level has no wave
	public void TheWaveGrowsWithTheLevel(int level, int count)
	{
		Level.NewGame();
		Level.Prefs("Level Index", level);
		var l = Level.Start();
		Assert.Equal(count, l.Wave.Length);
		Assert.All(l.Wave, z => Assert.InRange(z.transform.position.x - l.Player.transform.position.x, 195, 205));
	}

	[Fact]
	public void AWaveMixesTheZombieTypes()
	{
		Level.NewGame();
		Level.Prefs("Level Index", 40);
		var l = Level.Start();
		Assert.True(l.Wave.Select(z => z.name).Distinct().Count() > 1);
	}

	[Fact]
	public void AZombieSpotsChasesAndHitsThePlayerThenPaysWhenKilledAndComesBack()
	{
		Level.NewGame();
		var l = Level.Start();
		var z = l.Wave[0];
		int energy = z.GetZombieEnergy(); // the class's energy + 2 a level
		l.Place(z, 30);
		Assert.True(EngineHost.RunUntil(() => l.EnergyText.text != "120/120 : Energy", 5));
		Assert.InRange(Vector3.Distance(z.transform.position, l.Player.transform.position), 0, 8);
		EngineHost.PressButton("Use");
		while (z.gameObject.active) { l.Place(z, 8); Level.Click(); }
		Assert.Equal(15 + energy - 2, l.Money.GetPlayerMoney());
		l.Zombies.SaveStats();
		Assert.Equal(1, PlayerPrefs.GetInt("zombieKilled"));
		l.Zombies.SetHordeFight(true); // a horde brings the dead back, once the body has lain 7 s
		EngineHost.Run(6.5f);
		Assert.False(z.gameObject.active);
		EngineHost.Run(1);
		Assert.True(z.gameObject.active);
		Assert.Contains(z.GetZombieEnergy(), new[] { 32, 62, 102 }); // a new class, full energy
	}

	[Fact]
	public void AZombieRespawnedWhileDyingStaysAliveAndIsKilledAgain()
	{
		Level.NewGame();
		Level.Prefs("iwhanttokill", 1); // one shot kills whatever steps in the line of fire
		var l = Level.Start();
		var z = l.Wave[0];
		EngineHost.PressButton("Use"); // aim
		while (z.gameObject.active) { l.Place(z, 8); Level.Click(); }
		z.transform.position = l.Ahead(-300); // far behind: respawned ahead at once
		EngineHost.Run(1);
		Assert.True(z.gameObject.active);
		for (float end = Time.time + 8; Time.time < end; EngineHost.Frame()) l.Place(z, 60); // held near, past the death's timers
		for (int i = 0; i < 40 && z.gameObject.active; i++) { l.Place(z, 8); Level.Click(); }
		Assert.False(z.gameObject.active); // shot dead again
	}

	[Fact]
	public void AZombiePausedAsItStrikesHitsAgainAfterTheResume()
	{
		Level.NewGame();
		var m = PauseMenu.Start();
		Assert.True(m.HitsAgainAfterAPauseMidStrike(m.L.Wave[0]));
	}
}
