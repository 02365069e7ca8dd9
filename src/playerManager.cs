/*
 * Keeps four player stats with built-in defaults and syncs them with PlayerPrefs. Main schedules
 * LoadPlayerPrefs by name through Invoke with no delay. Start yields once before it looks up the
 * "player" object's player component, so that lookup runs after the first frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class playerManager : MonoBehaviour
{
	private player mPlayer;
	private int mPlayerIndex = 1;
	private float playerSpeed = 0.2f;
	private int playerEnergy = 100;
	private int playerFiringDamage = 3;
	private float playerReloadSpeed = 1f;
	
    // Use this for initialization
    public IEnumerator Start () {
		yield return new WaitForSeconds(0);
		mPlayer = GameObject.Find("player").GetComponent(typeof(player)) as player;
	}


    /// <summary>
    /// Each stat follows one rule: a stored key replaces the field default, otherwise the default
    /// is saved. With no saved keys, playerSpeed stays 0.2 and 0.2 is written, so every key exists
    /// afterwards.
    /// </summary>
    public virtual void LoadPlayerPrefs () {
		if( PlayerPrefs.HasKey("playerSpeed") ) {
			playerSpeed = PlayerPrefs.GetFloat("playerSpeed");
		}else{
			PlayerPrefs.SetFloat("playerSpeed",playerSpeed);  
		}

		if( PlayerPrefs.HasKey("playerEnergy") ) {
			playerEnergy = PlayerPrefs.GetInt("playerEnergy");
		}else{
			PlayerPrefs.SetInt("playerEnergy",playerEnergy);
		}                

		if( PlayerPrefs.HasKey("playerFiringDamage") ) {
			playerFiringDamage = PlayerPrefs.GetInt("playerFiringDamage");
		}else{
			PlayerPrefs.SetInt("playerFiringDamage",playerFiringDamage);
		}

		if( PlayerPrefs.HasKey("playerReloadSpeed") ) {
			playerReloadSpeed = PlayerPrefs.GetFloat("playerReloadSpeed");
		}else{
			PlayerPrefs.SetFloat("playerReloadSpeed",playerReloadSpeed);
		} 

    }

	public virtual void Main () {
		Invoke ("LoadPlayerPrefs",0);
	}
}
