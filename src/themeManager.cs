/*
 * Picks and swaps the background music. Awake derives day or night from the saved level index and
 * starts the ambient track unless music is muted. The first entry of "player" into the trigger
 * starts either a boss fight or a timed horde fight, each with its own track. The "muteMusic"
 * PlayerPrefs value is the shared mute flag, where 0 means playing. ambient holds the single live
 * music object, which is destroyed before it is replaced, and lastAmbientName records which track
 * to restore on unmute.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class themeManager : MonoBehaviour
{
	private bool isDay = true;
	private bool MuteMusic;
	private int levelIndex = 1;
	private float levelIndexF = 1;
	private int levelIndexI = 1;
	private GameObject ambient;
	private GameObject bossHordeFightTrigger;
	public zombieManager myZombieManager;
	
	public Transform finalBossTrans1;
	public Transform finalBossTrans2;
	public Transform finalBossTrans3;
	private bool alreadyEntered;

	private int randomVal;
	// A level started muted plays its ambient track on unmute.
	private string lastAmbientName = "Bgm ambient";

	public themeManager() {
		isDay = true;
		levelIndex = 1;
		levelIndexF = 1;
		levelIndexI = 1;
	}
	
	public virtual void Awake () {

		// With no saved index, the constructor defaults stay in place: level 1, daytime.
		if(PlayerPrefs.HasKey("Level Index")){
			levelIndex = PlayerPrefs.GetInt("Level Index");
			levelIndexF = levelIndex * 0.5f;
			levelIndexI = (int)(levelIndex * 0.5f);
			
			if(levelIndexF <= levelIndexI){
				isDay = true;
	
			}else{
				isDay = false;
	
			}
		}

		// GetInt returns 0 for a missing key, so a fresh install counts as unmuted.
		if(PlayerPrefs.GetInt("muteMusic")== 0){	//not muted
			StartAmbient ();
		}
		if(gameObject.tag == "triggers"){
			print ("THISS IS A FUCKING TRIGGER!!!!!");
		}
	}
		
	public virtual void Update () {	
							
		if(Input.GetButtonUp("Mute")){
			muteMusicOnOff ();
		}		
	}

	public virtual void muteMusicOnOff () {
		Debug.Log("MusicMute1:" + PlayerPrefs.GetInt("muteMusic"));
		if(PlayerPrefs.GetInt("muteMusic")== 0){	//not muted
			// Destroy takes effect only at the end of the frame, so zeroing the volume silences
			// the track at once.
			ambient.audio.volume = 0;
			Destroy(ambient);
			PlayerPrefs.SetInt("muteMusic", 1);
		}else{	//it is muted
			// Unmuting rebuilds whichever track was last chosen, even if it was picked while
			// muted.
			if(lastAmbientName == "Bgm ambient"){
				StartAmbient ();
			}else if(lastAmbientName == "Bgm bossFight"){
				ambient =(GameObject) Instantiate (Resources.Load ("prefabs/sounds/bgm/bossFight",typeof (GameObject)));
			}else if(lastAmbientName == "Bgm hordeFight"){
				ambient =(GameObject) Instantiate (Resources.Load ("prefabs/sounds/bgm/hordeFight",typeof (GameObject)));
			}else if(lastAmbientName == "Bgm gameOver"){
				ambient =(GameObject) Instantiate (Resources.Load ("prefabs/sounds/bgm/gameOver",typeof (GameObject)));
			}
			PlayerPrefs.SetInt("muteMusic", 0);	
			Debug.Log("MusicMute2:" + PlayerPrefs.GetInt("muteMusic"));
		}

	}
	
	public virtual void StartAmbient () {
		ambient = isDay ? ((GameObject)Instantiate (Resources.Load ("prefabs/sounds/bgm/ambient1",typeof (GameObject)))) : ((GameObject)Instantiate (Resources.Load ("prefabs/sounds/bgm/ambient2",typeof (GameObject))));		
		ambient.name = "Bgm ambient";
		lastAmbientName = "Bgm ambient";
	}
	
	public virtual IEnumerator playGameOver () {
		// The swap waits two seconds. The name is recorded even when muted, so a later unmute
		// plays game-over music.
		yield return new WaitForSeconds(2);
		if(PlayerPrefs.GetInt("muteMusic")== 0){
			Destroy(ambient);
			ambient =(GameObject) Instantiate (Resources.Load ("prefabs/sounds/bgm/gameOver",typeof (GameObject)));		
			ambient.name = "Bgm gameOver";
		}
		lastAmbientName = "Bgm gameOver";
	}
	
	public virtual IEnumerator OnTriggerEnter (Collider other) {
		// The flag makes the fight start only once per trigger object.
		if(!alreadyEntered){
			yield return new WaitForSeconds(0);
			if(other.gameObject.name == "player"){
				alreadyEntered = true;
								
				//BOSS FIGHT
				Random.seed = levelIndex;
				
				// With int arguments the upper bound is exclusive, so the result is 1 (boss) or 2
				// (horde).
				randomVal = (int)Mathf.Round(Random.Range(1,3));
				print("THEME MANAGER RANDOM VAL : "+ randomVal );

				if(randomVal != 2){
					
					if(PlayerPrefs.GetInt("muteMusic")== 0){	//not muted
						Destroy(ambient);
					}
					// Yielding a frame lets the deferred Destroy finish before the new track
					// appears. The mute flag is then read again.
					yield return new WaitForSeconds(0);
					if(PlayerPrefs.GetInt("muteMusic") == 0){
						ambient = (GameObject) Instantiate (Resources.Load ("prefabs/sounds/bgm/bossFight",typeof (GameObject)));
					}
					if(PlayerPrefs.GetInt("muteMusic") == 0){
						ambient.name = "Bgm bossFight";					
					}
					lastAmbientName = "Bgm bossFight";	
					
	       			myZombieManager.StartCoroutine_Auto (myZombieManager.InstantiateBoss());											
				}else{
					
					myZombieManager.SetHordeFight(true); //Start Horde fight
					if(PlayerPrefs.GetInt("muteMusic")== 0){	//not muted
						Destroy(ambient);
					}
					yield return new WaitForSeconds(0);
					if(PlayerPrefs.GetInt("muteMusic") == 0){
						ambient = (GameObject) Instantiate (Resources.Load ("prefabs/sounds/bgm/hordeFight",typeof (GameObject)));
					}
					if(PlayerPrefs.GetInt("muteMusic") == 0){
						ambient.name = "Bgm hordeFight";					
					}
					lastAmbientName = "Bgm hordeFight";
					
			        	// The horde lasts 60 plus 5 seconds per level, so level 3 gives 75
			        	// seconds.
			        	StartCoroutine_Auto (StopHordeFight(60 + levelIndex * 5));	
				}
			}
		}
	}
	
	/// <summary>
	/// Performs the same music swap as the boss branch, then starts two boss spawns.
	/// </summary>
	public virtual IEnumerator SpawnBoss () {
		if(PlayerPrefs.GetInt("muteMusic")== 0){
			Destroy(ambient);
		}
		yield return new WaitForSeconds(0);
		if(PlayerPrefs.GetInt("muteMusic") == 0){
			ambient = Instantiate (Resources.Load ("prefabs/sounds/bgm/bossFight",typeof (GameObject))) as GameObject;
		}
		if(PlayerPrefs.GetInt("muteMusic") == 0){
			ambient.name = "Bgm bossFight";					
		}	
		lastAmbientName = "Bgm bossFight";
		
	       	myZombieManager.StartCoroutine_Auto (myZombieManager.InstantiateBoss());
	       	myZombieManager.StartCoroutine_Auto (myZombieManager.InstantiateBoss());
	}
	
	/// <summary>
	/// After the given number of seconds, ends the horde and restores the day or night ambient
	/// track.
	/// </summary>
	public virtual IEnumerator StopHordeFight (float secs) {
        yield return new WaitForSeconds(secs);
       	myZombieManager.SetHordeFight(false);
		if(PlayerPrefs.GetInt("muteMusic")== 0){	//not muted
			Destroy(ambient);
		}
       	yield return new WaitForSeconds(0);
		if(PlayerPrefs.GetInt("muteMusic")== 0){	//not muted
			StartAmbient ();				
		}
		lastAmbientName = "Bgm ambient";
	}
	
	
	/// <summary>
	/// Clears the zombie manager's big-fight flag, then restores ambient music the same way
	/// StopHordeFight does.
	/// </summary>
	public virtual IEnumerator StopBossFight (float secs) {
        yield return new WaitForSeconds(secs);
       	myZombieManager.zombieBigFight = false;
        
		if(PlayerPrefs.GetInt("muteMusic")== 0){//not muted
			
			Destroy(ambient);
		}
       	yield return new WaitForSeconds(0);
		if(PlayerPrefs.GetInt("muteMusic")== 0){//not muted
			
			StartAmbient ();
		}
		lastAmbientName = "Bgm ambient";
	}
   
	public virtual void Main () {}
}
