/*
 * Holds ammo defaults of 30 rounds per clip and 300 in total. Start looks up the "player" object.
 */
using UnityEngine;

[System.Serializable]
public class weapon : MonoBehaviour
{

	public int bulletsPerClip = 30;
	public int totalAmmo = 300;

	public weapon() {
		bulletsPerClip = 30;
		totalAmmo = 300;
	}
	
	public virtual void Start () {
		var theWeaponHolder = GameObject.Find("player");
	
		if(name == "9mmP"){
	
		}
		
		if(name == "desertEagleP"){
	
		}
	}
	
  	public virtual void Main () {
	}
}
