/*
 * Tests level generation and the level exit. Layout builds the level for one index in a reset
 * engine and checks where the street pieces land. It then returns a text snapshot, so two builds
 * can be compared for equality. The other tests either play a level through or move the player
 * onto the exit. They then read back the PlayerPrefs the exit writes (level index, money, kills,
 * lifetime totals) and the scene it loads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : EngineTest
{
	/// <summary>
	/// The order matters because Layout indexes by position: 1 and 2 are the two candidate streets,
	/// 4 is the level-end intersection, 5 the crater intersection, 6 the barrage and 7 the empty
	/// street.
	/// </summary>
	static readonly string[] Pieces = { "Street", "StreetA", "StreetB", "IntersectA1", "IntersectLevelEnd", "IntersectCrater1", "Barrage1", "StreetEmpty1" };

	// builds the level of this index and checks where its pieces went; returns the layout
	static string Layout(int index)
	{
		// Resetting first lets one test call Layout several times and compare snapshots built from
		// a fresh scene each time.
		EngineHost.Reset();
		Level.NewGame();
		Level.Prefs("Level Index", index);
		var l = Level.Start();
		var t = Pieces.Select(n => GameObject.Find(n).transform).ToArray();
		// A piece still at x ≤ -1000 was never moved into the level, so every named piece must
		// have been placed.
		Assert.All(t, p => Assert.True(p.position.x > -1000, p.name + " left parked"));
		Assert.Equal(t[6].position, t[7].position); // the barrage closes the empty arm
		var end = t[4];
		Assert.Same(end.Find("endOfLevelHelper"), l.Exit.transform.parent);
		// Exactly one of StreetA or StreetB must have its "right" child on the level-end
		// intersection; Single fails if neither or both do.
		var exitStreet = t.Skip(1).Take(2).Single(s => Vector3.Distance(s.Find("right").position, end.position) < 0.01f);
		// The index arithmetic picks the other street: 1+2-1 = 2 and 1+2-2 = 1, so if StreetA
		// leads to the exit, the crater check uses StreetB.
		var crater = t[1 + 2 - System.Array.IndexOf(t, exitStreet)];
		Assert.Equal(crater.Find("right").position, t[5].position);
		// Range(2, 5) yields markers carPos2 to carPos6, and the theme must stand on one of the
		// exit street's markers.
		Assert.Contains(Enumerable.Range(2, 5), k => Vector3.Distance(exitStreet.Find("carPos" + k).position, l.Theme.transform.position) < 0.01f);
		var all = Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().ToArray();
		Assert.Equal(24, all.Count(c => c.name.StartsWith("carP") && c.parent.name.StartsWith("carPos")));
		// Buildings are counted as root objects that have a "right" child and a name ending in
		// "p"; more than 12 are required.
		Assert.True(all.Count(b => b.parent == null && b.Find("right") != null && b.name.EndsWith("p")) > 12, "buildings");
		Assert.Single(t[5].Find("streetCraterItem1").GetComponentsInChildren<StreetItem>());
		var items = Object.FindObjectsOfType(typeof(StreetItem)).Select(i => i.name + ((Component)i).transform.position);
		// Each piece's position and Euler angles, each street item's name and position, then the
		// exit and theme positions are joined, so equal strings mean an identical layout.
		return string.Join(";", t.Select(p => p.position + "" + p.eulerAngles).Concat(items)) + l.Exit.transform.position + l.Theme.transform.position;
	}

	[Fact]
	public void StreetBuilderLaysOutTheSameLevelForTheSameIndex()
	{
		string three = Layout(3);
		Assert.Equal(three, Layout(3));
		Assert.NotEqual(three, Layout(7)); // barrage at spot 2, exit on StreetB
		// The returned snapshot is dropped; this call runs only for the assertions inside Layout.
		Layout(12); // barrage at spot 1
	}

	[Fact]
	public void ALevelPlayedThroughEndsAtTheExitWithEverythingSaved()
	{
		Level.NewGame();
		var l = Level.Start();
		var p = l.Player;
		Level.Walk(1);
		EngineHost.PressButton("Use");
		var z = l.Wave[0];
		// This is the later test's pay formula taken at level 1 (15 × level + zombie energy − 2 ×
		// level), plus the 15000 exit reward.
		int energy = z.GetZombieEnergy(), reward = 15000 + 15 + energy - 2;
		// The zombie is held 8 units ahead and fired at until its object goes inactive.
		while (z.gameObject.active) { l.Place(z, 8); Level.Click(); }
		Object.Instantiate(Resources.Load("prefabs/itemsPickup/triggerBandageP"), l.Ahead(4), Quaternion.identity);
		Level.Walk(0.3f);
		Assert.Equal("you got bandage.", l.ItemText.text);
		// The player is set 15 units behind the exit along its facing, so one second of walking
		// carries it onto the exit.
		p.transform.position = l.Exit.transform.position - p.transform.forward * 15;
		Level.Walk(1);
		Assert.Equal(13, LevelLoaded());
		// the clip lost one round for each handgun shot of 20 the kill took
		Assert.Equal(new[] { 2, 2, 1, reward, 1, 8 - energy / 20, 3, 120 }, new[] { "Level Index", "maxLevelReached", "zombieKilled", "playerMoney",
			"mountedWeapon", "playerWeaponsClipIndex0", "itemsQt0", "playerEnergy" }.Select(k => PlayerPrefs.GetInt(k)));
	}

	/// <summary>
	/// Columns are level, demo, character index, hit, cheat, then the expected scene, next level
	/// index and money. For example, level 46 loads scene 5 and pays 30000, and character 2 hit on
	/// level 1 gets 10000.
	/// </summary>
	[Theory]
	[InlineData(1, false, 1, false, false, 13, 2, 15000)]
	[InlineData(45, false, 1, true, false, 10, 46, 5000)] // hit this level: the smaller reward
	[InlineData(46, false, 2, false, false, 5, 47, 30000)]
	[InlineData(1, false, 2, true, false, 13, 2, 10000)]
	[InlineData(1, true, 1, false, false, 1, 1, 8000 + 15000)] // demo mode starts with 8000
	[InlineData(1, false, 1, false, true, 13, 2, 0)] // a cheat on: nothing saved
	public void TheExitPaysTheRewardAndLoadsTheNextScene(int level, bool demo, int index, bool hit, bool cheat, int scene, int next, int money)
	{
		Level.NewGame(index);
		Level.Prefs("Level Index", level, "demoMode", demo ? 1 : 0, "iamgod", cheat ? 1 : 0);
		var l = Level.Start();
		if (hit) l.Player.DamagePlayer(1);
		l.Player.transform.position = l.Exit.transform.position;
		// A single frame is enough for the exit to react to the player standing on it.
		EngineHost.Frame();
		Assert.Equal(scene, LevelLoaded());
		Assert.Equal(next, PlayerPrefs.GetInt("Level Index"));
		Assert.Equal(money, PlayerPrefs.GetInt("playerMoney"));
	}

	// A later level: kills, money and exp from the earlier ones are already in the lifetime totals.
	[Fact]
	public void TheExitAddsOnlyThisLevelsKillsAndEarningsToTheLifetimeTotals()
	{
		Level.NewGame();
		Level.Prefs("Level Index", 2, "zombieKilled", 2, "Zombie Kill Count", 2, "bossKilled", 1, "Boss Kill Count", 1,
			"playerMoney", 20000, "Total Money Earned", 20000, "playerExp", 50, "Total EXP Earned", 50);
		var l = Level.Start();
		EngineHost.PressButton("Use");
		var z = l.Wave[0];
		int pay = 15 * 2 + z.GetZombieEnergy() - 2 * 2; // the class's energy + 15 a level
		while (z.gameObject.active) { l.Place(z, 8); Level.Click(); }
		l.Player.transform.position = l.Exit.transform.position;
		EngineHost.Frame();
		// Each total rises by only this level's one kill and its earnings: 20000 + pay + 15000.
		// The boss totals stay at 1 and the exp total at 50.
		Assert.Equal(new[] { 3, 3, 1, 1, 20000 + pay + 15000, 50 }, new[] { "zombieKilled", "Zombie Kill Count", "bossKilled", "Boss Kill Count",
			"Total Money Earned", "Total EXP Earned" }.Select(k => PlayerPrefs.GetInt(k)));
	}
}
