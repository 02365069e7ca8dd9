/*
 * Checks that MainMenuScores copies the stored PlayerPrefs totals into its five texts after one
 * frame, joins zombie and boss kills as "a / b", positions the texts, and falls back to defaults
 * for missing keys.
 */
using UnityEngine;
using Xunit;

public class MainMenuScoresTests : EngineTest
{
	/// <summary>
	/// The text fields are wired inside the scene build, before the first frame, so that frame's
	/// update can fill them.
	/// </summary>
	MainMenuScores Scores()
	{
		MainMenuScores s = null;
		EngineHost.BuildScene(() =>
		{
			s = Add<MainMenuScores>("scores");
			s.myExp = Add<GUIText>("exp"); s.myLevel = Add<GUIText>("level"); s.myMoney = Add<GUIText>("money");
			s.myZBKilled = Add<GUIText>("killed"); s.myWRanking = Add<GUIText>("ranking");
		});
		EngineHost.Frame();
		return s;
	}

	[Fact]
	public void ShowsTheStoredValuesAndPlacesThem()
	{
		PlayerPrefs.SetInt("totalExpEarned", 1200); PlayerPrefs.SetInt("maxLevelReached", 7); PlayerPrefs.SetInt("maxMoneyEarned", 5400);
		PlayerPrefs.SetInt("maxZombieKilled", 312); PlayerPrefs.SetInt("maxBossKilled", 4); PlayerPrefs.SetInt("worldRanking", 17);
		var s = Scores();
		Assert.Equal(new[] { "1200", "7", "5400", "312 / 4", "17" }, new[] { s.myExp.text, s.myLevel.text, s.myMoney.text, s.myZBKilled.text, s.myWRanking.text });
		Near(new Vector2(-512, -432), s.myZBKilled.pixelOffset);
		Near(new Vector2(-768, -230.4f), s.myLevel.pixelOffset);
	}

	[Fact]
	public void MissingKeysGetTheirDefaults()
	{
		var s = Scores();
		Assert.Equal(new[] { "0", "1", "0", "0 / 0", "1" }, new[] { s.myExp.text, s.myLevel.text, s.myMoney.text, s.myZBKilled.text, s.myWRanking.text });
		// The defaults of 1 are written back to PlayerPrefs, not only shown.
		Assert.Equal(1, PlayerPrefs.GetInt("maxLevelReached"));
		Assert.Equal(1, PlayerPrefs.GetInt("worldRanking"));
	}
}
