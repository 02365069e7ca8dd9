/*
 * Tests the storyboard scene: its day text and music swap, the auto-scrolling and dragged text
 * window, the Skip button's accept sound and delayed level load, and the Next and Back buttons'
 * held state. Story registers the story theme prefab, builds the scene with the two carried-over
 * music objects, a text window and the manager, and runs one frame so the Starts run. Window sets
 * every field the text window needs, and the scroll tests' expected numbers rest on these values.
 * Shown reads the only drawn label, and StoryMusic looks for any AudioSource holding storyClip.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryBoardTests : EngineTest
{
	/// <summary>
	/// One shared clip instance, so StoryMusic can pick out the story theme among all AudioSources
	/// by reference.
	/// </summary>
	readonly AudioClip storyClip = new AudioClip();

	StartSkrollin Window(GameObject go)
	{
		var w = Add<StartSkrollin>(go);
		w.gSkin = new GUISkin(); w.WindowGuiStyle = new GUIStyle();
		w.textAssetToDisplay = new TextAsset("intro");
		// The drag touches at (200, 150) fall inside this 400 by 300 rect and (500, 150) falls
		// outside it; scrollMargin 50 is the overshoot the drag test expects.
		w.textWindowRect = new Rect(0, 0, 400, 300); w.maxScrollSize = 1000; w.scrollMargin = 50; w.marginSpringiness = 200;
		w.touchSpeed = 1; w.coastSpeed = 1; w.autoScrollTextSpeed = 0.5f;
		return w;
	}

	// the storyboard scene as the shop leaves it: both music objects kept, the text window, the
	// manager and its Skip button
	StoryBoardManager Story(bool managerFirst = false)
	{
		// Registered before the scene is built and carrying storyClip, so StoryMusic can tell
		// whether the manager brought the theme in.
		EngineHost.NewPrefab("prefabs/sounds/bgm/bgmStoryBoardTheme").AddComponent<AudioSource>().clip = storyClip;
		StoryBoardManager m = null;
		EngineHost.BuildScene(() =>
		{
			// Kept across loads like music left over from earlier screens; the theory expects both
			// to be gone once the storyboard starts.
			foreach (var name in new[] { "bgmShop", "bgmMainMenu" }) Object.DontDestroyOnLoad(new GameObject(name));
			// With managerFirst the window is not made here but on the w ?? branch below, after
			// the manager's component has been added.
			var w = managerFirst ? null : Window(new GameObject("textWindow"));
			m = Add<StoryBoardManager>("storyBoard");
			Add<AudioSource>(m.gameObject);
			m.menuAccept = new AudioClip { length = 0.5f };
			m.startSkrollinInstance = w ?? Window(new GameObject("textWindow"));
			m.bSkip = Button<ButtonShopBuy>("skip");
		});
		// One frame runs the Starts, which set the day text and swap the music.
		EngineHost.Frame();
		return m;
	}

	/// <summary>
	/// Single fails the test unless exactly one label was drawn.
	/// </summary>
	static string Shown() { return EngineHost.Labels.Single().text.Trim(); }
	bool StoryMusic() { return Object.FindObjectsOfType(typeof(AudioSource)).Any(a => ((AudioSource)a).clip == storyClip); }

	[Theory]
	[InlineData(-1, 0, "Day 1.")]
	[InlineData(12, 0, "Day 12.")]
	[InlineData(46, 0, "Day 46.")]
	[InlineData(47, 1, "Day 47.")]
	[InlineData(60, 0, "Day 47.")]
	public void ShowsTheDayTextAndSwapsTheMusic(int level, int muted, string text)
	{
		// Level -1 leaves the key unset: the text reads "Day 1." and the key is then 1. Level 60
		// shows "Day 47.", so the day shown stops at 47.
		if (level > 0) PlayerPrefs.SetInt("Level Index", level);
		PlayerPrefs.SetInt("muteMusic", muted);
		Story();
		Assert.Equal(text, Shown());
		Assert.Equal(level > 0 ? level : 1, PlayerPrefs.GetInt("Level Index"));
		Assert.Null(GameObject.Find("bgmShop"));
		Assert.Null(GameObject.Find("bgmMainMenu"));
		// The theme is present exactly when muteMusic is 0, as the level 47 case with muted 1
		// checks.
		Assert.Equal(muted == 0, StoryMusic());
	}

	// Unity leaves the order of the two Starts unset: the day text wins either way
	[Fact]
	public void TheDayTextStaysWhenTheWindowStartsAfterTheManager()
	{
		PlayerPrefs.SetInt("Level Index", 5);
		Story(managerFirst: true);
		Assert.Equal("Day 5.", Shown());
	}

	[Fact]
	public void TheTextScrollsByItselfAndByADrag()
	{
		StartSkrollin w = null;
		EngineHost.BuildScene(() => w = Window(new GameObject("textWindow")));
		EngineHost.Run(1f);
		Assert.Equal("intro", Shown());
		float y = EngineHost.Labels[0].position.y;
		// After 1 s at autoScrollTextSpeed 0.5 the label has moved above its start, so its y is
		// below -1.
		Assert.True(y < -1, "auto-scroll moved the text up: " + y);
		EngineHost.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(200, 150), deltaPosition = new Vector2(0, 20) });
		EngineHost.Frame();
		// A 20-pixel drag inside the rect moves the label by exactly 20 in one frame, on top of
		// where auto-scroll left it.
		Assert.Equal(y + 20, EngineHost.Labels[0].position.y, 3);
	}

	[Fact]
	public void ADragPastTheTopStopsAtTheMarginAndSpringsBack()
	{
		StartSkrollin w = null;
		// Auto-scroll is off so only the drag moves the text.
		EngineHost.BuildScene(() => { w = Window(new GameObject("textWindow")); w.autoScrollText = false; });
		EngineHost.Frame();
		EngineHost.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(200, 150), deltaPosition = new Vector2(0, 40) });
		EngineHost.Run(0.5f);
		// Forty pixels a frame for 0.5 s would go far past the top, but the offset stops at
		// scrollMargin, 50.
		Assert.Equal(50, w.scrollVector, 3);
		// a drag outside the window does not move the text
		EngineHost.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(500, 150), deltaPosition = new Vector2(0, -40) });
		EngineHost.Frame();
		Assert.Equal(50, w.scrollVector, 3);
		// No arguments clears the touches; with nothing held, the spring brings the offset back to
		// within 0.5 of 0 in 3 s.
		EngineHost.SetTouches();
		EngineHost.Run(3f);
		Assert.InRange(w.scrollVector, -0.5f, 0.5f);
	}

	[Theory]
	[InlineData(5, 2)]
	[InlineData(47, 5)]
	public void SkipPlaysTheAcceptSoundOnceAndLoadsTheLevelAfter3s(int level, int scene)
	{
		PlayerPrefs.SetInt("Level Index", level);
		var m = Story();
		GUIQuadTouch.Tap(m.bSkip.gameObject);
		Assert.True(m.audio.isPlaying);
		EngineHost.Run(0.6f);
		// The accept clip is 0.5 s long: playing right after the tap, stopped by 0.6 s.
		Assert.False(m.audio.isPlaying);
		EngineHost.Run(2.2f);
		// At 2.8 s nothing is loaded; by 3.0 s level 5 has loaded scene 2 and level 47 scene 5,
		// and the manager's object is gone.
		Assert.Equal(0, LevelLoaded());
		EngineHost.Run(0.2f);
		Assert.Equal(scene, LevelLoaded());
		Assert.Null(GameObject.Find("storyBoard"));
	}

	[Fact]
	public void NextAndBackKeepTheirPressedStateUntilReleased()
	{
		ButtonStoryBoardNext next = null; ButtonStoryBoardBack back = null;
		EngineHost.BuildScene(() => { next = Button<ButtonStoryBoardNext>("next"); back = Button<ButtonStoryBoardBack>("back"); });
		EngineHost.Frame();
		foreach (var go in new[] { next.gameObject, back.gameObject })
		{
			// Two presses over two frames log Began only once and keep the tint at full alpha.
			GUIQuadTouch.Down(go); EngineHost.Frame(); GUIQuadTouch.Down(go); EngineHost.Frame();
			Assert.Single(EngineHost.Log, go.name + " Began");
			Assert.Equal(1f, go.GetComponent<GUIQuadObj>().Tint.a);
		}
		Assert.True(next.GetIsPressed() && back.GetIsPressed());
		Assert.False(next.GetIsActive() || back.GetIsActive());
		GUIQuadTouch.Up(next.gameObject); GUIQuadTouch.Up(back.gameObject); EngineHost.Frame();
		Assert.False(next.GetIsPressed() || back.GetIsPressed());
		Assert.True(next.GetIsActive() && back.GetIsActive());
		// Released, a button's tint alpha drops to 0.65.
		Assert.Equal(0.65f, next.GetComponent<GUIQuadObj>().Tint.a);
	}
}
