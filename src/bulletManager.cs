/*
 * Spawns the muzzle, blood, impact and flame particle effects for the player's weapons and
 * resolves each shot with a physics raycast. Start caches the emitter components and then defers
 * GetObjectsRef, which finds the player and attaches the flame and muzzle emitters to its right
 * hand. The shoot methods use those cached transforms, so they must not run before that step. Each
 * shot method takes its direction from a fixed screen point turned into a camera ray and casts
 * from near the player. It then branches on the hit collider's tag to damage a zombie or boss and
 * spawn a short-lived effect that a timed Destroy removes.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;

/* This script makes sure that the bullets are shot from the gun and detects if any */
/* obj is hit by the bullet ray. */
[System.Serializable]
public class bulletManager : MonoBehaviour
{
	public virtual void Main()
	{
	}
	
	/// <summary>
	/// Prefabs for the impact, blood, fire, lingering fire, muzzle and flame-thrower effects; every
	/// one must be assigned in the inspector, because Start reads all six.
	/// </summary>
	public GameObject mBulletRef;
	public GameObject mBulletBloodRef;
	public GameObject mFireRef;
	public GameObject mFireRef2;
	public GameObject mGunShootRef;
	public GameObject mFireShootRef;
	private Transform mPlayerTransform;
	private Transform mPlayerRightHand;
	/// <summary>
	/// Holds only the most recently spawned effect; each shot overwrites it, and the earlier clone
	/// is still removed by its own timed Destroy.
	/// </summary>
	private GameObject mBulletClone;
	private GameObject mBulletClone2;
	private GameObject mFireClone;
	private ParticleEmitter mFireShoot;
	private ParticleEmitter mGunShoot;
	private GameObject mGunShootClone;
	private Vector3 mGunShootOffsetPos;
	private Vector3 mPlayerOffsetPos;
	public Camera mCam;
	/// <summary>
	/// Rebuilt on every shot; only its direction is used, while the cast's origin comes from the
	/// caller's position.
	/// </summary>
	private Ray ray;
	private Vector3 zombieHitDir;
	private bool rayHitSomething;
	private ParticleAnimator myBulletParticleAnimator;
	private ParticleAnimator myFireParticleAnimator2;
	private zombie tempZombie;
	private boss tempBoss;
	private Vector3 rayDir;
	
	/// <summary>
	/// Turns emission off on the prefabs so they sit idle in the scene, caches the emitter and
	/// animator components, then waits before attaching the emitters to the player.
	/// </summary>
	public virtual IEnumerator Start()
	{
		mBulletRef.particleEmitter.emit = false;
		mFireRef.particleEmitter.emit = false;
		mFireRef2.particleEmitter.emit = false;
		myFireParticleAnimator2 = mFireRef2.GetComponent(typeof(ParticleAnimator)) as ParticleAnimator;
		myBulletParticleAnimator = mBulletRef.GetComponent(typeof(ParticleAnimator)) as ParticleAnimator;
		mFireShoot = mFireShootRef.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
		mGunShoot = mGunShootRef.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
		// Yielding defers the lookup of the "player" object so it runs after this frame rather
		// than inside Start itself.
		yield return new WaitForSeconds(0f);
		Invoke("GetObjectsRef", 0f);
	}
	
