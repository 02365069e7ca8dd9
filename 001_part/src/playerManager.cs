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
		// Waiting zero seconds defers the lookup by one frame, so the object named "player" can
		// exist before Find runs.
		yield return new WaitForSeconds(0);
		mPlayer = GameObject.Find("player").GetComponent(typeof(player)) as player;
	}


    /// <summary>
    /// Each stat is read from PlayerPrefs when the key exists, otherwise the field default is
    /// written back as the stored value.
    /// </summary>
    public virtual void LoadPlayerPrefs () {
    	var setTrue = true;
		
		if( PlayerPrefs.HasKey("playerSpeed") == setTrue ) {
			// Speed is stored as an int, so 0.2 is saved as 0 and read back as 0.
			playerSpeed = PlayerPrefs.GetInt("playerSpeed");
		}else{
			PlayerPrefs.SetInt("playerSpeed",(int)playerSpeed);  
		}

		if( PlayerPrefs.HasKey("playerEnergy") == setTrue ) {
			playerEnergy = PlayerPrefs.GetInt("playerEnergy");
		}else{
			PlayerPrefs.SetInt("playerEnergy",playerEnergy);
		}                

		if( PlayerPrefs.HasKey("playerFiringDamage") == setTrue ) {
			playerFiringDamage = PlayerPrefs.GetInt("playerFiringDamage");
		}else{
			PlayerPrefs.SetInt("playerFiringDamage",playerFiringDamage);
		}

		if( PlayerPrefs.HasKey("playerReloadSpeed") == setTrue ) {
			// Reload speed goes through an int too, so a stored value keeps only whole numbers.
			playerReloadSpeed = PlayerPrefs.GetInt("playerReloadSpeed");
		}else{
			PlayerPrefs.SetInt("playerReloadSpeed",(int)playerReloadSpeed);
		} 

    }

	public virtual void Main () {
		Invoke ("LoadPlayerPrefs",0);
	}
}
