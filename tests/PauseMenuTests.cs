/*
 * Each test starts a level with the pause menu wired by PauseMenu.Start, then taps buttons or
 * presses Pause. Paused checks the whole paused state at once: time scale, greying, which UI
 * groups and camera are live, mouse look, and every zombie's flag. Street sets known fog and
 * ambient values before pausing, so Grey can tell the menu's grey from the level's own settings on
 * resume.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// X1-X5: pause menu, stats panel, resume, exit to the main menu, bullet time
public class PauseMenuTests : EngineTest
{
	static void Tap(Component c) { GUIQuadTouch.Tap(c.gameObject); }
	static void Street()
	{
		RenderSettings.fog = true;
		RenderSettings.fogColor = new Color(0.3f, 0.4f, 0.5f, 1);
		RenderSettings.ambientLight = new Color(0.1f, 0.2f, 0.3f, 1);
	}
	static void Grey(bool grey)
	{
		Assert.Equal(!grey, RenderSettings.fog);
		// Pausing turns fog off and sets both colours to 0.75 grey; resuming must restore exactly
		// the values Street set.
		Assert.Equal(grey ? new Color(0.75f, 0.75f, 0.75f, 1) : new Color(0.3f, 0.4f, 0.5f, 1), RenderSettings.fogColor);
		Assert.Equal(grey ? new Color(0.75f, 0.75f, 0.75f, 1) : new Color(0.1f, 0.2f, 0.3f, 1), RenderSettings.ambientLight);
	}
	static void Paused(PauseMenu m, bool paused)
	{
		Assert.Equal(paused ? 0 : 1, Time.timeScale);
		Grey(paused);
		Assert.Equal(!paused, m.Hud.active);
		Assert.Equal(!paused, m.L.AmmoText.gameObject.active);
		Assert.Equal(paused, m.Menu.active);
		Assert.Equal(paused, m.MenuButtons.active);
		Assert.Equal(paused, m.MenuCam.enabled);
		Assert.Equal(!paused, m.L.Cam.enabled);
		Assert.Equal(!paused, ((MouseLookiPhone)m.L.Cam.GetComponent(typeof(MouseLookiPhone))).allowMouseLook);
		Assert.All(m.L.Wave, z => Assert.Equal(paused, z.gamePaused));
	}

	[Fact]
	public void PauseButtonStopsTheGameAndShowsTheMenu()
	{
		Level.NewGame();
		var m = PauseMenu.Start();
		// The boss is spawned and given 2.1 s, so it exists when the pause is pressed and must
		// receive the paused flag too.
		m.L.Zombies.StartCoroutine(m.L.Zombies.InstantiateBoss());
		EngineHost.Run(2.1f);
		Street();
		EngineHost.PressButton("Pause");
		Paused(m, true);
		Assert.True(((boss)Object.FindObjectOfType(typeof(boss))).gamePaused);
		Assert.False(m.Yes.gameObject.active || m.No.gameObject.active || m.L.Inventory.gameObject.active || m.InventoryBack.active);
		Assert.Equal("120/120", m.Energy.text);
		// paused time stands still for the game, frames still run
		float t = Time.time;
		EngineHost.Run(1);
		// With timeScale 0, a one-second run leaves Time.time unchanged.
		Assert.Equal(t, Time.time);
	}

	[Fact]
	public void ResumeBringsTheGameBack()
	{
		Level.NewGame();
		var m = PauseMenu.Start();
		Street();
		Tap(m.MenuButton);
		Paused(m, true);
		// The Pause button toggles, so pressing it again resumes and a third press pauses once
		// more.
		EngineHost.PressButton("Pause");
		Paused(m, false);
		EngineHost.PressButton("Pause");
		Paused(m, true);
		Tap(m.Resume);
		Paused(m, false);
	}

	[Theory]
	[InlineData(1, "bobBio", "120/120", "6/10", "4/10", "4/10")]
	[InlineData(2, "johnBio", "70/70", "3/10", "9/10", "2/10")]
	[InlineData(3, "evaBio", "200/200", "2/10", "2/10", "10/10")]
	[InlineData(4, "samBio", "100/100", "9/10", "3/10", "2/10")]
	public void StatsPanelShowsTheCharacter(int index, string bio, string energy, string firing, string stealth, string healing)
	{
		Level.NewGame(index);
		PlayerPrefs.SetInt("playerMoney", 750);
		var m = PauseMenu.Start();
		Tap(m.MenuButton);
		// The bio switch holds exactly one child, named for the chosen character.
		Assert.Equal(bio, m.BioSwitch.Cast<Transform>().Single().name);
		Assert.Equal(new[] { "$750", energy, firing, stealth, healing }, new[] { m.Money, m.Energy, m.Firing, m.Stealth, m.Healing }.Select(g => g.text));
	}

	[Fact]
	public void ExitAsksThenLoadsTheMainMenu()
	{
		Level.NewGame();
		var m = PauseMenu.Start();
		Tap(m.MenuButton);
		Tap(m.Exit);
		Assert.True(m.Yes.gameObject.active && m.No.gameObject.active);
		Tap(m.No);
		Assert.False(m.Yes.gameObject.active || m.No.gameObject.active);
		// After No, the Yes quad is left flipped.
		Assert.True(((GUIQuadObj)m.Yes.GetComponent(typeof(GUIQuadObj))).Flip);
		Tap(m.Exit);
		Tap(m.Yes);
		// Yes resets the time scale to 1 at once, so the one-second wait before the main menu can
		// pass.
		Assert.Equal(1, Time.timeScale);
		EngineHost.Run(1);
		Assert.Equal(1, LevelLoaded());
		Assert.Null(GameObject.Find("player"));
	}

	[Fact]
	public void ABlockedExitYesStaysInTheLevel()
	{
		Level.NewGame();
		var m = PauseMenu.Start();
		Tap(m.MenuButton);
		Tap(m.Exit);
		m.Yes.SetAllowPress(false);
		Tap(m.Yes);
		EngineHost.Run(1.1f);
		Assert.Equal(0, LevelLoaded());
		Assert.NotNull(GameObject.Find("player"));
	}

	[Fact]
	public void AdrenalineGivesHalfSpeedForFifteenSeconds()
	{
		Level.NewGame();
		var m = PauseMenu.Start();
		Tap(m.MenuButton);
		Tap(m.InventoryButton);
		// Next then Use picks the adrenaline drink from the inventory.
		Tap(m.L.Inventory.bNext);
		Tap(m.L.Inventory.bUse);
		Assert.Equal("adrenaline drink used.", m.L.Inventory.inventoryEquipUseErrorText.text);
		Tap(m.Resume);
		Assert.Equal(0.5f, Time.timeScale);
		// At half speed this run is 10 s of game time. The next 9 s add 4.5, leaving 14.5 and
		// still slow, and the 1.5 s run passes 15, so the scale returns to 1. The 5 s spent paused
		// add nothing.
		EngineHost.Run(20, 0.1f);
		// a pause inside the slow motion resumes at its scale; the 15 s are game time
		Tap(m.MenuButton);
		EngineHost.Run(5);
		Tap(m.Resume);
		Assert.Equal(0.5f, Time.timeScale);
		EngineHost.Run(9, 0.1f);
		Assert.Equal(0.5f, Time.timeScale);
		EngineHost.Run(1.5f, 0.1f);
		Assert.Equal(1, Time.timeScale);
		// the item is spent: the next resume runs at full speed
		Tap(m.MenuButton);
		Tap(m.Resume);
		Assert.Equal(1, Time.timeScale);
	}
}
