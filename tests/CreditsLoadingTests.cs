/*
 * Builds the credits scene, the end-credits music scene and the loading scene, then checks text
 * scrolling, the The End fade, music creation and removal, and the level load. KeptMusic makes
 * persistent named objects; "bgmMainMenu" tells the scripts they were opened from the menu, and
 * the tests check that "bgm" and "bgmMainMenu" are gone afterwards.
 */
using UnityEngine;
using Xunit;

// The credits scene (scrolling text, "The End", end music, menu music removed) and the loading scene.
public class CreditsLoadingTests : EngineTest
{
	/// <summary>
	/// A named object marked DontDestroyOnLoad, as carried-over menu music would be.
	/// </summary>
	static GameObject KeptMusic(string name)
	{
		var go = new GameObject(name);
		Object.DontDestroyOnLoad(go);
		return go;
	}

	[Theory]
	[InlineData(false)]	// the game's end: no music left
	[InlineData(true)]	// opened from the main menu
	public void CreditsScrollAndTheEndFadesInOnlyAtTheGamesEnd(bool menuMusic)
	{
		creditsText credits = null;
		GUIText theEnd = null;
		EngineHost.BuildScene(() =>
		{
			if (menuMusic) KeptMusic("bgmMainMenu");
			credits = Add<creditsText>("credits");
			credits.myCreditsText = Add<GUIText>("creditsText");
			theEnd = Add<GUIText>("theEnd");
			// Alpha is set to 1 first, so the later check shows the script itself cleared it to 0.
			theEnd.font.material.color = new Color(1, 1, 1, 1);
			credits.myTheEndText = theEnd.gameObject;
		});
		Assert.Contains("CHEAT CODES:", credits.myCreditsText.text);
		Assert.Equal(0f, theEnd.font.material.color.a);
		// Runs in 0.25 s steps. After 90 more seconds, menu-opened credits end at y -272 with The
		// End still at alpha 0; at the game's end they reach 4250 with alpha 1.25.
		EngineHost.Run(100f, 0.25f);
		Near(new Vector2(-650, 2110), credits.myCreditsText.pixelOffset);	// 24 px a second
		EngineHost.Run(90f, 0.25f);
		Near(new Vector2(-650, menuMusic ? -272 : 4250), credits.myCreditsText.pixelOffset);
		Assert.Equal(menuMusic ? 0f : 1.25f, theEnd.font.material.color.a, 3);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void EndCreditsMusicStartsOnlyWithoutMenuMusic(bool menuMusic)
	{
		// The prefab is registered before the build so the theme script can load it in its first
		// frame.
		var prefab = EngineHost.NewPrefab("prefabs/sounds/bgm/endCredits");
		Add<AudioSource>(prefab).clip = new AudioClip();
		EngineHost.BuildScene(() =>
		{
			if (menuMusic) KeptMusic("bgmMainMenu");
			Add<EndCreditsRebornTheme>("endCreditsTheme");
		});
		EngineHost.Frame();
		var music = GameObject.Find("bgmEndCredits");
		Assert.Equal(!menuMusic, music != null);
		if (music != null) Assert.NotNull(music.audio.clip);
	}

	[Fact]
	public void DestroyMainMenuThemeRemovesTheKeptMusic()
	{
		EngineHost.BuildScene(() =>
		{
			KeptMusic("bgm"); KeptMusic("bgmMainMenu");
			Add<DestroyMainMenuTheme>("destroyMainMenuTheme");
		});
		EngineHost.Frame();
		Assert.Null(GameObject.Find("bgm"));
		Assert.Null(GameObject.Find("bgmMainMenu"));
	}

	[Fact]
	public void LoadingDestroysTheMusicAndLoadsLevelThree()
	{
		var loaded = new System.Collections.Generic.List<int>();
		// Each load request is recorded in the list, so the test can see exactly one load, of
		// level 3.
		EngineHost.SetSceneLoader(loaded.Add);
		EngineHost.BuildScene(() =>
		{
			KeptMusic("bgm"); KeptMusic("bgmMainMenu");
			Add<loading>("loading");
		});
		EngineHost.Run(0.1f);
		Assert.Equal(new[] { 3 }, loaded);
		Assert.Null(GameObject.Find("bgm"));
		Assert.Null(GameObject.Find("bgmMainMenu"));
	}
}
