// The start: does the host's part. It makes the first scene (PreLogo) from the game's class,
// gives the engine stand-in a loader for the scenes the boot path reaches (11: the logo screen,
// 1: the main menu with its scores), runs frames and prints what the game logs and shows.
using UnityEngine;

static class Program
{
	static MainMenuScores scores;

	static GUIText Text(string name)
	{
		return (GUIText)new GameObject(name).AddComponent(typeof(GUIText));
	}

	static void Main()
	{
		EngineHost.SetSceneLoader(level =>
		{
			System.Console.WriteLine("-- scene " + level + " at " + Time.time.ToString("0.0") + " s");
			if (level == 11) new GameObject("logoScreen").AddComponent(typeof(logoScreen));
			if (level == 1)
			{
				new GameObject("demoMode").AddComponent(typeof(DemoMode));
				scores = (MainMenuScores)new GameObject("mainMenuScores").AddComponent(typeof(MainMenuScores));
				scores.myExp = Text("expText");
				scores.myLevel = Text("levelText");
				scores.myMoney = Text("moneyText");
				scores.myZBKilled = Text("killedText");
				scores.myWRanking = Text("rankingText");
			}
		});
		System.Console.WriteLine("-- scene 0");
		EngineHost.BuildScene(() => new GameObject("preLogo").AddComponent(typeof(PreLogo)));
		EngineHost.RunUntil(() => scores != null, 20f);
		EngineHost.Frame();
		System.Console.WriteLine("music kept: " + (GameObject.Find("bgmMainMenu") != null));
		System.Console.WriteLine("experience: " + scores.myExp.text);
		System.Console.WriteLine("max level: " + scores.myLevel.text);
		System.Console.WriteLine("max money: " + scores.myMoney.text);
		System.Console.WriteLine("zombies / bosses killed: " + scores.myZBKilled.text);
		System.Console.WriteLine("world ranking: " + scores.myWRanking.text);
		EngineHost.Quit();
	}
}
