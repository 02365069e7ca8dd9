/*
 * Drives the player in a started level: which character model survives for an index, stick
 * movement and turning, the aim toggle, damage, and the fall that loads the death scene. Prefs are
 * written before Level.Build or Level.Start so the level begins with them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : EngineTest
{
	[Theory]
	[InlineData(1, false, false, "bobLowP", "120/120 : Energy")]
	[InlineData(2, false, false, "johnLowP", "70/70 : Energy")]
	[InlineData(3, true, false, "roseLowP", "50/200 : Energy")] // saved energy, Rose's top energy
	[InlineData(4, false, true, "roseLowP", "200/200 : Energy")] // demo mode plays Rose
	public void ThePlayerKeepsTheModelOfItsIndexAndLoadsItsState(int index, bool saved, bool demo, string model, string energy)
	{
		Level.NewGame(index);
		if (saved) Level.Prefs("playerToDefaultValues", 0, "playerEnergy", 50);
		if (demo) Level.Prefs("demoMode", 1);
		var l = Level.Build();
		var models = Level.Models.Select(GameObject.Find).ToArray();
		EngineHost.Run(0.2f);
		// Objects found before the run that now test false were destroyed, so exactly one model is
		// left, and it must be the expected one.
		Assert.Equal(new[] { model }, Level.Models.Where((n, i) => models[i]).ToArray());
		Assert.Equal("player", models[Array.IndexOf(Level.Models, model)].name);
		Assert.Equal(energy, l.EnergyText.text);
	}

	[Fact]
	public void TheStickMovesAndTurnsThePlayerWithTheAnimationForItsSpeed()
	{
		Level.NewGame();
		var l = Level.Start();
		var p = l.Player;
		Level.Walk(1); // 70 * speed 0.2 = 14 units/s, a run
		// After one second at 14 units/s the player is at x 19, so it starts at x 5.
		Near(new Vector3(19, 0, 0), p.transform.position);
		Assert.True(p.animation.IsPlaying("run"));
		EngineHost.SetButton("Walk", true);
		Level.Walk(0.5f, 0.4f); // 28 * 2.4 * 0.2 = 13.44 units/s
		EngineHost.SetButton("Walk", false);
		// Half a second at 13.44 units/s adds 6.72: 19 + 6.72 = 25.72.
		Near(new Vector3(25.72f, 0, 0), p.transform.position);
		Level.Walk(0.5f, 0.4f);
		Assert.True(p.animation.IsPlaying("walk"));
		EngineHost.Frame();
		Assert.True(p.animation.IsPlaying("idle"));
		EngineHost.SetAxis("Mouse X", 1); // 1.5 degrees a frame
		EngineHost.Run(1);
		EngineHost.SetAxis("Mouse X", 0);
		EngineHost.Run(1);
		// About 135 degrees at 1.5 degrees a frame is about 90 frames; the camera helper may trail
		// the player by a few degrees.
		Assert.InRange(p.transform.eulerAngles.y, 134, 136);
		Assert.InRange(l.CamHelper.transform.eulerAngles.y, 130, 136);
	}

	[Fact]
	public void UseOrTheAimButtonTogglesAimingWithFireAndReload()
	{
		var l = Level.Start();
		EngineHost.PressButton("Use");
		Assert.True(player.IsAiming());
		Assert.False(l.Reload.hideReload);
		Assert.Equal(0.5f, l.Fire.GetComponent<GUIQuadObj>().Tint.a);
		GUIQuadTouch.Tap(l.Aim.gameObject);
		Assert.False(player.IsAiming());
		Assert.True(l.Reload.hideReload);
		Assert.Equal(0f, l.Fire.GetComponent<GUIQuadObj>().Tint.a);
	}

	[Theory]
	[InlineData(1, 9, "116/120 : Energy", 1)] // Sam takes half, rounded to even
	[InlineData(2, 9, "61/70 : Energy", 1)]
	[InlineData(2, 80, "0/70 : Energy", -1)]
	public void DamageLowersTheEnergyAndKillsAtZero(int index, int damage, string energy, int state)
	{
		Level.NewGame(index);
		var l = Level.Start();
		l.Player.DamagePlayer(damage);
		// One frame lets the energy text catch up with the damage.
		EngineHost.Frame();
		Assert.Equal(energy, l.EnergyText.text);
		Assert.Equal(state, l.Player.GetPlayerState());
	}

	[Fact]
	public void AZombieHitKillsAWeakPlayerWhoFallsAndTheDeathSceneLoads()
	{
		Level.NewGame(2);
		Level.Prefs("playerToDefaultValues", 0, "playerEnergy", 2);
		var l = Level.Start();
		l.Place(l.Wave[0], 5);
		Assert.True(EngineHost.RunUntil(() => l.EnergyText.text == "0/70 : Energy", 5));
		EngineHost.Frame();
		Assert.True(l.Player.animation.IsPlaying("die1"));
		// Scene 7 is not loaded right after the fall starts, but it is loaded 2.1 seconds later.
		Assert.Equal(0, LevelLoaded());
		EngineHost.Run(2.1f);
		Assert.Equal(7, LevelLoaded());
	}
}
