/*
 * Keeps a 13-slot inventory of consumables and guns for an in-game menu, and saves each slot's
 * quantity and unlocked flag through PlayerPrefs. Awake fills three parallel arrays in a fixed
 * slot order (scene objects, Item data, unlocked flags), then loads saved state, refreshes the
 * text and applies the cheat flags. Update polls four menu buttons each frame. The back and next
 * buttons walk a fixed cycle of slots, skipping locked ones. The selected slot is shown by moving
 * every slot object to y 1001 and the selected one to y -70. Category 1 marks consumables, which
 * are used; every other category is treated as a weapon and equipped through the weapon manager.
 */
using System;
using UnityEngine;
[Serializable]
public class PlayerInventoryItems : MonoBehaviour
{
	public GameObject item1;
	public GameObject item2;
	public GameObject item3;
	public GameObject item4;
	public GameObject gun1;
	public GameObject gun2;
	public GameObject gun3;
	public GameObject gun4;
	public GameObject gun5;
	public GameObject gun6;
	public GameObject gun7;
	public GameObject gun8;
	public GameObject gun9;
	public Item item1Item;
	public Item item2Item;
	public Item item3Item;
	public Item item4Item;
	public Item gun1Item;
	public Item gun2Item;
	public Item gun3Item;
	public Item gun4Item;
	public Item gun5Item;
	public Item gun6Item;
	public Item gun7Item;
	public Item gun8Item;
	public Item gun9Item;
	public BulletTimeManager myBulletTimeManager;
	public weaponManager mWeaponManager;
	public PlayerMenuCharacterTexts mPCharacterTexts;
	public ButtonPlayerInventoryBack bBack;
	public ButtonPlayerInventoryNext bNext;
	public ButtonPlayerInventoryUseEquip bUse;
	public ButtonPlayerInventoryUseEquip bEquip;
	public GUIText itemDescription;
	public GUIText itemStock;
	public GUIText inventoryEquipUseErrorText;
	private Vector3 visibleItemLeftPos;
	private Vector3 visibleItemCenterPos;
	private Vector3 visibleItemRightPos;
	private Vector3 visibleItemLeftArrayIndex;
	private Vector3 visibleItemCenterArrayIndex;
	private Vector3 visibleItemRightArrayIndex;
	/// <summary>
	/// Indexed by slot: 0 to 2 hold item1 to item3, 3 to 11 hold gun1 to gun9, and 12 holds item4.
	/// itemsItemArray and itemsUnlocked use the same slot indices.
	/// </summary>
	private GameObject[] itemsArray;
	private Item[] itemsItemArray;
	/// <summary>
	/// 1 means the slot can be selected and 0 means navigation skips it; the values are read from
	/// and written to the itemsUk keys.
	/// </summary>
	private int[] itemsUnlocked;
	private int itemsArrayLength;
	private int itemsArrayIndex;
	private player mPlayer;
	private AudioSource audioSource;
	public AudioClip menuHover;
	public AudioClip menuAccept;
	public PlayerInventoryItems()
	{
		itemsArrayLength = 1;
		// Starting value only; Awake replaces it through LoadItemStates or
		// SetItemsToDefaultSettings.
		itemsArrayIndex = 1;
	}
	public virtual void Awake()
	{
		audioSource = audio;
		audioSource.clip = menuAccept;
		// The slot arrays must be filled before InventoryLoad runs, because loading reads and
		// moves these objects.
		itemsArray = new GameObject[13];
		itemsItemArray = new Item[13];
		itemsUnlocked = new int[13];
		itemsArray[0] = item1;
		itemsArray[1] = item2;
		itemsArray[2] = item3;
		itemsArray[3] = gun1;
		itemsArray[4] = gun2;
		itemsArray[5] = gun3;
		itemsArray[6] = gun4;
		itemsArray[7] = gun5;
		itemsArray[8] = gun6;
		itemsArray[9] = gun7;
		itemsArray[10] = gun8;
		itemsArray[11] = gun9;
		itemsArray[12] = item4;
		itemsItemArray[0] = item1Item;
		itemsItemArray[1] = item2Item;
		itemsItemArray[2] = item3Item;
		itemsItemArray[3] = gun1Item;
		itemsItemArray[4] = gun2Item;
		itemsItemArray[5] = gun3Item;
		itemsItemArray[6] = gun4Item;
		itemsItemArray[7] = gun5Item;
		itemsItemArray[8] = gun6Item;
		itemsItemArray[9] = gun7Item;
		itemsItemArray[10] = gun8Item;
		itemsItemArray[11] = gun9Item;
		itemsItemArray[12] = item4Item;
		InventoryLoad();
		DisplayIventoryInfo();
		UpdateDisplayItem();
		// Runs after loading, so cheat values replace the loaded ones in memory; nothing here
		// saves them.
		CheckForCheats();
	}
	public virtual void Update()
	{
		// Runs before the button checks, so a change made by a press this frame shows in the text
		// on the next frame.
		DisplayIventoryInfo();
		// Navigation runs before use or equip, so if both are pressed in one frame the action
		// applies to the newly selected slot.
		if (bBack.GetIsPressed())
		{
			audioSource.clip = menuHover;
			audioSource.Play();
			// The pressed flag is cleared before acting, so a single press is handled only once.
			bBack.SetIsPressed(false);
			BackItem();
		}
		else if (bNext.GetIsPressed())
		{
			audioSource.clip = menuHover;
			audioSource.Play();
			bNext.SetIsPressed(false);
			NextItem();
		}
		if (bUse.GetIsPressed())
		{
			audioSource.clip = menuAccept;
			audioSource.Play();
			bUse.SetIsPressed(false);
			UseItem();
		}
		else if (bEquip.GetIsPressed())
		{
			audioSource.clip = menuAccept;
			audioSource.Play();
			bEquip.SetIsPressed(false);
			EquipItem();
		}
	}
	public virtual void EquipItem()
	{
		inventoryEquipUseErrorText.text = string.Empty;
		// Consumables are refused here. The player lookup and weapon sync below still run,
		// whatever the outcome.
		if (itemsItemArray[itemsArrayIndex].category == 1)
		{
			inventoryEquipUseErrorText.text = "items can only be used.";
		}
		else
		{
			mWeaponManager.ChangeWeapon(itemsItemArray[itemsArrayIndex].itemID);
			inventoryEquipUseErrorText.text = string.Empty + itemsItemArray[itemsArrayIndex].named + " equiped.";
		}
		// Looks the player up by object name on each call, so a GameObject named "player" with a
		// player component must exist.
		mPlayer = (player)GameObject.Find("player").GetComponent(typeof(player));
		mPlayer.SetPlayerMWeapon(mWeaponManager.CheckMountedWeapon());
		mPlayer.CheckForChainsawToSFX();
		UpdateDisplayItem();
	}
	public virtual void UseItem()
	{
		inventoryEquipUseErrorText.text = string.Empty;
		if (itemsItemArray[itemsArrayIndex].category != 1)
		{
			inventoryEquipUseErrorText.text = "weapons can only be equiped.";
		}
		else if (itemsItemArray[itemsArrayIndex].quantity > 0)
		{
			checked
			{
				itemsItemArray[itemsArrayIndex].quantity--;
			}
			mPlayer = (player)GameObject.Find("player").GetComponent(typeof(player));
			// Item ID 13 enables bullet time instead of healing.
			if (itemsItemArray[itemsArrayIndex].itemID != 13)
			{
				// Player index 3 heals for double the points. For example, itemPoints 25 heals 50.
				if (mPlayer.GetPlayerIndex() == 3)
				{
					checked
					{
						mPlayer.HealPlayerEnergy(itemsItemArray[itemsArrayIndex].itemPoints * 2);
					}
				}
				else
				{
					mPlayer.HealPlayerEnergy(itemsItemArray[itemsArrayIndex].itemPoints);
				}
				// Caps energy at the top value. For example, energy 90 plus 25 with a top of 100
				// ends at 100.
				if (mPlayer.GetPlayerEnergy() > mPlayer.GetPlayerTopEnergy())
				{
					mPlayer.SetPlayerEnergy(mPlayer.GetPlayerTopEnergy());
				}
			}
			else
			{
				myBulletTimeManager.allow = true;
			}
			mPCharacterTexts.UpdateTexts();
			// When the quantity has just reached 0, this locks the slot, but the slot stays
			// selected until the next navigation.
			UpdateDisplayItem();
			inventoryEquipUseErrorText.text = string.Empty + itemsItemArray[itemsArrayIndex].named + " used.";
			mPlayer.UpdatePlayerUIEnergyText();
		}
		else
		{
			inventoryEquipUseErrorText.text = "no more " + itemsItemArray[itemsArrayIndex].named + " left.";
		}
		UpdateDisplayItem();
	}
	public virtual void BackItem()
	{
		// Locks an emptied consumable first, so the step below skips it.
		UpdateDisplayItem();
		for (int i = 0; i < itemsArray.Length; i = checked(i + 1))
		{
			Vector3 localPosition = itemsArray[i].transform.localPosition;
			localPosition.y = 1001;
			itemsArray[i].transform.localPosition = localPosition;
		}
		BackInArrayOrdering();
		// Needs at least one unlocked slot; otherwise this loop does not end. The ordering is one
		// cycle through all 13 slots, so any unlocked slot is reached.
		while (itemsUnlocked[itemsArrayIndex] == 0)
		{
			BackInArrayOrdering();
		}
		Vector3 selectedPosition = itemsArray[itemsArrayIndex].transform.localPosition;
		selectedPosition.y = -70;
		itemsArray[itemsArrayIndex].transform.localPosition = selectedPosition;
		inventoryEquipUseErrorText.text = string.Empty;
	}
	public virtual void NextItem()
	{
		UpdateDisplayItem();
		for (int i = 0; i < itemsArray.Length; i = checked(i + 1))
		{
			Vector3 localPosition = itemsArray[i].transform.localPosition;
			localPosition.y = 1001;
			itemsArray[i].transform.localPosition = localPosition;
		}
		NextInArrayOrdering();
		while (itemsUnlocked[itemsArrayIndex] == 0)
		{
			NextInArrayOrdering();
		}
		Vector3 selectedPosition = itemsArray[itemsArrayIndex].transform.localPosition;
		selectedPosition.y = -70;
		itemsArray[itemsArrayIndex].transform.localPosition = selectedPosition;
		inventoryEquipUseErrorText.text = string.Empty;
	}
	/// <summary>
	/// This is the exact inverse of NextInArrayOrdering: 0 goes to 12, 12 goes to 6, 6 to 4, and so
	/// on. The else branch covers 12 and any out-of-range index.
	/// </summary>
	public virtual void BackInArrayOrdering()
	{
		if (itemsArrayIndex == 0)
		{
			itemsArrayIndex = 12;
		}
		else if (itemsArrayIndex == 1)
		{
			itemsArrayIndex = 0;
		}
		else if (itemsArrayIndex == 2)
		{
			itemsArrayIndex = 1;
		}
		else if (itemsArrayIndex == 3)
		{
			itemsArrayIndex = 2;
		}
		else if (itemsArrayIndex == 4)
		{
			itemsArrayIndex = 9;
		}
		else if (itemsArrayIndex == 5)
		{
			itemsArrayIndex = 3;
		}
		else if (itemsArrayIndex == 6)
		{
			itemsArrayIndex = 4;
		}
		else if (itemsArrayIndex == 7)
		{
			itemsArrayIndex = 11;
		}
		else if (itemsArrayIndex == 8)
		{
			itemsArrayIndex = 10;
		}
		else if (itemsArrayIndex == 9)
		{
			itemsArrayIndex = 8;
		}
		else if (itemsArrayIndex == 10)
		{
			itemsArrayIndex = 7;
		}
		else if (itemsArrayIndex == 11)
		{
			itemsArrayIndex = 5;
		}
		else
		{
			itemsArrayIndex = 6;
		}
	}
	/// <summary>
	/// Steps through slots in display order 0, 1, 2, 3, 5, 11, 7, 10, 8, 9, 4, 6, 12, then back to
	/// 0. This is one cycle that covers every slot.
	/// </summary>
	public virtual void NextInArrayOrdering()
	{
		if (itemsArrayIndex == 0)
		{
			itemsArrayIndex = 1;
		}
		else if (itemsArrayIndex == 1)
		{
			itemsArrayIndex = 2;
		}
		else if (itemsArrayIndex == 2)
		{
			itemsArrayIndex = 3;
		}
		else if (itemsArrayIndex == 3)
		{
			itemsArrayIndex = 5;
		}
		else if (itemsArrayIndex == 4)
		{
			itemsArrayIndex = 6;
		}
		else if (itemsArrayIndex == 5)
		{
			itemsArrayIndex = 11;
		}
		else if (itemsArrayIndex == 6)
		{
			itemsArrayIndex = 12;
		}
		else if (itemsArrayIndex == 7)
		{
			itemsArrayIndex = 10;
		}
		else if (itemsArrayIndex == 8)
		{
			itemsArrayIndex = 9;
		}
		else if (itemsArrayIndex == 9)
		{
			itemsArrayIndex = 4;
		}
		else if (itemsArrayIndex == 10)
		{
			itemsArrayIndex = 8;
		}
		else if (itemsArrayIndex == 11)
		{
			itemsArrayIndex = 7;
		}
		else
		{
			itemsArrayIndex = 0;
		}
	}
	/// <summary>
	/// Takes a slot index, not an item ID.
	/// </summary>
	public virtual int GetItemID(int indexTocheck)
	{
		return itemsItemArray[indexTocheck].itemID;
	}
	public virtual string GetItemName(int indexToCheck)
	{
		return itemsItemArray[indexToCheck].named;
	}
	public virtual void UpdateDisplayItem()
	{
		// Only consumables are locked when empty. Weapon slots are never locked here, whatever
		// their quantity.
		if (itemsItemArray[itemsArrayIndex].category == 1 && itemsItemArray[itemsArrayIndex].quantity < 1)
		{
			itemsUnlocked[itemsArrayIndex] = 0;
		}
	}
	/// <summary>
	/// Unlocks the slot and adds to its quantity. A checked addition that overflows int throws an
	/// OverflowException.
	/// </summary>
	public virtual void AddItemsToInventory(int iIdex, int qty)
	{
		itemsUnlocked[iIdex] = 1;
		checked
		{
			itemsItemArray[iIdex].quantity += qty;
		}
	}
	public virtual void DisplayIventoryInfo()
	{
		itemDescription.text = itemsItemArray[itemsArrayIndex].description;
		if (itemsItemArray[itemsArrayIndex].category == 1)
		{
			// Consumables show their own quantity. Weapons show the stock the weapon manager
			// reports for the item ID.
			itemStock.text = string.Empty + itemsItemArray[itemsArrayIndex].quantity;
		}
		else
		{
			itemStock.text = string.Empty + mWeaponManager.GetWeaponStock(itemsItemArray[itemsArrayIndex].itemID);
		}
	}
	public virtual void InventoryLoad()
	{
		// GetInt returns 0 for a missing key, so the normal load runs unless the flag was set to
		// 1. The flag is cleared below, so the reset happens once.
		if (PlayerPrefs.GetInt("itemsToDefaultValues") == 1)
		{
			SetItemsToDefaultSettings();
			SaveItemStates();
			print("NEW GAME???");
			PlayerPrefs.SetInt("itemsToDefaultValues", 0);
		}
		else
		{
			LoadItemStates();
			print("LOADING OK");
		}
	}
	public virtual void OnApplicationQuit()
	{
	}
	public virtual bool CheckIfItemIsUnlocked(int itemIndexID)
	{
		// Indices above 12 are clamped to the last slot. For example, 15 checks slot 12. Negative
		// values are not clamped.
		if (itemIndexID > 12)
		{
			itemIndexID = 12;
		}
		print("PLAYERINVENTORY ITEM ( itemInIndexID ) :" + itemIndexID);
		return itemsUnlocked[itemIndexID] > 0;
	}
	public virtual void LoadItemStates()
	{
		print("ITEM STATES FULLY LOADED");
		if (PlayerPrefs.HasKey("itemsArrayIndex"))
		{
			itemsArrayIndex = PlayerPrefs.GetInt("itemsArrayIndex");
		}
		else
		{
			// With no saved selection, slot 3 (gun1) is selected and stored.
			itemsArrayIndex = 3;
			PlayerPrefs.SetInt("itemsArrayIndex", itemsArrayIndex);
		}
		// Hides every slot, then shows the selected one at y -70.
		for (int i = 0; i < itemsArray.Length; i = checked(i + 1))
		{
			Vector3 localPosition = itemsArray[i].transform.localPosition;
			localPosition.y = 1001;
			itemsArray[i].transform.localPosition = localPosition;
		}
		Vector3 selectedPosition = itemsArray[itemsArrayIndex].transform.localPosition;
		selectedPosition.y = -70;
		itemsArray[itemsArrayIndex].transform.localPosition = selectedPosition;
		// The presence of both slot-0 keys is taken to mean slots 0 to 11 are all saved. If either
		// key is missing, every slot is reset to the starting kit, which also moves the selection
		// back to slot 3.
		if (PlayerPrefs.HasKey("itemsQt0") && PlayerPrefs.HasKey("itemsUk0"))
		{
			itemsItemArray[0].quantity = PlayerPrefs.GetInt("itemsQt0");
			itemsItemArray[1].quantity = PlayerPrefs.GetInt("itemsQt1");
			itemsItemArray[2].quantity = PlayerPrefs.GetInt("itemsQt2");
			itemsItemArray[3].quantity = PlayerPrefs.GetInt("itemsQt3");
			itemsItemArray[4].quantity = PlayerPrefs.GetInt("itemsQt4");
			itemsItemArray[5].quantity = PlayerPrefs.GetInt("itemsQt5");
			itemsItemArray[6].quantity = PlayerPrefs.GetInt("itemsQt6");
			itemsItemArray[7].quantity = PlayerPrefs.GetInt("itemsQt7");
			itemsItemArray[8].quantity = PlayerPrefs.GetInt("itemsQt8");
			itemsItemArray[9].quantity = PlayerPrefs.GetInt("itemsQt9");
			itemsItemArray[10].quantity = PlayerPrefs.GetInt("itemsQt10");
			itemsItemArray[11].quantity = PlayerPrefs.GetInt("itemsQt11");
			// Slot 12 has its own key check. When its keys are absent, it gets 2 units and is
			// unlocked, and these values are written back.
			if (PlayerPrefs.HasKey("itemsQt12"))
			{
				itemsItemArray[12].quantity = PlayerPrefs.GetInt("itemsQt12");
			}
			else
			{
				PlayerPrefs.SetInt("itemsQt12", 2);
				itemsItemArray[12].quantity = 2;
			}
			itemsUnlocked[0] = PlayerPrefs.GetInt("itemsUk0");
			itemsUnlocked[1] = PlayerPrefs.GetInt("itemsUk1");
			itemsUnlocked[2] = PlayerPrefs.GetInt("itemsUk2");
			itemsUnlocked[3] = PlayerPrefs.GetInt("itemsUk3");
			itemsUnlocked[4] = PlayerPrefs.GetInt("itemsUk4");
			itemsUnlocked[5] = PlayerPrefs.GetInt("itemsUk5");
			itemsUnlocked[6] = PlayerPrefs.GetInt("itemsUk6");
			itemsUnlocked[7] = PlayerPrefs.GetInt("itemsUk7");
			itemsUnlocked[8] = PlayerPrefs.GetInt("itemsUk8");
			itemsUnlocked[9] = PlayerPrefs.GetInt("itemsUk9");
			itemsUnlocked[10] = PlayerPrefs.GetInt("itemsUk10");
			itemsUnlocked[11] = PlayerPrefs.GetInt("itemsUk11");
			if (PlayerPrefs.HasKey("itemsUk12"))
			{
				itemsUnlocked[12] = PlayerPrefs.GetInt("itemsUk12");
			}
			else
			{
				PlayerPrefs.SetInt("itemsUk12", 1);
				itemsUnlocked[12] = 1;
			}
		}
		else
		{
			SetItemsToDefaultSettings();
			SaveItemStates();
		}
		print("ITEMS STATES :");
		for (int k = 0; k < 13; k = checked(k + 1))
		{
			print("Item Name: " + itemsItemArray[k].named);
			print("Item Unlocked: " + itemsUnlocked[k]);
			print("Item Quantity: " + itemsItemArray[k].quantity);
		}
	}
	public virtual void SaveItemStates()
	{
		print("END OF LEVEL TRIGGER SAVEEEDD");
		// Writes the same keys LoadItemStates reads, one quantity and one unlocked flag per slot,
		// plus the selected index.
		PlayerPrefs.SetInt("itemsArrayIndex", itemsArrayIndex);
		PlayerPrefs.SetInt("itemsQt0", itemsItemArray[0].quantity);
		PlayerPrefs.SetInt("itemsQt1", itemsItemArray[1].quantity);
		PlayerPrefs.SetInt("itemsQt2", itemsItemArray[2].quantity);
		PlayerPrefs.SetInt("itemsQt3", itemsItemArray[3].quantity);
		PlayerPrefs.SetInt("itemsQt4", itemsItemArray[4].quantity);
		PlayerPrefs.SetInt("itemsQt5", itemsItemArray[5].quantity);
		PlayerPrefs.SetInt("itemsQt6", itemsItemArray[6].quantity);
		PlayerPrefs.SetInt("itemsQt7", itemsItemArray[7].quantity);
		PlayerPrefs.SetInt("itemsQt8", itemsItemArray[8].quantity);
		PlayerPrefs.SetInt("itemsQt9", itemsItemArray[9].quantity);
		PlayerPrefs.SetInt("itemsQt10", itemsItemArray[10].quantity);
		PlayerPrefs.SetInt("itemsQt11", itemsItemArray[11].quantity);
		PlayerPrefs.SetInt("itemsQt12", itemsItemArray[12].quantity);
		PlayerPrefs.SetInt("itemsUk0", itemsUnlocked[0]);
		PlayerPrefs.SetInt("itemsUk1", itemsUnlocked[1]);
		PlayerPrefs.SetInt("itemsUk2", itemsUnlocked[2]);
		PlayerPrefs.SetInt("itemsUk3", itemsUnlocked[3]);
		PlayerPrefs.SetInt("itemsUk4", itemsUnlocked[4]);
		PlayerPrefs.SetInt("itemsUk5", itemsUnlocked[5]);
		PlayerPrefs.SetInt("itemsUk6", itemsUnlocked[6]);
		PlayerPrefs.SetInt("itemsUk7", itemsUnlocked[7]);
		PlayerPrefs.SetInt("itemsUk8", itemsUnlocked[8]);
		PlayerPrefs.SetInt("itemsUk9", itemsUnlocked[9]);
		PlayerPrefs.SetInt("itemsUk10", itemsUnlocked[10]);
		PlayerPrefs.SetInt("itemsUk11", itemsUnlocked[11]);
		PlayerPrefs.SetInt("itemsUk12", itemsUnlocked[12]);
	}
	public virtual void SetItemsToDefaultSettings()
	{
		// Hides every slot object and clears every slot before the starting kit is given.
		for (int i = 0; i < itemsArray.Length; i = checked(i + 1))
		{
			Vector3 localPosition = itemsArray[i].transform.localPosition;
			localPosition.y = 1001;
			itemsArray[i].transform.localPosition = localPosition;
			itemsUnlocked[i] = 0;
			itemsItemArray[i].quantity = 0;
		}
		// The starting kit is 2 each in slots 0 and 1, 1 in slot 3 (gun1) and 2 in slot 12. These
		// four slots are unlocked.
		itemsUnlocked[0] = 1;
		itemsItemArray[0].quantity = 2;
		itemsUnlocked[1] = 1;
		itemsItemArray[1].quantity = 2;
		itemsUnlocked[3] = 1;
		itemsItemArray[3].quantity = 1;
		itemsUnlocked[12] = 1;
		itemsItemArray[12].quantity = 2;
		Vector3 selectedPosition = itemsArray[3].transform.localPosition;
		selectedPosition.y = -70;
		itemsArray[3].transform.localPosition = selectedPosition;
		// Slot 3 is selected and shown, so navigation starts from an unlocked slot.
		itemsArrayIndex = 3;
	}
	public virtual void CheckForCheats()
	{
		if (PlayerPrefs.GetInt("iwhantweapons") == 1)
		{
			for (int i = 0; i < itemsArray.Length; i = checked(i + 1))
			{
				// Unlocks every gun slot, 3 to 11, with quantity 1. Consumable slots 0 to 2 and 12
				// are left alone.
				if (i > 2 && i != 12)
				{
					itemsUnlocked[i] = 1;
					itemsItemArray[i].quantity = 1;
				}
			}
		}
		if (PlayerPrefs.GetInt("iwhantitems") == 1)
		{
			// Unlocks the four consumable slots and gives them large quantities. Slot 2 is
			// unlocked here even though the starting kit leaves it locked.
			itemsUnlocked[0] = 1;
			itemsItemArray[0].quantity = 30000;
			itemsUnlocked[1] = 1;
			itemsItemArray[1].quantity = 20000;
			itemsUnlocked[2] = 1;
			itemsItemArray[2].quantity = 10000;
			itemsUnlocked[12] = 1;
			itemsItemArray[12].quantity = 10000;
		}
	}
}
