/*
 * Tests the scores screen, the WebController's uploads and downloads, the developer message and
 * the random tip against a local ScoreServer. The constructor starts the server with a fixed
 * message and version, and Dispose stops it. Web creates the controller with its URL fields
 * pointed at the server; Call starts one of its coroutines and runs 0.2 s so the request
 * completes; Submit uploads one score with a days-survived field. ScoresScreen builds the screen
 * with its six texts and the controller, and Texts reads them back in a fixed order.
 */
using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;
using Server = ScoreServer.ScoreServer;

// The scores screen, the WebController and the developer message against the server stand-in,
// started on a free loopback port.
public class WebScoresTests : EngineTest, IDisposable
{
	readonly Server server;
	WebController web;

	public WebScoresTests()
	{
		// Port 0 lets the system choose a free port; the listener is stopped at once so the server
		// can bind that port.
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		server = new Server(port, "New zombies this weekend!", "1.0");
		server.Start();
	}
	/// <summary>
	/// Hides the base Dispose so the server is stopped before the engine state is torn down.
	/// </summary>
	public new void Dispose() { server.Stop(); base.Dispose(); }

	// the web controller, pointed at the server stand-in through its URL fields
	WebController Web()
	{
		web = Add<WebController>("webController");
		web.submitHighScoreURL = server.SubmitUrl; web.highScoreURL = server.HighScoreUrl;
		web.messageFromDeveloperURL = server.MessageUrl; web.baseVersionURL = server.Url;
		return web;
	}
	void Call(IEnumerator routine) { web.StartCoroutine(routine); EngineHost.Run(0.2f); }
	void Submit(string name, string zip)
	{
		Call(web.SubmitHighScore(name, name + "@example.com", zip, new[] { "totalDaysSurvived" }, new[] { "5" }));
	}
	/// <summary>
	/// An empty string when no label is drawn, so the label asserts compare text and do not throw.
	/// </summary>
	static string Label() { return EngineHost.Labels.Select(l => l.text).FirstOrDefault() ?? ""; }
	static string[] ExternalCalls() { return EngineHost.Log.Where(l => l.StartsWith("ExternalCall")).ToArray(); }

	LevelScoresManager ScoresScreen()
	{
		LevelScoresManager s = null;
		EngineHost.BuildScene(() =>
		{
			Web();
			s = Add<LevelScoresManager>("levelScores");
			s.myDay = Add<GUIText>("day"); s.myZombies = Add<GUIText>("zombies"); s.myBosses = Add<GUIText>("bosses");
			s.myAliveReward = Add<GUIText>("alive"); s.myNoHitReward = Add<GUIText>("noHit"); s.myTotalMoney = Add<GUIText>("money");
			s.webController = web;
		});
		return s;
	}
	static string[] Texts(LevelScoresManager s)
	{
		return new[] { s.myDay.text, s.myZombies.text, s.myBosses.text, s.myAliveReward.text, s.myNoHitReward.text, s.myTotalMoney.text };
	}

	[Fact]
	public void ScoresScreenShowsTheLevelAndUploadsTheTotals()
	{
		foreach (var (key, value) in new[] { ("Level Index", 4), ("zombieKilled", 37), ("bossKilled", 2), ("playerIndex", 2), ("PlayerReward", 1),
			("playerMoney", 45000), ("Auto Upload", 1), ("Total Days Survived", 3), ("Boss Kill Count", 2), ("Zombie Kill Count", 120), ("Total Money Earned", 52000) })
			PlayerPrefs.SetInt(key, value);
		PlayerPrefs.SetString("Profile Name", "Ann"); PlayerPrefs.SetString("Profile Email", "ann@example.com"); PlayerPrefs.SetString("Profile Zip", "10001");
		var s = ScoresScreen();
		// The day text is the level index minus one, 4 giving "3"; player 2 with reward 1 shows
		// the no-hit reward, $30000, and an empty alive text.
		Assert.Equal(new[] { "3", "37", "2", "", "$30000", "$45000" }, Texts(s));
		EngineHost.Run(1f);
		Assert.Equal("Uploading Score...", Label());
		// The upload sends the profile fields and the running totals, not this level's kills or
		// money.
		Assert.Equal("playerName=Ann email=ann@example.com totalDaysSurvived=3 bossKillCount=2 zombieKillCount=120 totalMoneyEarned=52000 zipCode=10001",
			string.Join(" ", server.Scores.Single().Select(f => f.Key + "=" + f.Value)));
		// Each total is also sent as a stat through an external call, in this order.
		Assert.Equal(new[] { "ExternalCall kongregate.stats.submit(daysSurvived, 3)", "ExternalCall kongregate.stats.submit(bossKillCount, 2)",
			"ExternalCall kongregate.stats.submit(zombieKillCount, 120)", "ExternalCall kongregate.stats.submit(totalMoney, 52000)" }, ExternalCalls());
		EngineHost.Run(3f);
		// The uploading status stays up for 3 s before the success status replaces it.
		Assert.Equal("Upload Successful!", Label());
	}

	[Theory]
	[InlineData(1, 1)]	// a cheat on
	[InlineData(0, 0)]	// Auto Upload off
	[InlineData(-1, 0)]	// Auto Upload never chosen
	public void NothingIsSentWithACheatOnOrAutoUploadOff(int autoUpload, int cheat)
	{
		if (autoUpload >= 0) PlayerPrefs.SetInt("Auto Upload", autoUpload);
		PlayerPrefs.SetInt("Is Cheat On", cheat);
		var s = ScoresScreen();
		EngineHost.Run(1f);
		// Progress 0 shows that no request was made.
		Assert.Equal(0f, web.GetProgress());	// no request made
		Assert.Empty(server.Scores);
		Assert.Empty(ExternalCalls());
		Assert.Empty(EngineHost.Labels);
		// The reward text is filled in even when nothing is sent.
		Assert.Equal("$5000", s.myAliveReward.text);
	}

