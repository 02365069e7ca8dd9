/*
 * Runs the end-of-level handoff the first time an object named "player" enters this trigger. If no
 * cheat flag was set when Awake ran, it saves the player, zombie, money/exp, weapon and inventory
 * states. It logs the lifetime totals from PlayerPrefs, advances "Level Index", raises
 * "maxLevelReached" if needed and loads the next scene. Awake decides whether saving is allowed,
 * and Start finds the three manager objects by name. Both must have run before the trigger fires,
 * because the save calls use those references.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class endOfLevelTrigger : MonoBehaviour
{/////////////////////////////////////////////file: CODED START
    /// <summary>
    /// Latches on the first qualifying entry, so leaving and re-entering the trigger never saves
    /// twice or advances the level again.
    /// </summary>
    private bool alreadyEntered=false;
    private bool isDemo=false;
    /// <summary>
    /// Set only in CheckIfAnyCheatIsOn during Awake, so cheat flags changed later in the level do
    /// not affect saving.
    /// </summary>
    private bool allowSave=true;
    private zombieManager myZombieManager=null;
    private MoneyExpManager myMoneyExpManager=null;
    private weaponManager myWeaponManager=null;
    /// <summary>
    /// The starting value is never used, because the trigger overwrites it from "Level Index"
    /// before reading it.
    /// </summary>
    private int nextLevel=2;
    private player mPlayer=null;


    /// <summary>
    /// Assigned in the Inspector; the save path calls it directly, so it must be set whenever
    /// saving is allowed.
    /// </summary>
    public PlayerInventoryItems myInventory;
    
    /////////////////////////////////////////////
	public void Awake()
    {
        if(isDemo == false && PlayerPrefs.GetInt("demoMode") == 1)
        {
            isDemo = true;  
        }
        CheckIfAnyCheatIsOn();

    }
    ///////////////////////////////////////////    
	public IEnumerator  Start()
    {
		// Defers the name lookups to a later frame, after Start's first yield, rather than doing
		// them at scene start.
		yield return new WaitForSeconds (0);
        myZombieManager = GameObject.Find("zombieManagerP").GetComponent(typeof(zombieManager)) as zombieManager;
        myMoneyExpManager = GameObject.Find("zMoneyExpManager").GetComponent(typeof(MoneyExpManager)) as MoneyExpManager;
        myWeaponManager = GameObject.Find("weaponManagerP").GetComponent(typeof(weaponManager)) as weaponManager;
        
        
    }
	///////////////////////////////////////////////
    public void OnTriggerEnter(Collider other)
    {
        if(alreadyEntered == false && other.gameObject.name == "player")
        {

            alreadyEntered = true;

            if(allowSave)
            {           
                mPlayer = GameObject.Find("player").GetComponent(typeof(player)) as player;
                mPlayer.SavePlayerStates();
                myZombieManager.SaveStats();
                myMoneyExpManager.SaveMoneyExpState(mPlayer.GetPlayerIndex(),mPlayer.GetPlayerGotDamageInThisLevel());
                myWeaponManager.SaveWeaponStates();
                myInventory.SaveItemStates();
            }
            
            // This uses CheatManager's check rather than allowSave, so the two gates can disagree.
            // The day counter defaults to 1, so the first completion stores 2.
            if(!CheatManager.IsCheatOn())
            {   
                int totalRightNow = PlayerPrefs.GetInt("Total Days Survived", 1);
    		    totalRightNow++;    		              
        	    PlayerPrefs.SetInt("Total Days Survived", totalRightNow);
                Debug.Log("TOTAL DAYS SURVIVED: " + totalRightNow);
                //kills npc status
                int killedBossesRightNow = PlayerPrefs.GetInt("Boss Kill Count", 0);
                Debug.Log("TOTAL BOSSES KILLED: " + killedBossesRightNow);
                //kills zomb status
                int killedZombiesRightNow = PlayerPrefs.GetInt("Zombie Kill Count", 0);
                Debug.Log("TOTAL ZOMBIES KILLED: " + killedZombiesRightNow);
                
                //cashearned status
                int cashEarned = PlayerPrefs.GetInt("Total Money Earned", 0);                
                Debug.Log("TOTAL MONEY EARNED: " + cashEarned);
                
                //expearend status
                int expEarned = PlayerPrefs.GetInt("Total EXP Earned", 0);                
                Debug.Log("TOTAL EXP EARNED: " + expEarned);
            }
           
            //////////////////////////////////////  
            
            nextLevel = PlayerPrefs.GetInt("Level Index"); //+1
            // A missing key reads as 0 and becomes 1. For example, 45 becomes 46, which takes the
            // first branch below.
            nextLevel+=1;
            PlayerPrefs.SetInt("Level Index",nextLevel); 
            
            //lets save the last level completed here only if porgress is more
            int maxProgress = PlayerPrefs.GetInt("maxLevelReached");
            // Only ever raises the stored maximum, so replaying an earlier level never lowers it.
            if(maxProgress < nextLevel)
            {
                PlayerPrefs.SetInt("maxLevelReached",nextLevel);    
            }
            
            
             if(isDemo==true)
            {
                Application.LoadLevel (1);
                // This runs after the LoadLevel call returns, so "Level Index" ends at 1 while
                // "maxLevelReached" keeps the incremented value.
                PlayerPrefs.SetInt("Level Index",1);
                
            }
            else
            {
            
            // Reads the value just written, so it matches nextLevel. For example, 46 loads scene
            // 10 and 47 or higher loads scene 5.
            if( PlayerPrefs.GetInt("Level Index") ==  46)
            {
                //boss mission go to boss gate
                Application.LoadLevel (10);
            }
            else if(PlayerPrefs.GetInt("Level Index") > 46) //start over
            {
                Application.LoadLevel (5);
            }
            else
            {
                Application.LoadLevel (13);
            }
                
            }
            
        }
    }
    ///////////////////////////////////////////    
    public void CheckIfAnyCheatIsOn()
    {
        // Missing keys read as 0 and do not block saving. The last key blocks on any nonzero
        // value, the others only on exactly 1.
        if(
            PlayerPrefs.GetInt("iamfast") == 1 ||
            PlayerPrefs.GetInt("iamgod") == 1 ||
            PlayerPrefs.GetInt("iwhanttokill") == 1 ||
            PlayerPrefs.GetInt("idontreload") == 1 ||
            PlayerPrefs.GetInt("iwhantmoney") == 1 ||
            PlayerPrefs.GetInt("iwhantweapons") == 1 ||
            PlayerPrefs.GetInt("iwhantitems") == 1 ||
            PlayerPrefs.GetInt("iaminvisible") == 1 ||
            PlayerPrefs.GetInt("iwhanteverything") != 0)
        {
            allowSave = false;    
        }
        else
        {
            allowSave = true;    
        }
        
        if(allowSave == false)
        {
            print("A CHEAT IS ON, TOGGLE ALL CHEAT OFF IN ORDER TO SAVE HIGH SCORES!");    
        }
        else
        {
            print("NO CHEAT ON FOUND, YOU CAN SAVE HIGH SCORES!");    
        }
    }
    
    //////////////////////////////////////////////file: CODED END
}
