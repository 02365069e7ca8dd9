/*
 * Tracks the player's nine weapons, each with a clip size, rounds in the clip and reserve ammo,
 * and keeps the on-screen ammo text in step with them. Awake sizes the arrays and then either
 * resets them to fixed defaults or reloads them from PlayerPrefs. Start then caches the weapon
 * objects, shows only the mounted one and writes the first ammo text. Other scripts drive it
 * through 1-based weapon numbers, and ChangeWeapon, FireAWeapon, ReloadWeapon, DoWeaponNeedReload
 * and the AddAmmo methods all read and write the same per-slot arrays. Weapons 3 and 9 have no
 * clip: their text shows only the reserve, and firing them draws straight from it.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;

[Serializable]
public class weaponManager : MonoBehaviour
{
	/// <summary>
	/// Rebuilt after each change to the mounted weapon's counts. It reads "clip/reserve" followed
	/// by the name, such as "9/600 : Handgun 9 Cal", or shows only the reserve for weapons 3 and 9.
	/// </summary>
	public GUIText myAmmoText;

	/// <summary>
	/// Written only by DoWeaponNeedReload and read back through GetNoMoreAmmoLeft.
	/// </summary>
	private bool noMoreAmmoLeft;

	/// <summary>
	/// Only stored and returned here; its getter and setter are its whole use in this class.
	/// </summary>
	private bool playerIsReloading;

	/// <summary>
	/// Mounted weapon as a 1-based number from 1 to 9; every array below is indexed with this value
	/// minus one.
	/// </summary>
	private int playerMWeapon;

	private GameObject[] playerWeapons;

	private Transform[] playerWeaponsTrans;

	private int[] playerWeaponsClipSize;

	/// <summary>
	/// Rounds currently in the clip, kept apart from the reserve in playerWeaponsAmmoCount.
	/// </summary>
	private int[] playerWeaponsClipIndex;

	private int[] playerWeaponsAmmoCount;

	private string[] playerWeaponsName;

	/// <summary>
	/// Holds the last string built by GetWeaponStock.
	/// </summary>
	private string weaponStockString;

	/// <summary>
	/// Set by CheckForCheats; once it is true nothing here clears it, and FireAWeapon stops
	/// spending ammo.
	/// </summary>
	private bool infiniteAmmo;

	public weaponManager()
	{
		weaponStockString = string.Empty;
	}

	public void Awake()
	{
		playerWeapons = new GameObject[9];
		playerWeaponsTrans = new Transform[9];
		playerWeaponsClipSize = new int[9];
		playerWeaponsClipIndex = new int[9];
		playerWeaponsAmmoCount = new int[9];
		playerWeaponsName = new string[9];
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install the flag check
		// fails and "Level Index" reads 0, which takes the defaults branch.
		// SetWeaponToDefaultValues clears the flag again, so a forced reset applies once.
		if (PlayerPrefs.GetInt("weaponsToDefaultValues") == 1)
		{
			SetWeaponToDefaultValues();
		}
		else if (PlayerPrefs.GetInt("Level Index") < 2)
		{
			SetWeaponToDefaultValues();
		}
		else
		{
			LoadWeaponStates();
		}
		// Names are set after either branch because neither the defaults nor the saved keys
		// include them.
		SetDefaultWeaponsNames();
	}

	public IEnumerator Start()
	{
		int i = default(int);
		yield return new WaitForSeconds(0);
		// GameObject.Find only sees active objects, so these lookups must run before the loop
		// below deactivates them; after that only the cached references can reach them. The order
		// here fixes what each weapon number means, e.g. weapon 3 is slot 2, "flameThrowerP".
		playerWeapons[0] = GameObject.Find("9mmP");
		playerWeapons[1] = GameObject.Find("desertEagleP");
		playerWeapons[2] = GameObject.Find("flameThrowerP");
		playerWeapons[3] = GameObject.Find("huntingRifleP");
		playerWeapons[4] = GameObject.Find("m16P");
		playerWeapons[5] = GameObject.Find("miniGunP");
		playerWeapons[6] = GameObject.Find("shotGunP");
		playerWeapons[7] = GameObject.Find("uziP");
		playerWeapons[8] = GameObject.Find("chainsawP");
		playerWeaponsTrans[0] = playerWeapons[0].transform;
		playerWeaponsTrans[1] = playerWeapons[1].transform;
		playerWeaponsTrans[2] = playerWeapons[2].transform;
		playerWeaponsTrans[3] = playerWeapons[3].transform;
		playerWeaponsTrans[4] = playerWeapons[4].transform;
		playerWeaponsTrans[5] = playerWeapons[5].transform;
		playerWeaponsTrans[6] = playerWeapons[6].transform;
		playerWeaponsTrans[7] = playerWeapons[7].transform;
		playerWeaponsTrans[8] = playerWeapons[8].transform;
		for (i = 0; i < 9; i = checked(i + 1))
		{
			playerWeapons[i].SetActiveRecursively(false);
		}
		// playerMWeapon comes from the defaults (1) or from the saved "mountedWeapon" key, and it
		// has to be 1 to 9 here or the array index throws.
		playerWeapons[checked(playerMWeapon - 1)].SetActiveRecursively(true);
		if (playerMWeapon != 3 && playerMWeapon != 9)
		{
			myAmmoText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(playerWeaponsClipIndex[checked(playerMWeapon - 1)], "/"), playerWeaponsAmmoCount[checked(playerMWeapon - 1)]), GetWeaponName(playerMWeapon));
		}
		else
		{
			myAmmoText.text = RuntimeServices.op_Addition(playerWeaponsAmmoCount[checked(playerMWeapon - 1)], GetWeaponName(playerMWeapon));
		}
		// Runs last, so the infinite-ammo switch is read only after the weapons and text are set
		// up.
		CheckForCheats();
	}

	public void SetDefaultWeaponsNames()
	{
		// Each name starts with " : " so it can be appended straight after the count, giving text
		// such as "128 : Hunting-Rifle".
		playerWeaponsName[0] = " : Handgun 9 Cal";
		playerWeaponsName[1] = " : Handgun 41 Cal";
		playerWeaponsName[2] = " : Flame-Thrower";
		playerWeaponsName[3] = " : Hunting-Rifle";
		playerWeaponsName[4] = " : Assault-Rifle";
		playerWeaponsName[5] = " : Mini-Gun";
		playerWeaponsName[6] = " : Shotgun";
		playerWeaponsName[7] = " : SMG";
		playerWeaponsName[8] = " : Chainsaw";
	}

	public string GetMountedWeaponName()
	{
		return playerWeaponsName[checked(playerMWeapon - 1)];
	}

	public string GetWeaponName(int valueInt)
	{
		return playerWeaponsName[checked(valueInt - 1)];
	}

	/// <summary>
	/// Takes a weapon number rather than using the mounted one, and returns the world position of
	/// that weapon's cached transform.
	/// </summary>
	public Vector3 GetMountedWeaponPos(int valueInt)
	{
		return playerWeaponsTrans[checked(valueInt - 1)].position;
	}

	/// <summary>
	/// Returns the transform's right axis in world space, that is its local x direction.
	/// </summary>
	public Vector3 GetMountedWeaponDir(int valueInt)
	{
		return playerWeaponsTrans[checked(valueInt - 1)].right;
	}

	/// <summary>
	/// Deactivates all nine first so that exactly one weapon is active afterwards, then records the
	/// new number before rebuilding the text. weaponIndex must be 1 to 9, and Start must already
	/// have filled playerWeapons.
	/// </summary>
	public void ChangeWeapon(int weaponIndex)
	{
		int i = default(int);
		for (i = 0; i < 9; i = checked(i + 1))
		{
			playerWeapons[i].SetActiveRecursively(false);
		}
		playerWeapons[checked(weaponIndex - 1)].SetActiveRecursively(true);
		playerMWeapon = weaponIndex;
		if (playerMWeapon != 3 && playerMWeapon != 9)
		{
			myAmmoText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(playerWeaponsClipIndex[checked(weaponIndex - 1)], "/"), playerWeaponsAmmoCount[checked(weaponIndex - 1)]), GetWeaponName(weaponIndex));
		}
		else
		{
			myAmmoText.text = RuntimeServices.op_Addition(playerWeaponsAmmoCount[checked(weaponIndex - 1)], GetWeaponName(weaponIndex));
		}
	}

	public int CheckMountedWeapon()
	{
		return playerMWeapon;
	}

	public void SetWeaponClipSize(int weaponIndex, int amount)
	{
		playerWeaponsClipSize[checked(weaponIndex - 1)] = amount;
	}

	public void SetWeaponClipIndex(int weaponIndex, int amount)
	{
		playerWeaponsClipIndex[checked(weaponIndex - 1)] = amount;
	}

	public void SetWeaponAmmoCount(int weaponIndex, int amount)
	{
		playerWeaponsAmmoCount[checked(weaponIndex - 1)] = amount;
	}

	public int GetWeaponClipSize(int weaponIndex)
	{
		return playerWeaponsClipSize[checked(weaponIndex - 1)];
	}

	public int GetWeaponClipIndex(int weaponIndex)
	{
		return playerWeaponsClipIndex[checked(weaponIndex - 1)];
	}

	public int GetWeaponAmmoCount(int weaponIndex)
	{
		return playerWeaponsAmmoCount[checked(weaponIndex - 1)];
	}

	/// <summary>
	/// Gives the same numbers as the ammo text without the weapon name, e.g. "30/600", or "2400"
	/// for weapon 3. The result also stays in weaponStockString.
	/// </summary>
	public string GetWeaponStock(int weaponIndex)
	{
		if (weaponIndex == 3 || weaponIndex == 9)
		{
			// Concatenating with an empty string turns the count into its text form.
			weaponStockString = RuntimeServices.op_Addition(string.Empty, playerWeaponsAmmoCount[checked(weaponIndex - 1)]);
			return weaponStockString;
		}
		weaponStockString = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, playerWeaponsClipIndex[checked(weaponIndex - 1)]), "/"), playerWeaponsAmmoCount[checked(weaponIndex - 1)]);
		return weaponStockString;
	}

	public void FireAWeapon(int weaponIndex, int bulletAmount)
	{
		// With the cheat on, it returns before either count or the text changes.
		if (infiniteAmmo)
		{
			return;
		}
		if (playerMWeapon != 3 && playerMWeapon != 9)
		{
			// checked makes an int overflow throw OverflowException. The clip is not clamped: a
			// clip of 2 fired with bulletAmount 3 becomes -1.
			checked
			{
				playerWeaponsClipIndex[weaponIndex - 1] -= bulletAmount;
			}
			myAmmoText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(playerWeaponsClipIndex[checked(weaponIndex - 1)], "/"), playerWeaponsAmmoCount[checked(weaponIndex - 1)]), GetWeaponName(weaponIndex));
		}
		else
		{
			// Weapons without a clip spend reserve directly; e.g. 2400 fired by 10 leaves 2390.
			checked
			{
				playerWeaponsAmmoCount[weaponIndex - 1] -= bulletAmount;
			}
			myAmmoText.text = RuntimeServices.op_Addition(playerWeaponsAmmoCount[checked(weaponIndex - 1)], GetWeaponName(weaponIndex));
		}
	}

	/// <summary>
	/// Refills the clip from the reserve, where the gap is clip size minus rounds in the clip. With
	/// an empty reserve it returns at once, with no change and no text refresh.
	/// </summary>
	public void ReloadWeapon(int weaponIndex)
	{
		if (playerWeaponsAmmoCount[checked(weaponIndex - 1)] <= 0)
		{
			return;
		}
		// If the reserve is smaller than the gap, all of it goes in. Example: size 30, clip 12,
		// reserve 10 gives a gap of 18, so the clip becomes 22 and the reserve 0.
		if (playerWeaponsAmmoCount[checked(weaponIndex - 1)] < checked(playerWeaponsClipSize[weaponIndex - 1] - playerWeaponsClipIndex[weaponIndex - 1]))
		{
			checked
			{
				playerWeaponsClipIndex[weaponIndex - 1] += playerWeaponsAmmoCount[weaponIndex - 1];
			}
			playerWeaponsAmmoCount[checked(weaponIndex - 1)] = 0;
			myAmmoText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(playerWeaponsClipIndex[checked(weaponIndex - 1)], "/"), playerWeaponsAmmoCount[checked(weaponIndex - 1)]), GetWeaponName(weaponIndex));
		}
		else
		{
			// If the reserve covers the gap: size 30, clip 12, reserve 600 gives a reserve of 582
			// and a full clip of 30. The reserve is reduced first because the gap is computed from
			// the clip before it is filled.
			checked
			{
				playerWeaponsAmmoCount[weaponIndex - 1] -= playerWeaponsClipSize[weaponIndex - 1] - playerWeaponsClipIndex[weaponIndex - 1];
			}
			checked
			{
				playerWeaponsClipIndex[weaponIndex - 1] = playerWeaponsClipSize[weaponIndex - 1];
			}
			myAmmoText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(playerWeaponsClipIndex[checked(weaponIndex - 1)], "/"), playerWeaponsAmmoCount[checked(weaponIndex - 1)]), GetWeaponName(weaponIndex));
		}
	}

	public bool GetPlayerIsReloading()
	{
		return playerIsReloading;
	}

	public void SetPlayerIsReloading(bool mVal)
	{
		playerIsReloading = mVal;
	}

	public bool GetNoMoreAmmoLeft()
	{
		return noMoreAmmoLeft;
	}

	/// <summary>
	/// Returns true only when the clip is empty and reserve remains. noMoreAmmoLeft is set when
	/// both are empty. Clipless weapons never need a reload but can still run dry; for them the
	/// flag follows the reserve.
	/// </summary>
	public bool DoWeaponNeedReload(int weaponIndex)
	{
		bool result = default(bool);
		if (playerMWeapon != 3 && playerMWeapon != 9)
		{
			if (playerWeaponsClipIndex[checked(weaponIndex - 1)] < 1)
			{
				if (playerWeaponsAmmoCount[checked(weaponIndex - 1)] < 1)
				{
					noMoreAmmoLeft = true;
					result = false;
				}
				else
				{
					noMoreAmmoLeft = false;
					result = true;
				}
			}
			else
			{
				noMoreAmmoLeft = false;
				result = false;
			}
		}
		else
		{
			noMoreAmmoLeft = playerWeaponsAmmoCount[checked(weaponIndex - 1)] < 1;
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Sets up a fresh game: mounts weapon 1, saves that choice and clears the reset flag, so the
	/// next Awake loads saved values unless the level index is below 2. Every clip starts full.
	/// Weapons 3 and 9 hold -100 as clip size and clip count, which their text and firing paths do
	/// not read.
	/// </summary>
	public void SetWeaponToDefaultValues()
	{
		playerMWeapon = 1;
		PlayerPrefs.SetInt("mountedWeapon", playerMWeapon);
		PlayerPrefs.SetInt("weaponsToDefaultValues", 0);
		playerWeaponsClipSize[0] = 9;
		playerWeaponsClipIndex[0] = 9;
		playerWeaponsAmmoCount[0] = 600;
		playerWeaponsClipSize[1] = 12;
		playerWeaponsClipIndex[1] = 12;
		playerWeaponsAmmoCount[1] = 600;
		playerWeaponsClipSize[2] = -100;
		playerWeaponsClipIndex[2] = -100;
		playerWeaponsAmmoCount[2] = 2400;
		playerWeaponsClipSize[3] = 8;
		playerWeaponsClipIndex[3] = 8;
		playerWeaponsAmmoCount[3] = 128;
		playerWeaponsClipSize[4] = 30;
		playerWeaponsClipIndex[4] = 30;
		playerWeaponsAmmoCount[4] = 600;
		playerWeaponsClipSize[5] = 150;
		playerWeaponsClipIndex[5] = 150;
		playerWeaponsAmmoCount[5] = 1000;
		playerWeaponsClipSize[6] = 10;
		playerWeaponsClipIndex[6] = 10;
		playerWeaponsAmmoCount[6] = 128;
		playerWeaponsClipSize[7] = 50;
		playerWeaponsClipIndex[7] = 50;
		playerWeaponsAmmoCount[7] = 900;
		playerWeaponsClipSize[8] = -100;
		playerWeaponsClipIndex[8] = -100;
		playerWeaponsAmmoCount[8] = 1200;
	}

	/// <summary>
	/// Changes only clip sizes; rounds in the clip and the reserve stay as they are. The sizes for
	/// weapons 2, 4 and 7 (6, 5 and 8) are smaller than those SetWeaponToDefaultValues gives (12, 8
	/// and 10).
	/// </summary>
	public void SetWeaponsDefaultClipSize()
	{
		playerWeaponsClipSize[0] = 9;
		playerWeaponsClipSize[1] = 6;
		playerWeaponsClipSize[2] = -100;
		playerWeaponsClipSize[3] = 5;
		playerWeaponsClipSize[4] = 30;
		playerWeaponsClipSize[5] = 150;
		playerWeaponsClipSize[6] = 8;
		playerWeaponsClipSize[7] = 50;
		playerWeaponsClipSize[8] = -100;
	}

	/// <summary>
	/// Adds a fixed reserve bonus to whichever weapon is mounted, then always refreshes the text.
	/// The amounts for weapons 1, 2, 5 and 8 (300, 300, 120 and 120) differ from those
	/// AddAmmoToThisWeapon gives (120, 160, 360 and 600).
	/// </summary>
	public void AddAmmoToMountedWeapon()
	{
		if (playerMWeapon == 1)
		{
			// checked addition throws OverflowException rather than wrapping if the reserve is
			// close to int.MaxValue.
			playerWeaponsAmmoCount[0] = checked(playerWeaponsAmmoCount[0] + 300);
		}
		else if (playerMWeapon == 2)
		{
			playerWeaponsAmmoCount[1] = checked(playerWeaponsAmmoCount[1] + 300);
		}
		else if (playerMWeapon == 3)
		{
			playerWeaponsAmmoCount[2] = checked(playerWeaponsAmmoCount[2] + 480);
		}
		else if (playerMWeapon == 4)
		{
			playerWeaponsAmmoCount[3] = checked(playerWeaponsAmmoCount[3] + 24);
		}
		else if (playerMWeapon == 5)
		{
			playerWeaponsAmmoCount[4] = checked(playerWeaponsAmmoCount[4] + 120);
		}
		else if (playerMWeapon == 6)
		{
			playerWeaponsAmmoCount[5] = checked(playerWeaponsAmmoCount[5] + 400);
		}
		else if (playerMWeapon == 7)
		{
			playerWeaponsAmmoCount[6] = checked(playerWeaponsAmmoCount[6] + 24);
		}
		else if (playerMWeapon == 8)
		{
			playerWeaponsAmmoCount[7] = checked(playerWeaponsAmmoCount[7] + 120);
		}
		else if (playerMWeapon == 9)
		{
			playerWeaponsAmmoCount[8] = checked(playerWeaponsAmmoCount[8] + 480);
		}
		if (playerMWeapon != 3 && playerMWeapon != 9)
		{
			myAmmoText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(playerWeaponsClipIndex[checked(playerMWeapon - 1)], "/"), playerWeaponsAmmoCount[checked(playerMWeapon - 1)]), GetWeaponName(playerMWeapon));
		}
		else
		{
			myAmmoText.text = RuntimeServices.op_Addition(playerWeaponsAmmoCount[checked(playerMWeapon - 1)], GetWeaponName(playerMWeapon));
		}
	}

	/// <summary>
	/// Adds reserve to the given weapon whether or not it is mounted; a number outside 1 to 9
	/// matches no branch and changes nothing.
	/// </summary>
	public void AddAmmoToThisWeapon(int mWeapon)
	{
		if (mWeapon == 1)
		{
			playerWeaponsAmmoCount[0] = checked(playerWeaponsAmmoCount[0] + 120);
		}
		else if (mWeapon == 2)
		{
			playerWeaponsAmmoCount[1] = checked(playerWeaponsAmmoCount[1] + 160);
		}
		else if (mWeapon == 3)
		{
			playerWeaponsAmmoCount[2] = checked(playerWeaponsAmmoCount[2] + 480);
		}
		else if (mWeapon == 4)
		{
			playerWeaponsAmmoCount[3] = checked(playerWeaponsAmmoCount[3] + 24);
		}
		else if (mWeapon == 5)
		{
			playerWeaponsAmmoCount[4] = checked(playerWeaponsAmmoCount[4] + 360);
		}
		else if (mWeapon == 6)
		{
			playerWeaponsAmmoCount[5] = checked(playerWeaponsAmmoCount[5] + 400);
		}
		else if (mWeapon == 7)
		{
			playerWeaponsAmmoCount[6] = checked(playerWeaponsAmmoCount[6] + 24);
		}
		else if (mWeapon == 8)
		{
			playerWeaponsAmmoCount[7] = checked(playerWeaponsAmmoCount[7] + 600);
		}
		else if (mWeapon == 9)
		{
			playerWeaponsAmmoCount[8] = checked(playerWeaponsAmmoCount[8] + 480);
		}
		// The text describes only the mounted weapon, so it is refreshed only when that weapon is
		// the one topped up.
		if (mWeapon == playerMWeapon)
		{
			if (mWeapon != 3 && mWeapon != 9)
			{
				myAmmoText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(playerWeaponsClipIndex[checked(mWeapon - 1)], "/"), playerWeaponsAmmoCount[checked(mWeapon - 1)]), GetWeaponName(mWeapon));
			}
			else
			{
				myAmmoText.text = RuntimeServices.op_Addition(playerWeaponsAmmoCount[checked(mWeapon - 1)], GetWeaponName(mWeapon));
			}
		}
	}

	/// <summary>
	/// Reads the keys that SaveWeaponStates writes, each ending in the zero-based slot (weapon 1
	/// uses suffix 0), and any missing key reads as 0.
	/// </summary>
	public void LoadWeaponStates()
	{
		playerMWeapon = PlayerPrefs.GetInt("mountedWeapon");
		playerWeaponsClipSize[0] = PlayerPrefs.GetInt("playerWeaponsClipSize0");
		playerWeaponsClipIndex[0] = PlayerPrefs.GetInt("playerWeaponsClipIndex0");
		playerWeaponsAmmoCount[0] = PlayerPrefs.GetInt("playerWeaponsAmmoCount0");
		playerWeaponsClipSize[1] = PlayerPrefs.GetInt("playerWeaponsClipSize1");
		playerWeaponsClipIndex[1] = PlayerPrefs.GetInt("playerWeaponsClipIndex1");
		playerWeaponsAmmoCount[1] = PlayerPrefs.GetInt("playerWeaponsAmmoCount1");
		playerWeaponsClipSize[2] = PlayerPrefs.GetInt("playerWeaponsClipSize2");
		playerWeaponsClipIndex[2] = PlayerPrefs.GetInt("playerWeaponsClipIndex2");
		playerWeaponsAmmoCount[2] = PlayerPrefs.GetInt("playerWeaponsAmmoCount2");
		playerWeaponsClipSize[3] = PlayerPrefs.GetInt("playerWeaponsClipSize3");
		playerWeaponsClipIndex[3] = PlayerPrefs.GetInt("playerWeaponsClipIndex3");
		playerWeaponsAmmoCount[3] = PlayerPrefs.GetInt("playerWeaponsAmmoCount3");
		playerWeaponsClipSize[4] = PlayerPrefs.GetInt("playerWeaponsClipSize4");
		playerWeaponsClipIndex[4] = PlayerPrefs.GetInt("playerWeaponsClipIndex4");
		playerWeaponsAmmoCount[4] = PlayerPrefs.GetInt("playerWeaponsAmmoCount4");
		playerWeaponsClipSize[5] = PlayerPrefs.GetInt("playerWeaponsClipSize5");
		playerWeaponsClipIndex[5] = PlayerPrefs.GetInt("playerWeaponsClipIndex5");
		playerWeaponsAmmoCount[5] = PlayerPrefs.GetInt("playerWeaponsAmmoCount5");
		playerWeaponsClipSize[6] = PlayerPrefs.GetInt("playerWeaponsClipSize6");
		playerWeaponsClipIndex[6] = PlayerPrefs.GetInt("playerWeaponsClipIndex6");
		playerWeaponsAmmoCount[6] = PlayerPrefs.GetInt("playerWeaponsAmmoCount6");
		playerWeaponsClipSize[7] = PlayerPrefs.GetInt("playerWeaponsClipSize7");
		playerWeaponsClipIndex[7] = PlayerPrefs.GetInt("playerWeaponsClipIndex7");
		playerWeaponsAmmoCount[7] = PlayerPrefs.GetInt("playerWeaponsAmmoCount7");
		playerWeaponsClipSize[8] = PlayerPrefs.GetInt("playerWeaponsClipSize8");
		playerWeaponsClipIndex[8] = PlayerPrefs.GetInt("playerWeaponsClipIndex8");
		playerWeaponsAmmoCount[8] = PlayerPrefs.GetInt("playerWeaponsAmmoCount8");
	}

	public void OnApplicationQuit()
	{
	}

	/// <summary>
	/// Writes the same keys that LoadWeaponStates reads, so the two must stay in step key by key.
	/// Nothing in this class calls it.
	/// </summary>
	public void SaveWeaponStates()
	{
		PlayerPrefs.SetInt("mountedWeapon", playerMWeapon);
		PlayerPrefs.SetInt("playerWeaponsClipSize0", playerWeaponsClipSize[0]);
		PlayerPrefs.SetInt("playerWeaponsClipIndex0", playerWeaponsClipIndex[0]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount0", playerWeaponsAmmoCount[0]);
		PlayerPrefs.SetInt("playerWeaponsClipSize1", playerWeaponsClipSize[1]);
		PlayerPrefs.SetInt("playerWeaponsClipIndex1", playerWeaponsClipIndex[1]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount1", playerWeaponsAmmoCount[1]);
		PlayerPrefs.SetInt("playerWeaponsClipSize2", playerWeaponsClipSize[2]);
		PlayerPrefs.SetInt("playerWeaponsClipIndex2", playerWeaponsClipIndex[2]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount2", playerWeaponsAmmoCount[2]);
		PlayerPrefs.SetInt("playerWeaponsClipSize3", playerWeaponsClipSize[3]);
		PlayerPrefs.SetInt("playerWeaponsClipIndex3", playerWeaponsClipIndex[3]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount3", playerWeaponsAmmoCount[3]);
		PlayerPrefs.SetInt("playerWeaponsClipSize4", playerWeaponsClipSize[4]);
		PlayerPrefs.SetInt("playerWeaponsClipIndex4", playerWeaponsClipIndex[4]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount4", playerWeaponsAmmoCount[4]);
		PlayerPrefs.SetInt("playerWeaponsClipSize5", playerWeaponsClipSize[5]);
		PlayerPrefs.SetInt("playerWeaponsClipIndex5", playerWeaponsClipIndex[5]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount5", playerWeaponsAmmoCount[5]);
		PlayerPrefs.SetInt("playerWeaponsClipSize6", playerWeaponsClipSize[6]);
		PlayerPrefs.SetInt("playerWeaponsClipIndex6", playerWeaponsClipIndex[6]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount6", playerWeaponsAmmoCount[6]);
		PlayerPrefs.SetInt("playerWeaponsClipSize7", playerWeaponsClipSize[7]);
		PlayerPrefs.SetInt("playerWeaponsClipIndex7", playerWeaponsClipIndex[7]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount7", playerWeaponsAmmoCount[7]);
		PlayerPrefs.SetInt("playerWeaponsClipSize8", playerWeaponsClipSize[8]);
		PlayerPrefs.SetInt("playerWeaponsClipIndex8", playerWeaponsClipIndex[8]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount8", playerWeaponsAmmoCount[8]);
	}

	/// <summary>
	/// Reads the "idontreload" preference; a value of 1 turns on infiniteAmmo for the rest of this
	/// object's life.
	/// </summary>
	public void CheckForCheats()
	{
		if (PlayerPrefs.GetInt("idontreload") == 1)
		{
			infiniteAmmo = true;
		}
	}

	public void Main()
	{
	}
}
