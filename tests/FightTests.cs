// The street level's fights (G11-G14): the street triggers' respawn direction, the boss or horde
// fight the theme trigger starts, the final bosses, and the boss itself.
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests : EngineTest
{
	static readonly string[] tracks = { "ambient1", "ambient2", "bossFight", "hordeFight", "gameOver" };
	// the level's music prefabs, each with its track's clip
	internal static void Tracks()
	{
		foreach (var t in tracks) Add<AudioSource>(EngineHost.NewPrefab("prefabs/sounds/bgm/" + t)).clip = new AudioClip { name = t };
	}
	// the level music playing now
	internal static string Music()
	{
		return string.Join(",", Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().Where(a => a.clip != null && tracks.Contains(a.clip.name)).Select(a => a.clip.name));
	}
	static Level Play(int level, System.Action<Level> more = null)
	{
		Level.NewGame();
		PlayerPrefs.SetInt("Level Index", level);
		Tracks();
		return Level.Start(more);
	}
	static void Walk(float seconds, string button = null)
	{
		EngineHost.SetAxis("Vertical", 1);
		if (button != null) EngineHost.SetButton(button, true);
		EngineHost.Run(seconds);
		EngineHost.SetAxis("Vertical", 0);
		if (button != null) EngineHost.SetButton(button, false);
	}
	static boss[] Bosses() { return Object.FindObjectsOfType(typeof(boss)).Cast<boss>().ToArray(); }

	[Fact]
	public void LeavingTheMainStreetClearsTheRespawnDirectionAndTheNextStreetSetsIt()
	{
		var l = Play(12);
		Walk(3, "Walk");
		Assert.InRange(l.Player.transform.position.x, 102, 145);
		Assert.Equal(0, l.Zombies.GetZombieRespawnDir());
		Walk(2, "Walk");
		Assert.Equal(1, l.Zombies.GetZombieRespawnDir());  // StreetA straight ahead (barrage 1)
	}

	// the direction each street's trigger sets, by the barrage the level's seed gives, at both
	// ends of the street, however the street is turned
	[Theory]
	[InlineData(12, 1, new[] { 1, 1, 3 })]
	[InlineData(2, 2, new[] { 1, 2, 3 })]
	[InlineData(1, 3, new[] { 1, 2, 1 })]
	public void EachStreetSetsTheRespawnDirectionByBarrage(int level, int barrage, int[] dirs)
	{
		var l = Play(level);
		Assert.Equal(barrage, l.Builder.GetRandomStreetBarrage());
		var streets = new[] { "Street", "StreetA", "StreetB" };
		for (int s = 0; s < 3; s++)
			foreach (float along in new[] { -45f, 45f })
			{
				l.Player.transform.position = new Vector3(-500, 0, -500);
				EngineHost.Frame();
				Assert.Equal(0, l.Zombies.GetZombieRespawnDir());
				var t = GameObject.Find(streets[s]).transform.Find("zombieStreetTriggers");
				var p = t.TransformPoint(((Collider)t.GetComponent(typeof(Collider))).center + new Vector3(along, 0, 0));
				l.Player.transform.position = new Vector3(p.x, 0, p.z);
				EngineHost.Frame();
				Assert.Equal(dirs[s], l.Zombies.GetZombieRespawnDir());
			}
	}

	// the player walks into the theme trigger placed 20 ahead
	static void EnterTheme(Level l)
	{
		l.Theme.transform.position = l.Ahead(20);
		EngineHost.Frame();
		Walk(1);
	}

	[Theory]
	[InlineData(2, false)]
	[InlineData(3, true)]
	public void TheThemeTriggerStartsTheLevelsBossOrHordeFight(int level, bool horde)
	{
		PlayerPrefs.SetInt("iamgod", 1);  // the player lives through the horde
		var l = Play(level);
		string ambient = "ambient" + (level % 2 == 1 ? 2 : 1);  // odd levels are night
		string fight = horde ? "hordeFight" : "bossFight";
		Assert.Equal(ambient, Music());
		EnterTheme(l);
		Assert.Equal(fight, Music());
		Assert.Equal(horde, l.Zombies.GetHordeFight());
		EngineHost.PressButton("Mute");
		Assert.Equal("", Music());
		EngineHost.PressButton("Mute");
		Assert.Equal(fight, Music());  // unmuted: the fight's track again
		Assert.Empty(Bosses());
		EngineHost.Run(2);
		Assert.Equal(horde ? 0 : 1, Bosses().Length);
		if (!horde) return;
		EngineHost.Run(60 + 5 * level - 4, 1);
		Assert.True(l.Zombies.GetHordeFight());
		EngineHost.Run(3);
		Assert.False(l.Zombies.GetHordeFight());
		Assert.Equal(ambient, Music());
	}

	// Each level always gets the same fight, whatever the random state before: its index seeds it.
	[Fact]
	public void TheFightIsChosenByTheLevelsSeed()
	{
		var hordes = new bool[2, 8];
		for (int run = 0; run < 2; run++)
			for (int level = 1; level <= 8; level++)
			{
				EngineHost.Reset();
				PlayerPrefs.SetInt("Level Index", level);
				Random.seed = run * 1000 + level;
				zombieManager z = null;
				EngineHost.BuildScene(() =>
				{
					z = Add<zombieManager>("zombieManagerP");
					z.enabled = false;  // no wave: nothing else draws random numbers
					var t = Add<themeManager>("theme");
					t.myZombieManager = z;
					Add<BoxCollider>(t.gameObject).isTrigger = true;
					Add<BoxCollider>("player");
				});
				EngineHost.Run(0.2f);
				hordes[run, level - 1] = z.GetHordeFight();
			}
		for (int i = 0; i < 8; i++) Assert.Equal(hordes[0, i], hordes[1, i]);
		Assert.Equal(new[] { false, false, true, true }, Enumerable.Range(0, 4).Select(i => hordes[0, i]));
	}

	// The final fight's trigger, 30 ahead of the player's start: a zombie walks in first, then the
	// player; the bosses come all the same.
	[Fact]
	public void TheFinalTriggerSpawnsTheBossesWhenThePlayerEntersAfterAZombie()
	{
		BossFinalFightTrigger final = null;
		var l = Play(1, lv =>
		{
			var g = new GameObject("bossFinalFightTrigger");
			g.transform.position = new Vector3(30, 0, 0);
			var box = Add<BoxCollider>(g);
			box.center = new Vector3(0, 5, 0); box.extents = new Vector3(5, 5, 20); box.isTrigger = true;
			final = Add<BossFinalFightTrigger>(g);
			final.themeManagerHordeFightTrigger = lv.Theme;
		});
		l.Wave[0].transform.position = final.transform.position;
		EngineHost.Frame();
		Assert.Equal("ambient2", Music());
		Walk(1.5f);
		EngineHost.Frame();
		Assert.Equal("bossFight", Music());
		Assert.Empty(Bosses());
		EngineHost.Run(2);
		Assert.Equal(2, Bosses().Length);
	}

	// The boss comes at the player and hits; the player (with the iwhanttokill cheat) shoots it;
	// it dies: a boss kill, level x 500 money, the ambient music back, a ragdoll.
	[Fact]
	public void TheBossChasesAndHitsThePlayerAndDiesWhenShot()
	{
		PlayerPrefs.SetInt("iwhanttokill", 1);
		var l = Play(1);
		EnterTheme(l);
		EngineHost.Run(2);
		var b = Bosses().Single();
		l.Place(b, 30); // in front, wherever it fell
		var root = b.transform.Find("Bip01");
		var p = l.Player;
		float far = Vector3.Distance(b.transform.position, p.transform.position);
		Assert.True(EngineHost.RunUntil(() => p.GetPlayerEnergy() < 120, 10));
		Assert.True(Vector3.Distance(b.transform.position, p.transform.position) < far / 3);
		Assert.Equal(p.GetPlayerEnergy() + "/120 : Energy", l.EnergyText.text);
		GUIQuadTouch.Tap(l.Aim.gameObject);
		for (int i = 0; i < 300 && b.gameObject.active; i++)
		{
			if (i % 6 == 0) l.Place(b, 10); // out of the crowd at the player, in his line of fire
			EngineHost.SetMouseButton(0, i % 6 == 0);
			EngineHost.Frame();
		}
		EngineHost.Frame();
		Assert.False(b.gameObject.active);
		Assert.Null(root.parent);
		Assert.False(root.rigidbody.isKinematic);
		Assert.Same(root, b.meshTransform.parent);
		Assert.Equal(500, l.Money.GetPlayerMoney());
		Assert.Equal("bossFight", Music());
		EngineHost.Run(2.1f);
		Assert.Equal("ambient2", Music());
		l.Zombies.SaveStats();
		Assert.Equal(1, PlayerPrefs.GetInt("bossKilled"));
	}

	[Fact]
	public void ABossPausedAsItStrikesHitsAgainAfterTheResume()
	{
		Level.NewGame();
		Tracks();
		var m = PauseMenu.Start();
		m.L.Zombies.StartCoroutine(m.L.Zombies.InstantiateBoss());
		EngineHost.Run(2.1f);
		Assert.True(m.HitsAgainAfterAPauseMidStrike(Bosses().Single()));
	}
}
