/*
 * Builds the character-select scene in EngineHost, taps its touch buttons, and checks four things:
 * which description image is shown, the difficulty text, the PlayerPrefs the start button writes,
 * and the scene loaded after a wait. Scene() wires the same four images and the difficulty text
 * into every character button and into the start button. It stores them in the images and
 * difficulty fields, which Shown() and the asserts read afterwards. The layout test sets Screen's
 * size before building, so every layout component computes its rects from 1024 by 768.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterSelectTests : EngineTest
{
	/// <summary>
	/// Indexed 0 to 3 and set by each Scene call. Each image has one child, and Shown() needs both
	/// the image and that child to be active.
	/// </summary>
	GameObject[] images;
	GUIText difficulty;

	// the character select scene: four description images (each with a child), the difficulty
	// text, one image button per value given, and the start button
	ButtonCharacterMenuStartGame Scene(params int[] buttonValues)
	{
		// Assigned inside the build callback so it can be returned once BuildScene has finished.
		ButtonCharacterMenuStartGame start = null;
		EngineHost.BuildScene(() =>
		{
			difficulty = Add<GUIText>("difficultyText");
			images = Enumerable.Range(1, 4).Select(i => new GameObject("textImage" + i)).ToArray();
			// Gives each image a child for Shown()'s GetChild(0) to read; without it that call has
			// no child at index 0.
			foreach (var image in images) new GameObject("bio").transform.parent = image.transform;
			foreach (int v in buttonValues)
			{
				var b = Button<ButtonCharacterMenuImages>("character" + v);
				Add<AudioSource>(b.gameObject);
				// Every character button shares the same four images and text, so a tap on one
				// button replaces what the previous tap showed.
				b.TextImage1 = images[0]; b.TextImage2 = images[1]; b.TextImage3 = images[2]; b.TextImage4 = images[3];
				b.gameDifficultyText = difficulty;
				// The value under test: the theory rows map it to an image index and a difficulty
				// line. For example, 7 gives image 3 and Normal, the same as 4.
				b.playerTextToShow = v;
			}
			start = Button<ButtonCharacterMenuStartGame>("startGame");
			Add<AudioSource>(start.gameObject);
			start.imageDesc1 = images[0]; start.imageDesc2 = images[1]; start.imageDesc3 = images[2]; start.imageDesc4 = images[3];
			// The level index LevelLoaded() must report once the start button's wait is over.
			start.sceneToLoad = 12;
		});
		// One frame lets the scripts start before any tap; at that point only image 2 is shown.
		EngineHost.Frame();
		return start;
	}

	/// <summary>
	/// Indexes whose image and first child are both active. Right after Scene() this is [2].
	/// </summary>
	int[] Shown() { return Enumerable.Range(0, 4).Where(i => images[i].active && images[i].transform.GetChild(0).gameObject.active).ToArray(); }

	[Theory]
	[InlineData(1, 0, "Game difficulty : Hard.")]
	[InlineData(2, 1, "Game difficulty : Very Hard.")]
	[InlineData(3, 2, "Game difficulty : Easy.")]
	[InlineData(4, 3, "Game difficulty : Normal.")]
	[InlineData(7, 3, "Game difficulty : Normal.")]
	public void TouchingACharacterShowsOnlyItsImageAndTheDifficulty(int value, int image, string text)
	{
		// character1 is tapped first, so the tap on the value's button has to switch away from an
		// earlier choice.
		Scene(1, value);
		Assert.Equal(new[] { 2 }, Shown());
		GUIQuadTouch.Tap(GameObject.Find("character1"));
		GUIQuadTouch.Tap(GameObject.Find("character" + value));
		Assert.Equal(new[] { image }, Shown());
		Assert.Equal(text, difficulty.text);
		// The tapped button's quad is left at alpha 0.8.
		Assert.Equal(0.8f, GameObject.Find("character" + value).GetComponent<GUIQuadObj>().Tint.a);
	}

	[Fact]
	public void StartGameResetsTheSaveTakesTheShownCharacterAndLoadsAfterItsWait()
	{
		// Non-default values are set first so the reset is visible; totalExpEarned 5000 must
		// survive the reset.
		PlayerPrefs.SetInt("Level Index", 30); PlayerPrefs.SetInt("playerMoney", 900); PlayerPrefs.SetInt("totalExpEarned", 5000);
		var start = Scene(1, 2, 3, 4);
		GUIQuadTouch.Tap(GameObject.Find("character4"));
		GUIQuadTouch.Tap(start.gameObject);
		Assert.Equal(4, PlayerPrefs.GetInt("playerIndex"));
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyPlayed"));
		// Start writes Level Index 1, money 0, and the three ToDefaultValues flags as 1.
		Assert.Equal(new[] { 1, 0, 1, 1, 1 }, new[] { "Level Index", "playerMoney", "itemsToDefaultValues", "weaponsToDefaultValues", "playerToDefaultValues" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal(5000, PlayerPrefs.GetInt("totalExpEarned"));
		Assert.False(PlayerPrefs.HasKey("maxLevelReached"));
		// The load comes after a 1-second wait: nothing is loaded at 0.9 s, and scene 12 is loaded
		// at 1.0 s.
		EngineHost.Run(0.9f);
		Assert.Equal(0, LevelLoaded());
		EngineHost.Run(0.1f);
		Assert.Equal(12, LevelLoaded());
	}

	[Fact]
	public void WithoutATouchTheStartingImageGivesPlayer3AndTheLifetimeStatsAreSeeded()
	{
		var start = Scene(1, 2, 3, 4);
		// With no character tapped, the image shown at start (index 2) gives playerIndex 3.
		GUIQuadTouch.Tap(start.gameObject);
		Assert.Equal(3, PlayerPrefs.GetInt("playerIndex"));
		// With no saved values, the lifetime stats are seeded as maxLevelReached 1, totalExpEarned
		// 0, worldRanking 1.
		Assert.Equal(new[] { 1, 0, 1 }, new[] { "maxLevelReached", "totalExpEarned", "worldRanking" }.Select(k => PlayerPrefs.GetInt(k)));
	}

	[Fact]
	public void AnInactiveStartButtonKeepsTheSaveAndLoadsNothing()
	{
		PlayerPrefs.SetInt("Level Index", 30);
		var start = Scene(1, 2, 3, 4);
		start.SetIsActive(false);
		GUIQuadTouch.Tap(start.gameObject);
		EngineHost.Run(1.1f);
		Assert.Equal(30, PlayerPrefs.GetInt("Level Index"));
		Assert.False(PlayerPrefs.HasKey("AlreadyPlayed"));
		Assert.Equal(0, LevelLoaded());
	}

	[Fact]
	public void BackLoadsItsSceneAfterItsWait()
	{
		ButtonCharacterMenuBack back = null;
		EngineHost.BuildScene(() => { back = Button<ButtonCharacterMenuBack>("back"); Add<AudioSource>(back.gameObject); back.sceneToLoad = 1; });
		EngineHost.Frame();
		// After a press and a frame the quad shows alpha 0.9; the release sets it to 0.5.
		GUIQuadTouch.Down(back.gameObject);
		EngineHost.Frame();
		Assert.Equal(0.9f, back.GetComponent<GUIQuadObj>().Tint.a);
		GUIQuadTouch.Up(back.gameObject);
		Assert.Equal(0.5f, back.GetComponent<GUIQuadObj>().Tint.a);
		// The back button's load lands between 0.9 s and 1.1 s.
		EngineHost.Run(0.9f);
		Assert.Equal(0, LevelLoaded());
		EngineHost.Run(0.2f);
		Assert.Equal(1, LevelLoaded());
	}

	/// <summary>
	/// Rects are compared as text, so they match to the precision Rect's ToString prints.
	/// </summary>
	static void Same(Rect expected, Rect actual) { Assert.Equal(expected.ToString(), actual.ToString()); }

	[Fact]
	public void LayoutsPlaceTheirQuadsAndTexturesFromTheScreenSize()
	{
		Screen.width = 1024; Screen.height = 768;
		// Every texture starts with pixelInset (-5, -6, 1, 1), which shows what each layout keeps
		// and what it replaces.
		GUITexture Tex(string name) { var t = Add<GUITexture>(name); t.pixelInset = new Rect(-5, -6, 1, 1); return t; }
		GUITexture full = null, background = null, bio = null, bob = null, menuTex = null;
		GUIQuadObj menuQuad = null, dpad = null, stick = null, menuButton = null;
		EngineHost.BuildScene(() =>
		{
			full = Tex("select"); Add<menuLayoutSelectCharacter>(full.gameObject);
			background = Tex("background"); Add<menuLayoutSelectCharacterBackground>(background.gameObject);
			bio = Tex("bio"); Add<menuLayoutSelectCharacterBio>(bio.gameObject);
			bob = Tex("bob"); Add<menuLayoutSelectCharacterBob>(bob.gameObject);
			menuTex = Tex("menu"); menuQuad = Add<GUIQuadObj>(menuTex.gameObject);
			var layout = Add<menuSetMenuLayout>(menuTex.gameObject);
			layout.sizeScale = new Vector2(0.5f, 0.25f); layout.positionScale = new Vector2(0.8f, 0.9f);
			dpad = Button<gamePlayDPad>("dpad").GetComponent<GUIQuadObj>();
			stick = Button<gamePlayDPadStick>("stick").GetComponent<GUIQuadObj>();
			menuButton = Button<gamePlayMenuButton>("menuButton").GetComponent<GUIQuadObj>(); menuButton.mLocation.y = 40;
		});
		EngineHost.Frame();
		// The full-screen layouts keep x and y and take the screen's width and height.
		Same(new Rect(-5, -6, 1024, 768), full.pixelInset);
		Same(new Rect(-5, -6, 1024, 768), background.pixelInset);
		// Worked example: 563.2 = 0.55 × 1024, 115.2 = 0.15 × 768, and 409.6 = 0.4 × 1024 for both
		// sides.
		Same(new Rect(563.2f, 115.2f, 409.6f, 409.6f), bio.pixelInset);
		Same(bio.pixelInset, bob.pixelInset);
		// Size is sizeScale × screen: 0.5 × 1024 = 512 and 0.25 × 768 = 192. Position is
		// positionScale as given.
		Same(new Rect(0.8f, 0.9f, 512, 192), menuTex.pixelInset);
		Near(new Vector2(512, 192), menuQuad.mLocation); Near(new Vector2(0.8f, 0.9f), menuQuad.mScale);
		// 71.68 = 0.07 × 1024 and 268.8 = 0.35 × 768.
		Near(new Vector2(71.68f, 268.8f), dpad.mLocation); Near(new Vector2(0.2f, 0.2f), dpad.mScale);
		Near(dpad.mLocation, stick.mLocation); Near(new Vector2(0.15f, 0.15f), stick.mScale);
		// The menu button keeps the y of 40 set during the build and takes only the dpad's x.
		Near(new Vector2(71.68f, 40), menuButton.mLocation); Near(new Vector2(0.45f, 0.45f), menuButton.mScale);
	}
}
