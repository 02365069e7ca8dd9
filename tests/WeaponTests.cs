/*
 * Tests weapon damage, the ammo text, reloads, a saved weapon and a flame-thrower refilled by a
 * pickup, all through the Level helper. Aiming starts a new game only when no level index is
 * stored, starts the level and presses Use to aim. Saved writes one weapon's clip size, clip and
 * reserve at level 2 under keys suffixed with the weapon number minus one, so weapon 5 uses suffix
 * 4. The ammo text reads "clip/reserve : name" for clip weapons and a single count for the
 * flame-thrower and chainsaw.
 */
using UnityEngine;
using Xunit;

public class WeaponTests : EngineTest
{
	static Level Aiming()
	{
		// Skipped when a Level Index is stored, as after Saved, so that saved state is the one the
		// level starts from.
		if (!PlayerPrefs.HasKey("Level Index")) Level.NewGame();
		var l = Level.Start();
		EngineHost.PressButton("Use");
		return l;
	}
	// a saved game at level 2 with only this weapon's state
	static void Saved(int weapon, int clipSize, int clip, int reserve)
	{
		Level.Prefs("Level Index", 2, "mountedWeapon", weapon, "playerWeaponsClipSize" + (weapon - 1), clipSize,
			"playerWeaponsClipIndex" + (weapon - 1), clip, "playerWeaponsAmmoCount" + (weapon - 1), reserve);
	}

	[Theory]
	[InlineData(1, 8, 20, "8/600 : Handgun 9 Cal")] // damage is the player's 10 times the weapon's factor
	[InlineData(7, 8, 100, "9/128 : Shotgun")]
	[InlineData(3, 8, 150, "2396 : Flame-Thrower")]
	[InlineData(9, 4, 50, "1198 : Chainsaw")]
	[InlineData(9, 8, 0, "1198 : Chainsaw")] // beyond the chainsaw's reach of 6
	public void AShotWhileAimingHitsTheZombieInItsLine(int weapon, float distance, int damage, string ammo)
	{
		var l = Aiming();
		l.Weapons.ChangeWeapon(weapon);
		var z = l.Wave[0];
		l.Place(z, distance);
		// Healing by 1000 keeps the zombie alive through one shot, so the energy drop equals the
		// full damage.
		z.HealZombie(1000);
		int energy = z.GetZombieEnergy();
		Level.Click();
		Assert.Equal(damage, energy - z.GetZombieEnergy());
		// One handgun shot leaves the default clip of 9 at 8 with 600 in reserve.
		Assert.Equal(ammo, l.AmmoText.text);
	}

	[Fact]
	public void ShotsBurnTheBossPushARagdollBodyAndSparkOnScenery()
	{
		var l = Aiming();
		l.Weapons.ChangeWeapon(3);
		l.Zombies.StartCoroutine(l.Zombies.InstantiateBoss());
		// The boss comes from a coroutine, so 2.1 s pass before it can be found.
		EngineHost.Run(2.1f);
		var b = (boss)Object.FindObjectOfType(typeof(boss));
		l.Place(b, 8);
		Level.Click();
		// The boss starts at 1002 and takes the same 150 flame-thrower damage as a zombie at
		// distance 8.
		Assert.Equal(1002 - 150, b.GetZombieEnergy());
		Object.Destroy(b.gameObject);
		l.Weapons.ChangeWeapon(1);
		var z = l.Wave[0];
		var body = z.transform.Find("Bip01").rigidbody;
		// The zombie is shot dead with the handgun so the next shot strikes its ragdoll, whose
		// body starts at rest.
		while (z.gameObject.active) { l.Place(z, 8); GUIQuadTouch.Tap(l.Fire.gameObject); }
		EngineHost.Log.Clear();
		Assert.Equal(Vector3.zero, body.velocity);
		Level.Click();
		Assert.Equal(new[] { "bFire Began", "A zombie was hit!" }, EngineHost.Log.GetRange(0, 2));
		Assert.NotEqual(Vector3.zero, body.velocity);
		// The body is removed so the next shot carries on to the wall.
		Object.DestroyImmediate(body.gameObject);
		var wall = new GameObject("wall", typeof(BoxCollider)).transform;
		wall.position = l.Ahead(12);
		// A wall 12 ahead, 10 units tall and wide, sits across the line of fire; its hit is the
		// second log line.
		wall.localScale = new Vector3(1, 10, 10);
		EngineHost.Log.Clear();
		Level.Click();
		Assert.Equal("Scenery was hit!", EngineHost.Log[1]);
	}

