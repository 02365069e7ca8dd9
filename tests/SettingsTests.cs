/*
 * Drives the menu screens by taps, mouse clicks and typed text: auto-upload, the cheats notice,
 * the profile fields, cheat codes, music muting and the ragdoll choice. Each test builds its scene
 * and runs one frame so the components start. It then acts and reads PlayerPrefs, GUIText texts,
 * the clip played and the scene loaded. The profile and cheat screens take text through GUI text
 * areas, so TypeInto clicks inside an area's rectangle before typing. Those rectangles must match
 * where the screens draw their areas.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The auto-upload screen, the profile and cheat screens (typed text in GUI.TextAreas) and the
// music and ragdoll settings.
public class SettingsTests : EngineTest
{
	/// <summary>
	/// All nine flag keys, each stored under its own code; summing their ints counts how many
	/// cheats are on.
	/// </summary>
	static readonly string[] cheats = { "iamfast", "iamgod", "iwhanttokill", "idontreload", "iwhantmoney", "iwhantweapons", "iwhantitems", "iaminvisible", "iwhanteverything" };
	/// <summary>
	/// GUI coordinates of the text areas the profile and cheat screens draw; a click 5 pixels
	/// inside the corner focuses one.
	/// </summary>
	static readonly Rect nameArea = new Rect(300, 150, 200, 30), emailArea = new Rect(300, 250, 200, 30), zipArea = new Rect(300, 350, 200, 30), cheatArea = new Rect(300, 260, 300, 30);

	static T Btn<T>(string name) where T : Component { return MainMenuTests.Btn<T>(name); }
	// the player clicks into a text area (GUI coordinates) and types
	static void TypeInto(Rect area, string text)
	{
		// The press happens in one frame and is released before typing, so the text goes to the
		// focused area; the last frame lets the screen read it.
		EngineHost.SetMouseButton(0, true, new Vector2(area.x + 5, area.y + 5));
		EngineHost.Frame();
		EngineHost.SetMouseButton(0, false);
		EngineHost.Type(text);
		EngineHost.Frame();
	}

	[Theory]
	[InlineData(true, 1)]
	[InlineData(false, 0)]
	public void AutoUploadYesOrNoIsSavedThenTheButtonLoadsItsScene(bool yes, int expected)
	{
		AutoUploadManager m = null;
		EngineHost.BuildScene(() =>
		{
			m = Add<AutoUploadManager>("autoUploadManager");
			m.yesButton = Btn<ButtonCharacterMenuBack>("yes"); m.noButton = Btn<ButtonCharacterMenuBack>("no");
			m.yesButton.sceneToLoad = m.noButton.sceneToLoad = 1;
		});
		EngineHost.Frame();
		GUIQuadTouch.Tap((yes ? m.yesButton : m.noButton).gameObject);
		// -1 as the default tells an unsaved choice apart from a saved 0.
		Assert.Equal(expected, PlayerPrefs.GetInt("Auto Upload", -1));
		// The button loads its scene about a second after the tap.
		EngineHost.Run(1.1f);
		Assert.Equal(1, LevelLoaded());
	}

	[Fact]
	public void CheatsInfoAppendsTheUploadNoticeAndPlacesIt()
	{
		GUIText t = null;
		EngineHost.BuildScene(() => { t = Add<GUIText>("cheatsInfo"); t.text = "Note: "; Add<menuLayoutCheatsInfo>(t.gameObject); });
		EngineHost.Frame();
		// The notice is added after the text already there instead of replacing it.
		Assert.StartsWith("Note: This game will upload your name, scores,\n", t.text);
		Assert.EndsWith("select AutoUpload OFF.", t.text);
		Near(new Vector2(-512, -432), t.pixelOffset);
	}

	/// <summary>
	/// Builds the profile screen with every field and button the controller uses, then runs one
	/// frame so it reads the saved profile.
	/// </summary>
	ProfileButtonController Profile()
	{
		ProfileButtonController p = null;
		EngineHost.BuildScene(() =>
		{
			p = Add<ProfileButtonController>("profile");
			Add<AudioSource>(p.gameObject);
			p.menuAccept = new AudioClip { name = "accept" };
			p.nameText = Add<GUIText>("nameText"); p.emailText = Add<GUIText>("emailText"); p.zipText = Add<GUIText>("zipText");
			p.nameButton = Btn<ButtonCheatMenuOpenKeyboard>("nameButton"); p.emailButton = Btn<ButtonCheatMenuOpenKeyboard>("emailButton");
			p.zipButton = Btn<ButtonCheatMenuOpenKeyboard>("zipButton");
			p.backButton = Btn<ButtonCharacterMenuBack>("back"); p.nextButton = Btn<ButtonCharacterMenuBack>("next");
		});
		EngineHost.Frame();
		return p;
	}

	[Fact]
	public void ProfileFieldsAreTypedAndSavedWithANewlineOrReturn()
	{
		var p = Profile();
		// With no saved name, the zip text carries the required-name note.
		Assert.Equal("Zip: \n\n*Name (Handle) is Required", p.zipText.text);
		GUIQuadTouch.Tap(p.nameButton.gameObject);
		Assert.Equal("accept", p.audio.clip.name);
		Assert.True(p.audio.isPlaying);
		// A newline in the typed text saves that field at once.
		TypeInto(nameArea, "Zed\n");
		Assert.Equal("Zed", PlayerPrefs.GetString("Profile Name"));
		Assert.Equal("Saved Name as: Zed", p.nameText.text);
		Assert.False(PlayerPrefs.HasKey("Profile Email"));
		TypeInto(emailArea, "z@x.org");
		TypeInto(zipArea, "90210");
		// Email and zip typed without a newline stay unsaved until Return.
		Assert.False(PlayerPrefs.HasKey("Profile Email"));
		EngineHost.PressKey(KeyCode.Return);
		Assert.Equal(new[] { "Zed", "z@x.org", "90210" }, new[] { "Name", "Email", "Zip" }.Select(k => PlayerPrefs.GetString("Profile " + k)));
		Assert.Equal("Saved Zip as: 90210", p.zipText.text);
	}

	[Fact]
	public void ProfileNextSavesAllAndBackRestoresTheValuesReadAtStart()
	{
		PlayerPrefs.SetString("Profile Name", "Old"); PlayerPrefs.SetString("Profile Zip", "111");
		var p = Profile();
		Assert.Equal("Name: Old", p.nameText.text);
		TypeInto(nameArea, "Ned");
		TypeInto(emailArea, "e@x.org");
		GUIQuadTouch.Tap(p.nextButton.gameObject);
		// Typed text is added after the value the area starts with, so Old + Ned gives OldNed; the
		// untouched zip keeps 111.
		Assert.Equal(new[] { "OldNed", "e@x.org", "111" }, new[] { "Name", "Email", "Zip" }.Select(k => PlayerPrefs.GetString("Profile " + k)));
		GUIQuadTouch.Tap(p.backButton.gameObject);
		// Back writes the values read at start, so the email, which was never saved, becomes an
		// empty string.
		Assert.Equal(new[] { "Old", "", "111" }, new[] { "Name", "Email", "Zip" }.Select(k => PlayerPrefs.GetString("Profile " + k)));
		Assert.Equal("Saved Name as: Old", p.nameText.text);
	}

	/// <summary>
	/// Builds the cheat screen with its text, its keyboard button and three clips; the tests read
	/// the clip names back to tell which sound played.
	/// </summary>
	CheatManager Cheats()
	{
		CheatManager c = null;
		EngineHost.BuildScene(() =>
		{
			Add<DemoMode>("demoMode");
			c = Add<CheatManager>("cheatManager");
			Add<AudioSource>(c.gameObject);
			c.cheatText = Add<GUIText>("cheatText");
			c.bShowKeyboard = Btn<ButtonCheatMenuOpenKeyboard>("keyboard");
			c.menuAccept = new AudioClip { name = "accept" }; c.valid = new AudioClip { name = "valid" }; c.invalid = new AudioClip { name = "invalid" };
		});
		EngineHost.Frame();
		return c;
	}
	/// <summary>
	/// Types the code, then presses Return to submit it.
	/// </summary>
	static void Enter(string code) { TypeInto(cheatArea, code); EngineHost.PressKey(KeyCode.Return); }

	[Theory]
	[InlineData("iamfast", "Cheat: iamfast On.\nNow, you run like hell!")]
	[InlineData("iamgod", "Cheat: iamgod On.\nYou are now untouchable!")]
	[InlineData("iwhanttokill", "Cheat: iwhanttokill On.\nOne bullet per corpse!")]
	[InlineData("idontreload", "Cheat: idontreload On.\nInfinite ammo and no reloads!")]
	[InlineData("iwhantmoney", "Cheat: iwhantmoney On.\nYou just won the lotto!")]
	[InlineData("iwhantweapons", "Cheat : iwhantweapons On.\nReady for the next civilian war!")]
	[InlineData("iwhantitems", "Cheat: iwhantitems On.\nGuess you don't need Eva anymore!")]
	[InlineData("iaminvisible", "Cheat: iaminvisible On.\nBut, i can see you!")]
	public void ACheatCodeTogglesItsFlagOnThenOff(string code, string onText)
	{
		var c = Cheats();
		Enter(code);
		Assert.Equal(onText, c.cheatText.text);
		Assert.Equal(1, PlayerPrefs.GetInt(code));
		Assert.True(CheatManager.IsCheatOn());
		Assert.Equal("valid", c.audio.clip.name);
		Assert.True(c.audio.isPlaying);
		// A sum of one means only this code's flag is set.
		Assert.Equal(1, cheats.Sum(k => PlayerPrefs.GetInt(k)));
		// Entering the same code again, here with a newline, turns it off and logs the code in
		// brackets.
		TypeInto(cheatArea, code + "\n");
		Assert.Equal("Cheat: " + code + " Off.", c.cheatText.text);
		Assert.Equal(0, PlayerPrefs.GetInt(code));
		Assert.False(CheatManager.IsCheatOn());
		Assert.Equal("[" + code + "]", EngineHost.Log.Last());
	}

	[Fact]
	public void AnUnknownCodeIsRefusedWithTheInvalidSound()
	{
		var c = Cheats();
		Enter("iamrich");
		Assert.Equal("Cheat: iamrich\nInvalid cheat code!", c.cheatText.text);
		Assert.Equal("invalid", c.audio.clip.name);
		Assert.False(CheatManager.IsCheatOn());
		Assert.Equal(0, cheats.Sum(k => PlayerPrefs.GetInt(k)));
	}

	[Fact]
	public void EverythingSetsAllNineFlagsThenClearsThem()
	{
		var c = Cheats();
		Enter("iamgod");
		Enter("iwhanteverything");
		// The everything code sets all nine flags even when one was already on.
		Assert.Equal(9, cheats.Sum(k => PlayerPrefs.GetInt(k)));
		Assert.EndsWith("All cheats On!\nYou are now an illuminati!", c.cheatText.text);
		// Entered a second time, it clears all nine flags and the cheat-on state.
		Enter("iwhanteverything");
		Assert.Equal(0, cheats.Sum(k => PlayerPrefs.GetInt(k)));
		Assert.False(CheatManager.IsCheatOn());
		Assert.EndsWith("All cheats Off!\nYou are now a mortal!", c.cheatText.text);
	}

	[Fact]
	public void CheatOnStaysSetUntilTheLastCheatGoesOff()
	{
		Cheats();
		// iamgod goes on and off while iamfast stays on, so the cheat-on state must hold.
		Enter("iamfast"); Enter("iamgod"); Enter("iamgod");
		Assert.True(CheatManager.IsCheatOn());
		Enter("iamfast");
		Assert.False(CheatManager.IsCheatOn());
	}

	[Theory]
	[InlineData(false, "accept")]
	[InlineData(true, "invalid")]
	public void TheKeyboardButtonIsRefusedInDemoMode(bool demo, string sound)
	{
		// The demo flag is set before the scene is built so the screen starts with it.
		if (demo) PlayerPrefs.SetInt("demoMode", 1);
		var c = Cheats();
		string intro = c.cheatText.text;
		GUIQuadTouch.Tap(c.bShowKeyboard.gameObject);
		// In demo mode the intro text is replaced; otherwise the tap leaves it as it was.
		Assert.Equal(demo ? "Cheats avaible only\n in the full version." : intro, c.cheatText.text);
		Assert.Equal(sound, c.audio.clip.name);
		Assert.True(c.audio.isPlaying);
	}

	[Fact]
	public void MuteDestroysAndRestartsTheLevelAndScreenMusic()
	{
		MainMenuTests.Music("prefabs/sounds/bgm/ambient2");
		MainMenuTests.Music("prefabs/sounds/bgm/shop");
		PlayerPrefs.SetInt("Level Index", 3);  // odd: night, ambient2
		EngineHost.BuildScene(() => { Add<themeManager>("themeManager"); });
		EngineHost.Frame();
		// The level's ambient music object exists once the theme manager starts unmuted.
		Assert.NotNull(GameObject.Find("Bgm ambient"));
		EngineHost.PressButton("Mute");
		Assert.Null(GameObject.Find("Bgm ambient"));
		Assert.Equal(1, PlayerPrefs.GetInt("muteMusic"));
		EngineHost.PressButton("Mute");
		Assert.NotNull(GameObject.Find("Bgm ambient"));
		Assert.Equal(0, PlayerPrefs.GetInt("muteMusic"));

		// A new scene whose AudioVolume plays the shop prefab; its music object is found under the
		// prefab's name, shop.
		EngineHost.LoadLevelNow(4);
		EngineHost.BuildScene(() => { Add<AudioVolume>("audioVolume").audioSource = "prefabs/sounds/bgm/shop"; });
		EngineHost.Frame();
		Assert.NotNull(GameObject.Find("shop"));
		EngineHost.PressButton("Mute");
		Assert.Null(GameObject.Find("shop"));
		Assert.Equal(1, PlayerPrefs.GetInt("muteMusic"));
		EngineHost.PressButton("Mute");
		Assert.NotNull(GameObject.Find("shop"));
		Assert.Equal(0, PlayerPrefs.GetInt("muteMusic"));
	}

	[Fact]
	public void ALevelStartedMutedPlaysItsAmbientOnUnmute()
	{
		MainMenuTests.Music("prefabs/sounds/bgm/ambient1");
		// Level 8 is even, so ambient1 is the prefab registered; the saved mute keeps it from
		// starting until Mute is pressed.
		PlayerPrefs.SetInt("Level Index", 8); PlayerPrefs.SetInt("muteMusic", 1);
		EngineHost.BuildScene(() => { Add<themeManager>("themeManager"); });
		EngineHost.Frame();
		Assert.Null(GameObject.Find("Bgm ambient"));
		EngineHost.PressButton("Mute");
		Assert.NotNull(GameObject.Find("Bgm ambient"));
		EngineHost.PressButton("Mute");
		Assert.Null(GameObject.Find("Bgm ambient"));
	}

	/// <summary>
	/// Both buttons are given scene 8. The yes row, with Level Index 5, loads 8; the no row, with
	/// Level Index 1, loads 10.
	/// </summary>
	[Theory]
	[InlineData(true, 5, 8)]
	[InlineData(false, 1, 10)]
	public void RagdollChoiceIsSavedThenLoadsTheNextScene(bool yes, int levelIndex, int expected)
	{
		PlayerPrefs.SetInt("Level Index", levelIndex);
		GameObject b = null;
		EngineHost.BuildScene(() =>
		{
			if (yes) { var y = Btn<ButtonRagdollYes>("ragdollYes"); y.sceneToLoad = 8; b = y.gameObject; }
			else { var n = Btn<ButtonRagdollNo>("ragdollNo"); n.sceneToLoad = 8; b = n.gameObject; }
		});
		EngineHost.Frame();
		GUIQuadTouch.Tap(b);
		Assert.Equal(yes ? 1 : 0, PlayerPrefs.GetInt("ragdollZombies", -1));
		EngineHost.Run(1.1f);
		Assert.Equal(expected, LevelLoaded());
	}
}
