/*
 * Spawns a level's zombies, with the count scaled by the saved level index, passes pause and alert
 * states on to them and to a boss, and keeps kill counts. Start loads the saved state, fills three
 * parallel arrays with zombie objects, their transforms and their zombie components, places each
 * zombie relative to the player, then polls every half second for a pending alert. The kill
 * setters add to running totals that SaveStats writes to PlayerPrefs. Level 46 spawns no ordinary
 * zombies, and the loops over the arrays skip that level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class zombieManager : MonoBehaviour
{
public bool zombieBigFight;
public bool zombieAlertThemAll;
public bool playerMakesNoice;
/// <summary>
/// Odd level indices give day and even ones night; it stays true when no level index is saved.
/// </summary>
private bool isDay;
private float levelIndexF;
private int levelIndexI;
/// <summary>
/// Stays 1 when PlayerPrefs has no "Level Index" key.
/// </summary>
private int levelIndex;
private int streetIndex;
public float randomNumber;
public int zombieCount;
private int zombieCountToCheck;
private GameObject currentPlayer;
private Vector3 zombieTempPos;
/// <summary>
/// These three arrays share indices: slot i in each refers to the same zombie, and each holds
/// zombieCount slots.
/// </summary>
private GameObject[] zombieArray;
private Transform[] zombieTransformArray;
private zombie[] zombieZombieArray;
/// <summary>
/// One loop counter field shared by several methods, so each loop overwrites it.
/// </summary>
private int index;
private int randomZombie;
private Transform cachedTransform;
private Transform playerTransform;
private GameObject bossGameObject;
private int maxBossKilled;
private int maxZombieKilled;
private int bossKilled;
private int zombieKilled;
private bool hordeFight;
private int zombieRespawnDir;

public zombieManager()
{
    isDay = true;
    levelIndexF = 1;
    levelIndexI = 1;
    levelIndex = 1;
    streetIndex = 1;
    zombieCount = 1;
    zombieCountToCheck = 1;
    zombieTempPos = new Vector3(0, 0, 0);
    randomZombie = 1;
    zombieRespawnDir = 1;
}

public IEnumerator Start()
{
    // Yielding here makes the rest of Start run on a later frame instead of during the first Start
    // call.
    yield return new WaitForSeconds(0);
    currentPlayer = GameObject.Find("player");
    cachedTransform = transform;
    playerTransform = currentPlayer.transform;
    LoadZombieManagerStates();
    // The same table as in LoadZombieManagerStates, e.g. level 7 gives 8 zombies and level 25
    // gives 15; a level below 1 matches no branch and keeps the previous count.
    if (levelIndex == 1) {
        zombieCount = 5;
    }
    if (levelIndex == 2) {
        zombieCount = 5;
    }
    if (levelIndex == 3) {
        zombieCount = 6;
    }
    if (levelIndex == 4) {
        zombieCount = 6;
    }
    if (levelIndex == 5) {
        zombieCount = 7;
    }
    if (levelIndex == 6) {
        zombieCount = 7;
    }
    if (levelIndex == 7) {
        zombieCount = 8;
    }
    if (levelIndex == 8) {
        zombieCount = 8;
    }
    if (levelIndex == 9) {
        zombieCount = 9;
    }
    if (levelIndex == 10) {
        zombieCount = 9;
    }
    if (levelIndex > 10 && levelIndex < 20) {
        zombieCount = 10;
    }
    if (levelIndex >= 20 && levelIndex < 30) {
        zombieCount = 15;
    }
    if (levelIndex >= 30 && levelIndex < 40) {
        zombieCount = 20;
    }
    if (levelIndex >= 40) {
        zombieCount = 30;
    }
    zombieArray = new GameObject[zombieCount];
    zombieTransformArray = new Transform[zombieCount];
    zombieZombieArray = new zombie[zombieCount];
    // On level 46 the arrays are still allocated with zombieCount slots but every slot stays null.
    if (levelIndex != 46) {
        for (index = 0; index < zombieCount; index++) {
            // The generator is reseeded from elapsed real time before each pick.
            UnityEngine.Random.seed = (int)(Time.realtimeSinceStartup * 10000);
            // The integer Range excludes its upper bound, so this picks one of the prefabs
            // zombie1R to zombie12R.
            randomZombie = System.Convert.ToInt32(Mathf.Round(UnityEngine.Random.Range(1, 13)));
            print("Realtime Since Startup: " + Time.realtimeSinceStartup);
            print("RandomZombie: " + randomZombie);
            zombieArray[index] = (GameObject)Instantiate(Resources.Load("prefabs/zombies/zombie" + randomZombie + "R", typeof(GameObject)));
            zombieTransformArray[index] = zombieArray[index].transform;
            zombieZombieArray[index] = zombieArray[index].GetComponent(typeof(zombie)) as zombie;
        }
        for (index = 0; index < zombieCount; index++) {
            // Each zombie starts 21 units above the player and 200 units further along x, with z
            // between -55 and 55.
            zombieTempPos = playerTransform.position;
            zombieTempPos.y += 21;
            zombieTempPos.x += UnityEngine.Random.Range(200, 200);
            zombieTempPos.z = UnityEngine.Random.Range(-55, 56);
            zombieTransformArray[index].position = zombieTempPos;
        }
        // The first call runs at once, then every 0.5 seconds; level 46 never starts this polling.
        InvokeRepeating("PickInactiveZombie", 0, 0.5f);
    }
}

public virtual void SetZombieRespawnDir(int value)
{
    zombieRespawnDir = value;
}

public virtual int GetZombieRespawnDir()
{
    return zombieRespawnDir;
}

public virtual void PauseAllZombies()
{
    // Skipping level 46 avoids reading the null slots left there.
    if (levelIndex != 46) {
        for (index = 0; index < zombieCount; index++) {
            zombieZombieArray[index].gamePaused = true;
        }
    }
    if (bossGameObject != null) {
        ((bossGameObject.GetComponent(typeof(boss)) as boss)).gamePaused = true;
    }
}

public virtual void UnPauseAllZombies()
{
    if (levelIndex != 46) {
        for (index = 0; index < zombieCount; index++) {
            zombieZombieArray[index].gamePaused = false;
        }
    }
    if (bossGameObject != null) {
        ((bossGameObject.GetComponent(typeof(boss)) as boss)).gamePaused = false;
    }
}

public IEnumerator InstantiateBoss()
{
    yield return new WaitForSeconds(2);
    // The delay only happens when this runs as a coroutine; storing the boss lets the pause
    // methods reach it.
    bossGameObject = Instantiate(Resources.Load("prefabs/zombies/zbossR", typeof(GameObject))) as GameObject;
}

public virtual void SetHordeFight(bool value)
{
    hordeFight = value;
}

public virtual bool GetHordeFight()
{
    return hordeFight;
}

public virtual int GetZombieCount()
{
    return zombieCount;
}

public virtual void SetZombieBigFight(bool bvalue)
{
    zombieBigFight = bvalue;
}

public virtual bool GetZombieBigFight()
{
    return zombieBigFight;
}

public virtual void PickInactiveZombie()
{
    // The public flag acts as a one-shot request: the next poll marks every zombie as having
    // spotted the player and clears the flag.
    if (zombieAlertThemAll) {
        for (index = 0; index < zombieCount; index++) {
            zombieZombieArray[index].playerSpotted = true;
            zombieZombieArray[index].zombieAlertThemAll = true;
        }
    }
    zombieAlertThemAll = false;
}

public virtual void SetBossKilled(int value)
{
    // The value is added, not assigned, so two calls with 1 raise the total by 2.
    bossKilled = bossKilled + value;
}

public virtual void SetZombieKilled(int value)
{
    zombieKilled = zombieKilled + value;
}

public virtual void LoadZombieManagerStates()
{
    // These session totals read 0 when their keys are missing.
    bossKilled = PlayerPrefs.GetInt("bossKilled");
    zombieKilled = PlayerPrefs.GetInt("zombieKilled");
    if (PlayerPrefs.HasKey("Level Index")) {
        levelIndex = PlayerPrefs.GetInt("Level Index");
        levelIndexF = levelIndex * 0.5f;
        levelIndexI = (int)(levelIndex * 0.5f);
        // For level 3, 1.5 is not <= 1, so isDay is true; for level 4, 2 <= 2, so isDay is false.
        if (!(levelIndexF <= levelIndexI)) {
            isDay = true;
        } else {
            isDay = false;
        }
    }
    Debug.Log("LEVEL INDEX !!!!!!!!!!!!!!!!!!!!!!!!!! - " + levelIndex);
    if (levelIndex == 1) {
        zombieCount = 5;
    }
    if (levelIndex == 2) {
        zombieCount = 5;
    }
    if (levelIndex == 3) {
        zombieCount = 6;
    }
    if (levelIndex == 4) {
        zombieCount = 6;
    }
    if (levelIndex == 5) {
        zombieCount = 7;
    }
    if (levelIndex == 6) {
        zombieCount = 7;
    }
    if (levelIndex == 7) {
        zombieCount = 8;
    }
    if (levelIndex == 8) {
        zombieCount = 8;
    }
    if (levelIndex == 9) {
        zombieCount = 9;
    }
    if (levelIndex == 10) {
        zombieCount = 9;
    }
    if (levelIndex > 10 && levelIndex < 20) {
        zombieCount = 10;
    }
    if (levelIndex >= 20 && levelIndex < 30) {
        zombieCount = 15;
    }
    if (levelIndex >= 30 && levelIndex < 40) {
        zombieCount = 20;
    }
    if (levelIndex >= 40) {
        zombieCount = 30;
    }
}

public virtual void OnApplicationQuit()
{
}

public virtual void SaveStats()
{
    // The kills already saved under the session keys are in the lifetime totals.
    int savedBossKilled = PlayerPrefs.GetInt("bossKilled");
    int savedZombieKilled = PlayerPrefs.GetInt("zombieKilled");
    PlayerPrefs.SetInt("bossKilled", bossKilled);
    PlayerPrefs.SetInt("zombieKilled", zombieKilled);
    if (!CheatManager.IsCheatOn()) {
        // The lifetime totals grow by the kills made since the last save; with a cheat on they are
        // left as they were, though the session totals and records below still save.
        int lifetimeKills = PlayerPrefs.GetInt("Boss Kill Count", 0);
        // Example: 3 zombie kills saved before, 5 now and a lifetime total of 100 give 102, so
        // calling SaveStats again adds nothing twice.
        PlayerPrefs.SetInt("Boss Kill Count", lifetimeKills + bossKilled - savedBossKilled);
        Debug.Log("Zombie Manager Bosses Killed:" + (lifetimeKills + bossKilled - savedBossKilled));
        lifetimeKills = PlayerPrefs.GetInt("Zombie Kill Count", 0);
        PlayerPrefs.SetInt("Zombie Kill Count", lifetimeKills + zombieKilled - savedZombieKilled);
        Debug.Log("Zombie Manager Zomies Killed:" + (lifetimeKills + zombieKilled - savedZombieKilled));
    } else {
        Debug.Log("CAN'T SAVE DATA!");
    }
    // A missing record key reads as 0, so any positive session total becomes the first record.
    if (PlayerPrefs.GetInt("maxBossKilled") < bossKilled) {
        PlayerPrefs.SetInt("maxBossKilled", bossKilled);
    }
    if (PlayerPrefs.GetInt("maxZombieKilled") < zombieKilled) {
        PlayerPrefs.SetInt("maxZombieKilled", zombieKilled);
    }
}

public virtual void SaveCityBuilderState()
{
}

public virtual void Main()
{
}

}