	/// <summary>
	/// Must finish before any shoot method runs, because those methods read mPlayerTransform and
	/// mPlayerRightHand.
	/// </summary>
	public virtual void GetObjectsRef()
	{
		mPlayerTransform = GameObject.Find("player").transform;
		// The path has to match the player's bone hierarchy exactly; if the hand bone is missing,
		// Find returns null and reading transform throws.
		mPlayerRightHand = (mPlayerTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand")).transform;
		mFireShoot.transform.position = mPlayerRightHand.position;
		// The flame emitter is first placed on the hand, then moved 0.5 down and 3 along x in
		// local space; Vector3 is a struct, so each change is written back through localPosition.
		Vector3 fireShootPos = mFireShoot.transform.localPosition;
		fireShootPos.y = fireShootPos.y - 0.5f;
		mFireShoot.transform.localPosition = fireShootPos;
		fireShootPos = mFireShoot.transform.localPosition;
		fireShootPos.x = fireShootPos.x + 3;
		mFireShoot.transform.localPosition = fireShootPos;
		mFireShoot.transform.rotation = mPlayerTransform.rotation;
		// Points the flame along the hand's negative right axis, overriding the rotation copied on
		// the line above.
		mFireShoot.transform.forward = -mPlayerRightHand.right;
		// Parenting to the hand makes the emitter follow the animated arm from now on.
		mFireShoot.transform.parent = mPlayerRightHand;
		mGunShoot.transform.position = mPlayerRightHand.position;
		Vector3 gunShootPos = mGunShoot.transform.localPosition;
		gunShootPos.y = gunShootPos.y - 0.5f;
		mGunShoot.transform.localPosition = gunShootPos;
		mGunShoot.transform.parent = mPlayerRightHand;
	}
	
	/// <summary>
	/// pos supplies only the ray origin's height, because x and z are replaced with the player's. A
	/// minigun aims at screen height 210 and other guns at 185, both on the 480x320 reference grid.
	/// Hits are checked up to 180 units.
	/// </summary>
	public virtual void ShootBullet(Vector3 pos, float shootParticleFowardOffset, int damageInt, bool isMiniGun)
	{
		RaycastHit hit = new RaycastHit();
		// Each shot spawns its own muzzle-flash clone at the hand, pushes it forward by the
		// caller's offset and 0.5 to the player's left, parents it to the hand and destroys it
		// after 1.55 seconds.
		mGunShootClone = Instantiate(mGunShootRef, mPlayerRightHand.position, Quaternion.identity) as GameObject;
		mGunShootClone.transform.forward = mPlayerTransform.forward;
		mGunShootClone.transform.position = mGunShootClone.transform.position + mPlayerTransform.forward * shootParticleFowardOffset;
		mGunShootClone.transform.position = mGunShootClone.transform.position + mPlayerTransform.right * -0.5f;
		mGunShootClone.transform.rotation = mPlayerTransform.rotation;
		mGunShootClone.particleEmitter.emit = true;
		mGunShootClone.transform.parent = mPlayerRightHand;
		Destroy(mGunShootClone, 1.55f);
		pos.x = mPlayerTransform.position.x;
		pos.z = mPlayerTransform.position.z;
		if (isMiniGun)
		{
			ray = mCam.ScreenPointToRay(DontDoFuckedUpMath(new Vector3(270, 210, 0f)));
		}
		else
		{
			ray = mCam.ScreenPointToRay(DontDoFuckedUpMath(new Vector3(270, 185, 0f)));
		}
		// Nothing is spawned or damaged when the ray hits nothing within range.
		if (Physics.Raycast(pos, ray.direction, out hit, 180f))
		{
			if (hit.collider.tag == "zombies")
			{
				print("A zombie was hit!");
				// Assumes any collider tagged "zombies" carries a zombie component; GetComponent
				// returns null otherwise and the damage call fails.
				tempZombie = hit.collider.GetComponent(typeof(zombie)) as zombie;
				tempZombie.DamageZombie(damageInt);
				zombieHitDir = hit.transform.forward;
				mBulletClone = Instantiate(mBulletBloodRef, hit.point, Quaternion.identity) as GameObject;
				mBulletClone.particleEmitter.emit = true;
				mBulletClone.transform.forward = hit.normal;
				// Sinks the blood effect 0.5 units into the surface against the normal, so it
				// appears to come out of the body.
				mBulletClone.transform.position = hit.point + hit.normal * -0.5f;
				Destroy(mBulletClone, 1.9f);
				// Setting playerSpotted means a hit also alerts the zombie that was struck.
				tempZombie.playerSpotted = true;
			}
			else
			{
				if (hit.collider.tag == "boss")
				{
					print("A zombie was hit!");
					tempBoss = hit.collider.GetComponent(typeof(boss)) as boss;
					tempBoss.DamageZombie(damageInt);
					zombieHitDir = hit.transform.forward;
					mBulletClone = Instantiate(mBulletBloodRef, hit.point, Quaternion.identity) as GameObject;
					mBulletClone.particleEmitter.emit = true;
					mBulletClone.transform.forward = hit.normal;
					mBulletClone.transform.position = hit.point + hit.normal * -0.5f;
					Destroy(mBulletClone, 1.9f);
					tempBoss.playerSpotted = true;
				}
				else
				{
					if (hit.collider.tag == "zombieBody")
					{
						// Bodies tagged "zombieBody" get no damage call; they are only pushed by
						// an explosion force at the hit point and by a force along the player's
						// forward direction, which needs a Rigidbody on the collider.
						hit.collider.rigidbody.AddExplosionForce(150.0f, hit.point, 6f, 6f, ForceMode.Force);
						hit.collider.rigidbody.AddForceAtPosition(mPlayerTransform.forward * 300.0f, hit.point, ForceMode.Force);
						print("A zombie was hit!");
						zombieHitDir = hit.transform.forward;
						mBulletClone = Instantiate(mBulletBloodRef, hit.point, Quaternion.identity) as GameObject;
						mBulletClone.particleEmitter.emit = true;
						mBulletClone.transform.forward = hit.normal;
						mBulletClone.transform.position = hit.point + hit.normal * -0.5f;
						Destroy(mBulletClone, 1.9f);
					}
					else
					{
						print("Scenery was hit!");
						mBulletClone = Instantiate(mBulletRef, hit.point, Quaternion.identity) as GameObject;
						mBulletClone.particleEmitter.emit = true;
						mBulletClone.transform.forward = hit.normal;
						// Scenery impacts last one second, which matches the Destroy delay.
						mBulletClone.particleEmitter.minEnergy = 1f;
						mBulletClone.particleEmitter.maxEnergy = 1f;
						Destroy(mBulletClone, 1f);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Same flow as ShootBullet, but the cast reaches only 6 units. It has no minigun aim and no
	/// zombieBody branch, and the blood particles are enlarged to size 1.8 to 2.1.
	/// </summary>
	public virtual void ShootChainSaw(Vector3 pos, float shootParticleFowardOffset, int damageInt)
	{
		RaycastHit hit = new RaycastHit();
		mGunShootClone = Instantiate(mGunShootRef, mPlayerRightHand.position, Quaternion.identity) as GameObject;
		mGunShootClone.transform.forward = mPlayerTransform.forward;
		mGunShootClone.transform.position = mGunShootClone.transform.position + mPlayerTransform.forward * shootParticleFowardOffset;
		mGunShootClone.transform.position = mGunShootClone.transform.position + mPlayerTransform.right * -0.5f;
		mGunShootClone.transform.rotation = mPlayerTransform.rotation;
		mGunShootClone.particleEmitter.emit = true;
		mGunShootClone.transform.parent = mPlayerRightHand;
		Destroy(mGunShootClone, 1.55f);
		pos.x = mPlayerTransform.position.x;
		pos.z = mPlayerTransform.position.z;
		ray = mCam.ScreenPointToRay(DontDoFuckedUpMath(new Vector3(270, 185, 0f)));
		if (Physics.Raycast(pos, ray.direction, out hit, 6))
		{
			if (hit.collider.tag == "zombies")
			{
				print("A zombie was hit!");
				tempZombie = hit.collider.GetComponent(typeof(zombie)) as zombie;
				tempZombie.DamageZombie(damageInt);
				mBulletClone = Instantiate(mBulletBloodRef, hit.point, Quaternion.identity) as GameObject;
				mBulletClone.particleEmitter.emit = true;
				mBulletClone.particleEmitter.minSize = 1.8f;
				mBulletClone.particleEmitter.maxSize = 2.1f;
				mBulletClone.transform.forward = hit.normal;
				mBulletClone.transform.position = hit.point + hit.normal * -0.5f;
				Destroy(mBulletClone, 1.9f);
				tempZombie.playerSpotted = true;
			}
			else
			{
				if (hit.collider.tag == "boss")
				{
					print("A zombie was hit!");
					tempBoss = hit.collider.GetComponent(typeof(boss)) as boss;
					tempBoss.DamageZombie(damageInt);
					mBulletClone = Instantiate(mBulletBloodRef, hit.point, Quaternion.identity) as GameObject;
					mBulletClone.particleEmitter.emit = true;
					mBulletClone.particleEmitter.minSize = 1.8f;
					mBulletClone.particleEmitter.maxSize = 2.1f;
					mBulletClone.transform.forward = hit.normal;
					mBulletClone.transform.position = hit.point + hit.normal * -0.5f;
					Destroy(mBulletClone, 1.9f);
					tempBoss.playerSpotted = true;
				}
				else
				{
					print("Scenery was hit!");
					mBulletClone = Instantiate(mBulletRef, hit.point, Quaternion.identity) as GameObject;
					mBulletClone.particleEmitter.emit = true;
					mBulletClone.transform.forward = hit.normal;
					mBulletClone.particleEmitter.minEnergy = 1.5f;
					mBulletClone.particleEmitter.maxEnergy = 1.5f;
					Destroy(mBulletClone, 1.5f);
				}
			}
		}
	}
	
	/// <summary>
	/// Switches the hand-mounted flame emitter cached in Start on or off; it is separate from the
	/// per-hit fire clones.
	/// </summary>
	public virtual void SetShootingFlame(bool value)
	{
		mFireShoot.emit = value;
	}
	
	/// <summary>
	/// Moves the flame emitter to pos first, then casts from pos with z replaced by the player's z
	/// and y raised by 1, reaching 25 units.
	/// </summary>
	public virtual void ShootFire(Vector3 pos, int damageInt)
	{
		RaycastHit hit = new RaycastHit();
		mFireShoot.transform.position = pos;
		pos.z = mPlayerTransform.position.z;
		pos.y = pos.y + 1;
		ray = mCam.ScreenPointToRay(DontDoFuckedUpMath(new Vector3(270, 185, 0f)));
		Debug.Log(RuntimeServices.op_Addition("FIRE!:",ray.direction));
		if (Physics.Raycast(pos, ray.direction, out hit, 25))
		{
			if (hit.collider.tag == "zombies")
			{
				print("A zombie was hit!");
				tempZombie = hit.collider.GetComponent(typeof(zombie)) as zombie;
				tempZombie.DamageZombie(damageInt);
				// Branches on the energy left after the damage: above 1 gives a plain fire clone.
				// Below 1, while the zombie may still splat and is not in a big fight, a one-time
				// lingering fire is spawned. Energy exactly 1 falls to the last branch, which
				// parents a plain fire to the hit object.
				if (tempZombie.GetZombieEnergy() > 1)
				{
					mBulletClone = Instantiate(mFireRef, hit.point, Quaternion.identity) as GameObject;
					mBulletClone.particleEmitter.emit = true;
					mBulletClone.transform.forward = hit.normal;
					mBulletClone.transform.position = hit.point + hit.normal * -0.5f;
					Destroy(mBulletClone, 2.9f);
				}
				else
				{
					if (tempZombie.GetZombieEnergy() < 1 && tempZombie.GetZombieCanBloodSplat() && !tempZombie.GetZombieBigFight())
					{
						// Clearing the flag first means a zombie gets the lingering fire only
						// once, even under repeated hits.
						tempZombie.SetZombieCanBloodSplat(false);
						mBulletClone = Instantiate(mFireRef2, tempZombie.GetZombieAttachHitZoneFirePos(), Quaternion.identity) as GameObject;
						mBulletClone.particleEmitter.emit = true;
						mBulletClone.transform.forward = hit.normal;
						mBulletClone.transform.position = hit.point + hit.normal * -0.5f;
						mBulletClone.transform.parent = tempZombie.GetZombieAttachHitZone();
						// The clone lives 9 seconds; after 3 of them SetFireToDie detaches it and
						// starts shrinking its emission and size.
						Destroy(mBulletClone, 9f);
						StartCoroutine(SetFireToDie(3, mBulletClone.particleEmitter));
					}
					else
					{
						mBulletClone = Instantiate(mFireRef, hit.point, Quaternion.identity) as GameObject;
						mBulletClone.particleEmitter.emit = true;
						mBulletClone.transform.forward = hit.normal;
						mBulletClone.transform.parent = hit.transform;
						mBulletClone.transform.position = hit.point + hit.normal * -0.5f;
						Destroy(mBulletClone, 2.9f);
					}
				}
				tempZombie.playerSpotted = true;
			}
			else
			{
				if (hit.collider.tag == "boss")
				{
					print("A zombie was hit!");
					myBulletParticleAnimator.doesAnimateColor = true;
					tempBoss = hit.collider.GetComponent(typeof(boss)) as boss;
					tempBoss.DamageZombie(damageInt);
					if (tempBoss.GetZombieEnergy() > 1)
					{
						mBulletClone = Instantiate(mFireRef, hit.point, Quaternion.identity) as GameObject;
						mBulletClone.particleEmitter.emit = true;
						mBulletClone.transform.forward = hit.normal;
						mBulletClone.transform.position = hit.point + hit.normal * -0.5f;
						// Boss fire clones are parented to the boss's attach zone so they move
						// with it.
						mBulletClone.transform.parent = tempBoss.GetZombieAttachHitZone();
						Destroy(mBulletClone, 2.9f);
					}
					else
					{
						if (tempBoss.GetZombieEnergy() < 1 && tempBoss.GetZombieCanBloodSplat() && !tempBoss.GetZombieBigFight())
						{
							tempBoss.SetZombieCanBloodSplat(false);
							mBulletClone = Instantiate(mFireRef2, tempBoss.GetZombieAttachHitZoneFirePos(), Quaternion.identity) as GameObject;
							mBulletClone.particleEmitter.emit = true;
							mBulletClone.transform.forward = hit.normal;
							mBulletClone.transform.position = hit.point + hit.normal * -0.5f;
							Destroy(mBulletClone, 9f);
							StartCoroutine(SetFireToDie(3, mBulletClone.particleEmitter));
						}
						else
						{
							mBulletClone = Instantiate(mFireRef, hit.point, Quaternion.identity) as GameObject;
							mBulletClone.particleEmitter.emit = true;
							mBulletClone.transform.forward = hit.normal;
							mBulletClone.transform.position = hit.point + hit.normal * -0.5f;
							mBulletClone.transform.parent = tempBoss.GetZombieAttachHitZone();
							Destroy(mBulletClone, 2.9f);
						}
					}
					tempBoss.playerSpotted = true;
				}
				else
				{
					print("Scenery was hit!");
					mBulletClone = Instantiate(mFireRef, hit.point, Quaternion.identity) as GameObject;
					mBulletClone.particleEmitter.emit = true;
					mBulletClone.transform.forward = hit.normal;
					Destroy(mBulletClone, 2.9f);
				}
			}
		}
	}
	
	/// <summary>
	/// Waits secs, unparents the emitter so it stays where it is, then every half second lowers min
	/// and max emission by 1, min size by 0.4 and max size by 0.5. Each counter stops once it
	/// reaches zero or below.
	/// </summary>
	public virtual IEnumerator SetFireToDie(int secs, ParticleEmitter mBClone)
	{
		yield return new WaitForSeconds(secs);
		mBClone.transform.parent = null;
		int temps = 0;
		while (temps < 4)
		{
			yield return new WaitForSeconds(0.5f);
			// The count restarts on every pass, so the loop ends only when all four values are at
			// or below zero in the same pass.
			temps = 0;
			if (mBClone.minEmission > 0)
			{
				mBClone.minEmission = mBClone.minEmission - 1;
			}
			else
			{
				temps = temps + 1;
			}
			if (mBClone.maxEmission > 0)
			{
				mBClone.maxEmission = mBClone.maxEmission - 1;
			}
			else
			{
				temps = temps + 1;
			}
			if (mBClone.minSize > 0)
			{
				// Sizes can go below zero, as when 1.8 becomes 1.4, 1.0, 0.6, 0.2, then -0.2 and
				// counts as finished.
				mBClone.minSize = mBClone.minSize - 0.4f;
			}
			else
			{
				temps = temps + 1;
			}
			if (mBClone.maxSize > 0)
			{
				mBClone.maxSize = mBClone.maxSize - 0.5f;
			}
			else
			{
				temps = temps + 1;
			}
		}
	}
	
	/// <summary>
	/// Scales a point given on a 480x320 reference screen to the real screen; on a 960x640 display,
	/// (270, 185) becomes (540, 370).
	/// </summary>
	public virtual Vector3 DontDoFuckedUpMath(Vector3 vector3)
	{
		vector3.x = Screen.width * (vector3.x / 480);
		vector3.y = Screen.height * (vector3.y / 320);
		return (vector3);
	}
}
