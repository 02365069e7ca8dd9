/*
 * Runs a shop screen that shows one of thirteen items and guns at a time, lets the player buy them
 * or their ammo, and stores the result in PlayerPrefs. Awake fills two parallel 13-slot arrays,
 * one of scene objects and one of Item data, then loads saved state and applies the cheat flag.
 * Each frame, Update refreshes the labels and sends button presses to BackItem, NextItem, BuyItem
 * or the delayed save-and-exit coroutine. These methods share itemsArrayIndex as the current
 * selection, along with playerMoney, itemsUnlocked and the ammo counts, which SaveItemAndExit
 * writes back before loading another scene.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerInventoryItemsShop : MonoBehaviour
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

	public ButtonShopBack bBack;

	public ButtonShopNext bNext;

	public ButtonShopBuy bBuy;

	public ButtonShopBuy bExit;

	public GUIText playerMoneyText;

	public GUIText itemDescription;

	public GUIText itemPrice;

	public GUIText inventoryEquipUseErrorText;

	private Vector3 visibleItemLeftPos;

	private Vector3 visibleItemCenterPos;

	private Vector3 visibleItemRightPos;

	private Vector3 visibleItemLeftArrayIndex;

	private Vector3 visibleItemCenterArrayIndex;

	private Vector3 visibleItemRightArrayIndex;

	/// <summary>
	/// Slots 0 to 2 hold item1 to item3, slots 3 to 11 hold gun1 to gun9, and slot 12 holds item4;
	/// itemsItemArray and itemsUnlocked use the same slot numbers.
	/// </summary>
	private GameObject[] itemsArray;

	private Item[] itemsItemArray;

	/// <summary>
	/// Per slot, 1 means unlocked and 0 means locked.
	/// </summary>
	private int[] itemsUnlocked;

	/// <summary>
	/// Nine ammo counters, one per gun, but their order differs from the gun slot order;
	/// AddAmmoToWeapons holds the mapping.
	/// </summary>
	private int[] playerWeaponsAmmoCount;

	private int itemsArrayLength;

	private int itemsArrayIndex;

	private bool acheatIsFound;

	private int playerMoney;

	private AudioSource audioSource;

	public AudioClip menuHover;

	public AudioClip menuAccept;

	public AudioClip menuBack;

	public PlayerInventoryItemsShop()
	{
		itemsArrayLength = 1;
		// Awake replaces this value through LoadItemSettings, which resets the selection to slot
		// 0.
		itemsArrayIndex = 1;
	}

	public virtual void Awake()
	{
		audioSource = audio;
		itemsArray = new GameObject[13];
		itemsItemArray = new Item[13];
		itemsUnlocked = new int[13];
		playerWeaponsAmmoCount = new int[9];
		itemsArray[0] = item1;
		itemsArray[1] = item2;
		itemsArray[2] = item3;
		itemsArray[12] = item4;
		itemsArray[3] = gun1;
		itemsArray[4] = gun2;
		itemsArray[5] = gun3;
		itemsArray[6] = gun4;
		itemsArray[7] = gun5;
		itemsArray[8] = gun6;
		itemsArray[9] = gun7;
		itemsArray[10] = gun8;
		itemsArray[11] = gun9;
		itemsItemArray[0] = item1Item;
		itemsItemArray[1] = item2Item;
		itemsItemArray[2] = item3Item;
		itemsItemArray[12] = item4Item;
		itemsItemArray[3] = gun1Item;
		itemsItemArray[4] = gun2Item;
		itemsItemArray[5] = gun3Item;
		itemsItemArray[6] = gun4Item;
		itemsItemArray[7] = gun5Item;
		itemsItemArray[8] = gun6Item;
		itemsItemArray[9] = gun7Item;
		itemsItemArray[10] = gun8Item;
		itemsItemArray[11] = gun9Item;
		// Item data must be in place before loading, because LoadPlayerItemStates writes
		// quantities into these Item objects.
		LoadItemSettings();
		DisplayIventoryInfo();
		// Runs after LoadItemSettings, so when the cheat flag is set it overrides any money loaded
		// from the save.
		CheckForCheats();
	}

	public virtual void Update()
	{
		// Runs every frame, so the labels always show the current selection and balance, including
		// on frames with no button press.
		DisplayIventoryInfo();
		// Back and Next are exclusive within one frame, while Buy and Exit are each checked on
		// their own. Each handler clears its button's pressed state so one press acts only once.
		if (bBack.GetIsPressed())
		{
			audioSource.clip = menuHover;
			audioSource.Play();
			bBack.SetIsPressed(false);
			BackItem();
		}
		else
		{
			if (bNext.GetIsPressed())
			{
				audioSource.clip = menuHover;
				audioSource.Play();
				bNext.SetIsPressed(false);
				NextItem();
			}
		}
		if (bBuy.GetIsPressed())
		{
			audioSource.clip = menuAccept;
			audioSource.Play();
			bBuy.SetIsPressed(false);
			BuyItem();
		}
		if (bExit.GetIsPressed())
		{
			audioSource.clip = menuBack;
			audioSource.Play();
			bExit.SetIsPressed(false);
			// The two-second delay gives the back sound time to play before the save and scene
			// change.
			StartCoroutine(SaveItemAndExit(2f));
		}
	}

	public virtual void BackItem()
	{
		// Hides every entry by moving it to y = 1001. Only the newly selected entry is then placed
		// at y = -70.
		int i = 0;
		while (i < itemsArray.Length)
		{
			Vector3 localPosition = itemsArray[i].transform.localPosition;
			localPosition.y = 1001;
			itemsArray[i].transform.localPosition = localPosition;
			i++;
		}
		BackInArrayOrdering();
		Vector3 selectedPosition = itemsArray[itemsArrayIndex].transform.localPosition;
		selectedPosition.y = -70;
		itemsArray[itemsArrayIndex].transform.localPosition = selectedPosition;
		// Clears any earlier purchase message so it does not stay under a different item.
		inventoryEquipUseErrorText.text = string.Empty;
	}

	public virtual void NextItem()
	{
		// Same hide-then-show steps as BackItem, with the step taken in the opposite direction.
		int i = 0;
		while (i < itemsArray.Length)
		{
			Vector3 localPosition = itemsArray[i].transform.localPosition;
			localPosition.y = 1001;
			itemsArray[i].transform.localPosition = localPosition;
			i++;
		}
		NextInArrayOrdering();
		Vector3 selectedPosition = itemsArray[itemsArrayIndex].transform.localPosition;
		selectedPosition.y = -70;
		itemsArray[itemsArrayIndex].transform.localPosition = selectedPosition;
		inventoryEquipUseErrorText.text = string.Empty;
	}

	/// <summary>
	/// Has three cases. Category 1 entries can be bought again and again at full price, and each
	/// buy adds one to quantity. Other entries cost full price once to unlock. After that, each buy
	/// costs a tenth of the price and adds ammo.
	/// </summary>
	public virtual void BuyItem()
	{
		inventoryEquipUseErrorText.text = string.Empty;
		if (itemsItemArray[itemsArrayIndex].category == 1)
		{
			if (!(itemsItemArray[itemsArrayIndex].price > (float)playerMoney))
			{
				itemsUnlocked[itemsArrayIndex] = 1;
				itemsItemArray[itemsArrayIndex].quantity++;
				// The checked cast throws OverflowException if the result is outside the int
				// range.
				playerMoney = checked((int)(playerMoney - itemsItemArray[itemsArrayIndex].price));
				inventoryEquipUseErrorText.text = string.Empty + itemsItemArray[itemsArrayIndex].named + " bought.";
			}
			else
			{
				inventoryEquipUseErrorText.text = "no enough money to buy the " + itemsItemArray[itemsArrayIndex].named;
			}
		}
		else
		{
			if (itemsUnlocked[itemsArrayIndex] == 1)
			{
				// Ammo costs 10% of the listed price. With price 125 and 1000 money, 1000 - 12.5 =
				// 987.5, and the int cast truncates this to 987.
				if (!(itemsItemArray[itemsArrayIndex].price * 0.1f > (float)playerMoney))
				{
					playerMoney = checked((int)(playerMoney - itemsItemArray[itemsArrayIndex].price * 0.1f));
					AddAmmoToWeapons();
					inventoryEquipUseErrorText.text = "ammo for " + itemsItemArray[itemsArrayIndex].named + " bought.";
				}
				else
				{
					inventoryEquipUseErrorText.text = "no enough money to buy " + itemsItemArray[itemsArrayIndex].named + " ammo.";
				}
			}
			else
			{
				if (!(itemsItemArray[itemsArrayIndex].price > (float)playerMoney))
				{
					itemsUnlocked[itemsArrayIndex] = 1;
					playerMoney = checked((int)(playerMoney - itemsItemArray[itemsArrayIndex].price));
					inventoryEquipUseErrorText.text = string.Empty + itemsItemArray[itemsArrayIndex].named + " bought.";
				}
				else
				{
					inventoryEquipUseErrorText.text = "no enough money to buy the " + itemsItemArray[itemsArrayIndex].named;
				}
			}
		}
	}

	/// <summary>
	/// Steps backward through the fixed display order, so it must remain the exact inverse of
	/// NextInArrayOrdering. From 0 the order runs to 12, 6, 4, 9, 8, 10, 7, 11, 5, 3, 2, 1 and back
	/// to 0.
	/// </summary>
	public virtual void BackInArrayOrdering()
	{
		if (itemsArrayIndex == 0)
		{
			itemsArrayIndex = 12;
		}
		else
		{
			if (itemsArrayIndex == 1)
			{
				itemsArrayIndex = 0;
			}
			else
			{
				if (itemsArrayIndex == 2)
				{
					itemsArrayIndex = 1;
				}
				else
				{
					if (itemsArrayIndex == 3)
					{
						itemsArrayIndex = 2;
					}
					else
					{
						if (itemsArrayIndex == 4)
						{
							itemsArrayIndex = 9;
						}
						else
						{
							if (itemsArrayIndex == 5)
							{
								itemsArrayIndex = 3;
							}
							else
							{
								if (itemsArrayIndex == 6)
								{
									itemsArrayIndex = 4;
								}
								else
								{
									if (itemsArrayIndex == 7)
									{
										itemsArrayIndex = 11;
									}
									else
									{
										if (itemsArrayIndex == 8)
										{
											itemsArrayIndex = 10;
										}
										else
										{
											if (itemsArrayIndex == 9)
											{
												itemsArrayIndex = 8;
											}
											else
											{
												if (itemsArrayIndex == 10)
												{
													itemsArrayIndex = 7;
												}
												else
												{
													if (itemsArrayIndex == 11)
													{
														itemsArrayIndex = 5;
													}
													else
													{
														// This branch covers slot 12, which leads to 6, and
														// also any value outside 0 to 11.
														itemsArrayIndex = 6;
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Steps forward through the display order 0, 1, 2, 3, 5, 11, 7, 10, 8, 9, 4, 6, 12 and wraps
	/// back to 0. All thirteen slots are visited once per loop.
	/// </summary>
	public virtual void NextInArrayOrdering()
	{
		if (itemsArrayIndex == 0)
		{
			itemsArrayIndex = 1;
		}
		else
		{
			if (itemsArrayIndex == 1)
			{
				itemsArrayIndex = 2;
			}
			else
			{
				if (itemsArrayIndex == 2)
				{
					itemsArrayIndex = 3;
				}
				else
				{
					if (itemsArrayIndex == 3)
					{
						itemsArrayIndex = 5;
					}
					else
					{
						if (itemsArrayIndex == 4)
						{
							itemsArrayIndex = 6;
						}
						else
						{
							if (itemsArrayIndex == 5)
							{
								itemsArrayIndex = 11;
							}
							else
							{
								if (itemsArrayIndex == 6)
								{
									itemsArrayIndex = 12;
								}
								else
								{
									if (itemsArrayIndex == 7)
									{
										itemsArrayIndex = 10;
									}
									else
									{
										if (itemsArrayIndex == 8)
										{
											itemsArrayIndex = 9;
										}
										else
										{
											if (itemsArrayIndex == 9)
											{
												itemsArrayIndex = 4;
											}
											else
											{
												if (itemsArrayIndex == 10)
												{
													itemsArrayIndex = 8;
												}
												else
												{
													if (itemsArrayIndex == 11)
													{
														itemsArrayIndex = 7;
													}
													else
													{
														// This branch covers slot 12, which wraps to 0, and
														// also any other value outside 0 to 11.
														itemsArrayIndex = 0;
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Locks a category 1 entry again once its quantity falls below 1.
	/// </summary>
	public virtual void UpdateDisplayItem()
	{
		if (itemsItemArray[itemsArrayIndex].category == 1 && itemsItemArray[itemsArrayIndex].quantity < 1)
		{
			itemsUnlocked[itemsArrayIndex] = 0;
		}
	}

	public virtual void DisplayIventoryInfo()
	{
		itemDescription.text = itemsItemArray[itemsArrayIndex].description;
		// Slots 3 to 11 are guns and show both prices. With price 200 the label reads "Ammo $20 /
		// $200". Slots 0 to 2 and 12 show only the single price.
		if (itemsArrayIndex > 2 && itemsArrayIndex != 12)
		{
			itemPrice.text = "Ammo $" + itemsItemArray[itemsArrayIndex].price * 0.1f + " / $" + itemsItemArray[itemsArrayIndex].price;
		}
		else
		{
			itemPrice.text = "$" + itemsItemArray[itemsArrayIndex].price + string.Empty;
		}
		playerMoneyText.text = "$" + playerMoney;
	}

	/// <summary>
	/// Loads item states first, then money and ammo. It finishes by showing only slot 0 and
	/// selecting it.
	/// </summary>
	public virtual void LoadItemSettings()
	{
		LoadPlayerItemStates();
		// The saved money key decides whether the ammo counters are read. Without it, a new game
		// starts with zero money and zero ammo.
		if (PlayerPrefs.HasKey("playerMoney"))
		{
			// In Awake the cheat flag is still false at this point; CheckForCheats sets it
			// afterward.
			if (!acheatIsFound)
			{
				playerMoney = PlayerPrefs.GetInt("playerMoney");
			}
			else
			{
				playerMoney = 30000000;
			}
			playerWeaponsAmmoCount[0] = PlayerPrefs.GetInt("playerWeaponsAmmoCount0");
			playerWeaponsAmmoCount[1] = PlayerPrefs.GetInt("playerWeaponsAmmoCount1");
			playerWeaponsAmmoCount[2] = PlayerPrefs.GetInt("playerWeaponsAmmoCount2");
			playerWeaponsAmmoCount[3] = PlayerPrefs.GetInt("playerWeaponsAmmoCount3");
			playerWeaponsAmmoCount[4] = PlayerPrefs.GetInt("playerWeaponsAmmoCount4");
			playerWeaponsAmmoCount[5] = PlayerPrefs.GetInt("playerWeaponsAmmoCount5");
			playerWeaponsAmmoCount[6] = PlayerPrefs.GetInt("playerWeaponsAmmoCount6");
			playerWeaponsAmmoCount[7] = PlayerPrefs.GetInt("playerWeaponsAmmoCount7");
			playerWeaponsAmmoCount[8] = PlayerPrefs.GetInt("playerWeaponsAmmoCount8");
		}
		else
		{
			playerMoney = 0;
			int ammoIndex = 0;
			while (ammoIndex < 9)
			{
				playerWeaponsAmmoCount[ammoIndex] = 0;
				ammoIndex++;
			}
		}
		int i = 0;
		while (i < itemsArray.Length)
		{
			Vector3 localPosition = itemsArray[i].transform.localPosition;
			localPosition.y = 1001;
			itemsArray[i].transform.localPosition = localPosition;
			i++;
		}
		Vector3 selectedPosition = itemsArray[0].transform.localPosition;
		selectedPosition.y = -70;
		itemsArray[0].transform.localPosition = selectedPosition;
		itemsArrayIndex = 0;
	}

	/// <summary>
	/// Loads the save only when both itemsQt0 and itemsUk0 exist; otherwise it applies the
	/// defaults. The slot 12 keys may be missing from a save that has the others. In that case they
	/// are filled with quantity 2 and unlocked, and those values are also written to PlayerPrefs.
	/// </summary>
	public virtual void LoadPlayerItemStates()
	{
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
		}
	}

	/// <summary>
	/// Locks every slot and clears every quantity, then unlocks slots 0, 1 and 3 with one each and
	/// slot 12 with two. The loop limit is itemsArray.Length, which matches the other 13-slot
	/// arrays.
	/// </summary>
	public virtual void SetItemsToDefaultSettings()
	{
		for (int i = 0; i < itemsArray.Length; i = checked(i + 1))
		{
			itemsUnlocked[i] = 0;
			itemsItemArray[i].quantity = 0;
		}
		itemsUnlocked[0] = 1;
		itemsItemArray[0].quantity = 1;
		itemsUnlocked[1] = 1;
		itemsItemArray[1].quantity = 1;
		itemsUnlocked[3] = 1;
		itemsItemArray[3].quantity = 1;
		itemsUnlocked[12] = 1;
		itemsItemArray[12].quantity = 2;
	}

	/// <summary>
	/// Saving waits for secs seconds (2 when called from Update). Money is saved only when the
	/// cheat flag is false, so the cheat balance is never stored.
	/// </summary>
	public virtual System.Collections.IEnumerator SaveItemAndExit(float secs)
	{
		yield return new WaitForSeconds(secs);
		if (!acheatIsFound)
		{
			PlayerPrefs.SetInt("playerMoney", playerMoney);
		}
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
		// If itemsUk12 has never been written, slot 12 is stored as unlocked whatever its current
		// value is.
		if (PlayerPrefs.HasKey("itemsUk12"))
		{
			PlayerPrefs.SetInt("itemsUk12", itemsUnlocked[12]);
		}
		else
		{
			PlayerPrefs.SetInt("itemsUk12", 1);
			itemsUnlocked[12] = 1;
		}
		PlayerPrefs.SetInt("playerWeaponsAmmoCount0", playerWeaponsAmmoCount[0]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount1", playerWeaponsAmmoCount[1]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount2", playerWeaponsAmmoCount[2]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount3", playerWeaponsAmmoCount[3]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount4", playerWeaponsAmmoCount[4]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount5", playerWeaponsAmmoCount[5]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount6", playerWeaponsAmmoCount[6]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount7", playerWeaponsAmmoCount[7]);
		PlayerPrefs.SetInt("playerWeaponsAmmoCount8", playerWeaponsAmmoCount[8]);
		yield return new WaitForSeconds(0f);
		Application.LoadLevel(8);
	}

	/// <summary>
	/// Maps the selected gun slot to its ammo counter and amount. For example, slot 4 adds 600 to
	/// counter 8, and slot 7 adds 32 to counter 3. The final branch adds 300 to counter 7 for slot
	/// 11 and for any other value.
	/// </summary>
	public virtual void AddAmmoToWeapons()
	{
		if (itemsArrayIndex == 3)
		{
			playerWeaponsAmmoCount[0] = checked(playerWeaponsAmmoCount[0] + 100);
		}
		else
		{
			if (itemsArrayIndex == 4)
			{
				// The checked addition throws OverflowException rather than wrapping past
				// int.MaxValue.
				playerWeaponsAmmoCount[8] = checked(playerWeaponsAmmoCount[8] + 600);
			}
			else
			{
				if (itemsArrayIndex == 5)
				{
					playerWeaponsAmmoCount[1] = checked(playerWeaponsAmmoCount[1] + 100);
				}
				else
				{
					if (itemsArrayIndex == 6)
					{
						playerWeaponsAmmoCount[2] = checked(playerWeaponsAmmoCount[2] + 600);
					}
					else
					{
						if (itemsArrayIndex == 7)
						{
							playerWeaponsAmmoCount[3] = checked(playerWeaponsAmmoCount[3] + 32);
						}
						else
						{
							if (itemsArrayIndex == 8)
							{
								playerWeaponsAmmoCount[4] = checked(playerWeaponsAmmoCount[4] + 150);
							}
							else
							{
								if (itemsArrayIndex == 9)
								{
									playerWeaponsAmmoCount[5] = checked(playerWeaponsAmmoCount[5] + 600);
								}
								else
								{
									if (itemsArrayIndex == 10)
									{
										playerWeaponsAmmoCount[6] = checked(playerWeaponsAmmoCount[6] + 64);
									}
									else
									{
										playerWeaponsAmmoCount[7] = checked(playerWeaponsAmmoCount[7] + 300);
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// A PlayerPrefs flag of 1 sets acheatIsFound, which gives a fixed balance and stops
	/// SaveItemAndExit from storing money.
	/// </summary>
	public virtual void CheckForCheats()
	{
		if (PlayerPrefs.GetInt("iwhantmoney") == 1)
		{
			acheatIsFound = true;
			playerMoney = 30000000;
		}
	}

	public virtual void Main()
	{
	}
}