	// standing still, the rifle's or shotgun's shot clip plays out after the fire press is cleared
	[Theory]
	[InlineData(4)]
	[InlineData(7)]
	public void AStandingRifleOrShotgunShotIsNotCutByTheHold(int weapon)
	{
		var l = Aiming();
		l.Weapons.ChangeWeapon(weapon);
		EngineHost.Frame();
		Level.Click();
		Assert.True(l.Player.animation.IsPlaying("shotGun2"));
		// The standing shot clip is playing and the hold clip has not replaced it.
		Assert.False(l.Player.animation.IsPlaying("hold_s"));
	}

	[Theory]
	[InlineData(3, 600, "9/594 : Handgun 9 Cal")]
	[InlineData(3, 4, "7/0 : Handgun 9 Cal")]
	[InlineData(3, 0, "3/0 : Handgun 9 Cal")] // an empty reserve leaves the clip
	public void ReloadTopsTheClipUpFromTheReserve(int clip, int reserve, string ammo)
	{
		// Clip size 9: from clip 3 the reload moves 6 out of 600, which gives 9/594; a reserve of
		// 4 gives 7/0; a reserve of 0 leaves 3/0.
		Saved(1, 9, clip, reserve);
		var l = Aiming();
		EngineHost.PressButton("Reload");
		// One second lets the reload finish before the text is read.
		EngineHost.Run(1);
		Assert.Equal(ammo, l.AmmoText.text);
	}

	[Fact]
	public void AnEmptyClipReloadsItselfWhileFireWaits()
	{
		var l = Aiming();
		for (int i = 0; i < 9; i++) Level.Click();
		Assert.Equal("0/600 : Handgun 9 Cal", l.AmmoText.text);
		// A tenth click finds the clip empty and fires nothing, so the text stays put; one second
		// later the clip holds 9 again, taken from the 600 reserve, leaving 591.
		Level.Click();
		Assert.Equal("0/600 : Handgun 9 Cal", l.AmmoText.text);
		EngineHost.Run(1);
		Assert.Equal("9/591 : Handgun 9 Cal", l.AmmoText.text);
	}

	[Fact]
	public void ASavedGameMountsAndShowsItsWeapon()
	{
		Saved(5, 30, 20, 100);
		var l = Level.Start();
		Assert.Equal("20/100 : Assault-Rifle", l.AmmoText.text);
		// The assault rifle's model is mounted and the handgun's is not.
		Assert.NotNull(GameObject.Find("m16P"));
		Assert.Null(GameObject.Find("9mmP"));
	}

	[Fact]
	public void AFlamethrowerRunDryFiresAgainAfterAnAmmoPickup()
	{
		// Clip size and clip are -100; the flame-thrower shows only its reserve, and the first
		// shot empties the 4 held.
		Saved(3, -100, -100, 4);
		for (int i = 0; i < 13; i++) Level.Prefs("itemsUk" + i, i == 5 ? 1 : 0, "itemsQt" + i, 0); // only the flamethrower owned
		var l = Aiming();
		Level.Click();
		Assert.Equal("0 : Flame-Thrower", l.AmmoText.text);
		EngineHost.Run(0.2f);
		Level.Click();
		Assert.Equal("0 : Flame-Thrower", l.AmmoText.text);
		var pickup = (GameObject)Object.Instantiate(Resources.Load("prefabs/itemsPickup/triggerAmmoP"), l.Ahead(3), Quaternion.identity);
		Level.Walk(0.5f);
		// Walking 0.5 s reaches the pickup placed 3 ahead, which destroys it and adds 480; the
		// next shot costs 4, leaving 476.
		Assert.False(pickup);
		Assert.Equal("480 : Flame-Thrower", l.AmmoText.text);
		EngineHost.Run(0.2f);
		Level.Click();
		Assert.Equal("476 : Flame-Thrower", l.AmmoText.text);
	}
}
