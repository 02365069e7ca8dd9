/// <summary>
/// Shows the saved best results, writing defaults for any key that is missing.
/// </summary>
[System.Serializable]
public class MainMenuScores : UnityEngine.MonoBehaviour {
	/// <summary>
	/// Shows the saved total experience, filled in Awake; Start leaves its position as set in the
	/// scene.
	/// </summary>
	public UnityEngine.GUIText myExp;
	/// <summary>
	/// Shows the highest level reached; Start places it on the same row as myMoney but further
	/// left.
	/// </summary>
	public UnityEngine.GUIText myLevel;
	public UnityEngine.GUIText myMoney;
	/// <summary>
	/// Shows zombie and boss counts in one string, built in Awake as the zombies, then " / ", then
	/// the bosses.
	/// </summary>
	public UnityEngine.GUIText myZBKilled;
	/// <summary>
	/// Shows the saved ranking, which defaults to 1; like myExp, it is not moved in Start.
	/// </summary>
	public UnityEngine.GUIText myWRanking;
	
	public MainMenuScores () {
	}
	
	/// <summary>
	/// Start runs after Awake, so the texts are filled before they are placed. Offsets are negative
	/// fractions of the screen size.
	/// </summary>
	public virtual void Start () {
		// Example: with a width of 1280, the offset is -1280 * 0.4 = -512 pixels.
		float newpos = checked(0 - UnityEngine.Screen.width) * 0.4f;
		// pixelOffset is a struct value, so it is copied, edited and assigned back. Assigning to
		// myZBKilled.pixelOffset.x directly would not compile.
		UnityEngine.Vector2 Opos = myZBKilled.pixelOffset;
		Opos.x = newpos;
		myZBKilled.pixelOffset = Opos;
		// The second read picks up the x just written, so after both steps x and y are both new.
		float newpos1 = checked(0 - UnityEngine.Screen.height) * 0.6f;
		UnityEngine.Vector2 Opos1 = myZBKilled.pixelOffset;
		Opos1.y = newpos1;
		myZBKilled.pixelOffset = Opos1;
		float newpos2 = checked(0 - UnityEngine.Screen.width) * 0.2f;
		UnityEngine.Vector2 Opos2 = myMoney.pixelOffset;
		Opos2.x = newpos2;
		myMoney.pixelOffset = Opos2;
		// Money and level share the height factor 0.32, so they line up on one row. Example: on a
		// 1280 by 720 screen, money sits at (-256, -230.4) and level at (-768, -230.4).
		float newpos3 = checked(0 - UnityEngine.Screen.height) * 0.32f;
		UnityEngine.Vector2 Opos3 = myMoney.pixelOffset;
		Opos3.y = newpos3;
		myMoney.pixelOffset = Opos3;
		float newpos4 = checked(0 - UnityEngine.Screen.width) * 0.6f;
		UnityEngine.Vector2 Opos4 = myLevel.pixelOffset;
		Opos4.x = newpos4;
		myLevel.pixelOffset = Opos4;
		float newpos5 = checked(0 - UnityEngine.Screen.height) * 0.32f;
		UnityEngine.Vector2 Opos5 = myLevel.pixelOffset;
		Opos5.y = newpos5;
		myLevel.pixelOffset = Opos5;
	}
	
	/// <summary>
	/// Each key follows one pattern: a missing key is first written with its default and then read
	/// back, so the text always matches what is saved. Appending the int to an empty string gives
	/// its decimal text.
	/// </summary>
	public virtual void Awake () {
		// Defaults are 1 for level and ranking and 0 for the counters. A first launch therefore
		// shows level 1, not 0.
		if (UnityEngine.PlayerPrefs.HasKey("totalExpEarned")) {
			myExp.text = string.Empty;
			myExp.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(myExp.text, UnityEngine.PlayerPrefs.GetInt("totalExpEarned"));
		} else {
			UnityEngine.PlayerPrefs.SetInt("totalExpEarned", 0);
			myExp.text = string.Empty;
			myExp.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(myExp.text, UnityEngine.PlayerPrefs.GetInt("totalExpEarned"));
		}
		if (UnityEngine.PlayerPrefs.HasKey("maxLevelReached")) {
			myLevel.text = string.Empty;
			myLevel.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(myLevel.text, UnityEngine.PlayerPrefs.GetInt("maxLevelReached"));
		} else {
			UnityEngine.PlayerPrefs.SetInt("maxLevelReached", 1);
			myLevel.text = string.Empty;
			myLevel.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(myLevel.text, UnityEngine.PlayerPrefs.GetInt("maxLevelReached"));
		}
		if (UnityEngine.PlayerPrefs.HasKey("maxMoneyEarned")) {
			myMoney.text = string.Empty;
			myMoney.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(myMoney.text, UnityEngine.PlayerPrefs.GetInt("maxMoneyEarned"));
		} else {
			UnityEngine.PlayerPrefs.SetInt("maxMoneyEarned", 0);
			myMoney.text = string.Empty;
			myMoney.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(myMoney.text, UnityEngine.PlayerPrefs.GetInt("maxMoneyEarned"));
		}
		if (UnityEngine.PlayerPrefs.HasKey("maxZombieKilled")) {
			myZBKilled.text = string.Empty;
			myZBKilled.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(myZBKilled.text, UnityEngine.PlayerPrefs.GetInt("maxZombieKilled"));
		} else {
			UnityEngine.PlayerPrefs.SetInt("maxZombieKilled", 0);
			myZBKilled.text = string.Empty;
			myZBKilled.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(myZBKilled.text, UnityEngine.PlayerPrefs.GetInt("maxZombieKilled"));
		}
		// The boss count is appended to the zombie text, giving for example "12 / 3". It must run
		// after the zombie text is set.
		if (UnityEngine.PlayerPrefs.HasKey("maxBossKilled")) {
			// Both branches append, so the text always gets the separator and a number. On a first
			// launch both keys are missing, and the text reads "0 / 0".
			myZBKilled.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(myZBKilled.text, " / ");
			myZBKilled.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(myZBKilled.text, UnityEngine.PlayerPrefs.GetInt("maxBossKilled"));
		} else {
			UnityEngine.PlayerPrefs.SetInt("maxBossKilled", 0);
			myZBKilled.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(myZBKilled.text, " / ");
			myZBKilled.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(myZBKilled.text, UnityEngine.PlayerPrefs.GetInt("maxBossKilled"));
		}
		if (UnityEngine.PlayerPrefs.HasKey("worldRanking")) {
			myWRanking.text = string.Empty;
			myWRanking.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(myWRanking.text, UnityEngine.PlayerPrefs.GetInt("worldRanking"));
		} else {
			UnityEngine.PlayerPrefs.SetInt("worldRanking", 1);
			myWRanking.text = string.Empty;
			myWRanking.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(myWRanking.text, UnityEngine.PlayerPrefs.GetInt("worldRanking"));
		}
	}
	
	public virtual void Main () {
	}
}
