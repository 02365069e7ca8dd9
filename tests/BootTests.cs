/*
 * Tests boot through the host API: PreLogo's first frame loads level 11, which the test loader
 * fills with a logoScreen, and muteMusic then reads 0; level 1 follows after 8.4 to 8.9 more
 * seconds, keeping bgmMainMenu but not logoScreen, while muted music leaves no bgmMainMenu.
 */
using UnityEngine;
using Xunit;

public class BootTests : EngineTest
{
	[Fact]
	public void PreLogoLoadsTheLogoThenTheMainMenuKeepingTheMusic()
	{
		var loaded = new System.Collections.Generic.List<int>();
		EngineHost.SetSceneLoader(level =>
		{
			loaded.Add(level);
			if (level == 11) Add<logoScreen>("logoScreen");
		});
		EngineHost.BuildScene(() => Add<PreLogo>("preLogo"));
		EngineHost.Frame();
		Assert.Equal(new[] { 11 }, loaded);
		EngineHost.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("muteMusic", -1));
		EngineHost.Run(8.4f);
		Assert.Equal(new[] { 11 }, loaded);
		EngineHost.Run(0.5f);
		Assert.Equal(new[] { 11, 1 }, loaded);
		Assert.NotNull(GameObject.Find("bgmMainMenu"));
		Assert.Null(GameObject.Find("logoScreen"));
	}

	[Fact]
	public void MutedMusicIsNotCreated()
	{
		PlayerPrefs.SetInt("muteMusic", 1);
		EngineHost.BuildScene(() => Add<logoScreen>("logoScreen"));
		EngineHost.Run(9f);
		Assert.Null(GameObject.Find("bgmMainMenu"));
		Assert.Equal(1, LevelLoaded());
	}
}
