/*
 * Drives one reusable enemy through idle, wander, chase, attack, death and respawn. It moves with
 * a CharacterController, poses with Animation cross-fades and falls as a bone-Rigidbody ragdoll on
 * death. Start finds the player, manager and money objects by name, rolls one of three classes and
 * scales speed, energy and damage by the saved level index. Main starts three repeating timers:
 * DistanceToWander picks wander targets, SetZombieState measures the player and decides spotting,
 * sleeping and recycling, and SetAnimationState plays poses and schedules strikes. Update moves
 * the body every frame from the values those timers cached. When DamageZombie drives energy below
 * zero, Update runs the death sequence, timed calls stop it, and SetZombieState later hands the
 * same object to ReinitializeZombie to be placed near the player again.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class zombie : MonoBehaviour {

	/// <summary>
	/// Rolled as 1, 2 or 3 in Start and on every respawn; it selects stats, scale, death sound,
	/// moan set, and whether the chase uses sprint or walk2.
	/// </summary>
	private int zombieClass = 1;
	
	/// <summary>
	/// Besides the values named here, 0 means just killed and handled once by Update, -1 means
	/// dying, and -2 is set by StopZombieAnims. Any value above 0 counts as alive.
	/// </summary>
	private int zombieState = 1; // 1 idle - 2 wander - 3 aggro - 4 attack.
	private int zombieCState = -10;
	/// <summary>
	/// True while the bones are physics-driven; LateUpdate skips the hit flinch in that case.
	/// </summary>
	private bool zombieRagdoll;
	/// <summary>
	/// Set true by RagdollSetup and gates every ragdoll call and the mesh reparenting on death and
	/// respawn.
	/// </summary>
	private bool zombieRagdollOn;
	/// <summary>
	/// Copied from the manager in SetZombieBigFight; ReinitializeZombie uses it to choose between
	/// the ring of front/behind spawn points and the normal far spawn.
	/// </summary>
	private bool zombieBigFight;
	
	private int zombieRotateSpeed = 3;
	/// <summary>
	/// Rotation rate used while wandering, against zombieRotateSpeed while chasing.
	/// </summary>
	private int zombieHalfRotateSpeed = 1;
	private int zombieWalkSpeed = 6;
	/// <summary>
	/// Overwritten in Start and on respawn as an eighth of the scaled walk speed.
	/// </summary>
	private int zombieHalfWalkSpeed  = 3;
	/// <summary>
	/// Death is triggered only when this goes below zero, so a zombie left at exactly 0 stays
	/// alive.
	/// </summary>
	private int zombieEnergy = 10;
	private int zombieDamage = 5; 
	/// <summary>
	/// Read from the "Level Index" preference, default 1. It scales speed, energy, damage and the
	/// kill reward.
	/// </summary>
	private int zombieLevelIndex = 1; 
	
	/// <summary>
	/// Integer Range returns 35 to 49. It is rolled when the component is constructed, before Start
	/// reseeds the generator, and halved in Start for player index 2.
	/// </summary>
	private float zombieVisibility = Mathf.Round(UnityEngine.Random.Range(35, 50));
	/// <summary>
	/// Inside this distance the player is noticed regardless of facing or visibility.
	/// </summary>
	private float zombieBackDistance = 9;
	private Vector3 zombieTarget = new Vector3(0,0,0);
	private Vector3 zombieTargetDir = new Vector3(0,0,0);
	private Vector3 zombieInitialScale = new Vector3(0,0,0);
	private float zombieTargetDistance;
	private float zombiePlayerAngle;
	private Quaternion zombieWantedRot;
	private Quaternion zombieRot;
	private CharacterController zombieController; 
	private bool zombieSleep;	
	/// <summary>
	/// Set true when chasing, pushed to the manager by SetZombieBigFight, cleared on respawn.
	/// </summary>
	public bool zombieAlertThemAll;
	
	private int zombieAnimIndex = 1; 
	private bool zombieWandering; 
	/// <summary>
	/// Integer Range gives 7 to 13 seconds; this is the period of the DistanceToWander timer
	/// started in Main.
	/// </summary>
	private float zombieWanderingTime = Mathf.Round(UnityEngine.Random.Range(7, 14));
	
	/// <summary>
	/// Overwritten to 6 for every class in Start and on respawn.
	/// </summary>
	private int zombiePunchDistance = 10;
	/// <summary>
	/// This roll and the one in ReinitializeZombie give 1 to 3, while rolls after a strike give 1
	/// to 4, so the fourth attack can only follow an earlier strike in the same life.
	/// </summary>
	private int zombiePunchRandom = (int)Mathf.Round(UnityEngine.Random.Range(1, 4));

	private bool zombieToBeDestroyed;
	
	/// <summary>
	/// Hit flinch state: LateUpdate blends the spine bone from its current pose toward
	/// zombieHittedDestination using zombieHittedLerpAmount as weight.
	/// </summary>
	private bool zombieHitted;
	private float zombieHittedLerpAmount;
	private Quaternion zombieHittedAngle = Quaternion.identity;
	private Quaternion zombieHittedDestination = Quaternion.identity;

	/// <summary>
	/// Main reads this value once when it starts the SetAnimationState timer.
	/// </summary>
	private float zombieInvokeSpeed = 0.1f;

	private GameObject zombieManagerRef;
	
	/// <summary>
	/// Class base values before level scaling; zombieInitialEnergy also feeds the kill reward.
	/// </summary>
	private int zombieInitialWalkSpeed = 5; 
	private int zombieInitialEnergy = 100; 
	private int zombieInitialDamage = 20; 
	private int zombieInitialPunchDistance = 7;
	
	private GameObject zombieObject;
	private Transform zombieAttachHitZone;
	private Transform zombieAttachHitZoneFire;
	/// <summary>
	/// Read and written by other scripts through the getter and setter; reset to true on respawn.
	/// </summary>
	private bool zombieCanBloodSplat = true;
	
	private bool zombieIsMeleeTarget = true;
	
	private bool zombieSpotingScream; 
	/// <summary>
	/// Cleared by the moan coroutine before it waits and set again when it ends, so at most one
	/// moan is pending.
	/// </summary>
	private bool allowMoan = true; 
	/// <summary>
	/// Lets the spotting scream play once per life; only ReinitializeZombie sets it back to true.
	/// </summary>
	private bool allowSpot = true; 
	private int randomMoan = 1; 
	private int randomWoosh = 1;
	private int randomSpot = 1;
	private int randomSpawn = 1;
	
	/// <summary>
	/// While true, Update and LateUpdate do nothing, and moan or strike coroutines started
	/// afterwards play nothing.
	/// </summary>
	public bool gamePaused;
	/// <summary>
	/// When true and the player is not invisible, Update chases the player every frame.
	/// </summary>
	public bool playerSpotted;
	/// <summary>
	/// Refreshed every half second by SetZombieState; Update, SetAnimationState and RagdollOn all
	/// read this cached value.
	/// </summary>
	private float playerDistance;
	private float playerZombieAngle;
	private float playerZombieDistance;
	/// <summary>
	/// Unit vector toward the player, refreshed with playerDistance, so chasing steers on a
	/// direction up to half a second old.
	/// </summary>
	private Vector3 playerDirection = new  Vector3(0,0,0);
	private Transform playerTransform;
	private GameObject currentPlayer;
	
	private Vector3 velocity1 = new Vector3(0,0,0);
	
	private Transform cachedTransform;
	private Animation cachedAnimation;
	public Transform meshTransform;
	
	private Quaternion myQuaternion;
	private Time myTime;
	private zombieManager myZombieManager;
	private MoneyExpManager myMoneyExpManager;
	private player myPlayer;
	
	/// <summary>
	/// Cleared when a strike is scheduled and set again when DamagePlayer finishes, so only one
	/// strike is pending at a time.
	/// </summary>
	private bool allowDamage = true;
	
	/// <summary>
	/// 140 to 149 after Start and 240 after a respawn. Beyond it the zombie is recycled, and far
	/// spawns are placed this distance minus 10 from the player.
	/// </summary>
	private int zombieRandomSpawnDistance = 100;
	
	/// <summary>
	/// Both read from PlayerPrefs once, in Start through CheckForCheats.
	/// </summary>
	private bool playerGodMode;
	private bool playerInvisible;
	
	/// <summary>
	/// Its x coordinate is the centre line for respawn directions 2 and 3.
	/// </summary>
	private Vector3 intersectionPos = new Vector3(0,0,0);

	/// <summary>
	/// Speech plays moans, death cries and window breaks on this object's own AudioSource. Wooshs
	/// plays spot screams and strike sounds on a child copy of a scene template.
	/// </summary>
	private AudioSource audioSourceSpeech;
	private AudioSource audioSourceWooshs;
	private GameObject myAudioSourceWooshs;
	
	public AudioClip zombieDie1;
	public AudioClip zombieDie2;
	public AudioClip zombieDie3;
	
	public AudioClip zombie_grunt1_1;
	public AudioClip zombie_grunt1_2;
	public AudioClip zombie_grunt1_3;		
	public AudioClip zombie_grunt2_1;
	public AudioClip zombie_grunt2_2;
	public AudioClip zombie_grunt2_3;
	public AudioClip zombie_grunt3_1;
	public AudioClip zombie_grunt3_2;
	public AudioClip zombie_grunt3_3;
	
	public AudioClip zombie_spot1;
	public AudioClip zombie_spot2;
	public AudioClip zombie_spot3;
	
	public AudioClip zombie_woosh1;
	public AudioClip zombie_woosh2;
	public AudioClip zombie_woosh3;
	public AudioClip zombie_woosh4;
	
	public AudioClip windowBreak;
	public AudioClip windowBreak2;

	/// <summary>
	/// Bone bodies found in RagdollSetup; they are kinematic while animated and dynamic once dead.
	/// </summary>
	private Rigidbody root;
	private Rigidbody lhips;
	private Rigidbody lknee;
	private Rigidbody lfoot;
	private Rigidbody rhips;
	private Rigidbody rknee;
	private Rigidbody rfoot;
	
	private Rigidbody larm;
	private Rigidbody lelbow;
	private Rigidbody rarm;
	private Rigidbody relbow;
	private Rigidbody mspine;
	private Rigidbody head;

	public void Start () {

		// set a tag for that zombie
		gameObject.tag = "zombies";

		// Cached once because the per-frame and timer code reads transform and animation
		// constantly.
		cachedTransform = transform;
		cachedAnimation = animation;
		
		zombieObject = gameObject; //"zombie"

		// Reseeds the shared UnityEngine.Random used by every script, each time a zombie starts.
		// The field initializers above already ran before this.
		UnityEngine.Random.seed = (int)(Time.realtimeSinceStartup * 10000); // set our seed for better randoms

		// All these lookups are by scene object name; if one is missing, the member access on this
		// or the next lines throws and Start stops.
		currentPlayer = GameObject.Find("player"); // our player
		zombieManagerRef = GameObject.Find ("zombieManagerP");
		myZombieManager = zombieManagerRef.GetComponent(typeof (zombieManager)) as zombieManager;
		myMoneyExpManager = GameObject.Find ("zMoneyExpManager").GetComponent(typeof (MoneyExpManager)) as MoneyExpManager;
		myPlayer = currentPlayer.GetComponent(typeof (player)) as player;
		playerTransform = currentPlayer.transform;
		
		// Copies the template sound object at the zombie, forces its world height to 5, then
		// parents it so it follows the zombie.
		myAudioSourceWooshs = (GameObject)Instantiate(GameObject.Find("zAudioSourceWooshsObj"), cachedTransform.position, Quaternion.identity);
		myAudioSourceWooshs.transform.position = cachedTransform.position;
		Vector3 wooshPos = myAudioSourceWooshs.transform.position;
		wooshPos.y = 5;
		myAudioSourceWooshs.transform.position = wooshPos;
		myAudioSourceWooshs.transform.parent = cachedTransform;
		
		audioSourceWooshs = myAudioSourceWooshs.GetComponent(typeof (AudioSource)) as AudioSource;
		audioSourceWooshs.clip = zombie_grunt1_1;
		
		audioSourceSpeech = audio;
		audioSourceWooshs.clip = zombie_grunt1_1;
		audioSourceWooshs.volume = 0.5f;
		audioSourceWooshs.maxDistance = 50;
		
		// Find needs these exact bone paths in the rig. Spine1 is flinched by LateUpdate, and both
		// bones are exposed to other scripts as hit points.
		zombieAttachHitZone = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1").transform;
		zombieAttachHitZoneFire = cachedTransform.Find("Bip01/Bip01 Pelvis").transform;
		
		// Integer Range gives 0 to 359 degrees of yaw.
		int zombieRotationAngle = (int)Mathf.Round(UnityEngine.Random.Range(0, 360)); // random rotation angle
		cachedTransform.Rotate(new Vector3(0, zombieRotationAngle, 0)); // apply it

		cachedAnimation.wrapMode = WrapMode.Loop; // keep that stuff in loop
		// Integer Range(0, 2) returns 0 or 1, so half the zombies start wandering and the rest
		// idle with pose 1 or 2.
		if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1) {
			zombieWandering = true; // random animation start
		} else {
			zombieAnimIndex = (int)Mathf.Round(UnityEngine.Random.Range(1, 3));
		}
		
		zombieRandomSpawnDistance = (int)Mathf.Round(UnityEngine.Random.Range(140, 150));

		zombieController = GetComponent (typeof (CharacterController)) as CharacterController;
		
		// Must run after cachedTransform, zombieObject and zombieController are set, because
		// RagdollSetup ends in RagdollOff, which uses them.
		RagdollSetup();
		
		// Player index 2 halves both ranges, for example a visibility of 40 becomes 20 and the
		// back distance 9 becomes 4.5.
		if (PlayerPrefs.GetInt("playerIndex") == 2) {
			zombieVisibility *= 0.5f;
			zombieBackDistance *= 0.5f;
		}
		
		zombieLevelIndex = PlayerPrefs.GetInt("Level Index", 1);
		// 1, 2 or 3 with equal chance.
		zombieClass = (int)Mathf.Round(UnityEngine.Random.Range(1, 4));
		
		// Kept before the class scale below is applied.
		zombieInitialScale = cachedTransform.localScale;
		if (zombieClass == 1) {
			zombieWalkSpeed = 17;
			zombieEnergy = 60;
			zombieDamage = 5;
			zombiePunchDistance = 6;
			
			cachedTransform.localScale = new Vector3(0.63f, 0.63f, 0.63f);
		} else if (zombieClass == 2) {
			zombieWalkSpeed = 12;
			zombieEnergy = 100;
			zombieDamage = 9;
			zombiePunchDistance = 6;
			
			cachedTransform.localScale = new Vector3(0.675f, 0.6625f, 0.675f);
		} else {
			zombieWalkSpeed = 20;
			zombieEnergy = 30;
			zombieDamage = 3;
			zombiePunchDistance = 6;
			
			cachedTransform.localScale = new Vector3(0.63f, 0.6725f, 0.63f);
		}
	
		// Class base values are stored before scaling so the reward and the respawn re-roll start
		// from unscaled numbers.
		zombieInitialWalkSpeed = zombieWalkSpeed;
		zombieInitialEnergy = zombieEnergy;
		zombieInitialDamage = zombieDamage;
		zombieInitialPunchDistance = zombiePunchDistance;
		
		// The speed term uses integer division: at level 5 a class 1 zombie gets 17 + 125/100 = 18
		// speed, 60 + 10 = 70 energy and 5 + round(0.75) = 6 damage. Levels 1 to 3 add no speed.
		zombieWalkSpeed = (int)(zombieInitialWalkSpeed + Mathf.Round(zombieLevelIndex * 25 / 100));
		zombieEnergy = (int)(zombieInitialEnergy + Mathf.Round(zombieLevelIndex * 2));
		zombieDamage = (int)(zombieInitialDamage + Mathf.Round(zombieLevelIndex * 0.15f));
		
		// An eighth of walk speed, truncated: 18 × 0.125 = 2.25 gives 2.
		zombieHalfWalkSpeed = (int)(zombieWalkSpeed * 0.125);
		
		// Clip speeds are set on the shared clip states, so they persist across respawns.
		animation["sprint"].speed = 0.75f;
		animation["walk2"].speed = 1.25f;
		// Deferred by Invoke, so the flags are cleared shortly after Start rather than inside it.
		Invoke("SetZombiesSpottedToFalse", 0);
		
		CheckForCheats();
		
		// Requires an IntersectA1 object with an intersection child in the scene.
		intersectionPos = GameObject.Find("IntersectA1").transform.Find("intersection").transform.position;
	}

	/// <summary>
	/// Clears the spotting, big-fight and sleep flags together.
	/// </summary>
	public void SetZombiesSpottedToFalse () { // safe mode
		playerSpotted = false;
		zombieBigFight = false;
		zombieSleep = false;
	}
	
	/// <summary>
	/// Runs after animation has posed the bones, so the spine rotation written here overrides the
	/// clip for this frame.
	/// </summary>
	public void LateUpdate () {
		
		if (!gamePaused) {
			// hitted
			if (zombieHitted && !zombieRagdoll) {
				// The weight grows at 2 per second; once above 0.25, about an eighth of a second
				// after the hit, the flinch stops growing.
				zombieHittedLerpAmount += 2 * Time.deltaTime;
				
				if (zombieHittedLerpAmount > 0.25) {
					zombieHitted = false;	
				}
				
				zombieAttachHitZone.localRotation = Quaternion.Slerp(zombieAttachHitZone.localRotation, zombieHittedDestination, zombieHittedLerpAmount);
					
			} else {
				// The weight then falls at 1 per second while still blending toward the same
				// destination with less pull, until it reaches zero.
				if (zombieHittedLerpAmount > 0){
					zombieHittedLerpAmount -= 1 * Time.deltaTime;
					zombieAttachHitZone.localRotation = Quaternion.Slerp(zombieAttachHitZone.localRotation, zombieHittedDestination, zombieHittedLerpAmount);
				}
			}
		}
		
	}
	
	public void Update () {
		
		if (!gamePaused) {
			
			
			// The coroutine clears allowMoan before its first wait, so this starts a new one only
			// after the last has finished.
			if (allowMoan) {
				StartCoroutine(WaitThenPlayRandomMoan());
			}
		
			// A kill is noticed here one frame after the damage, and moving to state 0 makes the
			// next frame run the death branch once.
			if ((zombieEnergy < 0) && (zombieState > 0)) {
				zombieEnergy = 0;
				zombieState = 0;
			} else {
				if ((zombieState > 0)) {
					// A horde fight from the manager makes every living zombie chase, even one
					// that never spotted the player, unless the player is invisible.
					if (((playerSpotted == true) && !playerInvisible) || (myZombieManager.GetHordeFight() && !playerInvisible)) { // enter aggro or attack
						// sound spot
							if ((playerDistance < 45) && allowSpot) {
								allowSpot = false;
								randomSpot = (int)Mathf.Round(UnityEngine.Random.Range(1, 4));
								if (randomSpot == 1) {									
									audioSourceWooshs.clip = zombie_spot1;
								} else if (randomSpot == 2) {
									audioSourceWooshs.clip = zombie_spot2;
								} else {
									audioSourceWooshs.clip = zombie_spot3;						
								}
								audioSourceWooshs.pitch = UnityEngine.Random.Range(0.85f, 1.15f);
								audioSourceWooshs.Play();
							}
						
						zombieState = 3; // aggro
						
						zombieAlertThemAll = true;
						
						// move towards player
						zombieWantedRot = Quaternion.LookRotation(playerDirection);
						// Turns toward the cached direction at a rate of zombieRotateSpeed per
						// second, then moves straight along that direction at full walk speed.
						cachedTransform.localRotation = Quaternion.Lerp(cachedTransform.localRotation, zombieWantedRot, Time.deltaTime * zombieRotateSpeed);
						
						zombieController.Move(playerDirection*Time.deltaTime*zombieWalkSpeed);
						
						// State 4 lasts only until the next frame sets 3 again; SetAnimationState
						// acts on whichever value it sees when its timer fires.
						if (playerDistance < zombiePunchDistance) {
							zombieState = 4; // aggro	
						} 
						
					} else { // stay same or leave
						// Being this close marks the player as spotted, so the next frame chases
						// without any facing check.
						if (playerDistance < zombieBackDistance) {
							zombieWandering = false; // if player is close to me, dont wander, ready to attack when close enough
							playerSpotted = true;
						} else { // random idle or random wander
							// wander and change wandering animation
							if (zombieWandering == true) {
								// Wanders along the direction DistanceToWander last picked, at
								// half rotation rate and an eighth of walk speed.
								zombieState = 2; // wandering
								zombieWantedRot = Quaternion.LookRotation( zombieTargetDir );
								cachedTransform.localRotation = Quaternion.Lerp(cachedTransform.localRotation, zombieWantedRot, Time.deltaTime * zombieHalfRotateSpeed);
				
								zombieController.Move(zombieTargetDir*Time.deltaTime*zombieHalfWalkSpeed);
							} else {
								zombieState = 1; // idle
							}
						}
					}
					
					zombieInvokeSpeed = 0.5f;
					
				} else if (zombieState == 0) { //dead event
					
					// Turns off controller collisions so the dying body no longer blocks the
					// player.
					zombieController.detectCollisions = false;
					
					if (zombieClass == 1)
						audioSourceSpeech.clip = zombieDie1;
					else if (zombieClass == 2)
						audioSourceSpeech.clip = zombieDie2;
					else 
						audioSourceSpeech.clip = zombieDie3;
					
					audioSourceSpeech.pitch = UnityEngine.Random.Range(0.85f, 1.15f);
					audioSourceSpeech.Play();

					// The kill is reported and rewarded here, then state -1 makes sure this runs
					// once per death. For example, level 3 class 2 gives 15 × 3 + 100 = 145.
					myZombieManager.SetZombieKilled(1);
					myMoneyExpManager.AddMoney(15 * zombieLevelIndex + zombieInitialEnergy);
					
					zombieState = -1; // dead
					
					cachedAnimation.CrossFade("die1");		
					// Detaches the bone root from this object and hangs the mesh under it, so
					// deactivating this object in RagdollOn leaves the falling body visible.
					if (zombieRagdollOn) {
						meshTransform.parent = null;
						root.transform.parent = null;
						meshTransform.parent = root.transform;
					}
					
					// After 1 second the layer changes, and StopZombieAnims follows 6 seconds
					// later.
					Invoke("ChangeZombieLayer", 1);
					
					RagdollOn();
				}
			}
		}
		
	}
	
	/// <summary>
	/// Layer 2 is Unity's built-in Ignore Raycast layer, so the corpse stops taking hits.
	/// </summary>
	public void ChangeZombieLayer () {
		zombieObject.layer = 2;
		Invoke("StopZombieAnims", 6);
	}
	
	/// <summary>
	/// Final step of death: hides a non-ragdoll zombie, marks state -2 so SetZombieState can
	/// recycle it, and returns the bones to kinematic.
	/// </summary>
	public void StopZombieAnims () {
		
		if (!zombieRagdollOn) {
			zombieObject.active = false;
		}
		
		zombieState = -2; // after death state
		cachedAnimation.Stop();
		
		RagdollOff();
	}
	
	/// <summary>
	/// Runs on a timer and only affects idle or wandering zombies. The new target lies up to 40
	/// units away on x and z at the zombie's own height, and the direction is normalised for
	/// Update's movement.
	/// </summary>
	public void DistanceToWander () {
		if (zombieState == 1 || zombieState == 2) {
			// STAY
			zombieTarget.y = cachedTransform.position.y;
			zombieTarget.x = cachedTransform.position.x + UnityEngine.Random.Range(-40, 41);       
			zombieTarget.z = cachedTransform.position.z + UnityEngine.Random.Range(-40, 41); 
			
			zombieTargetDistance = Vector3.Distance(cachedTransform.position, zombieTarget);
			zombieTargetDir = zombieTarget - cachedTransform.position;
			zombieTargetDir.Normalize();
			
			// Each tick is a coin flip between wandering and idling with pose 1 or 2.
			if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1) {
				zombieWandering = true;
			} else {
				zombieState = 1;
				zombieWandering = false;
				zombieAnimIndex = (int)Mathf.Round(UnityEngine.Random.Range(1, 3));
			}
			
		}
	}
	
	/// <summary>
	/// Waits 2 to 7 whole seconds, then plays one of three grunts for the zombie's class at a
	/// random pitch.
	/// </summary>
	public IEnumerator WaitThenPlayRandomMoan() {
		
		if (!gamePaused) {
			allowMoan = false;
			yield return new WaitForSeconds(Mathf.Round(UnityEngine.Random.Range(2, 8)));
			// Setting the clip would stop a sound already playing, so the moan waits for a turn.
			if (audioSourceSpeech.isPlaying) {
				allowMoan = true;
				yield break;
			}
			// Rolls 1 to 3 to pick the grunt within the class set.
			randomMoan = (int)Mathf.Round(UnityEngine.Random.Range(1, 4));
			if (zombieClass == 1) {
				if (randomMoan == 1) {
					audioSourceSpeech.clip = zombie_grunt1_1;
				} else if (randomMoan == 2) {
					audioSourceSpeech.clip = zombie_grunt1_2;
				} else {
					audioSourceSpeech.clip = zombie_grunt1_3;						
				}
			} else if (zombieClass == 2) {
				if (randomMoan == 1) {
					audioSourceSpeech.clip = zombie_grunt2_1;
				} else if (randomMoan == 2) {
					audioSourceSpeech.clip = zombie_grunt2_2;
				} else {
					audioSourceSpeech.clip = zombie_grunt2_3;						
				}		
			} else  {
				if (randomMoan == 1) {
					audioSourceSpeech.clip = zombie_grunt3_1;
				} else if (randomMoan == 2) {
					audioSourceSpeech.clip = zombie_grunt3_2;
				} else {
					audioSourceSpeech.clip = zombie_grunt3_3;						
				}				
			}
			
			if (!audioSourceSpeech.isPlaying) {
				audioSourceSpeech.pitch = UnityEngine.Random.Range(0.85f, 1.15f);
				audioSourceSpeech.Play();
			}
		
			allowMoan = true;
		}
	}
	
	/// <summary>
	/// Called on a timer; maps the current state to a looping clip and, in state 4, schedules
	/// damage.
	/// </summary>
	public void SetAnimationState () {
		if (zombieState == 1) { // idle
			// Within 20 units an idle zombie uses idle3 instead of its random pose.
			if (playerDistance < 20) {
				cachedAnimation.CrossFade("idle3"); // idle3
				cachedAnimation.wrapMode = WrapMode.Loop;
			} else {
				cachedAnimation.CrossFade("idle"+zombieAnimIndex); 
				cachedAnimation.wrapMode = WrapMode.Loop;
			}
		} else if (zombieState == 2) { // walk slow
			cachedAnimation.CrossFade("walk1"); // walk1
			cachedAnimation.wrapMode = WrapMode.Loop;
		} else if (zombieState == 3) { // walk fast
			// Class 2 chases with walk2, which Start sped to 1.25; the others sprint at 0.75.
			if (zombieClass != 2)
				cachedAnimation.CrossFade("sprint"); // sprint
			else
				cachedAnimation.CrossFade("walk2");
			
			cachedAnimation.wrapMode = WrapMode.Loop;
		} else if (zombieState == 4) { // attack 
			// When the player's energy is below zero the zombie stops attacking and forgets the
			// player.
			if (myPlayer.GetPlayerEnergy() < 0) {
				zombieState = 1;
				playerSpotted = false;
			} else {
				if (zombiePunchRandom == 1) {
					// The first attack has a fixed reach of 9, longer than the punch distance of 6
					// used by the others.
					if (playerDistance < 9) {
						cachedAnimation.CrossFade("hit_left"); // hit_left
						cachedAnimation.wrapMode = WrapMode.Loop;
						if (allowDamage) {
							// Each strike rolls the next attack from 1 to 4 and schedules damage 1
							// second later, while allowDamage blocks any second strike until then.
							zombiePunchRandom = (int)Mathf.Round(UnityEngine.Random.Range(1, 5));
							allowDamage = false;
							StartCoroutine(DamagePlayer(1, zombieDamage));
						}
					}
				} else if (zombiePunchRandom == 2) {
					if (playerDistance < zombiePunchDistance) {
						cachedAnimation.CrossFade("hit_right"); // hit_right
						cachedAnimation.wrapMode = WrapMode.Loop;
						if (allowDamage) {
							zombiePunchRandom = (int)Mathf.Round(UnityEngine.Random.Range(1, 5));
							allowDamage = false;
							StartCoroutine(DamagePlayer(1, zombieDamage));
						} 
					}
				} else if (zombiePunchRandom == 3) {
					if (playerDistance < zombiePunchDistance) {
						cachedAnimation.CrossFade("hit_right_left"); 
						cachedAnimation.wrapMode = WrapMode.Loop;
						if (allowDamage) {
							zombiePunchRandom = (int)Mathf.Round(UnityEngine.Random.Range(1, 5));
							allowDamage = false;
							StartCoroutine(DamagePlayer(1, zombieDamage));
						}
					}
				} else {
					if (playerDistance < zombiePunchDistance) {
						cachedAnimation.CrossFade("rightkick"); 
						// The kick plays once instead of looping.
						cachedAnimation.wrapMode = WrapMode.Once;
						if (allowDamage) {
							zombiePunchRandom = (int)Mathf.Round(UnityEngine.Random.Range(1, 5));
							allowDamage = false;
							StartCoroutine(DamagePlayer(1, zombieDamage));
						}
					}
				}
			}
		} 
	}
	
	
	/// <summary>
	/// Waits waitTime seconds, then damages the player unless god mode is on and plays one of four
	/// woosh clips at pitch 0.75 to 1.25.
	/// </summary>
	public IEnumerator DamagePlayer (float waitTime, int damage) {
		
		if (!gamePaused) {
			yield return new WaitForSeconds(waitTime);
			
			if (!playerGodMode) {
				myPlayer.DamagePlayer(damage);
				myPlayer.PlayPainSounds();
			}
				
			randomWoosh = (int)Mathf.Round(UnityEngine.Random.Range(1, 5));
			if (randomWoosh == 1) {
				audioSourceWooshs.clip = zombie_woosh1;
			} else if (randomWoosh == 2) {
				audioSourceWooshs.clip = zombie_woosh2;
			} else if (randomWoosh == 3) {
				audioSourceWooshs.clip = zombie_woosh3;
			} else {
				audioSourceWooshs.clip = zombie_woosh4;
			}
			
			audioSourceWooshs.pitch = UnityEngine.Random.Range(0.75f, 1.25f);
			audioSourceWooshs.Play();
		}
		// A strike started while paused lands nothing but still frees the next one.
		allowDamage = true;
	}
	
	/// <summary>
	/// Timer tick every half second. It refreshes the cached distance and direction, recycles
	/// zombies left behind, handles sleep and spotting, and revives corpses.
	/// </summary>
	public void SetZombieState () {
		playerDistance = Vector3.Distance(cachedTransform.position, playerTransform.position);
		playerDirection = playerTransform.position - cachedTransform.position;
		playerDirection.Normalize();
	
		// set back infront of me when too far
		if ((playerDistance > zombieRandomSpawnDistance) && myZombieManager.GetZombieRespawnDir() == 1) {
			float playerPosX = playerTransform.position.x;
			if (playerPosX > cachedTransform.position.x) {
				ReinitializeZombie();
				return;
			}
		} else if ((playerDistance > zombieRandomSpawnDistance) && myZombieManager.GetZombieRespawnDir() == 2) {
			float playerPosZ = playerTransform.position.z;
			if (playerPosZ > cachedTransform.position.z) {
				ReinitializeZombie();
				return;
			}
		} else if ((playerDistance > zombieRandomSpawnDistance) && myZombieManager.GetZombieRespawnDir() == 3) {
			float playerPosZ = playerTransform.position.z;
			if (playerPosZ < cachedTransform.position.z) {
				ReinitializeZombie();
				return;
			}
		}
		
		
		// bigfight; a dead zombie falls asleep too, so it comes back once the player is far away
		if (playerDistance > 140) {
			zombieSleep = true;
		} else if ((playerDistance <= 100) && (zombieState > 0)) {
			
			zombieSleep = false;
			
			// Firing reveals the player at any distance up to 100, but the zombie still has to
			// face within 90 degrees of the player.
			if ((playerDistance < zombieVisibility) || myPlayer.GetPlayerIsFiring()) {
				zombiePlayerAngle = Vector3.Angle(playerDirection, cachedTransform.forward); 
				playerZombieAngle = Vector3.Angle(cachedTransform.forward, playerDirection);
				if (zombiePlayerAngle < 90) {
					playerSpotted = true;
					
					SetZombieBigFight();
				}
			}
		}
		
		if (zombieState == -2) {
			// A dead zombie in state -2 comes back once the player is far away or a horde fight
			// is on.
			if ((zombieSleep == true) || myZombieManager.GetHordeFight()) {
				ReinitializeZombie();
			}
		}
	
	}
	
	/// <summary>
	/// Takes the manager's big-fight flag for the next respawn, passes this zombie's alert flag up,
	/// and has the manager pick an inactive zombie.
	/// </summary>
	public void SetZombieBigFight () {
			
		zombieBigFight = myZombieManager.zombieBigFight;
		myZombieManager.zombieAlertThemAll = zombieAlertThemAll;
		myZombieManager.PickInactiveZombie();
		
	}
	
	public bool GetZombieBigFight() {
		return zombieBigFight;
	}
	
	/// <summary>
	/// Re-rolls and places the zombie as a fresh enemy near the player, whether it was recycled
	/// while alive or revived after death.
	/// </summary>
	public void ReinitializeZombie () {
		// A zombie respawned while still dying must not be reached by the death's timers.
		CancelInvoke("ChangeZombieLayer");
		CancelInvoke("StopZombieAnims");
		// Reactivates the object that RagdollOn or StopZombieAnims may have deactivated.
		zombieObject.active = true;
		
		Vector3 tempPos;
		// A range with equal bounds returns that bound, so later recycling and far spawns use 240.
		zombieRandomSpawnDistance = (int)Mathf.Round(UnityEngine.Random.Range(240, 240));

		zombiePunchRandom = (int)Mathf.Round(UnityEngine.Random.Range(1, 4));
		
		// Restores the default layer set to Ignore Raycast during death.
		zombieObject.layer = 0;
		
		zombieAlertThemAll = false;
		
		zombieToBeDestroyed = false;
		playerSpotted = false;
		
		zombieCanBloodSplat = true;
		allowMoan = true;
		allowSpot = true;
		allowDamage = true;
		
		// Undoes the death hierarchy. The zombie object first jumps to where the body lies, then
		// the bone root and mesh go back under it.
		if (zombieRagdollOn) {
			meshTransform.parent = null;
			cachedTransform.position = meshTransform.position;
			root.transform.parent = cachedTransform;
			meshTransform.parent = cachedTransform;
		}
		
		// Direction 1, along x. In a big fight, half the time the zombie spawns ahead of the
		// player and half the time behind.
		if (myZombieManager.GetZombieRespawnDir() == 1) {
			if (zombieBigFight) {
				if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1) {
					tempPos = playerTransform.position;
					// Ahead: 1 in 3 spawns far (the spawn distance minus 10, 21 units up). The
					// rest appear 5 to 9 units ahead, 21 to 39 up, beside the road, with a
					// window-break sound.
					if (Mathf.Round(UnityEngine.Random.Range(1, 4)) == 1) { // infront
						tempPos.y += 21;
						tempPos.x += zombieRandomSpawnDistance - 10;
						// z is set absolutely, not relative to the player, keeping the spawn
						// within 50 of the z = 0 line.
						tempPos.z = UnityEngine.Random.Range(-50, 50); 
					} else {
						tempPos.y += UnityEngine.Random.Range(21,40);
						tempPos.x += UnityEngine.Random.Range(5, 10);
						if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
							tempPos.z = UnityEngine.Random.Range(-50, -30);
						else 
							tempPos.z = UnityEngine.Random.Range(50, 30);
					
						// Integer Range(1, 3) gives 1 or 2, an even pick between the two break
						// clips.
						if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1) {
							audioSourceSpeech.clip = windowBreak;
						} else {
							audioSourceSpeech.clip = windowBreak2;
						}
						
						audioSourceSpeech.pitch = UnityEngine.Random.Range(0.75f, 1.25f);
						audioSourceSpeech.Play();
					}
					
					cachedTransform.position = tempPos;
				} else { //behind
					tempPos = playerTransform.position;
					
					// Behind: half far behind, half close behind with a window break.
					if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1) { // behind
						tempPos.y += 21;
						tempPos.x -= zombieRandomSpawnDistance - 10;
						tempPos.z = UnityEngine.Random.Range(-50, 50); 
					} else {
						tempPos.y += UnityEngine.Random.Range(21,40);
						tempPos.x -= UnityEngine.Random.Range(5, 10);
						if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
							tempPos.z = UnityEngine.Random.Range(-50, -30);
						else 
							tempPos.z = UnityEngine.Random.Range(50, 30);
					
						if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1) {
							audioSourceSpeech.clip = windowBreak;
						} else {
							audioSourceSpeech.clip = windowBreak2;
						}
						
						audioSourceSpeech.pitch = UnityEngine.Random.Range(0.75f, 1.25f);
						audioSourceSpeech.Play();
					}
					
					cachedTransform.position = tempPos;
				}
			} else {
				// Without a big fight, e.g. with the player at x = 1000, a normal spawn lands at x
				// = 1230, 21 units higher.
				tempPos = playerTransform.position;
 
 				// Player index 2 always gets the far spawn, never the close ambush.
 				if (myPlayer.GetPlayerIndex() != 2) {
					// Rolls 1 to 6, so 1 respawn in 6 is a close ambush that already knows the
					// player.
					randomSpawn = (int)Mathf.Round(UnityEngine.Random.Range(1, 7));
					
					if (randomSpawn != 6) {
						tempPos.y += 21;
						tempPos.x += zombieRandomSpawnDistance - 10;
						tempPos.z = UnityEngine.Random.Range(-50, 50); 
					} else {
						playerSpotted = true;
						
						tempPos.y += UnityEngine.Random.Range(21,40);
						tempPos.x += UnityEngine.Random.Range(5, 10);
						if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
							tempPos.z = UnityEngine.Random.Range(-50, -30);
						else 
							tempPos.z = UnityEngine.Random.Range(50, 30);
					
						if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1) {
							audioSourceSpeech.clip = windowBreak;
						} else {
							audioSourceSpeech.clip = windowBreak2;
						}
						
						audioSourceSpeech.pitch = UnityEngine.Random.Range(0.75f, 1.25f);
						audioSourceSpeech.Play();
					}
					
					cachedTransform.position = tempPos;
				} else {
					tempPos.y += 21;
					tempPos.x += zombieRandomSpawnDistance - 10;
					tempPos.z = UnityEngine.Random.Range(-50, 50); 
					
					cachedTransform.position = tempPos;
				}
			}
		} else if (myZombieManager.GetZombieRespawnDir() == 2) { // in intersection
			
			// Direction 2 runs along +z; x is centred on the intersection instead of on zero, with
			// the same pattern of front, behind and ambush spawns.
			if (zombieBigFight) {
				if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1) {
					tempPos = playerTransform.position;
					if (Mathf.Round(UnityEngine.Random.Range(1, 4)) == 1) { // infront
						tempPos.y += 21;
						tempPos.z += zombieRandomSpawnDistance - 10;
						tempPos.x =  intersectionPos.x + UnityEngine.Random.Range(-50, 50); 
					} else {
						tempPos.y += UnityEngine.Random.Range(21,40);
						tempPos.z += UnityEngine.Random.Range(5, 10);
						if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
							tempPos.x =  intersectionPos.x + UnityEngine.Random.Range(-50, -30);
						else 
							tempPos.x =  intersectionPos.x + UnityEngine.Random.Range(50, 30);
					
						if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1) {
							audioSourceSpeech.clip = windowBreak;
						} else {
							audioSourceSpeech.clip = windowBreak2;
						}
						
						audioSourceSpeech.pitch = UnityEngine.Random.Range(0.75f, 1.25f);
						audioSourceSpeech.Play();
					}
					
					cachedTransform.position = tempPos;
				} else { //behind
					tempPos = playerTransform.position;
					
					if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1) { // behind
						tempPos.y += 21;
						tempPos.z -= zombieRandomSpawnDistance - 10;
						tempPos.x = intersectionPos.x + UnityEngine.Random.Range(-50, 50); 
					} else {
						tempPos.y += UnityEngine.Random.Range(21,40);
						tempPos.z -= UnityEngine.Random.Range(5, 10);
						if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
							tempPos.x = intersectionPos.x + UnityEngine.Random.Range(-50, -30);
						else 
							tempPos.x = intersectionPos.x + UnityEngine.Random.Range(50, 30);
					
						if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1) {
							audioSourceSpeech.clip = windowBreak;
						} else {
							audioSourceSpeech.clip = windowBreak2;
						}
						
						audioSourceSpeech.pitch = UnityEngine.Random.Range(0.75f, 1.25f);
						audioSourceSpeech.Play();
					}
					
					cachedTransform.position = tempPos;
				}
			} else {
				tempPos = playerTransform.position;
 
 				if (myPlayer.GetPlayerIndex() != 2) {
					randomSpawn = (int)Mathf.Round(UnityEngine.Random.Range(1, 7));
					
					if (randomSpawn != 6) {
						tempPos.y += 21;
						tempPos.z += zombieRandomSpawnDistance - 10;
						tempPos.x = intersectionPos.x + UnityEngine.Random.Range(-50, 50); 
					} else {
						playerSpotted = true;
						
						tempPos.y += UnityEngine.Random.Range(21,40);
						tempPos.z += UnityEngine.Random.Range(5, 10);
						if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
							tempPos.x =  intersectionPos.x + UnityEngine.Random.Range(-50, -30);
						else 
							tempPos.x =  intersectionPos.x + UnityEngine.Random.Range(50, 30);
					
						if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1) {
							audioSourceSpeech.clip = windowBreak;
						} else {
							audioSourceSpeech.clip = windowBreak2;
						}
						
						audioSourceSpeech.pitch = UnityEngine.Random.Range(0.75f, 1.25f);
						audioSourceSpeech.Play();
					}
					
					cachedTransform.position = tempPos;
				} else {
					tempPos.y += 21;
					tempPos.z += zombieRandomSpawnDistance - 10;
					tempPos.x = intersectionPos.x + UnityEngine.Random.Range(-50, 50);
					
					cachedTransform.position = tempPos;
				}
			}
			
		} else if (myZombieManager.GetZombieRespawnDir() == 3) { // in intersection bottom
			
			// Direction 3 runs along -z, so "ahead" subtracts from z and "behind" adds to it, with
			// x centred on the intersection.
			if (zombieBigFight) {
				if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1) {
					tempPos = playerTransform.position;
					if (Mathf.Round(UnityEngine.Random.Range(1, 4)) == 1) { // infront
						tempPos.y += 21;
						tempPos.z -= zombieRandomSpawnDistance - 10;
						tempPos.x = intersectionPos.x + UnityEngine.Random.Range(-50, 50); 
					} else {
						tempPos.y += UnityEngine.Random.Range(21,40);
						tempPos.z -= UnityEngine.Random.Range(5, 10);
						if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
							tempPos.x = intersectionPos.x + UnityEngine.Random.Range(-50, -30);
						else 
							tempPos.x = intersectionPos.x + UnityEngine.Random.Range(50, 30);
					
						if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1) {
							audioSourceSpeech.clip = windowBreak;
						} else {
							audioSourceSpeech.clip = windowBreak2;
						}
						
						audioSourceSpeech.pitch = UnityEngine.Random.Range(0.75f, 1.25f);
						audioSourceSpeech.Play();
					}
					
					cachedTransform.position = tempPos;
				} else { //behind
					tempPos = playerTransform.position;
					
					if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1) { // behind
						tempPos.y += 21;
						tempPos.z += zombieRandomSpawnDistance - 10;
						tempPos.x = intersectionPos.x + UnityEngine.Random.Range(-50, 50); 
					} else {
						tempPos.y += UnityEngine.Random.Range(21,40);
						tempPos.z += UnityEngine.Random.Range(5, 10);
						if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
							tempPos.x = intersectionPos.x + UnityEngine.Random.Range(-50, -30);
						else 
							tempPos.x = intersectionPos.x + UnityEngine.Random.Range(50, 30);
					
						if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1) {
							audioSourceSpeech.clip = windowBreak;
						} else {
							audioSourceSpeech.clip = windowBreak2;
						}
						
						audioSourceSpeech.pitch = UnityEngine.Random.Range(0.75f, 1.25f);
						audioSourceSpeech.Play();
					}
					
					cachedTransform.position = tempPos;
				}
			} else {
				tempPos = playerTransform.position;
 
 				if (myPlayer.GetPlayerIndex() != 2) {
					randomSpawn = (int)Mathf.Round(UnityEngine.Random.Range(1, 7));
					
					if (randomSpawn != 6) {
						tempPos.y += 21;
						tempPos.z -= zombieRandomSpawnDistance - 10;
						tempPos.x = intersectionPos.x + UnityEngine.Random.Range(-50, 50); 
					} else {
						playerSpotted = true;
						
						tempPos.y += UnityEngine.Random.Range(21,40);
						tempPos.z -= UnityEngine.Random.Range(5, 10);
						if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
							tempPos.x = intersectionPos.x + UnityEngine.Random.Range(-50, -30);
						else 
							tempPos.x = intersectionPos.x + UnityEngine.Random.Range(50, 30);
					
						if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1) {
							audioSourceSpeech.clip = windowBreak;
						} else {
							audioSourceSpeech.clip = windowBreak2;
						}
						
						audioSourceSpeech.pitch = UnityEngine.Random.Range(0.75f, 1.25f);
						audioSourceSpeech.Play();
					}
					
					cachedTransform.position = tempPos;
				} else {
					tempPos.y += 21;
					tempPos.z -= zombieRandomSpawnDistance - 10;
					tempPos.x = intersectionPos.x + UnityEngine.Random.Range(-50, 50);
					
					cachedTransform.position = tempPos;
				}
			}	
		}
			
		// New random yaw of 0 to 359 degrees, added to the current facing.
		int zombieRotationAngle = (int)Mathf.Round(UnityEngine.Random.Range(0, 360)); // random rotation angle
		cachedTransform.Rotate(new Vector3(0, zombieRotationAngle, 0)); // apply it
		
		
		cachedAnimation.wrapMode = WrapMode.Loop; // keep that stuff in loop
		// Half the respawns start wandering in state 2, the rest idle in state 1 with pose 1 or 2.
		if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1) {
			zombieWandering = true; // random animation start
			zombieState = 2;
		} else {
			zombieAnimIndex = (int)Mathf.Round(UnityEngine.Random.Range(1, 3));
			zombieState = 1;
		}
		
		// Class and stats are re-rolled with the level index read in Start, so a level change
		// takes effect only when a zombie is next started.
		zombieClass = (int)Mathf.Round(UnityEngine.Random.Range(1, 4));
		if (zombieClass == 1) {
			zombieWalkSpeed = 17;
			zombieEnergy = 60;
			zombieDamage = 5;
			zombiePunchDistance = 6;
			
			cachedTransform.localScale = new Vector3(0.63f, 0.63f, 0.63f);
		} else if (zombieClass == 2) {
			zombieWalkSpeed = 12;
			zombieEnergy = 100;
			zombieDamage = 9;
			zombiePunchDistance = 6;
			
			cachedTransform.localScale = new Vector3(0.675f, 0.6625f, 0.675f);
		} else {
			zombieWalkSpeed = 20;
			zombieEnergy = 30;
			zombieDamage = 3;
			zombiePunchDistance = 6;
			
			cachedTransform.localScale = new Vector3(0.63f, 0.6725f, 0.63f);
		}
		
		zombieInitialWalkSpeed = zombieWalkSpeed;
		zombieInitialEnergy = zombieEnergy;
		zombieInitialDamage = zombieDamage;
		zombieInitialPunchDistance = zombiePunchDistance;
		
		// Same level scaling as Start. Energy is reset here, which is what makes a revived corpse
		// alive again.
		zombieWalkSpeed = (int)(zombieInitialWalkSpeed + Mathf.Round(zombieLevelIndex * 25 / 100));
		zombieEnergy = (int)(zombieInitialEnergy + Mathf.Round(zombieLevelIndex * 2));
		zombieDamage = (int)(zombieInitialDamage + Mathf.Round(zombieLevelIndex * 0.15f));
		zombieInitialPunchDistance = zombiePunchDistance;
		
		
		zombieHalfWalkSpeed = (int)(zombieWalkSpeed * 0.125);
		
	}
	
	/// <summary>
	/// True when the zombie faces within angleVal degrees of the player or stands within
	/// distanceVal. The distance is measured now, but the direction is the one cached by
	/// SetZombieState.
	/// </summary>
	public bool GetZombieIsMeleeTarget (float angleVal, float distanceVal) { // ie is_zombieclose, GetZombieIsMeleeTarget (40, 20)  
		
		playerZombieAngle = Vector3.Angle(cachedTransform.forward, playerDirection);
		playerZombieDistance = Vector3.Distance(playerTransform.position, cachedTransform.position);
		
		return ((playerZombieAngle < angleVal) || (playerZombieDistance < distanceVal));
	}
	
	public void SetZombieIsMeleeTarget (bool value) {
		zombieIsMeleeTarget = value;
	}
	
	/// <summary>
	/// Moves the controller directly by the given vector in one step; nothing scales it by frame
	/// time.
	/// </summary>
	public void AddForceToZombie (Vector3 speedVec) {
		zombieController.Move(speedVec);
	}
	
	// RAGDOLL METHODS

	public void RagdollSetup () {
		// The flag is set unconditionally, so the branch below always runs.
		zombieRagdollOn = true; // use ragdolls
		if (zombieRagdollOn) {
			// Each lookup needs the exact bone path and a Rigidbody on it.
			root 	 = cachedTransform.Find("Bip01").transform.rigidbody;
			// ugly thing
			lhips 	 = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh").transform.rigidbody;
			lknee 	 = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh/Bip01 L Calf").transform.rigidbody;
			rhips	 = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh").transform.rigidbody;
			rknee 	 = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh/Bip01 R Calf").transform.rigidbody;
			larm 	 = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm").transform.rigidbody;
			lelbow 	 = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm").transform.rigidbody;
			rarm 	 = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm").transform.rigidbody;
			relbow 	 = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm").transform.rigidbody;
			mspine	 = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1").transform.rigidbody;
			head 	 = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head").transform.rigidbody;

			// Very light bones, so the death impulses in RagdollOn throw the body far.
			root.mass 	= 0.1f;
			lhips.mass 	= 0.1f;
			lknee.mass 	= 0.1f;
			rhips.mass 	= 0.1f;
			rknee.mass 	= 0.1f;
			larm.mass 	= 0.1f;
			lelbow.mass = 0.1f;
			rarm.mass 	= 0.1f;
			relbow.mass = 0.1f;
			mspine.mass = 0.1f;
			head.mass 	= 0.1f;
			
			// The tag lets other scripts recognise a hit on a body part.
			root.tag 	= "zombieBody";
			lhips.tag 	= "zombieBody";
			lknee.tag 	= "zombieBody";
			rhips.tag 	= "zombieBody";
			rknee.tag 	= "zombieBody";
			larm.tag 	= "zombieBody";
			lelbow.tag 	= "zombieBody";
			rarm.tag 	= "zombieBody";
			relbow.tag 	= "zombieBody";
			mspine.tag 	= "zombieBody";
			head.tag 	= "zombieBody";
			
			// Starts with the bones kinematic so animation drives them.
			RagdollOff();
		}
	}
	
	/// <summary>
	/// Switches from animation to physics and throws the body with an impulse chosen by the
	/// player's mounted weapon.
	/// </summary>
	public void RagdollOn () {
		if (zombieRagdollOn) {
			
			// The bones were moved out of this object in Update's death branch, so deactivating
			// this object here leaves them simulating.
			zombieRagdoll = true;
			
			animation.enabled = false;
			zombieController.detectCollisions = false;
			zombieObject.active = false;


			// physics utilities
			root.isKinematic 	= false;
			lhips.isKinematic 	= false;
			lknee.isKinematic 	= false;
			rhips.isKinematic 	= false;
			rknee.isKinematic 	= false;
			larm.isKinematic 	= false;
			lelbow.isKinematic 	= false;
			rarm.isKinematic 	= false;
			relbow.isKinematic  = false;
			mspine.isKinematic 	= false;
			head.isKinematic 	= false;
			
			root.detectCollisions 	= true;
			lhips.detectCollisions 	= true;
			lknee.detectCollisions 	= true;
			rhips.detectCollisions 	= true;
			rknee.detectCollisions 	= true;
			larm.detectCollisions 	= true;
			lelbow.detectCollisions = true;
			rarm.detectCollisions 	= true;
			relbow.detectCollisions = true;
			mspine.detectCollisions = true;
			head.detectCollisions = true;
			
			// explosion
			int selectedWeap = myPlayer.myWeaponM.CheckMountedWeapon(); // force is from weapon
			// Weapon ids 2, 4 and 7 get strong impulses, and any other weapon a nominal push of 1.
			if (selectedWeap == 2) { // colt
				// Scales inversely with the cached distance: at 10 units the explosion force is
				// 250 / 10 × 7 = 175.
				mspine.AddExplosionForce(250/playerDistance*7, mspine.transform.position, 6, 6); // mass, transform, maxdist, rangetoextend
				mspine.AddForce(playerTransform.forward * 850);
		
			} else  if (selectedWeap == 4) { // uzi
				mspine.AddExplosionForce(500, mspine.transform.position, 6, 6); // mass, transform, maxdist, rangetoextend
				mspine.AddForce(playerTransform.forward * 1250);
			
			}  else  if (selectedWeap == 7) { // spear
				// At 10 units this gives an explosion force of 700 and a forward push of 2500 / 10
				// × 7 = 1750.
				mspine.AddExplosionForce(1000/playerDistance*7, mspine.transform.position, 6, 6); // mass, transform, maxdist, rangetoextend
				mspine.AddForce(playerTransform.forward * (2500/playerDistance*7));
			
			} else {
				mspine.AddExplosionForce(1, mspine.transform.position, 6, 6); // mass, transform, maxdist, rangetoextend
				mspine.AddForce(playerTransform.forward * 1);
			}
			
		}
	
		
	}	
	
	/// <summary>
	/// Returns the body to animation: default layer, animation and controller collisions on, bones
	/// kinematic and not colliding.
	/// </summary>
	public void RagdollOff () {
		if (zombieRagdollOn) {
			
			zombieObject.layer = 0;
			
			zombieRagdoll = false;
			
			animation.enabled = true;
			zombieController.detectCollisions = true;
			
			root.isKinematic 	= true;
			lhips.isKinematic 	= true;
			lknee.isKinematic 	= true;
			rhips.isKinematic 	= true;
			rknee.isKinematic 	= true;
			larm.isKinematic 	= true;
			lelbow.isKinematic 	= true;
			rarm.isKinematic 	= true;
			relbow.isKinematic  = true;
			mspine.isKinematic 	= true;
			head.isKinematic 	= true;
			
			root.detectCollisions 	= false;
			lhips.detectCollisions 	= false;
			lknee.detectCollisions 	= false;
			rhips.detectCollisions 	= false;
			rknee.detectCollisions 	= false;
			larm.detectCollisions 	= false;
			lelbow.detectCollisions = false;
			rarm.detectCollisions 	= false;
			relbow.detectCollisions = false;
			mspine.detectCollisions = false;
			head.detectCollisions = false;
		}
		

	}
	
	// listen to player attack
	
	public void DamageZombie (int amount) {
		// Any hit makes this zombie chase and alerts the manager before energy is reduced; death
		// is handled by Update on the next frame.
		playerSpotted = true;
		myZombieManager.zombieAlertThemAll = true;
		myZombieManager.PickInactiveZombie();
		
		zombieEnergy -= amount;
		
		ZombieIsHitted();
	}
	
	/// <summary>
	/// Starts the flinch from the spine's current rotation toward an offset target that LateUpdate
	/// blends to.
	/// </summary>
	public void ZombieIsHitted () {
		
		zombieHitted = true;
		zombieHittedLerpAmount = 0;
		
		zombieHittedAngle = zombieAttachHitZone.localRotation;
		zombieHittedDestination = zombieHittedAngle;
		
		// Integer Range gives x an offset of -2, -1, 0 or 1, and always adds 1 to z.
		zombieHittedDestination.x += UnityEngine.Random.Range(-2,2);
		zombieHittedDestination.z += UnityEngine.Random.Range(1,2);
	}
	
	/// <summary>
	/// Adds energy with no upper cap.
	/// </summary>
	public void HealZombie (int amount) {
		zombieEnergy += amount;
	}
	
	public int GetZombieEnergy () {
		return zombieEnergy;
	}
	
	/// <summary>
	/// Only sets a flag for other scripts to read; nothing here acts on it.
	/// </summary>
	public void ZombieToBeDestroyed () {
		zombieToBeDestroyed = true;	
	}
	
	public bool GetZombieToBeDestroyed () {
		return zombieToBeDestroyed;
	}
	
	public Transform GetZombieAttachHitZone () {
		return zombieAttachHitZone;	
	}
	
	public Transform GetZombieAttachHitZoneFire () {
		return zombieAttachHitZoneFire;	
	}
	
	public Vector3 GetZombieAttachHitZonePos () {
		return zombieAttachHitZone.position;	
	}
	
	public Vector3 GetZombieAttachHitZoneFirePos () {
		return zombieAttachHitZoneFire.position;	
	}
	
	public bool GetZombieCanBloodSplat() {
		return zombieCanBloodSplat;
	}
	
	public void SetZombieCanBloodSplat(bool value) {
		zombieCanBloodSplat = value;
	}
	
	/// <summary>
	/// Reads the two cheat preferences once; a value of 1 enables each.
	/// </summary>
	public void CheckForCheats() {
		if (PlayerPrefs.GetInt("iamgod") == 1)
			playerGodMode = true;
		
		if (PlayerPrefs.GetInt("iaminvisible") == 1)
			playerInvisible = true; 
	}
	
	
	
	/// <summary>
	/// Starts the three timers with no delay. The SetZombieState period is fixed at half a second,
	/// and the others use the field values at the moment of this call.
	/// </summary>
	public void Main () {
		InvokeRepeating("DistanceToWander" , 0, zombieWanderingTime);
		InvokeRepeating("SetAnimationState" , 0, zombieInvokeSpeed);
		InvokeRepeating("SetZombieState" , 0, 0.5f);
	}
}
