/*
 * Pickup trigger that, when a Player-tagged collider enters, hands this object to the scene's
 * StreetItemManager, either as an item of category iCategory or, when isItem is false, as ammo.
 */
using UnityEngine;


public class StreetItem : MonoBehaviour {
	public bool isItem=true;
	public int iCategory;
    private StreetItemManager mStreetItemManager;

    void Start(){
        mStreetItemManager = GameObject.Find("zStreetItemManager").GetComponent(typeof(StreetItemManager)) as StreetItemManager;
	}
	
	void OnTriggerEnter(Collider other) {
        if(other.tag=="Player"){ 
	        if(isItem)
				mStreetItemManager.PlayerIsInItemTrigger(gameObject,iCategory);
			else
				mStreetItemManager.PlayerIsInAmmoTrigger(gameObject);
		}
	}
}
