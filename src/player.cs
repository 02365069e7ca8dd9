/*
 * Drives the player character: it picks the surviving character model from a stored index, sets up
 * animation clips, and loads the player's stats from PlayerPrefs. Awake prepares the clips, then
 * Start resumes a frame later to place the audio helpers and load or reset the stats. Each Update
 * reads the movement values from myFPSWalkeriPhone to choose walk, run or idle clips. While the
 * aim button is held, Update also reloads or fires the mounted weapon (numbered 1–9) through
 * myWeaponM and myBulletManager. Short coroutines reopen gates such as playerAllowFire and
 * playerAllowWalkSound. playerState goes from 1 (alive) to 0 (dying, handled once) to -1, and
 * LateUpdate applies a brief neck wobble after each hit.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class player : MonoBehaviour
{
	//Players SFXs
	//========================
	public bool playerMakesNoice;
	/// <summary>
	/// One clip per mounted weapon number; Update assigns the matching clip to audioCached whenever
	/// that weapon fires.
	/// </summary>
	public AudioClip weaponSoundPistol;
	public AudioClip weaponSoundDesertEagle;
	public AudioClip weaponSoundUzi;
	public AudioClip weaponSoundHuntingRifle;
	public AudioClip weaponSoundShotGun;
	public AudioClip weaponSoundM16;
	public AudioClip weaponSoundMiniGun;
	public AudioClip weaponSoundFlameThrower;
	public AudioClip weaponSoundChainsawHold;
	public AudioClip weaponSoundChainsawShot;
	/// <summary>
	/// Played by SetPlayerReload, on audioCachedChainSaw for weapons 1, 2, 4 and 7 and on
	/// audioCached for the rest.
	/// </summary>
	public AudioClip weaponSoundReload;
	public AudioClip playerDieFemale1;
	public AudioClip playerDieMale1;
	public AudioClip playerDieMale2;
	/// <summary>
	/// Footstep source; WaitThenPlayWalkSounds replays it with a random pitch between 0.75 and
	/// 1.25.
	/// </summary>
	public AudioSource audioSourceFoots;
	public AudioClip femalePain1;
	public AudioClip femalePain2;
	public AudioClip femalePain3;
	public AudioClip malePain1;
	public AudioClip malePain2;
	public AudioClip malePain3;
	/// <summary>
	/// Start moves this transform to the player, lifts it to world y = 5 and parents it to the
	/// player.
	/// </summary>
	public Transform chainsawTrans;
	public Transform audioSourcePainTrans; // AUDIO SOURCE TO PUT INTO THE PELVIS TO MOVE WITH THE PLAYER
	/// <summary>
	/// Assigned only in Start, from the AudioSource on audioSourcePainTrans, so PlayPainSounds
	/// relies on Start having run.
	/// </summary>
	AudioSource audioCachedPain;			// this is cached version of the upper
	

	
	/// <summary>
	/// Update treats values of 1 and above as alive. DamagePlayer sets it to 0 when energy drops
	/// below 1, and Update's death branch then sets it to -1 so that branch runs only once.
	/// </summary>
	int playerState = 1; // health . starts at 1 , but dies at 0.
	/// <summary>
	/// normalState - 1 is 0, so the test "playerState &gt; normalState - 1" in Update means
	/// playerState &gt;= 1.
	/// </summary>
	const int normalState = 1;
	
	
	// capabilities
	//================
	int playerEnergy = 100;
	/// <summary>
	/// Shown as the second number in the energy text. Nothing in this class caps playerEnergy
	/// against it.
	/// </summary>
	int playerTopEnergy = 100;
	/// <summary>
	/// Kept in step with myFPSWalkeriPhone.speed by LoadPlayerCapabilities and
	/// SetPlayerCapabilities, and stored under the "playerSpeed" key.
	/// </summary>
	float playerSpeed=0.2f;
	float playerHealing = 0.2f;
	/// <summary>
	/// Set by any call to DamagePlayer; read through GetPlayerGotDamageInThisLevel.
	/// </summary>
	bool playerGotDamageInThisLevel;
	/// <summary>
	/// Base damage that each weapon multiplies: with the default 3, the pistol deals 3*2 = 6 and
	/// the flamethrower 3*15 = 45.
	/// </summary>
	int playerFiringDamage = 3;
	int playerCState = -10;
	public GUIText energyText;
	bool playerIsSamFiring;
	bool playerIsReloading;
	bool playerIsMoving;
	/// <summary>
	/// Static, so the static IsAiming can return it without an instance; Update resets it to false
	/// each frame and sets it again from the aim button.
	/// </summary>
	static bool playerIsAiming;
	float playerReloadSpeed = 1;
	float playerRotateSpeed = 2;
	/// <summary>
	/// Fire gate for weapons 3 to 9. Each shot clears it, and a WaitSomeSecs coroutine sets it back
	/// after that weapon's interval.
	/// </summary>
	bool playerAllowFire = true;
	/// <summary>
	/// Stops Update from starting a new footstep coroutine every frame; WaitThenPlayWalkSounds
	/// clears it and sets it back.
	/// </summary>
	bool playerAllowWalkSound = true;
	bool playerAllowPainSound = true;
	/// <summary>
	/// Overwritten by PlayPainSounds with 1, 2 or 3 to pick a pain clip.
	/// </summary>
	int playerPainRand = 1;
	bool playerAllowRotate = true;
	bool playerIsChainsaw;
	bool playerIsFiring;
	// movement
	bool playerAllowRotateTheQuaterion;
	

	
	/// <summary>
	/// Update plays "run_c" whenever the absolute y of this vector is above 0.01.
	/// </summary>
	Vector3 playerVelocity = new Vector3(0,0,0);
	Transform playerTransform; // cached version of the player's tranform
	/// <summary>
	/// Start sets it to the player's backward direction. When playerAllowRotateTheQuaterion is
	/// true, Update turns the player toward it.
	/// </summary>
	Vector3 playerTempDir = Vector3.zero; // temporary direction , because we don't want the rotations to follow the Z - axis . because it then keep turning arround .
	
	Animation playerAnimation;
	CharacterController playerController;
	/// <summary>
	/// Refreshed every alive frame from myWeaponM. Per the branch comments: 1 pistol, 2 desert
	/// eagle, 3 flamethrower, 4 hunting rifle, 5 M16, 6 minigun, 7 shotgun, 8 uzi, 9 chainsaw.
	/// </summary>
	int playerMWeapon=1 ; // mounted weapon
	FPSWalkeriPhone myFPSWalkeriPhone;
	public ButtonStatesAim myButtonAIM;
	public ButtonStates myButtonFire;
	public ButtonStatesReload myButtonReload;
	public SmoothFollow myCamHelper;
	public weaponManager myWeaponM;
	public bulletManager myBulletManager;
	/// <summary>
	/// Read from the "playerIndex" key. It picks which model object survives, halves damage at 1,
	/// and picks the female voice at 3. Stat presets cover 1, 2 and 3, with every other value
	/// falling to the last preset.
	/// </summary>
	int mPlayerIndex = 1; // 3 wind doors =Rose, 1 = Sam, 2 = Mike
	GameObject mPlayerManager;
	// flashlight that panpans up & down while aiming .
	Light flashLight;
	
	// cached version of the aiming script .
	public MouseLookiPhone mMLookiPhone;
	
	// PLAYER SPINE		
	Transform playerAttachHitZone;
	Transform playerSpine1;
	Transform playerBip01;
	Quaternion playerWantedRot;
	Quaternion playerSpineRot;
	Quaternion playerSpineDesiredRot;
	/// <summary>
	/// Filled in Start from this GameObject's audio component; it plays weapon shots and the death
	/// cry.
	/// </summary>
	AudioSource audioCached; // this is cached version of the audio-source ( for weapon sound )
	/// <summary>
	/// Carries the looping chainsaw hold sound, and also the reload sound of weapons 1, 2, 4 and 7.
	/// </summary>
	public AudioSource audioCachedChainSaw; // this is cached version of the audio-source ( for chainsaw)
	/// <summary>
	/// Set only by the "idontreload" flag in CheckForCheats; while true, Update skips both manual
	/// and automatic reloads.
	/// </summary>
	bool dontReload;
	
	
	/// <summary>
	/// Run on each character model object. Only the object whose name matches the stored index
	/// renames itself "player" and destroys the other three model objects found by name; the other
	/// objects change nothing. When no index is stored, it writes the current value (1 by default).
	/// </summary>
	public virtual void  SetPlayerNames (){
		if (PlayerPrefs.HasKey("playerIndex")){
			mPlayerIndex = PlayerPrefs.GetInt("playerIndex");
		}else{
			PlayerPrefs.SetInt("playerIndex",mPlayerIndex);
		}
		//  DEMO MODE ...
		if(PlayerPrefs.GetInt("demoMode")==1){
			// Demo mode forces index 3 for this run only; the stored "playerIndex" key is left
			// unchanged.
			mPlayerIndex = 3;
		}
		// PLAYER GFX
		if(gameObject.name=="bobLowP" && mPlayerIndex==1){
			// After the rename, this object's name no longer equals its model name, so none of
			// these branches match it again.
			gameObject.name = "player";
			Destroy(GameObject.Find("johnLowP"));
			Destroy(GameObject.Find("roseLowP"));
			Destroy(GameObject.Find("samLowP"));
		}else if(gameObject.name=="johnLowP" && mPlayerIndex==2){
			gameObject.name = "player";
			Destroy(GameObject.Find("bobLowP"));
			Destroy(GameObject.Find("roseLowP"));
			Destroy(GameObject.Find("samLowP"));
		}else if(gameObject.name=="samLowP" && mPlayerIndex==4){
			gameObject.name = "player";
			Destroy(GameObject.Find("johnLowP"));
			Destroy(GameObject.Find("roseLowP"));
			Destroy(GameObject.Find("bobLowP"));
		}else if(gameObject.name=="roseLowP" && mPlayerIndex==3){
			gameObject.name = "player";
			Destroy(GameObject.Find("johnLowP"));
			Destroy(GameObject.Find("bobLowP"));
			Destroy(GameObject.Find("samLowP"));
		}
	}
	
	/// <summary>
	/// Caches the transform, bones and components, then builds the animation set. The bone paths
	/// passed to Find must exist in the rig, because ".transform" is read straight off each result.
	/// </summary>
	public virtual void  Awake (){
		playerTransform = transform;
		// The neck bone is the one LateUpdate wobbles when the player is hit.
		playerAttachHitZone = playerTransform.Find (	"Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck").transform;
		playerSpine1 = playerTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1").transform;
		playerBip01 = playerTransform.Find("Bip01").transform;

		playerController = GetComponent(typeof(CharacterController)) as CharacterController; // cache the firstperson controller
		myFPSWalkeriPhone = GetComponent(typeof(FPSWalkeriPhone)) as FPSWalkeriPhone; // cache the firstperson controller
        playerAnimation = GetComponent(typeof(Animation)) as Animation;
		// add clips to the root
		animation.AddClip(animation["shoot_p"].clip,"shoot_p2");
		animation["shoot_p2"].AddMixingTransform(playerTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1")); // this fixed the problem with chainsaw animation rotations.
		animation.AddClip(animation["shoot_u"].clip,"shoot_u2");
		animation["shoot_u2"].AddMixingTransform(playerTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1")); // this fixed the problem with chainsaw animation rotations.
		animation.AddClip(animation["shoot_m"].clip,"shoot_m2");
		animation["shoot_m2"].AddMixingTransform(playerTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1")); // this fixed the problem with chainsaw animation rotations.
		animation.AddClip(animation["shoot_mg"].clip,"shoot_mg2");
		animation["shoot_mg2"].AddMixingTransform(playerTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1")); // this fixed the problem with chainsaw animation rotations.
		animation.AddClip(animation["shotGun2"].clip,"shotGun22");
		animation["shotGun22"].AddMixingTransform(playerTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1")); // this fixed the problem with chainsaw animation rotations.
		
		// reload 
		animation.AddClip(animation["hold_p"].clip,"hold_p2");
		animation["hold_p2"].AddMixingTransform(playerTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1"));
		animation.AddClip(animation["hold_m"].clip,"hold_m2");
		animation["hold_m2"].AddMixingTransform(playerTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1"));
		animation.AddClip(animation["hold_mg"].clip,"hold_mg2");
		animation["hold_mg2"].AddMixingTransform(playerTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1"));
		animation.AddClip(animation["hold_s"].clip,"hold_s2");
		animation["hold_s2"].AddMixingTransform(playerTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1"));
		animation.AddClip(animation["hold_u"].clip,"hold_u2");
		animation["hold_u2"].AddMixingTransform(playerTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1"));
		animation.AddClip(animation["hold_mg"].clip,"hold_mg2");
		animation["hold_mg2"].AddMixingTransform(playerTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1"));
		animation.AddClip(animation["reload"].clip,"reload2");
		animation["reload2"].AddMixingTransform(playerTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1"));
		
		// layer ordering
		animation["idle"].layer = -1; // walk animation on layer -1 , has lower priority .
		animation["walk"].layer = -1; // walk animation on layer -1 , has lower priority .
		animation["run"].layer = -1;// run animation on layer -1
		animation["walk_c"].layer = -1;
		animation["run_c"].layer = -1;
		animation["die1"].layer = 2;
		animation["hold_p"].layer = -1;
		animation["hold_m"].layer = -1;
		animation["hold_mg"].layer = -1;
		animation["hold_s"].layer = -1;
		animation["hold_u"].layer = -1;
		animation["hold_mg"].layer = -1;
		animation["shotGun22"].layer = -1;
		animation["shoot_p"].layer = -1;
		animation["shoot_u"].layer = -1;
		animation["shoot_s"].layer = -1;
		animation["shoot_m"].layer = -1;
		animation["shoot_mg"].layer = -1;
		animation["shootf"].layer = -1;
		animation["shotGun2"].layer = -1;
		// define the speed parameter of the animations
		animation["shoot_p"].speed = 1.43f;
		animation["shoot_u"].speed = 2;
		animation["shoot_s"].speed = 0.65f;
		animation["shoot_m"].speed = 2.0f;
		animation["shoot_mg"].speed = 1.5f;
		animation["shootf"].speed = 0.5f;
		animation["shotGun2"].speed = 1;
		
		animation["shoot_p2"].speed = 1.43f;
		animation["shoot_u2"].speed = 2;
		animation["shoot_m2"].speed = 2.0f;
		animation["shoot_mg2"].speed = 1.5f;
		animation["shotGun22"].speed = 1;

		
		
		// animation wrap mode of the animations
		playerAnimation["die1"].wrapMode = WrapMode.Loop;
		playerAnimation["idle"].wrapMode = WrapMode.Loop; // loop forver 
		playerAnimation["run"].wrapMode = WrapMode.Loop;
		playerAnimation["walk"].wrapMode = WrapMode.Loop;
		playerAnimation["run_c"].wrapMode = WrapMode.Loop;
		playerAnimation["walk_c"].wrapMode = WrapMode.Loop;
		playerAnimation["reload"].wrapMode = WrapMode.Once;
		playerAnimation["reload2"].wrapMode = WrapMode.Once;
		playerAnimation["shoot_p"].wrapMode = WrapMode.ClampForever;
		playerAnimation["shotGun2"].wrapMode = WrapMode.ClampForever;
		playerAnimation["shoot_m"].wrapMode = WrapMode.ClampForever;
		playerAnimation["shoot_mg"].wrapMode = WrapMode.ClampForever;
		playerAnimation["shoot_u"].wrapMode = WrapMode.ClampForever;
		playerAnimation["hold_p"].wrapMode = WrapMode.ClampForever;
		playerAnimation["hold_m"].wrapMode = WrapMode.ClampForever;
		playerAnimation["hold_mg"].wrapMode = WrapMode.ClampForever;
		playerAnimation["hold_s"].wrapMode = WrapMode.ClampForever;
		playerAnimation["hold_u"].wrapMode = WrapMode.ClampForever;
		playerAnimation["hold_mg"].wrapMode = WrapMode.ClampForever;
		// reload .
		playerAnimation["hold_p2"].wrapMode = WrapMode.ClampForever;
		playerAnimation["hold_m2"].wrapMode = WrapMode.ClampForever;
		playerAnimation["hold_mg2"].wrapMode = WrapMode.ClampForever;
		playerAnimation["hold_s2"].wrapMode = WrapMode.ClampForever;
		playerAnimation["hold_u2"].wrapMode = WrapMode.ClampForever;
		playerAnimation["hold_mg2"].wrapMode = WrapMode.ClampForever;
	}
	
	/// <summary>
	/// Start is a coroutine, so the rest of setup runs on a later frame than the first Start call.
	/// </summary>
	public virtual IEnumerator  Start (){
		// 0.02 * 100 gives 2.0, which becomes the integer 2 when assigned to rotateSpeed below.
		float rotSpeed = 0.02f*100.0f;
		
		yield return new WaitForSeconds (0);
		
		// The flashlight is looked up by the object name "flashlight" and then dimmed and
		// brightened by firing code.
		flashLight = GameObject.Find("flashlight").light;
		audioCached = audio;
		// PLAYER CHAINSAW CENTER
		//================================
		chainsawTrans.position = playerTransform.position;
		// The value is assigned to y rather than added, so the chainsaw point sits at world y = 5
		// whatever the player's height. For a player at y = 0.3 it is 4.7 above them, and
		// parenting keeps that offset as the player moves.
		float yPosOffSetFT = 5 ; // offset height from the player
		Vector3 tempPosV3FT = chainsawTrans.position;
		tempPosV3FT.y = yPosOffSetFT;
		chainsawTrans.position = tempPosV3FT;
		chainsawTrans.parent = playerTransform;
		// The hold loop is only assigned here; CheckForChainsawToSFX decides whether it plays.
		audioCachedChainSaw.clip = weaponSoundChainsawHold;
		
		audioSourcePainTrans.position = playerTransform.position;
		float yPosOffSetAS = 5 ; // offset height from the player
		Vector3 tempPosV3AS  = audioSourcePainTrans.position;
		tempPosV3AS.y = yPosOffSetAS;
		audioSourcePainTrans.position = tempPosV3AS;
		audioSourcePainTrans.parent = playerTransform;
		audioCachedPain = audioSourcePainTrans.GetComponent(typeof(AudioSource)) as AudioSource;
		
		// The weapon is read first because CheckForChainsawToSFX branches on playerMWeapon.
		playerMWeapon = myWeaponM.CheckMountedWeapon();
		CheckForChainsawToSFX();
		
		myFPSWalkeriPhone.rotateSpeed = (int)rotSpeed;
		playerTempDir = -playerTransform.forward; // temp direction = backwards
		
		// Capabilities load first from PlayerPrefs. When the "playerToDefaultValues" flag is 1,
		// the per-character defaults overwrite them and are saved. Otherwise LoadPlayerStates
		// re-reads the keys and applies the per-character top energy, damage and speed.
		LoadPlayerCapabilities();
		// check if can load PLAYER STATES or to load default values .
		if(PlayerPrefs.GetInt("playerToDefaultValues")==1){ // default values
			SetPlayerStateToDefault();
			// RESET IT back to 0;
			PlayerPrefs.SetInt("playerToDefaultValues",0);
			UpdatePlayerUIEnergyText() ;
		}else{
			LoadPlayerStates(); // from previous levels
			UpdatePlayerUIEnergyText() ;
		}
		// LOAD STATUS from PREVIOUS LEVEL .
		// give player layer mask ( ignore raycasts )
		gameObject.layer=2;
		// Cheats run last, so they override the loaded damage and speed.
		CheckForCheats();
	}
	
	/// <summary>
	/// Runs after animation has posed the bones this frame, so the hit offset is blended on top of
	/// the animated neck.
	/// </summary>
	public virtual void LateUpdate(){
		// PLAYER HIT EFFECT START
		if(playerHitted){
			// Rising at 4 per second, the blend passes 0.25 after about 0.0625 s, and the effect
			// then switches to decay.
			playerHittedLerpAmount +=4*Time.deltaTime;
			playerAttachHitZone.localRotation = Quaternion.Slerp(playerAttachHitZone.localRotation,playerHittedDestination,playerHittedLerpAmount);
			if(playerHittedLerpAmount>0.25f){ playerHitted= false;} // RESET DAMAGE EFFECT STATE
		}else if(playerHittedLerpAmount>0){
			// Decaying at 1 per second, the blend falls from about 0.25 to 0 in about 0.25 s,
			// which returns the neck to its animated pose.
			playerHittedLerpAmount -=1*Time.deltaTime;
			playerAttachHitZone.localRotation = Quaternion.Slerp(playerAttachHitZone.localRotation,playerHittedDestination,playerHittedLerpAmount);
		}
		// PLAYER HIT EFFECT END
		mMLookiPhone.strafeRotation = myFPSWalkeriPhone.GetMoveStrafeSpeed()*0.1f*6; 
		mMLookiPhone.mWeapon = playerMWeapon;
	}
	
	/// <summary>
	/// Each frame: jump clip, energy floor, optional turning, then either the alive logic
	/// (locomotion, aiming, reload and fire) or the one-time death sequence.
	/// </summary>
	public virtual void Update () {
		/// if PLayer is Jumping . play jump animation
		if(Mathf.Abs(playerVelocity.y)>0.01f){
			playerAnimation.CrossFade("run_c"); // & midair jump animation .
		}
		
		// Clamps energy at 0 so the display and the death checks never see a negative value.
		if(playerEnergy<0)
			playerEnergy=0;
		
		if(playerAllowRotateTheQuaterion){
			playerWantedRot = Quaternion.LookRotation(playerTempDir); // check which way player is facing & save it to been able to lerp
			// Moves 4.5 * deltaTime of the remaining angle each frame, which eases the turn toward
			// playerTempDir.
			playerTransform.localRotation = Quaternion.Lerp(playerTransform.localRotation,playerWantedRot,Time.deltaTime*4.5f); // lerp towards rot .
		}
		
		// STATUS OK
		if(playerState>normalState-1){
			playerMWeapon = myWeaponM.CheckMountedWeapon();
			// PLAYER ANIMATION MODES 
			//=====================================================================
			// IF PLAYER IS AIMING , AIMING IS different than if he isn't aiming
			// sam pistol animaions
			if(!playerIsAiming){
				// Weapons 1, 2, 4 and 7 fire single shots. When not aiming, their moving copies
				// play Once so they stop by themselves; while aiming, ClampForever holds the pose.
				if(playerMWeapon <3 || playerMWeapon==4 || playerMWeapon==7){
					animation["shoot_p2"].wrapMode = WrapMode.Once;
					animation["shotGun22"].wrapMode = WrapMode.Once; // shotgun edge case .
					playerAnimation["hold_p2"].wrapMode = WrapMode.Once;
					playerAnimation["hold_s2"].wrapMode = WrapMode.Once;
				}else{
					// rosie animations .
					animation["shoot_u2"].wrapMode = WrapMode.Once;
					animation["shoot_m2"].wrapMode = WrapMode.Once;
					animation["shoot_mg2"].wrapMode = WrapMode.Once;
					playerAnimation["hold_m2"].wrapMode = WrapMode.Once;
					playerAnimation["hold_mg2"].wrapMode = WrapMode.Once;
					playerAnimation["hold_u2"].wrapMode = WrapMode.Once;
				}
			}else{
				// sam pistol animaions
				if(playerMWeapon <3 || playerMWeapon==4 || playerMWeapon==7){
					animation["shoot_p2"].wrapMode = WrapMode.ClampForever;
					animation["shotGun22"].wrapMode = WrapMode.ClampForever; // shotgun edge case .
					playerAnimation["hold_p2"].wrapMode = WrapMode.ClampForever;
					playerAnimation["hold_s2"].wrapMode = WrapMode.ClampForever;
				}else{
					// rosie animations .
					animation["shoot_u2"].wrapMode = WrapMode.Loop;
					animation["shoot_m2"].wrapMode = WrapMode.Loop;
					animation["shoot_mg2"].wrapMode = WrapMode.Loop;
					playerAnimation["hold_m2"].wrapMode = WrapMode.ClampForever;
					playerAnimation["hold_mg2"].wrapMode = WrapMode.ClampForever;
					playerAnimation["hold_u2"].wrapMode = WrapMode.ClampForever;
				}
			}

			// The locomotion and aiming logic runs only when some weapon is mounted (number above
			// 0).
			if(playerMWeapon>0){
				// PLAYER IS NOT MOVING ?????
				playerIsMoving = false;
				// Defaults to running; the idle branches below clear it.
				mMLookiPhone.playerRunning = true;
				// Weapons above 2 use the "_c" walk and run clips, while weapons 1 and 2 use the
				// plain ones.
				if(playerMWeapon>2){ // IF PLAYER IS NOT USING HIS PISTOL .
					// Both axes inside ±0.5 count as standing still. The idle clip is skipped
					// while aiming, so the aim pose is not replaced.
					if(myFPSWalkeriPhone.GetMoveDirection()>-0.5f && myFPSWalkeriPhone.GetMoveDirection()<0.5f && myFPSWalkeriPhone.GetMoveStrafeSpeed() >-0.5f && myFPSWalkeriPhone.GetMoveStrafeSpeed()<0.5f){
						if(!playerIsAiming)
							playerAnimation.CrossFade("idle");
						mMLookiPhone.playerRunning = false;
					}else if(myFPSWalkeriPhone.GetMoveDirectionSpeed()>=0){ // is positive , check for high or low
						if(myFPSWalkeriPhone.GetMoveDirectionSpeed()>35 || myFPSWalkeriPhone.GetMoveStrafeSpeed()>35 || myFPSWalkeriPhone.GetMoveStrafeSpeed()<-35){
							playerIsMoving = true;
							playerAnimation["run_c"].speed = 0.9f;
							playerAnimation.CrossFade("run_c");
							// Footsteps come every 0.4 s when running and 0.615 s when walking,
							// because the gate blocks a new coroutine until the previous one
							// plays.
							if(playerAllowWalkSound)StartCoroutine(WaitThenPlayWalkSounds(0.4f)); // insert delay / low gfx fixiness
						}else{
							playerIsMoving = true;
							playerAnimation["walk_c"].speed = 1;
							playerAnimation.CrossFade("walk_c");
							if(playerAllowWalkSound)StartCoroutine(WaitThenPlayWalkSounds(0.615f)); // insert delay / low gfx fixiness
						}
					}else{ // is negative , check for high or low
						if(myFPSWalkeriPhone.GetMoveDirectionSpeed()<-35 || myFPSWalkeriPhone.GetMoveStrafeSpeed()<-35 || myFPSWalkeriPhone.GetMoveStrafeSpeed()>35){
							playerIsMoving = true;
							playerAnimation["run_c"].speed = -0.9f;
							playerAnimation.CrossFade("run_c");
							if(playerAllowWalkSound)StartCoroutine(WaitThenPlayWalkSounds(0.4f)); // insert delay / low gfx fixiness
						}else{
							playerIsMoving = true;
							playerAnimation["walk_c"].speed = -1;
							playerAnimation.CrossFade("walk_c");
							if(playerAllowWalkSound)StartCoroutine(WaitThenPlayWalkSounds(0.615f)); // insert delay / low gfx fixiness
						}
					}
				}else{ // IF PLAYER IS USING HIS PISTOL , DOES FANCY ANIMATION . runs forward or backwards with a hold or a shot .
					// Same thresholds and playback signs as above, applied to the plain walk and
					// run clips.
					if(myFPSWalkeriPhone.GetMoveDirection()>-0.5f && myFPSWalkeriPhone.GetMoveDirection()<0.5f && myFPSWalkeriPhone.GetMoveStrafeSpeed() >-0.5f && myFPSWalkeriPhone.GetMoveStrafeSpeed()<0.5f){
						if(!playerIsAiming)
							playerAnimation.CrossFade("idle");
						mMLookiPhone.playerRunning = false;
					}else if(myFPSWalkeriPhone.GetMoveDirectionSpeed()>=0){ // is positive , check for high or low
						if(myFPSWalkeriPhone.GetMoveDirectionSpeed()>35 || myFPSWalkeriPhone.GetMoveStrafeSpeed()>35 || myFPSWalkeriPhone.GetMoveStrafeSpeed()<-35){
							playerIsMoving = true;
							playerAnimation["run"].speed = 0.9f;
							playerAnimation.CrossFade("run");
							if(playerAllowWalkSound)StartCoroutine(WaitThenPlayWalkSounds(0.4f)); // insert delay / low gfx fixiness
						}else{
							playerIsMoving = true;
							playerAnimation["walk"].speed = 1;
							playerAnimation.CrossFade("walk");
							if(playerAllowWalkSound)StartCoroutine(WaitThenPlayWalkSounds(0.615f)); // insert delay / low gfx fixiness
						}
					}else{ // is negative , check for high or low
						if(myFPSWalkeriPhone.GetMoveDirectionSpeed()<-35 || myFPSWalkeriPhone.GetMoveStrafeSpeed()<-35 || myFPSWalkeriPhone.GetMoveStrafeSpeed()>35){
							playerIsMoving = true;
							playerAnimation["run"].speed = -0.9f;
							playerAnimation.CrossFade("run");
							if(playerAllowWalkSound)StartCoroutine(WaitThenPlayWalkSounds(0.4f)); // insert delay / low gfx fixiness
						}else{
							playerIsMoving = true;
							playerAnimation["walk"].speed = -1;
							playerAnimation.CrossFade("walk");
							if(playerAllowWalkSound)StartCoroutine(WaitThenPlayWalkSounds(0.615f)); // insert delay / low gfx fixiness
						}
					}
				}
				// SAM RELOAD ANIMATIONS vs. OTHER CHARACTERS
				// =========================
				// DEFAULT IS THAT PLAYER CAN AIM AND HAS PERMISSION TO RELOAD :
				//=========
				myButtonAIM.allowAim = true;
				myButtonReload.allowReload = false;
				playerIsAiming = false;
				if(myButtonAIM.GetAimState()){ // BUTTON STATES ...
					playerIsAiming = true;
					myCamHelper.collidesFollow = true;
					myButtonReload.allowReload = true;
					myButtonReload.hideReload = false;
					myButtonFire.SetIsActive(true);
					myButtonFire.SetButtonVisible(true);
					mMLookiPhone.SetPlayerAiming(true);
					mMLookiPhone.mWeapon = playerMWeapon; // less aiming for the rifle
					
					// WEAPON RELOAD
					// we need to reload our weapon ?
					if(!dontReload && myButtonReload.GetIsPressed()&&playerMWeapon !=3 && playerMWeapon !=9 ){ // FORCE RELOAD BY USING RELOAD BUTTON
						// A manual reload takes 0.5 s, while an automatic one, triggered when
						// myWeaponM reports an empty weapon, takes 1 s.
						myButtonReload.SetCustomWaitTime(0.5f);// short time to reload recently fired bullets
						if(playerMWeapon!=6){
							if(playerIsMoving) 
								playerAnimation.CrossFade("reload2");
							else
								playerAnimation.CrossFade("reload");
						}
						myButtonFire.SetButtonVisible(false);
						myButtonFire.SetIsPressed(false);
						// The fire button is blocked for the same time as the reload coroutine, so
						// no shot lands mid-reload.
						myButtonFire.AvoidAllowPress(0.5f);
						StartCoroutine(SetPlayerReload(0.5f));
					}else if(!dontReload && myWeaponM.DoWeaponNeedReload(playerMWeapon)){
						myButtonReload.SetCustomWaitTime(1);// auto reload takes 1 sec.
						if(playerMWeapon!=6){
							if(playerIsMoving) 
								playerAnimation.CrossFade("reload2");
							else
								playerAnimation.CrossFade("reload");
						}
						myButtonFire.SetButtonVisible(false);
						myButtonFire.SetIsPressed(false);
						myButtonFire.AvoidAllowPress(1);
						StartCoroutine(SetPlayerReload(1));
					}else if(myButtonFire.GetAllowPress()&&myButtonFire.GetIsPressed()&& !myWeaponM.GetNoMoreAmmoLeft() ){ // does player have any ammo left ?
						// Pistols clear the press right after firing, so each tap gives one shot,
						// and they do not use the playerAllowFire gate.
						if(playerMWeapon==1){
							myButtonFire.SetPistol(true);
							myButtonFire.SetIsPressed(false);
							if(playerIsMoving){
								playerAnimation.Rewind("shoot_p2");
								playerAnimation.CrossFade("shoot_p2");
							}else{
								playerAnimation.Rewind("shoot_p");
								playerAnimation.CrossFade("shoot_p");
							}
							// Damage scales with the stored value: if LoadPlayerStates sets damage
							// to 10 for index 1, this shot deals 20.
							myBulletManager.ShootBullet(myWeaponM.GetMountedWeaponPos(1),3,playerFiringDamage*2,false);
							myBulletManager.SetShootingFlame(false);
							myWeaponM.FireAWeapon(1,1 );
							audioCached.clip = weaponSoundPistol;
							audioCached.Play() ;
							audioCached.loop = false;
							StartCoroutine(FlickFlashLight(0.105f));
						}else if(playerMWeapon==2){
							myButtonFire.SetPistol(true);
							myButtonFire.SetIsPressed(false);
							if(playerIsMoving){
								playerAnimation.Rewind("shoot_p2");
								playerAnimation.CrossFade("shoot_p2");
							}else{
								playerAnimation.Rewind("shoot_p");
								playerAnimation.CrossFade("shoot_p");
							}
							myBulletManager.ShootBullet(myWeaponM.GetMountedWeaponPos(2),3,playerFiringDamage*3,false);
							myBulletManager.SetShootingFlame(false);
							myWeaponM.FireAWeapon(2,1 );
							audioCached.clip = weaponSoundDesertEagle;
							audioCached.Play() ;
							audioCached.loop = false;
							StartCoroutine(FlickFlashLight(0.105f));
						}else if(playerAllowFire){ // SPEED (FIRING RATE)
							playerIsFiring = true;
							if(playerMWeapon==3){ // FLAMETHROWER
								if(playerIsMoving)
									playerAnimation.CrossFade("hold_u2");
								else
									playerAnimation.CrossFade("hold_u");
								playerAllowFire = false;
								// The flashlight is brightened to 6 while flames are out; the
								// not-firing branch lowers it to 3.
								flashLight.intensity = 6f;
								myBulletManager.SetShootingFlame(true) ;
								myWeaponM.FireAWeapon(3,4 );
								audioCached.clip = weaponSoundFlameThrower;
								// Looping sounds are started only when not already playing, so
								// repeated shots keep one continuous loop instead of restarting
								// it.
								if(!audioCached.isPlaying){
									audioCached.Play() ;
									audioCached.loop = true;
								}
								StartCoroutine(WaitSomeSecs(0.1f));
								myBulletManager.ShootFire(myWeaponM.GetMountedWeaponPos(3),playerFiringDamage*15);
							}else if(playerMWeapon==4){ // HUNTING RIFLE
								// The rifle and the shotgun both consume the press and share the
								// shotGun2 clips, played at speed 1 for the rifle and 0.85 for the
								// shotgun.
								myButtonFire.SetIsPressed(false);
								animation["shotGun2"].speed = 1;
								if(playerIsMoving){
									playerAnimation.Rewind("shotGun22");
									playerAnimation.CrossFade("shotGun22");
								}else{
									playerAnimation.Rewind("shotGun2");
									playerAnimation.CrossFade("shotGun2");
								}
								myBulletManager.ShootBullet(myWeaponM.GetMountedWeaponPos(4),6,playerFiringDamage*7,false);
								playerAllowFire = false;
								myBulletManager.SetShootingFlame(false);
								myWeaponM.FireAWeapon(4,1 );
								StartCoroutine(FlickFlashLight(0.105f));
								audioCached.clip = weaponSoundHuntingRifle;
								audioCached.Play() ;
								audioCached.loop = false;
								StartCoroutine(WaitSomeSecs(1.15f));
							}else if(playerMWeapon==5){ // M - 16
								if(playerIsMoving){
									playerAnimation.Rewind("shoot_m2");
									playerAnimation.CrossFade("shoot_m2");
								}else{
									playerAnimation.Rewind("shoot_m");
									playerAnimation.CrossFade("shoot_m");
								}
								myBulletManager.ShootBullet(myWeaponM.GetMountedWeaponPos(5),6,playerFiringDamage*5,false);
								playerAllowFire = false;
								myBulletManager.SetShootingFlame(false);
								myWeaponM.FireAWeapon(5,1 );
								StartCoroutine(FlickFlashLight(0.105f));
								audioCached.clip = weaponSoundM16;
								if(!audioCached.isPlaying){
									audioCached.Play() ;
									audioCached.loop = true;
								}
								StartCoroutine(WaitSomeSecs(0.15f));
							}else if(playerMWeapon==6){ // MINIGUN
								if(playerIsMoving){
									playerAnimation.Rewind("shoot_mg2");
									playerAnimation.CrossFade("shoot_mg2");
								}else{
									playerAnimation.Rewind("shoot_mg");
									playerAnimation.CrossFade("shoot_mg");
								}
								myBulletManager.ShootBullet(myWeaponM.GetMountedWeaponPos(6),7,playerFiringDamage*5,true);
								playerAllowFire = false;
								myBulletManager.SetShootingFlame(false);
								myWeaponM.FireAWeapon(6,2 );
								StartCoroutine(FlickFlashLight(0.105f));
								audioCached.clip = weaponSoundMiniGun;
								if(!audioCached.isPlaying){
									audioCached.Play() ;
									audioCached.loop = true;
								}
								StartCoroutine(WaitSomeSecs(0.1f));
							}else if(playerMWeapon==7){ // SHOT GUN
								myButtonFire.SetIsPressed(false);
								animation["shotGun2"].speed = 0.85f;
								if(playerIsMoving){
									playerAnimation.Rewind("shotGun22");
									playerAnimation.CrossFade("shotGun22");
								}else{
									playerAnimation.Rewind("shotGun2");
									playerAnimation.CrossFade("shotGun2");
								}
								myBulletManager.ShootBullet(myWeaponM.GetMountedWeaponPos(7),4,playerFiringDamage*10,false);
								playerAllowFire = false;
								myBulletManager.SetShootingFlame(false);
								myWeaponM.FireAWeapon(7,1 );
								StartCoroutine(FlickFlashLight(0.105f));
								audioCached.clip = weaponSoundShotGun;
								audioCached.Play() ;
								audioCached.loop = false;
								StartCoroutine(WaitSomeSecs(0.83f));
							}else if(playerMWeapon==8){ // UZI
								if(playerIsMoving){
									playerAnimation.Rewind("shoot_u2");
									playerAnimation.CrossFade("shoot_u2");
								}else{
									playerAnimation.Rewind("shoot_u");
									playerAnimation.CrossFade("shoot_u");
								}
								myBulletManager.ShootBullet(myWeaponM.GetMountedWeaponPos(8),3,playerFiringDamage*2,false);
								playerAllowFire = false;
								myBulletManager.SetShootingFlame(false);
								myWeaponM.FireAWeapon(8,2 );
								StartCoroutine(FlickFlashLight(0.105f));
								audioCached.clip = weaponSoundUzi;
								if(!audioCached.isPlaying){
									audioCached.Play() ;
									audioCached.loop = true;
								}
								StartCoroutine(WaitSomeSecs(0.1f));
							}else if(playerMWeapon==9){ // CHAINSAW
								// CHAINSAW KILL
								if(playerIsMoving){
									playerAnimation.Rewind("shoot_mg2");
									playerAnimation.CrossFade("shoot_mg2");
								}else{
									playerAnimation.Rewind("shoot_mg");
									playerAnimation.CrossFade("shoot_mg");
								}
								// The chainsaw calls ShootChainSaw with 5x damage instead of
								// ShootBullet.
								myBulletManager.ShootChainSaw(myWeaponM.GetMountedWeaponPos(9),1,playerFiringDamage*5);
								playerAllowFire = false;
								myBulletManager.SetShootingFlame(false);
								myWeaponM.FireAWeapon(9,2 );
								audioCached.clip = weaponSoundChainsawShot;
								if(!audioCached.isPlaying){
									audioCached.Play() ;
									audioCached.loop = true;
								}
								StartCoroutine(WaitSomeSecs(0.1f));
							}
						}
					}else{ // FIRING BUTTON IS NOT PRESSED , BUT IT MIGHT BE STILL LOOPED
						myBulletManager.SetShootingFlame(false); // just to stop not controlled flames or SFX
						audioCached.loop = false; // just to stop not controlled flames or SFX
						playerIsFiring = false;
						myButtonFire.SetIsPressed(false);
						if(playerMWeapon==1){
							// For the single-shot weapons, the hold pose waits until the shoot
							// clip stops, so a shot is not cut off.
							if(playerIsMoving){
								if(!playerAnimation.IsPlaying("shoot_p2"))
									playerAnimation.CrossFade("hold_p2");
							}else if(!playerAnimation.IsPlaying("shoot_p"))
								playerAnimation.CrossFade("hold_p");
						}else if(playerMWeapon==2){
							if(playerIsMoving){
								if(!playerAnimation.IsPlaying("shoot_p2"))
									playerAnimation.CrossFade("hold_p2");
							}else if(!playerAnimation.IsPlaying("shoot_p"))
								playerAnimation.CrossFade("hold_p");
						}else if(playerMWeapon==3){
							// Lowers the flashlight from the 6 used while flames were out.
							flashLight.intensity = 3;
							if(playerIsMoving)
								playerAnimation.CrossFade("hold_u2");
							else
								playerAnimation.CrossFade("hold_u");
							myBulletManager.SetShootingFlame(false);
						}else if(playerMWeapon==4){
							if(playerIsMoving){
								if(!playerAnimation.IsPlaying("shotGun22")) 
									playerAnimation.CrossFade("hold_s2");
							}else if(!playerAnimation.IsPlaying("shotGun2"))
								playerAnimation.CrossFade("hold_s");
						}else if(playerMWeapon==5){
							if(playerIsMoving)
								playerAnimation.CrossFade("hold_m2");
							else
								playerAnimation.CrossFade("hold_m");
						}else if(playerMWeapon==6){
							if(playerIsMoving)
								playerAnimation.CrossFade("hold_mg2");
							else
								playerAnimation.CrossFade("hold_mg");
						}else if(playerMWeapon==7){
							if(playerIsMoving){
								if(!playerAnimation.IsPlaying("shotGun22")) 
									playerAnimation.CrossFade("hold_s2");
							}else if(!playerAnimation.IsPlaying("shotGun2"))
								playerAnimation.CrossFade("hold_s");
						}else if(playerMWeapon==8){
							if(playerIsMoving)
								playerAnimation.CrossFade("hold_u2");
							else
								playerAnimation.CrossFade("hold_u");
						}else if(playerMWeapon==9){
							if(playerIsMoving)
								playerAnimation.CrossFade("hold_mg2");
							else
								playerAnimation.CrossFade("hold_mg");
						}
					}	
				}else if(!myButtonReload.GetIsPressed()){ // no aiming->no firing->no reloading		// if you are not reloading once it would bug
					myButtonFire.SetIsPressed(false); // disable firing
					myCamHelper.collidesFollow = false;
					myBulletManager.SetShootingFlame(false);
					myButtonReload.hideReload = true;
					myButtonFire.SetIsActive(false);
					myButtonFire.SetButtonVisible(false);
					mMLookiPhone.SetPlayerAiming(false);
				}
			}
		}else if(playerState==0){
			mMLookiPhone.SetPlayerAiming(false);
			// disable movement. deactivate all buttons & other toggles.
			myFPSWalkeriPhone.SetAllowToMove(false);
			mMLookiPhone.allowPlayerRotations = false;
			playerAnimation["die1"].wrapMode = WrapMode.Loop;
			playerAnimation.CrossFade("die1");
			myButtonAIM.allowAim = false;
			myButtonReload.allowReload = false;
			myButtonReload.hideReload = true;
			myBulletManager.SetShootingFlame(false);
			myButtonFire.SetButtonVisible(false);
			playerState = -1; // avoid infinte looping
			// insert random die playing sound here . female & male ...
			if(mPlayerIndex==3){ // 3 wind doors =Rose, 1 = Sam, 2 = Mike 
				audioCached.clip = playerDieFemale1;
			}else if(Mathf.Round(UnityEngine.Random.Range(1,3))==1){ // 3 // 3 wind doors =Rose, 1 = Sam, 2 = Mike 
				audioCached.clip = playerDieMale1;
			}else{
				audioCached.clip = playerDieMale2;
			}
			audioCached.Play() ;
			audioCached.loop = false;
			// do get back to the game
			StartCoroutine(StopDieAnim(2));
		}
	}
	
	public virtual bool GetPlayerIsFiring(){
		return playerIsFiring;
	}
	
	/// <summary>
	/// Clears the footstep gate, waits the given time, plays one footstep, and reopens the gate.
	/// </summary>
	public virtual IEnumerator  WaitThenPlayWalkSounds ( float secs  ){
		playerAllowWalkSound = false;
		yield return new WaitForSeconds (secs);
		audioSourceFoots.pitch = UnityEngine.Random.Range(0.75f,1.25f);
		audioSourceFoots.Play();
		playerAllowWalkSound = true;
	}
	
	/// <summary>
	/// Random.Range(1, 4) gives 1, 2 or 3 to pick a clip. Nothing plays once the player is dead, or
	/// while a pain clip is already playing, so rapid hits do not cut each other off.
	/// </summary>
	public virtual void  PlayPainSounds (){
		playerPainRand = (int)Mathf.Round(UnityEngine.Random.Range(1,4));
		if(playerState>0){
			if(mPlayerIndex == 3){ // 3 wind doors =Rose, 1 = Sam, 2 = Mike
				if(!audioCachedPain.isPlaying){
					if(playerPainRand == 1)
						audioCachedPain.clip = femalePain1;
					else if (playerPainRand == 2)
						audioCachedPain.clip = femalePain2;
					else
						audioCachedPain.clip = femalePain3;
					audioCachedPain.pitch = UnityEngine.Random.Range(0.85f,1.15f);
					audioCachedPain.Play() ;
				}
			}else{
				if(!audioCachedPain.isPlaying){
					if(playerPainRand == 1)
						audioCachedPain.clip = malePain1;
					else if (playerPainRand == 2)
						audioCachedPain.clip = malePain2;
					else
						audioCachedPain.clip = malePain3;
					audioCachedPain.pitch = UnityEngine.Random.Range(0.85f,1.15f);
					audioCachedPain.Play() ;
				}
			}
		}
	}
	
	/// <summary>
	/// Weapon 9 starts the looping hold sound if it is not already running. For any other weapon,
	/// the loop flag is cleared and a clip still playing runs to the end of its current cycle.
	/// </summary>
	public virtual void  CheckForChainsawToSFX (){
		if(playerMWeapon==9){
			if(!audioCachedChainSaw.isPlaying){
				audioCachedChainSaw.Play() ;
				audioCachedChainSaw.loop = true;
			}
		}else{
			audioCachedChainSaw.loop = false;
			if(!audioCachedChainSaw.isPlaying){
				audioCachedChainSaw.Stop();
			}
		}
	}
	
	/// <summary>
	/// Flashes the light to intensity 3 with a 179° cone for the given time, then sets it to
	/// intensity 1 with a 90° cone.
	/// </summary>
	public virtual IEnumerator  FlickFlashLight ( float secs  ){
		flashLight.intensity = 3;
		flashLight.spotAngle = 179;
		yield return new WaitForSeconds (secs);
		flashLight.intensity =1;
		flashLight.spotAngle = 90;
	}
	
	/// <summary>
	/// Reopens the fire gate after the weapon's firing interval.
	/// </summary>
	public virtual IEnumerator  WaitSomeSecs ( float secs  ){
		yield return new WaitForSeconds (secs);
		playerAllowFire = true;
	}
	
	/// <summary>
	/// The reload sound and the actual reload start only when no reload is already running.
	/// playerIsReloading stays true for the given time.
	/// </summary>
	public virtual IEnumerator  SetPlayerReload ( float secs  ){
		// reload sound effects .
		if(!playerIsReloading){
			if(playerMWeapon ==1 || playerMWeapon==2 || playerMWeapon==4 || playerMWeapon==7){ // clips sound
				audioCachedChainSaw.clip = weaponSoundReload;
				audioCachedChainSaw.Play() ;
				audioCachedChainSaw.loop = false;
			}else{
				audioCached.clip = weaponSoundReload;
				audioCached.Play() ;
				audioCached.loop = false;
			}
			StartCoroutine(SetWeaponReload(secs));
		}
		playerIsReloading = true;
		yield return new WaitForSeconds (secs);
		playerIsReloading = false;
	}
	
	/// <summary>
	/// Re-reads the mounted weapon after the wait, so a weapon switched during the reload is the
	/// one that gets refilled.
	/// </summary>
	public virtual IEnumerator  SetWeaponReload ( float secs  ){
		yield return new WaitForSeconds (secs);
		myWeaponM.ReloadWeapon(myWeaponM.CheckMountedWeapon());
	}
	
	/// <summary>
	/// Scene 7 is loaded by build index.
	/// </summary>
	public virtual IEnumerator  StopDieAnim ( float waitTime  ){
		yield return new WaitForSeconds (waitTime);
		playerAnimation.Stop(); 
		Application.LoadLevel(7); // RESTART LEVEL
	}
	
	public virtual int CheckMountedWeapon (){
		return playerMWeapon;
	}
	
	/// <summary>
	/// For index 1 the damage is halved and rounded with Mathf.Round, which rounds .5 to the even
	/// neighbour: 7 becomes 4 and 5 becomes 2.
	/// </summary>
	public virtual void  DamagePlayer ( int amount  ){
		// special player difficulty adjustment.
		if(mPlayerIndex==1){
			// manual 50 % difficulty reduction on hard level.
			playerEnergy -= (int)Mathf.Round(amount*0.5f);
		}else{
			playerEnergy -= amount;
		}
		// Death is triggered only from the alive state, so hits taken while dying do not restart
		// it.
		if(playerState >0 && playerEnergy<1){ // the time of death
			playerState = 0;
			playerEnergy=0;
			print("Player Energy : "+playerEnergy+" Player State : "+playerState);
			UpdatePlayerUIEnergyText();
		}
		playerGotDamageInThisLevel = true;
		PlayerIsHitted(); // SHORT SPINE EFFECT
		if(playerEnergy<1)playerEnergy=0;
		UpdatePlayerUIEnergyText() ;
	}
	
	/// <summary>
	/// Example output: "85/120 : Energy".
	/// </summary>
	public virtual void  UpdatePlayerUIEnergyText (){
		energyText.text = string.Empty+playerEnergy+"/"+playerTopEnergy+" : Energy";
	}
	
	// PLAYER HIT EFFECT
	//===========================
	bool playerHitted;
	/// <summary>
	/// The blend weight LateUpdate uses: it rises while playerHitted is true and falls back to 0
	/// afterwards.
	/// </summary>
	float playerHittedLerpAmount;
	Quaternion playerHittedAngle = Quaternion.identity;
	Quaternion playerHittedDestination = Quaternion.identity;
	/// <summary>
	/// Stores the neck's current local rotation and nudges its x, y and z quaternion components by
	/// up to ±0.6 each. This gives LateUpdate a random target to tilt toward.
	/// </summary>
	public virtual void  PlayerIsHitted (){
		playerHitted = true;
		playerHittedLerpAmount = 0;
		playerHittedAngle = playerAttachHitZone.localRotation;
		playerHittedDestination = playerHittedAngle;
		playerHittedDestination.x += UnityEngine.Random.Range(-0.6f,0.6f);
		playerHittedDestination.y += UnityEngine.Random.Range(-0.6f,0.6f);
		playerHittedDestination.z += UnityEngine.Random.Range(-0.6f,0.6f);
	}
	
	public virtual void  SetPlayerSpineDesiredRot ( Quaternion tmpRot  ){
		// Only stored; nothing in this class reads playerSpineDesiredRot.
		playerSpineDesiredRot = tmpRot; // WHEN THE PLAATER AIMS , THIS IS ON , CONTROLS PLAYER'S LOOK DIR .
	}
	
	public virtual bool  GetPlayerGotDamageInThisLevel (){
		return playerGotDamageInThisLevel;
	}
	
	public virtual int  GetPlayerState (){
		return playerState;
	}
	
	/// <summary>
	/// Adds without comparing to playerTopEnergy: 110 + 25 gives 135 even when the top is 120. The
	/// energy text is not refreshed here.
	/// </summary>
	public virtual void  HealPlayerEnergy ( int amount  ){
		playerEnergy += amount;
	}
	
	public virtual void SetPlayerEnergy ( int amount  ){
		playerEnergy = amount;
	}
	
	public virtual void  SetPlayerTopEnergy ( int amount  ){
		playerTopEnergy = amount;
	}
	
	public virtual void  AddPlayerTopEnergy ( int amount  ){
		playerTopEnergy += amount;
	}
	
	public virtual int  GetPlayerEnergy (){
		return playerEnergy;
	}
	
	public virtual int  GetPlayerTopEnergy (){
		return playerTopEnergy;
	}
	
	public virtual int  GetPlayerFiringDamage (){
		return playerFiringDamage;
	}
	
	public virtual int  GetPlayerIndex (){
		return mPlayerIndex;
	}
	
	/// <summary>
	/// Writes the speed into the walker and reads it back, then stores every capability. The
	/// integer heal value becomes a float on assignment.
	/// </summary>
	public virtual void  SetPlayerCapabilities ( float speed , int energy , int topEnergy , int damage , float reload , int heal  ){
		myFPSWalkeriPhone.speed = speed;
		playerSpeed = myFPSWalkeriPhone.speed;
		playerEnergy = energy;
		playerTopEnergy = topEnergy;
		playerFiringDamage = damage;
		playerReloadSpeed = reload;
		playerHealing = heal;
		// save changes to the levels
		PlayerPrefs.SetInt("playerIndex",mPlayerIndex);
		PlayerPrefs.SetFloat("playerSpeed",playerSpeed);
		PlayerPrefs.SetInt("playerEnergy",playerEnergy);
		PlayerPrefs.SetInt("playerTopEnergy", playerTopEnergy);
		PlayerPrefs.SetInt("playerFiringDamage",playerFiringDamage);
		PlayerPrefs.SetFloat("playerReloadSpeed",playerReloadSpeed);
		PlayerPrefs.SetFloat("playerHealing",playerHealing) ;
	}
	
	/// <summary>
	/// For each key, loads the stored value if present; otherwise it seeds the key with the current
	/// field default. Only speed is pushed into myFPSWalkeriPhone.
	/// </summary>
	public virtual void  LoadPlayerCapabilities (){
		if(PlayerPrefs.HasKey("playerSpeed")==true){
			playerSpeed = PlayerPrefs.GetFloat("playerSpeed");
			myFPSWalkeriPhone.speed = playerSpeed;
		}else{
			PlayerPrefs.SetFloat("playerSpeed",playerSpeed);
		}
		
		if(PlayerPrefs.HasKey("playerEnergy")==true){
			playerEnergy = PlayerPrefs.GetInt("playerEnergy");
		}else{
			PlayerPrefs.SetInt("playerEnergy",playerEnergy);
		}
		
		if(PlayerPrefs.HasKey("playerTopEnergy")==true){
			playerTopEnergy = PlayerPrefs.GetInt("playerTopEnergy");
		}else{
			PlayerPrefs.SetInt("playerTopEnergy",playerTopEnergy);
		}
		
		if(PlayerPrefs.HasKey("playerHealing")==true){
			playerHealing = PlayerPrefs.GetFloat("playerHealing");
		}else{
			PlayerPrefs.SetFloat("playerHealing",playerHealing);
		}
		
		if(PlayerPrefs.HasKey("playerFiringDamage")==true){
			playerFiringDamage = PlayerPrefs.GetInt("playerFiringDamage");
		}else{
			PlayerPrefs.SetInt("playerFiringDamage",playerFiringDamage);
		}
		
		if(PlayerPrefs.HasKey("playerReloadSpeed")==true){
			playerReloadSpeed = PlayerPrefs.GetFloat("playerReloadSpeed");
		}else{
			PlayerPrefs.SetFloat("playerReloadSpeed",playerReloadSpeed);
		}
	}
	
	public virtual void  SetPlayerMWeapon ( int weapon  ){
		playerMWeapon = weapon;
	}
	
	/// <summary>
	/// Reads the static aiming flag, so it reflects the last Update of whichever player instance
	/// set it.
	/// </summary>
	public static bool  IsAiming (){
		return playerIsAiming;
	}
	
	
	/// <summary>
	/// Saves every capability key except "playerEnergy", so the stored energy stays at whatever was
	/// last written elsewhere.
	/// </summary>
	public virtual void  OnApplicationQuit (){
		PlayerPrefs.SetInt("playerIndex",mPlayerIndex);
		PlayerPrefs.SetFloat("playerSpeed",playerSpeed);
		PlayerPrefs.SetFloat("playerHealing",playerHealing);
		PlayerPrefs.SetInt("playerTopEnergy",playerTopEnergy);
		
		PlayerPrefs.SetInt("playerFiringDamage",playerFiringDamage);
		PlayerPrefs.SetFloat("playerReloadSpeed",playerReloadSpeed);
	}
	
	/// <summary>
	/// Skips saving while any cheat flag is non-zero, so cheat values such as damage 1000000 never
	/// reach the stored stats.
	/// </summary>
	public virtual void  SavePlayerStates (){
		if(PlayerPrefs.GetInt("iamfast")==0 && PlayerPrefs.GetInt("iwhanttokill")==0 && PlayerPrefs.GetInt("idontreload")==0 ){ // not cheating
			PlayerPrefs.SetInt("playerIndex",mPlayerIndex);
			PlayerPrefs.SetFloat("playerSpeed",playerSpeed);
			PlayerPrefs.SetFloat("playerHealing",playerHealing);
			PlayerPrefs.SetInt("playerEnergy",playerEnergy);
			PlayerPrefs.SetInt("playerTopEnergy",playerTopEnergy);
			PlayerPrefs.SetInt("playerFiringDamage",playerFiringDamage);
			PlayerPrefs.SetFloat("playerReloadSpeed",playerReloadSpeed);
		}
	}
	
	/// <summary>
	/// Keys that are missing read as 0, the PlayerPrefs default. Energy keeps its stored value,
	/// while top energy, damage and speed are replaced by the preset for the index. The speed set
	/// here is not copied into myFPSWalkeriPhone.speed.
	/// </summary>
	public virtual void  LoadPlayerStates (){
		mPlayerIndex = PlayerPrefs.GetInt("playerIndex");
		playerSpeed = PlayerPrefs.GetFloat("playerSpeed");
		playerHealing = PlayerPrefs.GetFloat("playerHealing");
		playerEnergy = PlayerPrefs.GetInt("playerEnergy");       
		playerTopEnergy = PlayerPrefs.GetInt("playerTopEnergy");
		playerFiringDamage = PlayerPrefs.GetInt("playerFiringDamage"); 
		playerReloadSpeed = PlayerPrefs.GetFloat("playerReloadSpeed");
		// SETTING CHARACTERS IN HIS/ HERS BEST ABILITIES (NOT IN FULL THO)
		if(mPlayerIndex==1){ // PLAYER IS SAM
			playerTopEnergy = 120;
			playerFiringDamage = 10;
			playerSpeed = 0.24f;
		}else if(mPlayerIndex==2){ // PLAYER IS MIKE
			playerTopEnergy = 70;
			playerFiringDamage = 8;
			playerSpeed = 0.23f;
		}else if(mPlayerIndex==3){ // PLAYER IS ROSIE
			playerTopEnergy = 200;
			playerFiringDamage = 12;
			playerSpeed = 0.28f;
		}else{ // PLAYER IS MY GAL !
			playerTopEnergy = 100;
			playerFiringDamage = 12;
			playerSpeed = 0.25f;
		}
	}
	
	/// <summary>
	/// Each preset starts energy at its top value (for index 2, 70/70) and then saves every stat.
	/// </summary>
	public virtual void  SetPlayerStateToDefault (){
		// clear switcher
		PlayerPrefs.SetInt("playerToDefaultValues",0);
		// this will set player's values to default
		if(mPlayerIndex==1){ // PLAYER IS SAM
			playerEnergy = 120;
			playerTopEnergy = 120;
			playerFiringDamage = 10;
			playerSpeed = 0.24f;
		}else if(mPlayerIndex==2){ // PLAYER IS MIKE
			playerEnergy = 70;
			playerTopEnergy = 70;
			playerFiringDamage = 8;
			playerSpeed = 0.23f;
		}else if(mPlayerIndex==3){ // PLAYER IS ROSIE
			playerEnergy = 200;
			playerTopEnergy = 200;
			playerFiringDamage = 12;
			playerSpeed = 0.28f;
		}else{ // PLAYER IS MY GAL !
			playerEnergy = 100;
			playerTopEnergy = 100;
			playerFiringDamage = 12;
			playerSpeed = 0.25f;
		}
		// arrange new remixed values !
		PlayerPrefs.SetInt("playerIndex",mPlayerIndex);
		PlayerPrefs.SetFloat("playerSpeed",playerSpeed);
		PlayerPrefs.SetFloat("playerHealing",playerHealing);
		PlayerPrefs.SetInt("playerEnergy",playerEnergy);
		PlayerPrefs.SetInt("playerTopEnergy",playerTopEnergy);
		PlayerPrefs.SetInt("playerFiringDamage",playerFiringDamage);
		PlayerPrefs.SetFloat("playerReloadSpeed",playerReloadSpeed);
	}
	
	/// <summary>
	/// Each flag set to 1 applies one override. Speed goes straight to the walker without changing
	/// playerSpeed, so the saved speed is not affected.
	/// </summary>
	public virtual void  CheckForCheats (){
		if(PlayerPrefs.GetInt("iamfast")==1){ // ACCESS THE CHEAT MODE
			myFPSWalkeriPhone.speed = 1;
		}
		if(PlayerPrefs.GetInt("iwhanttokill")==1){ // ACCESS THE CHEAT MODE
			playerFiringDamage = 1000000;
		}
		if(PlayerPrefs.GetInt("idontreload")==1){ // ACCESS THE CHEAT MODE
			dontReload = true;
		}
	}
	
	/// <summary>
	/// Invoke calls SetPlayerNames by name with no delay, scheduling it instead of running it
	/// inside this call.
	/// </summary>
	public virtual void Main (){
		Invoke("SetPlayerNames",0);
	}
}
