/*
 * Fills a set of GUIText labels once, in Awake, from stored PlayerPrefs values: the day number,
 * zombies and bosses killed, a reward and the player's money. When auto upload is on and
 * CheatManager.IsCheatOn returns false, it also sends the cumulative totals to
 * WebController.SubmitHighScore as a coroutine. It then posts each total to the hosting page
 * through Application.ExternalCall. The values must already be stored before this object loads.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class LevelScoresManager : MonoBehaviour
{
    public GUIText myDay;
    public GUIText myZombies;
    public GUIText myBosses;
    public GUIText myAliveReward;
    public GUIText myNoHitReward;
    public GUIText myTotalMoney;
    public WebController webController;

    public virtual void Awake()
    {
        // The label shows one less than the stored "Level Index", so a stored 3 displays 2;
        // checked makes subtraction at int.MinValue throw instead of wrapping.
        myDay.text = RuntimeServices.op_Addition(string.Empty, checked(PlayerPrefs.GetInt("Level Index") - 1));
        myZombies.text = RuntimeServices.op_Addition(string.Empty, PlayerPrefs.GetInt("zombieKilled"));
        myBosses.text = RuntimeServices.op_Addition(string.Empty, PlayerPrefs.GetInt("bossKilled"));
        if (PlayerPrefs.HasKey("Auto Upload") && PlayerPrefs.GetInt("Auto Upload") != 0)
        {
            string profileName = string.Empty;
            if (PlayerPrefs.HasKey("Profile Name"))
            {
                profileName = PlayerPrefs.GetString("Profile Name");
            }
            string profileEmail = string.Empty;
            if (PlayerPrefs.HasKey("Profile Email"))
            {
                profileEmail = PlayerPrefs.GetString("Profile Email");
            }
            string profileZip = string.Empty;
            if (PlayerPrefs.HasKey("Profile Zip"))
            {
                profileZip = PlayerPrefs.GetString("Profile Zip");
            }
            // With nothing stored, the upload reports one day survived and zero for the other
            // totals.
            int totalDaysSurvived = PlayerPrefs.GetInt("Total Days Survived", 1);
            int bossKillCount = PlayerPrefs.GetInt("Boss Kill Count", 0);
            int zombieKillCount = PlayerPrefs.GetInt("Zombie Kill Count", 0);
            int totalMoneyEarned = PlayerPrefs.GetInt("Total Money Earned", 0);
            if (!CheatManager.IsCheatOn())
            {
                // The two arrays are parallel: each field name pairs with the value at the same
                // index, so both must be reordered together.
                webController.StartCoroutine_Auto(webController.SubmitHighScore(profileName, profileEmail, profileZip, new string[]
				{
					"totalDaysSurvived",
					"bossKillCount",
					"zombieKillCount",
					"totalMoneyEarned"
				}, new string[]
				{
					totalDaysSurvived.ToString(),
					bossKillCount.ToString(),
					zombieKillCount.ToString(),
					totalMoneyEarned.ToString()
				}));
                // Each total goes out as its own external call with a stat name and a number;
                // these names differ from the high-score fields, for example "daysSurvived" rather
                // than "totalDaysSurvived".
                Application.ExternalCall("kongregate.stats.submit", new object[]
				{
					"daysSurvived",
					totalDaysSurvived
				});
                Application.ExternalCall("kongregate.stats.submit", new object[]
				{
					"bossKillCount",
					bossKillCount
				});
                Application.ExternalCall("kongregate.stats.submit", new object[]
				{
					"zombieKillCount",
					zombieKillCount
				});
                Application.ExternalCall("kongregate.stats.submit", new object[]
				{
					"totalMoney",
					totalMoneyEarned
				});
            }
        }
        // Player index 2 gets twice the reward of any other index: $30000 instead of $15000 for
        // the no-hit reward, and $10000 instead of $5000 otherwise.
        if (PlayerPrefs.GetInt("playerIndex") != 2)
        {
            // Only one of the two reward labels is written; the other keeps whatever text it
            // already had.
            if (PlayerPrefs.GetInt("PlayerReward") == 1)
            {
                myNoHitReward.text = "$15000";
            }
            else
            {
                myAliveReward.text = "$5000";
            }
        }
        else if (PlayerPrefs.GetInt("PlayerReward") == 1)
        {
            myNoHitReward.text = "$30000";
        }
        else
        {
            myAliveReward.text = "$10000";
        }
        // This yields "$" followed by the stored money, for example "$2500".
        myTotalMoney.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("$", PlayerPrefs.GetInt("playerMoney")), string.Empty);
    }

    public virtual void Main()
    {
    }
}
