/*
 * Each test builds one main-menu component in a fresh scene and drives it with single frames,
 * timed runs and simulated touches. It then reads back PlayerPrefs, the loaded scene, the engine
 * log, or the component's texts and tints. The button tests share Btn, which gives each quad the
 * AudioSource and clip it plays on a tap. The music tests register the theme prefab with Music
 * before building the scene, so the ambient script has something to instantiate.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The main menu (scene 1): cheat seeding, music and Mute, background, fade overlay, the
// auto-upload text and the menu's buttons.
public class MainMenuTests : EngineTest
{
	/// <summary>
	/// These cheat keys are checked in this order by the demo-mode test.
	/// </summary>
	static readonly string[] cheats = { "iamfast", "iamgod", "iwhanttokill", "idontreload", "iwhantmoney", "iwhantweapons", "iwhantitems", "iaminvisible", "iwhanteverything" };

	// a touch button as the scene holds it: the quad, the script and the click sound
	internal static T Btn<T>(string name) where T : Component
	{
		var b = Button<T>(name);
		Add<AudioSource>(b.gameObject).clip = new AudioClip();
		return b;
	}
	// a music prefab: an object with its AudioSource
	internal static void Music(string path) { Add<AudioSource>(EngineHost.NewPrefab(path)).clip = new AudioClip(); }
	/// <summary>
	/// Counts live AudioSource objects by name; the menu music shows up as "bgmMainMenu".
	/// </summary>
	static int Count(string name) { return Object.FindObjectsOfType(typeof(AudioSource)).Count(a => a.name == name); }

	[Fact]
	public void DemoModeSeedsTheMissingCheatFlagsOnly()
	{
		PlayerPrefs.SetInt("iamgod", 1);
		EngineHost.BuildScene(() => Add<DemoMode>("demoMode"));
		// The -1 default tells unset keys from written ones: every cheat except "iamgod" is
		// written as 0, and "iamgod" keeps its 1.
		Assert.Equal(new[] { 0, 1, 0, 0, 0, 0, 0, 0, 0 }, cheats.Select(k => PlayerPrefs.GetInt(k, -1)));
		Assert.False(PlayerPrefs.HasKey("demoMode"));
	}

	[Fact]
	public void MenuMusicIsCreatedAndMuteDestroysAndRecreatesIt()
	{
		Music("prefabs/sounds/bgm/mainTheme");
		EngineHost.BuildScene(() => Add<MainMenuAmbient>("ambient"));
		// A tenth of a second gives the ambient script time to create its music object.
		EngineHost.Run(0.1f);
		Assert.Equal(1, Count("bgmMainMenu"));
		EngineHost.PressButton("Mute");
		Assert.Equal(0, Count("bgmMainMenu"));
		Assert.Equal(1, PlayerPrefs.GetInt("muteMusic"));
		EngineHost.PressButton("Mute");
		// Unmuting only stores 0 here; the music is counted again only after LoadLevelNow(2),
		// where exactly one instance exists.
		EngineHost.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("muteMusic"));
		EngineHost.LoadLevelNow(2);
		Assert.Equal(1, Count("bgmMainMenu"));
	}

	[Theory]
	[InlineData(true, 0, 1)]   // the logo screen's music is kept, not doubled
	[InlineData(false, 1, 0)]  // muted: none is made
	public void MenuMusicKeepsTheRunningOneAndRespectsMute(bool running, int muted, int expected)
	{
		Music("prefabs/sounds/bgm/mainTheme");
		PlayerPrefs.SetInt("muteMusic", muted);
		// An existing bgmMainMenu object must be kept, and no second one made.
		if (running) Add<AudioSource>("bgmMainMenu");
		EngineHost.BuildScene(() => Add<MainMenuAmbient>("ambient"));
		EngineHost.Run(0.2f);
		Assert.Equal(expected, Count("bgmMainMenu"));
	}

	[Fact]
	public void BackgroundFillsTheScreenAndPulsesBetweenAQuarterAndAHalf()
	{
		GUITexture tex = null;
		EngineHost.BuildScene(() => { tex = Add<GUITexture>("background"); Add<MainMenuBackGround>(tex.gameObject); });
		// 120 frames of 0.05 s sample six seconds of alpha: the minimum must be near 0.25, and the
		// maximum over the last 60 samples near 0.5.
		var alphas = Enumerable.Range(0, 120).Select(i => { EngineHost.Frame(0.05f); return tex.color.a; }).ToList();
		Assert.InRange(alphas.Min(), 0.244f, 0.2501f);
		Assert.InRange(alphas.Skip(60).Max(), 0.49f, 0.5001f);
		// The inset covers the whole 1280×720 screen and follows a width change on the next frame.
		Assert.Equal(new Rect(0, 0, 1280, 720), tex.pixelInset);
		Screen.width = 800;
		EngineHost.Frame(0.05f);
		Assert.Equal(800, tex.pixelInset.width);
	}

	[Fact]
	public void FadeOverlayFadesInAboutNineSecondsThenIsRemoved()
	{
		GUITexture overlay = null;
		EngineHost.BuildScene(() =>
		{
			overlay = Add<GUITexture>("fadeScreen");
			var m = Add<FadeScreenManager>("fadeManager");
			m.fadeScreen = overlay.gameObject;
			m.fadeScreenComp = Add<FadeInOut>(overlay.gameObject);
		});
		EngineHost.Frame(0.05f);
		Assert.InRange(overlay.color.a, 0.99f, 1f);
		// After 0.05 + 8.9 s the overlay still exists; by 9.25 s both the overlay and its manager
		// are gone.
		EngineHost.Run(8.9f, 0.05f);
		Assert.NotNull(GameObject.Find("fadeScreen"));
		EngineHost.Run(0.3f, 0.05f);
		Assert.Null(GameObject.Find("fadeScreen"));
		Assert.Null(GameObject.Find("fadeManager"));
	}

	[Fact]
	public void FadeOutSnapsToClearThreeSecondsAfterTheFadeThenRises()
	{
		FadeInOut fade = null;
		EngineHost.BuildScene(() => { fade = Add<FadeInOut>(Add<GUITexture>("fadeScreen").gameObject); fade.doAlsoFadeOut = true; });
		EngineHost.Run(9.2f, 0.05f);
		// A negative alpha at 9.2 s shows the fade-out has started; within the next 3.1 s it snaps
		// to about 0 and then climbs.
		Assert.True(fade.GetTextureAlpha() < 0);
		EngineHost.Run(3.1f, 0.05f);
		Assert.InRange(fade.GetTextureAlpha(), 0f, 0.01f);
		float a = fade.GetTextureAlpha();
		EngineHost.Run(1f, 0.05f);
		Assert.True(fade.GetTextureAlpha() > a);
	}

	[Theory]
	[InlineData(-1, "Auto Upload Off", 16)]
	[InlineData(1, "Auto Upload On", 0)]
	[InlineData(0, "Auto Upload Off", 0)]
	public void AutoUploadTextAndFirstRunGoesToTheUploadScreen(int stored, string text, int level)
	{
		// A stored value of -1 leaves the key unset, which counts as a first run and loads scene
		// 16.
		if (stored >= 0) PlayerPrefs.SetInt("Auto Upload", stored);
		GUIText t = null;
		EngineHost.BuildScene(() => { t = Add<GUIText>("autoUploadText"); Add<AutoUploadTextController>(t.gameObject); });
		EngineHost.Frame();
		Assert.Equal(text, t.text);
		Assert.Equal(level, LevelLoaded());
	}

	[Fact]
	public void StartNewGameLoadsItsSceneAfterTheWait()
	{
		ButtonStartNewGame b = null;
		EngineHost.BuildScene(() => { b = Btn<ButtonStartNewGame>("startNewGame"); b.sceneToLoad = 9; });
		EngineHost.Frame();
		// An alpha of 0.75 is the tint of a usable button; the continue button with no save shows
		// 0.45.
		Assert.Equal(new Color(1, 1, 1, 0.75f), b.GetComponent<GUIQuadObj>().Tint);
		GUIQuadTouch.Tap(b.gameObject);
		Assert.True(b.audio.isPlaying);
		EngineHost.Run(0.8f);
		// LevelLoaded returns 0 while nothing has loaded, so the load falls between 0.8 s and 1.1
		// s after the tap.
		Assert.Equal(0, LevelLoaded());
		EngineHost.Run(0.3f);
		Assert.Equal(9, LevelLoaded());
		Assert.Contains("startNewGame Ended", EngineHost.Log);
	}

	[Fact]
	public void StartNewGameIgnoresABlockedTouchAndLoadsOnceForTwoQuickTaps()
	{
		var loads = new System.Collections.Generic.List<int>();
		// Scene loads are collected in the list, so the test can count them.
		EngineHost.SetSceneLoader(loads.Add);
		ButtonStartNewGame b = null;
		EngineHost.BuildScene(() => { b = Btn<ButtonStartNewGame>("startNewGame"); b.sceneToLoad = 9; b.ItIsAnAdditiveScene = true; });
		EngineHost.Frame();
		b.SetAllowPress(false);
		GUIQuadTouch.Tap(b.gameObject);
		EngineHost.Run(1.1f);
		Assert.Empty(loads);
		b.SetAllowPress(true);
		// Two taps in the same moment must produce one load of scene 9.
		GUIQuadTouch.Tap(b.gameObject); GUIQuadTouch.Tap(b.gameObject);
		EngineHost.Run(1.1f);
		Assert.Equal(new[] { 9 }, loads);
	}

	[Fact]
	public void StartNewGameInDemoModeResetsTheGameButKeepsTheTotals()
	{
		PlayerPrefs.SetInt("demoMode", 1);
		PlayerPrefs.SetInt("Level Index", 7); PlayerPrefs.SetInt("playerMoney", 99); PlayerPrefs.SetInt("totalExpEarned", 500); PlayerPrefs.SetInt("maxLevelReached", 9);
		ButtonStartNewGame b = null;
		EngineHost.BuildScene(() => { b = Btn<ButtonStartNewGame>("startNewGame"); b.sceneToLoad = 9; });
		EngineHost.Frame();
		GUIQuadTouch.Tap(b.gameObject);
		EngineHost.Run(1.1f);
		// In demo mode the scene is 10 rather than sceneToLoad. The level, money, character and
		// ragdoll keys are reset, while the exp and max-level totals survive.
		Assert.Equal(10, LevelLoaded());
		Assert.Equal(new[] { 1, 0, 3, 1, 500, 9 }, new[] { "Level Index", "playerMoney", "playerIndex", "ragdollZombies", "totalExpEarned", "maxLevelReached" }.Select(k => PlayerPrefs.GetInt(k)));
	}

	/// <summary>
	/// Level 1 goes to scene 10, levels 30 and 46 to levelToLoad (4), and level 47 to scene 5.
	/// </summary>
	[Theory]
	[InlineData(-1, 0)]  // no save: the error text, nothing loaded
	[InlineData(1, 10)]
	[InlineData(30, 4)]
	[InlineData(46, 4)]
	[InlineData(47, 5)]
	public void ContinueGoesWhereTheSaveSays(int levelIndex, int expected)
	{
		// A row of -1 writes neither key, which is the no-save case.
		if (levelIndex >= 0) { PlayerPrefs.SetInt("AlreadyPlayed", 1); PlayerPrefs.SetInt("Level Index", levelIndex); }
		ButtonContinueMainMenu b = null;
		EngineHost.BuildScene(() => { b = Btn<ButtonContinueMainMenu>("continue"); b.levelToLoad = 4; b.continueError = Add<GUIText>("continueError"); });
		EngineHost.Frame();
		Assert.Equal(new Color(1, 1, 1, levelIndex < 0 ? 0.45f : 0.75f), b.GetComponent<GUIQuadObj>().Tint);
		GUIQuadTouch.Tap(b.gameObject);
		EngineHost.Run(1.1f);
		Assert.Equal(expected, LevelLoaded());
		Assert.Equal(levelIndex < 0 ? "No previous savegame found, start a new game." : "", b.continueError.text);
	}

	[Fact]
	public void CreditsLoadsItsSceneAfterTheWait()
	{
		ButtonCreditsMainMenu b = null;
		EngineHost.BuildScene(() => { b = Btn<ButtonCreditsMainMenu>("credits"); b.sceneToLoad = 6; });
		EngineHost.Frame();
		Assert.Equal(new Color(1, 1, 1, 0.75f), b.GetComponent<GUIQuadObj>().Tint);
		GUIQuadTouch.Tap(b.gameObject);
		EngineHost.Run(0.8f);
		Assert.Equal(0, LevelLoaded());
		EngineHost.Run(0.3f);
		Assert.Equal(6, LevelLoaded());
	}

	[Fact]
	public void HighScoresAndMoreGamesAskThePageToOpenOncePerTouch()
	{
		ButtonHighScores h = null; ButtonMoreGames m = null;
		EngineHost.BuildScene(() => { h = Btn<ButtonHighScores>("highScores"); m = Btn<ButtonMoreGames>("moreGames"); });
		EngineHost.Frame();
		// Two downs before one up on the high-scores button count as one touch. With the two taps
		// that follow, that makes three opens in all: high scores first, more games second.
		GUIQuadTouch.Down(h.gameObject); GUIQuadTouch.Down(h.gameObject); EngineHost.Frame(); GUIQuadTouch.Up(h.gameObject);
		GUIQuadTouch.Tap(m.gameObject);
		GUIQuadTouch.Tap(h.gameObject);
		var evals = EngineHost.Log.Where(l => l.StartsWith("ExternalEval window.open(")).ToList();
		Assert.Equal(3, evals.Count);
		Assert.Contains("HighScores", evals[0]);
		Assert.Contains("games.example/Store", evals[1]);
		Assert.True(h.GetIsActive());
	}
}
