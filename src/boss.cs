/*
 * Runs one boss enemy. Start finds the player and the managers in the scene, clones two audio
 * emitters and scales its stats by the saved level index. It then places the boss near the player
 * on the side the zombie manager reports. Main starts timers that share state with the frame
 * methods. SetZombieState refreshes playerDistance, playerDirection and the run speed every 0.5 s,
 * DistanceToWander picks wander headings, and SetAnimationState picks clips and schedules delayed
 * hits. Update reads those cached values to turn and move the CharacterController. When energy
 * drops below zero, the boss switches to physics ragdoll bones and is later destroyed once the
 * player is far enough away.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class boss : MonoBehaviour
{
	private int zombieClass;

	/// <summary>
	/// Behaviour code: 1 idle, 2 wandering, 3 chasing, 4 attacking, 0 dying (handled for a single
	/// frame), -1 dead, -2 animations stopped and waiting for cleanup.
	/// </summary>
	private int zombieState;

	private int zombieCState;

	private bool zombieBigFight;

	private int zombieRotateSpeed;

	private int zombieHalfRotateSpeed;

	private int zombieWalkSpeed;

	/// <summary>
	/// Speed used while wandering; Start sets it to one eighth of the level-scaled walk speed.
	/// </summary>
	private int zombieHalfWalkSpeed;

	private int zombieEnergy;

	private int zombieDamage;

	private int zombieLevelIndex;

	private int zombieVisibility;

	private Vector3 zombieTarget;

	private Vector3 zombieTargetDir;

	private Vector3 zombieInitialScale;

	private float zombieTargetDistance;

	private float zombiePlayerAngle;

	private Quaternion zombieWantedRot;

	private Quaternion zombieRot;

	private CharacterController zombieController;

	private bool zombieSleep;

	public bool zombieAlertThemAll;

	private int zombieAnimIndex;

	private bool zombieRunning;

	private bool zombieWandering;

	private float zombieWanderingTime;

	private int zombiePunchDistance;

	private int zombiePunchRandom;

	private bool zombieToBeDestroyed;

	/// <summary>
	/// Only Main reads this, and InvokeRepeating fixes the animation timer's rate when Main runs,
	/// so later assignments do not change an interval that is already scheduled.
	/// </summary>
	private float zombieInvokeSpeed;

	private GameObject zombieManagerRef;

	private int zombieInitialWalkSpeed;

	private int zombieInitialEnergy;

	private int zombieInitialDamage;

	private int zombieInitialPunchDistance;

	private GameObject zombieObject;

	private Transform zombieAttachHitZone;

	private Transform zombieAttachHitZoneFire;

	private bool zombieCanBloodSplat;

	private bool zombieIsMeleeTarget;

	public bool gamePaused;

	public bool playerSpotted;

	/// <summary>
	/// Cached by SetZombieState every 0.5 s; Update, DamagePlayer and RagdollOn all read this
	/// possibly stale value.
	/// </summary>
	private float playerDistance;

	private float playerZombieAngle;

	private float playerZombieDistance;

	private Vector3 playerDirection;

	private Transform playerTransform;

	private GameObject currentPlayer;

	private Vector3 velocity1;

	private Transform cachedTransform;

	private Animation cachedAnimation;

	private Quaternion myQuaternion;

	private Time myTime;

	private zombieManager myZombieManager;

	private MoneyExpManager myMoneyExpManager;

	private player myPlayer;

	/// <summary>
	/// These three flags are one-shot latches: a hit pending, a moan coroutine running, and the
	/// spotting shout (which nothing in this class sets back to true).
	/// </summary>
	private bool allowDamage;

	private bool allowMoan;

	private bool allowSpot;

	/// <summary>
	/// Beyond this distance, with the player on the +x side, SetZombieState makes the boss run;
	/// Start picks a value from 120 to 150.
	/// </summary>
	private int zombieRandomSpawnDistance;

	private Vector3 intersectionPos;

	private themeManager myThemeManager;

	private int randomWoosh;

	private int randomMoan;

	private AudioSource audioSourceSpeech;

	private AudioSource audioSourceWooshs;

	private AudioSource audioSourceWalk;

	private GameObject myAudioSourceWooshs;

	private GameObject myAudioSourceWalk;

	public AudioClip boss_die1;

	public AudioClip boss_grunt1;

	public AudioClip boss_grunt2;

	public AudioClip boss_grunt3;

	public AudioClip boss_see1;

	public AudioClip boss_walk1;

	public AudioClip zombie_woosh1;

	public AudioClip zombie_woosh2;

	public AudioClip zombie_woosh3;

	public AudioClip zombie_woosh4;

	public AudioClip windowBreak;

	public AudioClip windowBreak2;

	private bool playerGodMode;

	private bool playerInvisible;

	/// <summary>
	/// The spine flinch state: a flag while the blend weight rises, the weight itself, the rotation
	/// when hit, and the offset target.
	/// </summary>
	private bool zombieHitted;

	private float zombieHittedLerpAmount;

	private Quaternion zombieHittedAngle;

	private Quaternion zombieHittedDestination;

	/// <summary>
	/// zombieRagdollOn means the ragdoll bones were set up; zombieRagdoll means physics currently
	/// drives them.
	/// </summary>
	private bool zombieRagdollOn;

	private bool zombieRagdoll;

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

	public Transform meshTransform;

	/// <summary>
	/// Field defaults only; Start overwrites speed, energy, damage and punch distance with the boss
	/// values.
	/// </summary>
	public boss()
	{
		zombieClass = 1;
		zombieState = 1;
		zombieCState = -10;
		zombieRotateSpeed = 3;
		zombieHalfRotateSpeed = 1;
		zombieWalkSpeed = 6;
		zombieHalfWalkSpeed = 3;
		zombieEnergy = 10;
		zombieDamage = 5;
		zombieLevelIndex = 1;
		zombieVisibility = 35;
		zombieTarget = new Vector3(0f, 0f, 0f);
		zombieTargetDir = new Vector3(0f, 0f, 0f);
		zombieInitialScale = new Vector3(0f, 0f, 0f);
		zombieAnimIndex = 1;
		// The integer Random.Range excludes its upper bound, so the wander interval is 7 to 13
		// seconds and zombiePunchRandom below is 1 to 3.
		zombieWanderingTime = Mathf.Round((float)UnityEngine.Random.Range(7, 14));
		zombiePunchDistance = 10;
		zombiePunchRandom = (int)Mathf.Round((float)UnityEngine.Random.Range(1, 4));
		zombieInvokeSpeed = 0.1f;
		zombieInitialWalkSpeed = 5;
		zombieInitialEnergy = 100;
		zombieInitialDamage = 20;
		zombieInitialPunchDistance = 7;
		zombieCanBloodSplat = true;
		zombieIsMeleeTarget = true;
		playerSpotted = true;
		playerDirection = new Vector3(0f, 0f, 0f);
		velocity1 = new Vector3(0f, 0f, 0f);
		allowDamage = true;
		allowMoan = true;
		allowSpot = true;
		zombieRandomSpawnDistance = 120;
		intersectionPos = new Vector3(0f, 0f, 0f);
		randomWoosh = 120;
		randomMoan = 1;
		zombieHittedAngle = Quaternion.identity;
		zombieHittedDestination = Quaternion.identity;
	}

	public virtual void Start()
	{
		gameObject.tag = "boss";
		cachedTransform = transform;
		cachedAnimation = animation;
		zombieObject = gameObject;
		// Reseeds Unity's global generator from real time, so every later Random call in the game
		// follows this seed.
		UnityEngine.Random.seed = (int)(Time.realtimeSinceStartup * 10000f);
		currentPlayer = GameObject.Find("player");
		zombieManagerRef = GameObject.Find("zombieManagerP");
		myZombieManager = (zombieManager)zombieManagerRef.GetComponent(typeof(zombieManager));
		myMoneyExpManager = (MoneyExpManager)GameObject.Find("zMoneyExpManager").GetComponent(typeof(MoneyExpManager));
		myThemeManager = (themeManager)GameObject.Find("zThemeManagerBossHordeTrigger").GetComponent(typeof(themeManager));
		myPlayer = (player)currentPlayer.GetComponent(typeof(player));
		playerTransform = currentPlayer.transform;
		// Two clones of the shared template emitter are made, one for whooshes and one for
		// footsteps and hit shouts. Each is lifted to world y 5 and parented so it follows the
		// boss.
		myAudioSourceWooshs = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find("zAudioSourceWooshsObj"), cachedTransform.position, Quaternion.identity);
		myAudioSourceWalk = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find("zAudioSourceWooshsObj"), cachedTransform.position, Quaternion.identity);
		myAudioSourceWooshs.transform.position = cachedTransform.position;
		Vector3 wooshPos = myAudioSourceWooshs.transform.position;
		wooshPos.y = 5f;
		myAudioSourceWooshs.transform.position = wooshPos;
		myAudioSourceWooshs.transform.parent = cachedTransform;
		audioSourceWooshs = (AudioSource)myAudioSourceWooshs.GetComponent(typeof(AudioSource));
		audioSourceWooshs.clip = boss_grunt1;
		myAudioSourceWalk.transform.position = cachedTransform.position;
		Vector3 walkPos = myAudioSourceWalk.transform.position;
		walkPos.y = 5f;
		myAudioSourceWalk.transform.position = walkPos;
		myAudioSourceWalk.transform.parent = cachedTransform;
		audioSourceWalk = (AudioSource)myAudioSourceWalk.GetComponent(typeof(AudioSource));
		audioSourceWalk.clip = boss_walk1;
		audioSourceWalk.loop = false;
		// The boss's own AudioSource carries moans and the death cry.
		audioSourceSpeech = audio;
		audioSourceWooshs.clip = boss_grunt1;
		audioSourceWooshs.volume = 0.5f;
		audioSourceWooshs.maxDistance = 50f;
		zombieAttachHitZone = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1").transform;
		zombieAttachHitZoneFire = cachedTransform.Find("Bip01/Bip01 Pelvis").transform;
		// Random facing of 0 to 359 degrees around the vertical axis.
		int zombieRotationAngle = (int)Mathf.Round((float)UnityEngine.Random.Range(0, 360));
		cachedTransform.Rotate(new Vector3(0f, zombieRotationAngle, 0f));
		cachedAnimation.wrapMode = WrapMode.Loop;
		// Range(0, 2) returns 0 or 1, so there is an even chance of starting to wander; otherwise
		// idle clip 1 or 2 is chosen.
		if (Mathf.Round((float)UnityEngine.Random.Range(0, 2)) == 1f)
		{
			zombieWandering = true;
		}
		else
		{
			zombieAnimIndex = (int)Mathf.Round((float)UnityEngine.Random.Range(1, 3));
		}
		zombieRandomSpawnDistance = (int)Mathf.Round((float)UnityEngine.Random.Range(120, 151));
		zombieController = (CharacterController)GetComponent(typeof(CharacterController));
		zombieLevelIndex = PlayerPrefs.GetInt("Level Index", 1);
		RagdollSetup();
		zombieWalkSpeed = 17;
		zombieEnergy = 1000;
		zombieDamage = 15;
		zombiePunchDistance = 10;
		// The run and walk speeds in SetZombieState are based on this unscaled 17, so its first
		// pass replaces the level bonus added on the next line.
		zombieInitialWalkSpeed = zombieWalkSpeed;
		// Integer division makes the bonus floor(level / 4): level 3 gives 0, and level 4 gives
		// speed 18, energy 1008 and damage 15 + round(1.0) = 16.
		zombieWalkSpeed = (int)((float)zombieWalkSpeed + Mathf.Round((float)(zombieLevelIndex * 25 / 100)));
		zombieEnergy = (int)((float)zombieEnergy + Mathf.Round((float)(zombieLevelIndex * 2)));
		zombieDamage = (int)((float)zombieDamage + Mathf.Round((float)zombieLevelIndex * 0.25f));
		// For a speed of 18 this gives (int)2.25 = 2.
		zombieHalfWalkSpeed = (int)((float)zombieWalkSpeed * 0.125f);
		animation["sprint"].speed = 0.75f;
		animation["walk2"].speed = 1.25f;
		intersectionPos = GameObject.Find("IntersectA1").transform.Find("intersection").transform.position;
		// Direction 1 offsets along +x from the player: either 75 to 86 units ahead at +21 height,
		// or 5 to 9 ahead at +21 to 39 height. Here z is set as an absolute value, not relative to
		// the player. Any direction other than 1 to 3 leaves the boss where it was placed.
		if (myZombieManager.GetZombieRespawnDir() == 1)
		{
			Vector3 spawnPos = playerTransform.position;
			if (Mathf.Round((float)UnityEngine.Random.Range(1, 3)) == 1f)
			{
				spawnPos.y += 21f;
				spawnPos.x += (float)UnityEngine.Random.Range(75, 87);
				spawnPos.z = UnityEngine.Random.Range(-50, 50);
			}
			else
			{
				spawnPos.y += UnityEngine.Random.Range(21, 40);
				spawnPos.x += (float)UnityEngine.Random.Range(5, 10);
				spawnPos.z = ((!(Mathf.Round((float)UnityEngine.Random.Range(0, 2)) == 1f)) ? UnityEngine.Random.Range(50, 30) : UnityEngine.Random.Range(-50, -30));
			}
			cachedTransform.position = spawnPos;
		}
		else if (myZombieManager.GetZombieRespawnDir() == 2)
		{
			// Directions 2 and 3 offset along +z and -z from the player respectively, and take x
			// from the intersection marker plus a spread, so the boss lands along that crossing.
			Vector3 spawnPos = playerTransform.position;
			if (Mathf.Round((float)UnityEngine.Random.Range(1, 3)) == 1f)
			{
				spawnPos.y += 21f;
				spawnPos.z += (float)UnityEngine.Random.Range(75, 87);
				spawnPos.x = intersectionPos.x + (float)UnityEngine.Random.Range(-50, 50);
			}
			else
			{
				spawnPos.y += UnityEngine.Random.Range(21, 40);
				spawnPos.z += (float)UnityEngine.Random.Range(5, 10);
				spawnPos.x = ((!(Mathf.Round((float)UnityEngine.Random.Range(0, 2)) == 1f)) ? (intersectionPos.x + (float)UnityEngine.Random.Range(50, 30)) : (intersectionPos.x + (float)UnityEngine.Random.Range(-50, -30)));
			}
			cachedTransform.position = spawnPos;
		}
		else if (myZombieManager.GetZombieRespawnDir() == 3)
		{
			Vector3 spawnPos = playerTransform.position;
			if (Mathf.Round((float)UnityEngine.Random.Range(1, 3)) == 1f)
			{
				spawnPos.y += 21f;
				spawnPos.z -= UnityEngine.Random.Range(75, 87);
				spawnPos.x = intersectionPos.x + UnityEngine.Random.Range(-50, 50);
			}
			else
			{
				spawnPos.y += UnityEngine.Random.Range(21, 40);
				spawnPos.z -= UnityEngine.Random.Range(5, 10);
				spawnPos.x = ((!(Mathf.Round((float)UnityEngine.Random.Range(0, 2)) == 1f)) ? (intersectionPos.x + (float)UnityEngine.Random.Range(50, 30)) : (intersectionPos.x + (float)UnityEngine.Random.Range(-50, -30)));
			}
			cachedTransform.position = spawnPos;
		}
		CheckForCheats();
	}

	public virtual void SetZombiesSpottedToFalse()
	{
		playerSpotted = false;
		zombieBigFight = false;
		playerSpotted = false;
		zombieBigFight = false;
		zombieSleep = false;
	}

	/// <summary>
	/// This runs after animation has posed the bones, so the spine rotation here overrides the
	/// animated pose for the frame.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (gamePaused)
		{
			return;
		}
		// The weight rises by 2 per second and the flinch ends once it passes 0.25, about 0.125 s.
		// At 60 fps that is roughly 8 frames.
		if (zombieHitted && !zombieRagdoll)
		{
			zombieHittedLerpAmount += 2f * UnityEngine.Time.deltaTime;
			if (zombieHittedLerpAmount > 0.25f)
			{
				zombieHitted = false;
			}
			zombieAttachHitZone.localRotation = Quaternion.Slerp(zombieAttachHitZone.localRotation, zombieHittedDestination, zombieHittedLerpAmount);
		}
		else if (zombieHittedLerpAmount > 0f)
		{
			// After the flinch, the weight decays by 1 per second, so the tilt fades over about
			// another quarter second.
			zombieHittedLerpAmount -= 1f * UnityEngine.Time.deltaTime;
			zombieAttachHitZone.localRotation = Quaternion.Slerp(zombieAttachHitZone.localRotation, zombieHittedDestination, zombieHittedLerpAmount);
		}
	}

	/// <summary>
	/// Movement uses the direction and distance cached by SetZombieState, not values measured this
	/// frame.
	/// </summary>
	public virtual void Update()
	{
		if (gamePaused)
		{
			return;
		}
		// allowMoan stays false while a moan coroutine waits, so only one runs at a time.
		if (allowMoan)
		{
			StartCoroutine_Auto(WaitThenPlayRandomMoan());
		}
		// Energy of exactly 0 does not trigger death; it must go negative. Clamping it to 0
		// matters because the reward below adds the remaining energy.
		if (zombieEnergy < 0 && zombieState > 0)
		{
			zombieEnergy = 0;
			zombieState = 0;
		}
		else if (zombieState > 0)
		{
			// The invisibility cheat blocks both chasing and the horde-fight override.
			if ((playerSpotted && !playerInvisible) || (myZombieManager.GetHordeFight() && !playerInvisible))
			{
				// allowSpot is never set back, so the sighting shout plays once per boss.
				if (playerDistance < (float)25 && allowSpot)
				{
					allowSpot = false;
					audioSourceWooshs.pitch = UnityEngine.Random.Range(0.85f, 1.15f);
					audioSourceWooshs.clip = boss_see1;
					audioSourceWooshs.Play();
				}
				if (!(playerDistance <= (float)7) && !audioSourceWalk.isPlaying)
				{
					// A landed hit shouts on this source, so the step clip is set again.
					audioSourceWalk.clip = boss_walk1;
					audioSourceWalk.pitch = UnityEngine.Random.Range(0.75f, 1.25f);
					audioSourceWalk.Play();
				}
				zombieState = 3;
				zombieAlertThemAll = true;
				zombieWantedRot = Quaternion.LookRotation(playerDirection);
				cachedTransform.localRotation = Quaternion.Lerp(cachedTransform.localRotation, zombieWantedRot, UnityEngine.Time.deltaTime * (float)zombieRotateSpeed);
				zombieController.Move(playerDirection * UnityEngine.Time.deltaTime * (float)zombieWalkSpeed);
				// Chasing continues under 10 units, but state 4 makes SetAnimationState run the
				// attack branch.
				if (playerDistance < (float)10)
				{
					zombieState = 4;
				}
			}
			else if (playerDistance < (float)zombiePunchDistance)
			{
				// If the player comes within punch distance without being spotted, the chase
				// begins on the next frame.
				zombieWandering = false;
				playerSpotted = true;
			}
			else if (zombieWandering)
			{
				zombieState = 2;
				zombieWantedRot = Quaternion.LookRotation(zombieTargetDir);
				cachedTransform.localRotation = Quaternion.Lerp(cachedTransform.localRotation, zombieWantedRot, UnityEngine.Time.deltaTime * (float)zombieHalfRotateSpeed);
				zombieController.Move(zombieTargetDir * UnityEngine.Time.deltaTime * (float)zombieHalfWalkSpeed);
			}
			else
			{
				zombieState = 1;
			}
			zombieInvokeSpeed = 0.5f;
		}
		else if (zombieState == 0)
		{
			// This branch runs once, because the state moves to -1 straight away.
			audioSourceSpeech.pitch = UnityEngine.Random.Range(0.85f, 1.15f);
			audioSourceSpeech.clip = boss_die1;
			audioSourceSpeech.Play();
			myZombieManager.SetBossKilled(1);
			// With energy clamped to 0, level 4 pays 4 * 500 + 0 = 2000. Heal calls made in
			// between would raise that.
			myMoneyExpManager.AddMoney(zombieLevelIndex * 500 + zombieEnergy);
			zombieState = -1;
			cachedAnimation.CrossFade("die1");
			// The ragdoll root is detached and the mesh re-parented under it, so the skinned mesh
			// follows the physics bones. They also stay active after RagdollOn switches off the
			// boss object.
			if (zombieRagdollOn)
			{
				meshTransform.parent = null;
				root.transform.parent = null;
				meshTransform.parent = root.transform;
			}
			myThemeManager.StartCoroutine_Auto(myThemeManager.StopBossFight(2f));
			// Death sequence: 1 s later the layer changes, then 6 s after that StopZombieAnims
			// runs.
			Invoke("ChangeZombieLayer", 1f);
			RagdollOn();
		}
	}

	/// <summary>
	/// Layer 2 is Unity's built-in Ignore Raycast layer.
	/// </summary>
	public virtual void ChangeZombieLayer()
	{
		zombieObject.layer = 2;
		Invoke("StopZombieAnims", 6f);
	}

	/// <summary>
	/// State -2 lets SetZombieState destroy the boss once the player is more than 140 units away.
	/// RagdollOff makes the bones kinematic again, freezing the body where it lies.
	/// </summary>
	public virtual void StopZombieAnims()
	{
		if (!zombieRagdollOn)
		{
			zombieObject.active = false;
		}
		zombieState = -2;
		cachedAnimation.Stop();
		RagdollOff();
	}

	/// <summary>
	/// Only acts while idle or wandering; any other state keeps the current heading.
	/// </summary>
	public virtual void DistanceToWander()
	{
		if (zombieState != 1 && zombieState != 2)
		{
			return;
		}
		// The target lies within ±40 units on x and z at the boss's own height. The normalized
		// direction is what Update moves along.
		zombieTarget.y = cachedTransform.position.y;
		zombieTarget.x = cachedTransform.position.x + (float)UnityEngine.Random.Range(-40, 41);
		zombieTarget.z = cachedTransform.position.z + (float)UnityEngine.Random.Range(-40, 41);
		zombieTargetDistance = Vector3.Distance(cachedTransform.position, zombieTarget);
		zombieTargetDir = zombieTarget - cachedTransform.position;
		zombieTargetDir.Normalize();
		// Even chance to keep wandering; otherwise the boss idles with clip 1 or 2 until the next
		// tick.
		if (Mathf.Round((float)UnityEngine.Random.Range(0, 2)) == 1f)
		{
			zombieWandering = true;
			return;
		}
		zombieState = 1;
		zombieWandering = false;
		zombieAnimIndex = (int)Mathf.Round((float)UnityEngine.Random.Range(1, 3));
	}

	/// <summary>
	/// The wait is 2 to 4 seconds before a grunt is picked at random from three.
	/// </summary>
	public virtual IEnumerator WaitThenPlayRandomMoan()
	{
		if (!gamePaused)
		{
			allowMoan = false;
			yield return new WaitForSeconds(Mathf.Round((float)UnityEngine.Random.Range(2, 5)));
			randomMoan = (int)Mathf.Round((float)UnityEngine.Random.Range(1, 4));
			if (randomMoan == 1)
			{
				audioSourceSpeech.clip = boss_grunt1;
			}
			else if (randomMoan == 2)
			{
				audioSourceSpeech.clip = boss_grunt2;
			}
			else
			{
				audioSourceSpeech.clip = boss_grunt3;
			}
			// The clip is replaced even when the source is busy, but playback only starts if
			// nothing is playing.
			if (!audioSourceSpeech.isPlaying)
			{
				audioSourceSpeech.pitch = UnityEngine.Random.Range(0.85f, 1.15f);
				audioSourceSpeech.Play();
			}
			allowMoan = true;
		}
	}

	/// <summary>
	/// The clip name is built from the index, so idle1 and idle2 must exist on the Animation
	/// component.
	/// </summary>
	public virtual void SetAnimationState()
	{
		if (zombieState == 1)
		{
			cachedAnimation.CrossFade("idle" + zombieAnimIndex);
			cachedAnimation.wrapMode = WrapMode.Loop;
		}
		else if (zombieState == 2)
		{
			cachedAnimation.CrossFade("walk1");
			cachedAnimation.wrapMode = WrapMode.Loop;
		}
		else if (zombieState == 3)
		{
			if (zombieRunning)
			{
				cachedAnimation.CrossFade("sprint");
			}
			else
			{
				cachedAnimation.CrossFade("walk2");
			}
			cachedAnimation.wrapMode = WrapMode.Loop;
		}
		else if (zombieState == 4)
		{
			// A player with negative energy ends the attack: the boss goes idle and forgets the
			// player.
			if (myPlayer.GetPlayerEnergy() < 0)
			{
				zombieState = 1;
				playerSpotted = false;
				return;
			}
			// Every branch picks the next attack in advance and, only when no hit is pending,
			// schedules damage 1 s ahead.
			if (zombiePunchRandom == 1)
			{
				cachedAnimation.CrossFade("leftpunch");
				cachedAnimation.wrapMode = WrapMode.PingPong;
				if (allowDamage)
				{
					zombiePunchRandom = (int)Mathf.Round((float)UnityEngine.Random.Range(1, 4));
					allowDamage = false;
					StartCoroutine_Auto(DamagePlayer(1f, zombieDamage));
				}
			}
			else if (zombiePunchRandom == 2)
			{
				cachedAnimation.CrossFade("rightpunch");
				cachedAnimation.wrapMode = WrapMode.PingPong;
				if (allowDamage)
				{
					zombiePunchRandom = (int)Mathf.Round((float)UnityEngine.Random.Range(1, 4));
					allowDamage = false;
					StartCoroutine_Auto(DamagePlayer(1f, zombieDamage));
				}
			}
			else
			{
				cachedAnimation.CrossFade("rightkick");
				cachedAnimation.wrapMode = WrapMode.PingPong;
				if (allowDamage)
				{
					zombiePunchRandom = (int)Mathf.Round((float)UnityEngine.Random.Range(1, 4));
					allowDamage = false;
					StartCoroutine_Auto(DamagePlayer(1f, zombieDamage));
				}
			}
		}
	}

	/// <summary>
	/// The hit lands only if the cached distance is under 8 when the wait ends, so stepping away
	/// during that second avoids it.
	/// </summary>
	public virtual IEnumerator DamagePlayer(float waitTime, int damage)
	{
		if (!gamePaused)
		{
			yield return new WaitForSeconds(waitTime);
			// The hit shout is played on the footstep source, which is why Update sets the step
			// clip back.
			if (!playerGodMode && !(playerDistance >= (float)8))
			{
				myPlayer.DamagePlayer(damage);
				myPlayer.PlayPainSounds();
				audioSourceWalk.pitch = UnityEngine.Random.Range(0.85f, 1.15f);
				audioSourceWalk.clip = boss_see1;
				audioSourceWalk.Play();
			}
			// A whoosh from four clips plays whether the hit landed or not.
			randomWoosh = (int)Mathf.Round((float)UnityEngine.Random.Range(1, 5));
			if (randomWoosh == 1)
			{
				audioSourceWooshs.clip = zombie_woosh1;
			}
			else if (randomWoosh == 2)
			{
				audioSourceWooshs.clip = zombie_woosh2;
			}
			else if (randomWoosh == 3)
			{
				audioSourceWooshs.clip = zombie_woosh3;
			}
			else
			{
				audioSourceWooshs.clip = zombie_woosh4;
			}
			audioSourceWooshs.pitch = UnityEngine.Random.Range(0.85f, 1.15f);
			audioSourceWooshs.Play();
		}
		// allowDamage is restored after the wait, or at once for a hit started while paused, so
		// there is at most one pending hit at a time.
		allowDamage = true;
	}

	/// <summary>
	/// Called every 0.5 s; this refreshes the distance and direction every other method relies on.
	/// </summary>
	public virtual void SetZombieState()
	{
		playerDistance = Vector3.Distance(cachedTransform.position, playerTransform.position);
		playerDirection = playerTransform.position - cachedTransform.position;
		playerDirection.Normalize();
		// The first case runs even after death. Both run cases double the unscaled initial speed,
		// giving 34, while the normal case uses 17.
		if (!(playerDistance <= (float)zombieRandomSpawnDistance) && !(playerTransform.position.x <= cachedTransform.position.x))
		{
			zombieWalkSpeed = zombieInitialWalkSpeed * 2;
			zombieRunning = true;
		}
		else if (playerDistance > (float)100 && zombieState > 0)
		{
			zombieWalkSpeed = zombieInitialWalkSpeed * 2;
			zombieSleep = false;
			zombieRunning = true;
		}
		else if (playerDistance <= (float)100 && zombieState > 0)
		{
			zombieWalkSpeed = zombieInitialWalkSpeed;
			zombieRunning = false;
			zombieSleep = false;
			// The player is spotted only within 35 units and 60 degrees of the boss's forward
			// axis. At 40 units or at 70 degrees nothing changes.
			if (playerDistance < (float)35)
			{
				zombiePlayerAngle = Vector3.Angle(playerDirection, cachedTransform.forward);
				playerZombieAngle = Vector3.Angle(cachedTransform.forward, playerDirection);
				if (zombiePlayerAngle < (float)60)
				{
					playerSpotted = true;
				}
			}
		}
		// Cleanup waits until the body is out of range. The detached ragdoll root must be
		// destroyed on its own, since it is no longer a child.
		if (zombieState == -2 && !(playerDistance <= (float)140))
		{
			if (zombieRagdollOn)
			{
				UnityEngine.Object.Destroy(root.gameObject);
			}
			UnityEngine.Object.Destroy(zombieObject);
		}
	}

	/// <summary>
	/// Copies the manager's big-fight flag in, and pushes this boss's alert flag out to the
	/// manager.
	/// </summary>
	public virtual void SetZombieBigFight()
	{
		zombieBigFight = myZombieManager.zombieBigFight;
		myZombieManager.zombieAlertThemAll = zombieAlertThemAll;
	}

	public virtual bool GetZombieBigFight()
	{
		return zombieBigFight;
	}

	public virtual void AddForceToZombie(Vector3 speedVec)
	{
		zombieController.Move(speedVec);
	}

	/// <summary>
	/// The distance is measured now, but playerDirection is the value cached by the last
	/// SetZombieState.
	/// </summary>
	public virtual bool GetZombieIsMeleeTarget(float angleVal, float distanceVal)
	{
		playerZombieAngle = Vector3.Angle(cachedTransform.forward, playerDirection);
		playerZombieDistance = Vector3.Distance(playerTransform.position, cachedTransform.position);
		return playerZombieAngle < angleVal && playerZombieDistance < distanceVal;
	}

	public virtual void SetZombieIsMeleeTarget(bool value)
	{
		zombieIsMeleeTarget = value;
	}

	/// <summary>
	/// Energy is not clamped here; Update notices when it goes negative and starts death.
	/// </summary>
	public virtual void DamageZombie(int amount)
	{
		zombieEnergy -= amount;
		ZombieIsHitted();
	}

	/// <summary>
	/// Restarting sets the blend weight back to 0, so a new hit restarts the flinch LateUpdate
	/// plays.
	/// </summary>
	public virtual void ZombieIsHitted()
	{
		zombieHitted = true;
		zombieHittedLerpAmount = 0f;
		zombieHittedAngle = zombieAttachHitZone.localRotation;
		zombieHittedDestination = zombieHittedAngle;
		// Random amounts are added straight to the quaternion's x and z components: sideways by
		// ±1.5 and forward by 0.75 to 1.5.
		zombieHittedDestination.x += UnityEngine.Random.Range(-1.5f, 1.5f);
		zombieHittedDestination.z += UnityEngine.Random.Range(0.75f, 1.5f);
	}

	/// <summary>
	/// The paths assume a Bip01 skeleton; a missing bone makes Find return null and the access
	/// fail.
	/// </summary>
	public virtual void RagdollSetup()
	{
		// Set just before the check, so setup always continues.
		zombieRagdollOn = true;
		if (!zombieRagdollOn)
		{
			return;
		}
		root = cachedTransform.Find("Bip01").transform.rigidbody;
		lhips = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh").transform.rigidbody;
		lknee = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh/Bip01 L Calf").transform.rigidbody;
		rhips = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh").transform.rigidbody;
		rknee = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh/Bip01 R Calf").transform.rigidbody;
		larm = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm").transform.rigidbody;
		lelbow = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm").transform.rigidbody;
		rarm = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm").transform.rigidbody;
		relbow = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm").transform.rigidbody;
		mspine = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1").transform.rigidbody;
		head = cachedTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head").transform.rigidbody;
		// Every bone gets a mass of 0.1 and the zombieBody tag.
		root.mass = 0.1f;
		lhips.mass = 0.1f;
		lknee.mass = 0.1f;
		rhips.mass = 0.1f;
		rknee.mass = 0.1f;
		larm.mass = 0.1f;
		lelbow.mass = 0.1f;
		rarm.mass = 0.1f;
		relbow.mass = 0.1f;
		mspine.mass = 0.1f;
		head.mass = 0.1f;
		root.tag = "zombieBody";
		lhips.tag = "zombieBody";
		lknee.tag = "zombieBody";
		rhips.tag = "zombieBody";
		rknee.tag = "zombieBody";
		larm.tag = "zombieBody";
		lelbow.tag = "zombieBody";
		rarm.tag = "zombieBody";
		relbow.tag = "zombieBody";
		mspine.tag = "zombieBody";
		head.tag = "zombieBody";
		// Bones start kinematic and without collisions, so animation drives the body until death.
		RagdollOff();
	}

	/// <summary>
	/// Physics takes over from the animation and the CharacterController, and the finishing weapon
	/// decides the impulse on the spine.
	/// </summary>
	public virtual void RagdollOn()
	{
		if (zombieRagdollOn)
		{
			zombieRagdoll = true;
			cachedAnimation.enabled = false;
			zombieController.detectCollisions = false;
			// This switches off the boss object itself; the detached root and mesh stay in the
			// scene.
			zombieObject.active = false;
			root.isKinematic = false;
			lhips.isKinematic = false;
			lknee.isKinematic = false;
			rhips.isKinematic = false;
			rknee.isKinematic = false;
			larm.isKinematic = false;
			lelbow.isKinematic = false;
			rarm.isKinematic = false;
			relbow.isKinematic = false;
			mspine.isKinematic = false;
			head.isKinematic = false;
			root.detectCollisions = true;
			lhips.detectCollisions = true;
			lknee.detectCollisions = true;
			rhips.detectCollisions = true;
			rknee.detectCollisions = true;
			larm.detectCollisions = true;
			lelbow.detectCollisions = true;
			rarm.detectCollisions = true;
			relbow.detectCollisions = true;
			mspine.detectCollisions = true;
			head.detectCollisions = true;
			// The weapon ids come from the player's weapon manager.
			if (myPlayer.myWeaponM.CheckMountedWeapon() == 2)
			{
				// Force falls with distance: at 10 units the explosion is 250 / 10 * 7 = 175, plus
				// a fixed 850 along the player's facing.
				mspine.AddExplosionForce((250 / playerDistance) * 7f, mspine.transform.position, 6f, 6f);
				mspine.AddForce(playerTransform.forward * 850f);
			}
			else if (myPlayer.myWeaponM.CheckMountedWeapon() == 4)
			{
				mspine.AddExplosionForce(500f, mspine.transform.position, 6f, 6f);
				mspine.AddForce(playerTransform.forward * 1250f);
			}
			else if (myPlayer.myWeaponM.CheckMountedWeapon() == 7)
			{
				// At 10 units this gives an explosion of 700 and a push of 1750.
				mspine.AddExplosionForce((1000 / playerDistance) * 7f, mspine.transform.position, 6f, 6f);
				mspine.AddForce(playerTransform.forward * ((2500 / playerDistance) * 7f));
			}
			else
			{
				// Any other weapon gives only a token push of 1.
				mspine.AddExplosionForce(1f, mspine.transform.position, 6f, 6f);
				mspine.AddForce(playerTransform.forward * 1f);
			}
		}
	}

	/// <summary>
	/// Also used after death to freeze the ragdoll in place.
	/// </summary>
	public virtual void RagdollOff()
	{
		if (zombieRagdollOn)
		{
			// Puts back the default layer that ChangeZombieLayer replaced.
			zombieObject.layer = 0;
			zombieRagdoll = false;
			cachedAnimation.enabled = true;
			zombieController.detectCollisions = true;
			root.isKinematic = true;
			lhips.isKinematic = true;
			lknee.isKinematic = true;
			rhips.isKinematic = true;
			rknee.isKinematic = true;
			larm.isKinematic = true;
			lelbow.isKinematic = true;
			rarm.isKinematic = true;
			relbow.isKinematic = true;
			mspine.isKinematic = true;
			head.isKinematic = true;
			root.detectCollisions = false;
			lhips.detectCollisions = false;
			lknee.detectCollisions = false;
			rhips.detectCollisions = false;
			rknee.detectCollisions = false;
			larm.detectCollisions = false;
			lelbow.detectCollisions = false;
			rarm.detectCollisions = false;
			relbow.detectCollisions = false;
			mspine.detectCollisions = false;
			head.detectCollisions = false;
		}
	}

	public virtual void HealZombie(int amount)
	{
		zombieEnergy += amount;
	}

	public virtual int GetZombieEnergy()
	{
		return zombieEnergy;
	}

	public virtual void ZombieToBeDestroyed()
	{
		zombieToBeDestroyed = true;
	}

	public virtual bool GetZombieToBeDestroyed()
	{
		return zombieToBeDestroyed;
	}

	public virtual Transform GetZombieAttachHitZone()
	{
		return zombieAttachHitZone;
	}

	public virtual Transform GetZombieAttachHitZoneFire()
	{
		return zombieAttachHitZoneFire;
	}

	public virtual Vector3 GetZombieAttachHitZonePos()
	{
		return zombieAttachHitZone.position;
	}

	public virtual Vector3 GetZombieAttachHitZoneFirePos()
	{
		return zombieAttachHitZoneFire.position;
	}

	public virtual bool GetZombieCanBloodSplat()
	{
		return zombieCanBloodSplat;
	}

	public virtual void SetZombieCanBloodSplat(bool value)
	{
		zombieCanBloodSplat = value;
	}

	/// <summary>
	/// The flags are read once from Start, so changes made later in the session do not affect this
	/// boss.
	/// </summary>
	public virtual void CheckForCheats()
	{
		if (PlayerPrefs.GetInt("iamgod") == 1)
		{
			playerGodMode = true;
		}
		if (PlayerPrefs.GetInt("iaminvisible") == 1)
		{
			playerInvisible = true;
		}
	}

	/// <summary>
	/// The repeat rates are read when this runs. Wander uses the random 7 to 13 s interval, and
	/// state and fight sync run every 0.5 s.
	/// </summary>
	public virtual void Main()
	{
		InvokeRepeating("DistanceToWander", 0f, zombieWanderingTime);
		// zombieInvokeSpeed still holds 0.1 here unless Update has already run, which sets it to
		// 0.5.
		InvokeRepeating("SetAnimationState", 0f, zombieInvokeSpeed);
		InvokeRepeating("SetZombieState", 0f, 0.5f);
		InvokeRepeating("SetZombieBigFight", 0f, 0.5f);
	}
}
