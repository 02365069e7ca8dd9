using UnityEngine;

/// <summary>
/// Holds money and experience for the current session and writes them to PlayerPrefs after each
/// round.
/// </summary>
public class MoneyExpManager : MonoBehaviour
{
	
	private int playerMoney;
	private int playerExp;
	private bool isDemo;
	
	/// <summary>
	/// Loads in Awake so other scripts reading money in their Start already see the saved values.
	/// </summary>
	void Awake()
	{
		//Has to have enough time to load the playerprefs, thats why<- AWAKE not START!
		if(PlayerPrefs.HasKey("playerMoney"))
			LoadMoneyExpState();
	}
	
	public void LoadMoneyExpState ()
	{
		playerMoney = PlayerPrefs.GetInt("playerMoney");
		playerExp = PlayerPrefs.GetInt("playerExp");
		// Demo mode overrides saved money with a fixed starting amount; isDemo keeps this from
		// repeating on a later load.
		if(!isDemo && PlayerPrefs.GetInt("demoMode") == 1)
		{
			isDemo = true;
			playerMoney = 8000;// main menu/SIGNIN/TRY IT NOW demo!			
		}
		// Runs after the demo override, so the cheat amount wins over both saved and demo money.
		CheckForCheats();
		
	}
	
	public void AddMoney ( int value)
	{
		playerMoney += value;		
	}
	
	/// <summary>
	/// A spend larger than the balance is ignored entirely, so money never goes negative here.
	/// </summary>
	public void RevMoney (int value)
	{
		if(value <= playerMoney)
			playerMoney -= value;		
	}
	
	public void AddExp ( int value)
	{
		playerExp += value;
	}
	
	public void RevExp (int value)
	{
		if(value <= playerExp)
			playerExp -= value;		
	}
	
	public int GetPlayerMoney ()
	{
		return playerMoney;		
	}
	
	public int GetPlayerExp ()
	{
		return playerExp;		
	}
	
	public void OnApplicationQuit ()
	{
	}
	
	/// <summary>
	/// Pays the round reward, then persists totals and records. Reward: hit gives 5000 or 10000 for
	/// index 2; not hit gives 15000 or 30000 for index 2.
	/// </summary>
	public void SaveMoneyExpState (int playerIndex, bool playerGotHit)
	{		
		if(playerGotHit)
		{
			if(playerIndex != 2)
			{				
				playerMoney += 5000;
				PlayerPrefs.SetInt("PlayerReward", 0);/// set oldguy as winner
			}
			else
			{				
				playerMoney += 10000;
				PlayerPrefs.SetInt("PlayerReward", 0);/// set oldguy as winner
			}		
		}
		else
		{
			if(playerIndex != 2)
			{				
				playerMoney += 15000;
				PlayerPrefs.SetInt("PlayerReward", 1);/// set PLAYER as winner
			}
			else
			{
				playerMoney += 30000;
				PlayerPrefs.SetInt("PlayerReward", 1);/// set PLAYER as winner
			}	
		}	
		
		// Running totals only grow when no cheat is on; the current balance is still saved below
		// either way.
		if(!CheatManager.IsCheatOn())
		{
			// Adds what was earned since the balance was last saved (still stored below), not the
			// money carried over: with 20000 held before and 25000 now, the total grows by 5000.
			int tempInteger = PlayerPrefs.GetInt("Total Money Earned",0) + playerMoney - PlayerPrefs.GetInt("playerMoney");
			PlayerPrefs.SetInt("Total Money Earned",tempInteger);
			Debug.Log("Total Money Earned:"+tempInteger);
			
			tempInteger = PlayerPrefs.GetInt("Total EXP Earned",0) + playerExp - PlayerPrefs.GetInt("playerExp");//for EXP BMP
			PlayerPrefs.SetInt("Total EXP Earned",tempInteger);
			Debug.Log("Total EXP Earned:"+tempInteger);
		}
		else
		{			
			Debug.Log("CAN'T SAVE DATA!");
		}
			
		
		PlayerPrefs.SetInt("playerMoney", playerMoney);
		PlayerPrefs.SetInt("playerExp", playerExp);
		
		// Keeps the highest balance ever saved; a missing key reads as 0.
		if(PlayerPrefs.GetInt("maxMoneyEarned") < playerMoney)
			PlayerPrefs.SetInt("maxMoneyEarned", playerMoney); //for biggest money in one earning
		
		// for biggest exp in one earning
		if(PlayerPrefs.GetInt("totalExpEarned") < playerExp)
			PlayerPrefs.SetInt("totalExpEarned", playerExp); 
		
	}
	
	public void CheckForCheats ()
	{
		if(PlayerPrefs.GetInt("iwhantmoney")==1)
		{
			playerMoney = 30000000;
		}
		
		
		
	}
		
}