	[Theory]
	[InlineData(1, 0, "$5000", "")]
	[InlineData(1, 1, "", "$15000")]
	[InlineData(2, 0, "$10000", "")]
	public void RewardTextFollowsThePlayerAndTheReward(int playerIndex, int reward, string alive, string noHit)
	{
		PlayerPrefs.SetInt("playerIndex", playerIndex); PlayerPrefs.SetInt("PlayerReward", reward);
		var s = ScoresScreen();
		Assert.Equal(new[] { "-1", "0", "0", alive, noHit, "$0" }, Texts(s));
	}

	[Fact]
	public void StatusTextsShowOneEveryThreeSecondsEachOnce()
	{
		EngineHost.BuildScene(() => Web());
		Submit("Ann", "10001");
		Assert.Equal("Uploading Score...", Label());
		EngineHost.Run(2.8f);
		Assert.Equal("Uploading Score...", Label());
		EngineHost.Run(0.3f);
		Assert.Equal("Upload Successful!", Label());
		EngineHost.Run(3f);
		// The uploading and success statuses each show for about 3 s and then clear.
		Assert.Empty(EngineHost.Labels);	// the first success is queued once
		Submit("Bob", "10001");	// later uploads queue only their success
		Assert.Equal("Upload Successful!", Label());
		EngineHost.Run(3f);
		Assert.Empty(EngineHost.Labels);
	}

	[Fact]
	public void ServerDownFailsTheUploadAndLeavesTheDownloadsEmpty()
	{
		// The server is stopped before anything is sent, so the upload and both downloads fail.
		server.Stop();
		EngineHost.BuildScene(() => Web());
		Submit("Ann", "10001");
		Call(web.RetrieveHighScores());
		Call(web.RetrieveMessageFromDevelopers());
		Assert.Null(web.GetHighScores());
		Assert.Null(web.GetMessageFromDevelopers());
		Assert.Contains("DOWNLOADING FAIL", EngineHost.Log);
		Assert.Equal("Uploading Score...", Label());
		EngineHost.Run(3f);
		// A failed upload replaces the uploading status after 3 s, just as success does.
		Assert.Equal("Upload FAILED!", Label());
	}

	[Fact]
	public void HighScoresVersionProgressAndAutoUpload()
	{
		EngineHost.BuildScene(() => Web());
		// Progress is 0 before any request and 1 once one has finished.
		Assert.Equal(0f, web.GetProgress());
		Submit("Ann", "10001"); Submit("Bob", "90210");
		Call(web.RetrieveHighScores());
		Assert.Equal(new[] { "Ann", "Bob" }, Names(web.GetHighScores()));
		Assert.Contains("DOWNLOADING SUCCESS", EngineHost.Log);
		Call(web.RetrieveVersionInfo());
		Assert.Equal("1.0", web.GetVersionInfo());
		Assert.Equal(1f, web.GetProgress());
		Assert.True(web.GetAutoUpload());
		web.SetAutoUpload(false);
		Assert.False(web.GetAutoUpload());
		// Turning auto-upload off also stores 0 under "Auto Upload".
		Assert.Equal(0, PlayerPrefs.GetInt("Auto Upload"));
	}
	static string[] Names(string scores)
	{
		// Each line's first '&' field, less its "playerName=" prefix, gives the name:
		// "playerName=Ann&..." gives "Ann".
		return scores.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split('&')[0].Substring("playerName=".Length)).ToArray();
	}

	[Theory]
	[InlineData("", "10001", -1, "Ann Cy")]
	[InlineData("", "", 2, "Ann Bob")]
	[InlineData("3600", "90210", -1, "Bob")]
	[InlineData("0", "", -1, "")]
	public void HighScoreFiltersAreSentToTheServer(string withinTime, string zip, int numRecords, string expected)
	{
		EngineHost.BuildScene(() => Web());
		Submit("Ann", "10001"); Submit("Bob", "90210"); Submit("Cy", "10001");
		Call(web.RetrieveHighScores(withinTime, zip, numRecords));
		Assert.Equal(expected, string.Join(" ", Names(web.GetHighScores())));
	}

	[Theory]
	[InlineData(-1, true)]
	[InlineData(1, true)]
	[InlineData(2, false)]
	public void StoredAutoUploadKeyIsReadOnWake(int stored, bool expected)
	{
		// By these cases an unset key or 1 reads as on and 2 reads as off.
		if (stored >= 0) PlayerPrefs.SetInt("Auto Upload", stored);
		Assert.Equal(expected, Add<WebController>("webController").GetAutoUpload());
	}

	[Fact]
	public void MessageFromDevShowsTheServersMessage()
	{
		GUIText text = null;
		EngineHost.BuildScene(() =>
		{
			Web();
			text = Add<GUIText>("devMessage");
			Add<MessageFromDev>(text.gameObject).webController = web;
		});
		EngineHost.Run(0.2f);
		// After 0.2 s the fetched message has replaced the text.
		Assert.Equal("New zombies this weekend!", text.text);
	}

	[Fact]
	public void RandomTipFillsTheTipsText()
	{
		GUIText text = null;
		EngineHost.BuildScene(() =>
		{
			text = Add<GUIText>("tips");
			// The text set here is replaced with a tip as soon as the scene is built.
			text.text = "set in the editor";
			Add<RandomTip>("randomTip").tipText = text;
		});
		Assert.StartsWith("TIPS\nDirection: If you're lost", text.text);
		Assert.EndsWith("and strafe left-right.\n", text.text);
	}
}
