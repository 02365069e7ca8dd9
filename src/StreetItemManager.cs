/*
 * Handles street pickups reported by StreetItem triggers. Each pickup plays the pickup sound,
 * destroys the pickup object, shows a "you got ..." notice and starts a timer that hides it again.
 * Ammo pickups draw a random weapon slot, and the ammo goes to that weapon if the inventory
 * reports it unlocked and to the mounted weapon if not. Item pickups add one unit to an inventory
 * slot chosen by category.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StreetItemManager : MonoBehaviour {
	public GUIText streetItemText;
	
	private int levelIndex=1;
	private AudioSource itemPickUpSource;
	private PlayerInventoryItems pInventoryItems;
	private weaponManager mWeaponManager;
	private string itemName=string.Empty;
	private int randomUnlockedWeapon=1;
	private int pickupCount=0;
	private Random random;
	
    void Awake() {
        pInventoryItems = GameObject.Find("playerInventoryItems").GetComponent(typeof(PlayerInventoryItems)) as PlayerInventoryItems;
        levelIndex=PlayerPrefs.GetInt("Level Index");
        // The seed is twice the saved level index, so level 3 gives seed 6; this seeds Unity's
        // shared generator for every later Random call.
        Random.seed=levelIndex*2;
        streetItemText.text=string.Empty;
        streetItemText.enabled=false;
        itemPickUpSource = audio;
    }
	
    void Start() {
        mWeaponManager = GameObject.Find("weaponManagerP").GetComponent(typeof(weaponManager)) as weaponManager;
    }
	
	public void PlayerIsInAmmoTrigger(GameObject item){
		streetItemText.enabled=true;
        itemPickUpSource.Play();
        Destroy(item);
        StartCoroutine(HideTextAtherFewSecs(6));
        // The int overload of Random.Range excludes the maximum, so this gives the weapon slots
        // 3 to 11; the rounding changes nothing.
        randomUnlockedWeapon=(int)Mathf.Round(Random.Range(3, 12));
        // For an unlocked slot, the ammo goes to the weapon whose ID the inventory stores for that
        // slot.
        if(pInventoryItems.CheckIfItemIsUnlocked(randomUnlockedWeapon)){
				mWeaponManager.AddAmmoToThisWeapon(pInventoryItems.GetItemID(randomUnlockedWeapon));
				streetItemText.text="you got "+pInventoryItems.GetItemName(randomUnlockedWeapon)+" ammo.";
				print ("item array index: "+ randomUnlockedWeapon+" weapon index: "+pInventoryItems.GetItemID(randomUnlockedWeapon));
		}else{
			mWeaponManager.AddAmmoToMountedWeapon();
			streetItemText.text="you got "+mWeaponManager.GetMountedWeaponName()+" ammo.";
		}
	}	
	
	public void PlayerIsInItemTrigger(GameObject item, int itemCat){
		// Categories 1 to 3 map to inventory slots 0 to 2. Any other value, including 0 or a
		// negative number, gives slot 12. Only category 1 also enables the inventory component.
		if(itemCat==1){
			itemName="bandage.";
			pInventoryItems.enabled=true;
			pInventoryItems.AddItemsToInventory(0,1);
		}else if(itemCat==2){
			itemName="energy drink.";
			pInventoryItems.AddItemsToInventory(1,1);
		}else if(itemCat==3){
			itemName="first aid kit.";
			pInventoryItems.AddItemsToInventory(2,1);
		}else{
			itemName="adrenaline drink.";
			pInventoryItems.AddItemsToInventory(12,1);
		}
        streetItemText.enabled=true;
        streetItemText.text="you got "+itemName;
        itemPickUpSource.Play();
        Destroy(item);
        StartCoroutine(HideTextAtherFewSecs(6));
	}
	
	/// <summary>
	/// Only the latest pickup's timer hides the notice, so it stays six seconds after each pickup.
	/// </summary>
	public IEnumerator HideTextAtherFewSecs(float waitTime) {
		// The counter goes up before the wait. If another pickup happens during the wait, it
		// raises the counter again, so this earlier timer finds a mismatch and leaves the notice
		// showing.
		int thisPickup=++pickupCount;
		yield return new WaitForSeconds(waitTime);
		if(thisPickup==pickupCount)
			streetItemText.enabled=false;
	}
}
