// Test host for the street level (scene 3). Build() makes, inside EngineHost.BuildScene, the
// objects the level's scripts find by name (GameObject.Find, transform.Find) and registers the
// prefabs they load with Resources.Load, as the scene and its prefabs hold them; Start() also runs
// the first frames (the player model is picked and set up, the managers find each other, the wave
// spawns). Layout: the main street runs from x = 0 along +x; the player starts at (5, 0, 0) facing
// +x, the camera 10 behind it.
using System;
using UnityEngine;

public class Level
{
	public const int Scene = 3;
	public static readonly string[] Models = { "bobLowP", "johnLowP", "roseLowP", "samLowP" };
	public static readonly string[] Guns = { "9mmP", "desertEagleP", "flameThrowerP", "huntingRifleP", "m16P", "miniGunP", "shotGunP", "uziP", "chainsawP" };
	static readonly string[] ItemNames = { "bandage", "energy drink", "first aid kit", "Handgun 9 Cal", "Handgun 41 Cal", "Flame-Thrower",
		"Hunting-Rifle", "Assault-Rifle", "Mini-Gun", "Shotgun", "SMG", "Chainsaw", "adrenaline drink" };
	const string Spine1 = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1", Neck = Spine1 + "/Bip01 Neck";
	public const string RightHand = Neck + "/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand";
	static readonly string[] Bones = { "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh/Bip01 L Calf", "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh/Bip01 R Calf",
		Neck + "/Bip01 Head", Neck + "/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand", RightHand };

	public StreetBuilder Builder;
	public zombieManager Zombies;
	public MoneyExpManager Money;
	public weaponManager Weapons;
	public bulletManager Bullets;
	public StreetItemManager Items;
	public PlayerInventoryItems Inventory;
	public endOfLevelTrigger Exit;
	public themeManager Theme;
	public ButtonStatesAim Aim;
	public ButtonStates Fire;
	public ButtonStatesReload Reload;
	public GUIText EnergyText, AmmoText, ItemText;
	public SmoothFollow CamHelper;
	public Camera Cam;

	// the model that renamed itself "player" (null before the first frame)
	public player Player { get { var g = GameObject.Find("player"); return g == null ? null : (player)g.GetComponent(typeof(player)); } }
	public zombie[] Wave { get { return Array.ConvertAll(UnityEngine.Object.FindObjectsOfType(typeof(zombie)), o => (zombie)o); } }
	// a point d units ahead of the player, on the ground
	public Vector3 Ahead(float d) { var t = Player.transform; var p = t.position + t.forward * d; p.y = 0; return p; }

	// What the character menu sets for a new game (ButtonCharacterMenuStartGame).
	public static void NewGame(int playerIndex = 1)
	{
		foreach (var k in new[] { "itemsToDefaultValues", "weaponsToDefaultValues", "playerToDefaultValues" }) PlayerPrefs.SetInt(k, 1);
		PlayerPrefs.SetInt("playerIndex", playerIndex);
		PlayerPrefs.SetInt("Level Index", 1);
		PlayerPrefs.SetInt("playerMoney", 0);
		PlayerPrefs.SetInt("playerExp", 0);
	}

	// more runs inside the build, after the level's objects exist (add objects, set fields there).
	public static Level Build(Action<Level> more = null)
	{
		RegisterPrefabs();
		var l = new Level();
		EngineHost.BuildScene(() => { l.Make(); more?.Invoke(l); });
		return l;
	}
	public static Level Start(Action<Level> more = null)
	{
		var l = Build(more);
		EngineHost.Run(0.2f);
		return l;
	}

	void Make()
	{
		EnergyText = Add<GUIText>("energyText"); AmmoText = Add<GUIText>("ammoText"); ItemText = Add<GUIText>("streetItemText");
		Aim = Button<ButtonStatesAim>("bAim"); Fire = Button<ButtonStates>("bFire"); Reload = Button<ButtonStatesReload>("bReload");
		Button<ButtonStatesStick>("bPadStick");
		Add<Light>("flashlight");
		Add<AudioSource>("zAudioSourceWooshsObj");
		var helper = Go("thirdPersonCamHelper", null, -5, 5, 0);
		helper.transform.rotation = Quaternion.Euler(0, 90, 0);
		CamHelper = Add<SmoothFollow>(helper);
		CamHelper.height = 1;
		Cam = Add<Camera>(Go("thirdPersonCam", helper.transform));
		Cam.tag = "MainCamera";
		Zombies = Add<zombieManager>("zombieManagerP");
		Money = Add<MoneyExpManager>("zMoneyExpManager");
		Weapons = Add<weaponManager>("weaponManagerP");
		Weapons.myAmmoText = AmmoText;
		Bullets = Add<bulletManager>("bulletManagerP");
		Bullets.mCam = Cam;
		Bullets.mBulletRef = Particles("bulletSparks"); Bullets.mBulletBloodRef = Particles("bulletBlood");
		Bullets.mFireRef = Particles("fire"); Bullets.mFireRef2 = Particles("fireLong");
		Bullets.mGunShootRef = Particles("gunShoot"); Bullets.mFireShootRef = Particles("fireShoot");
		var inv = Go("playerInventoryItems");
		Add<AudioSource>(inv);
		Inventory = Add<PlayerInventoryItems>(inv);
		Inventory.mWeaponManager = Weapons;
		Inventory.bBack = Button<ButtonPlayerInventoryBack>("bInventoryBack"); Inventory.bNext = Button<ButtonPlayerInventoryNext>("bInventoryNext");
		Inventory.bUse = Button<ButtonPlayerInventoryUseEquip>("bInventoryUse"); Inventory.bEquip = Button<ButtonPlayerInventoryUseEquip>("bInventoryEquip");
		Inventory.itemDescription = Add<GUIText>("itemDescription"); Inventory.itemStock = Add<GUIText>("itemStock");
		Inventory.inventoryEquipUseErrorText = Add<GUIText>("inventoryErrorText");
		var slots = new Item[13];
		for (int i = 0; i < 13; i++)
		{
			bool gun = i > 2 && i < 12;
			slots[i] = Add<Item>(Go("item" + i, inv.transform));
			slots[i].named = ItemNames[i];
			slots[i].category = gun ? 2 : 1;
			slots[i].itemID = gun ? i - 2 : i == 12 ? 13 : 10 + i;
			slots[i].itemPoints = gun ? 0 : 25 << Math.Min(i, 2);
		}
		Inventory.item1 = slots[0].gameObject; Inventory.item2 = slots[1].gameObject; Inventory.item3 = slots[2].gameObject; Inventory.item4 = slots[12].gameObject;
		Inventory.item1Item = slots[0]; Inventory.item2Item = slots[1]; Inventory.item3Item = slots[2]; Inventory.item4Item = slots[12];
		var guns = new[] { "gun1", "gun2", "gun3", "gun4", "gun5", "gun6", "gun7", "gun8", "gun9" };
		for (int g = 0; g < 9; g++)
		{
			typeof(PlayerInventoryItems).GetField(guns[g]).SetValue(Inventory, slots[g + 3].gameObject);
			typeof(PlayerInventoryItems).GetField(guns[g] + "Item").SetValue(Inventory, slots[g + 3]);
		}
		var items = Go("zStreetItemManager");
		Add<AudioSource>(items);
		Items = Add<StreetItemManager>(items);
		Items.streetItemText = ItemText;
		var theme = Go("zThemeManagerBossHordeTrigger");
		Box(theme, new Vector3(0, 5, 0), new Vector3(10, 5, 25), true);
		Theme = Add<themeManager>(theme);
		Theme.myZombieManager = Zombies;
		var exit = Go("endOfLevelTrigger");
		Box(exit, new Vector3(0, 5, 0), new Vector3(10, 5, 10), true);
		Exit = Add<endOfLevelTrigger>(exit);
		Exit.myInventory = Inventory;
		Builder = Add<StreetBuilder>("zStreetBuilder");
		Builder.endOfLevelTrans = exit.transform;
		Builder.bossHordeTriggerTrans = theme.transform;
		var chainsaw = Add<AudioSource>("chainsawAudio"); var pain = Add<AudioSource>("painAudio"); var foots = Add<AudioSource>("footsAudio");
		foreach (var name in Models)
		{
			var m = Go(name, null, 5, 0, 0);
			m.tag = "Player";
			m.transform.rotation = Quaternion.Euler(0, 90, 0);
			Rig(m.transform, false);
			Box(m, new Vector3(0, 2.5f, 0), new Vector3(1, 2.5f, 1), false, typeof(CharacterController));
			Add<Animation>(m); Add<AudioSource>(m);
			var walker = Add<FPSWalkeriPhone>(m);
			var look = Add<MouseLookiPhone>(m);
			look.axes = MouseLookiPhone.RotationAxes.MouseX;
			look.mCamTransform = Cam.transform;
			var sticks = Add<iPhoneAnalogSticks>(m);
			sticks.fpsWalkeriPhone = walker; sticks.look2 = look;
			var p = Add<player>(m);
			p.energyText = EnergyText; p.myButtonAIM = Aim; p.myButtonFire = Fire; p.myButtonReload = Reload;
			p.myCamHelper = CamHelper; p.myWeaponM = Weapons; p.myBulletManager = Bullets; p.mMLookiPhone = look;
			p.chainsawTrans = chainsaw.transform; p.audioCachedChainSaw = chainsaw; p.audioSourcePainTrans = pain.transform; p.audioSourceFoots = foots;
			Go("thirdPersonCamTarget", m.transform, 0, 4, 0);
			foreach (var gun in Guns) Add<weapon>(Go(gun, m.transform.Find(RightHand)));
		}
	}

	public static void RegisterPrefabs()
	{
		var street = EngineHost.NewPrefab("prefabs/street/streetPrefab");
		Markers(street, "left", 0, 0, "right", 100, 0, "left1", 0, 15, "right1", 100, 15, "left2", 0, -15, "right2", 100, -15);
		for (int e = 1; e <= 12; e++) { Go("street" + e, street.transform, 8 * e, 0, 0); Go("streetP" + e, street.transform, 8 * e, 0, 0); }
		for (int e = 1; e <= 10; e++) Go("streetN" + e, street.transform, 9 * e, 0, 0);
		for (int e = 1; e <= 8; e++) Go("carPos" + e, street.transform, 12 * e, 0, e % 2 == 0 ? 8 : -8);
		for (int e = 1; e <= 4; e++) Go("triggerItem" + e, street.transform, 20 * e, 0, 0);
		var triggers = Go("zombieStreetTriggers", street.transform);
		Box(triggers, new Vector3(50, 5, 0), new Vector3(50, 10, 20), true);
		Add<ZombieTriggerStreet>(triggers);
		Markers(EngineHost.NewPrefab("prefabs/street/intersection2"), "spot1", 20, 20, "spot2", 40, 0, "spot3", 20, -20, "intersection", 20, 0);
		Markers(EngineHost.NewPrefab("prefabs/street/intersectionP"), "endOfLevelHelper", 20, 0);
		Markers(EngineHost.NewPrefab("prefabs/street/streetCraterP"), "streetCraterItem1", 0, 0);
		var pickups = new[] { "Ammo", "Bandage", "Energy", "MedKit", "Adrenaline" };
		for (int i = 0; i < 5; i++)
		{
			var p = EngineHost.NewPrefab("prefabs/itemsPickup/trigger" + pickups[i] + "P");
			Box(p, new Vector3(0, 2, 0), new Vector3(2, 2, 2), true);
			var item = Add<StreetItem>(p);
			item.isItem = i > 0; item.iCategory = i;
		}
		// buildings 15 to 30 long; the "right" marker is where the next one starts (the row turns them 180)
		foreach (var family in new[] { "industrials/ind", "talls1/tall", "talls2/tallapp", "shops/shop" })
			for (int i = 1; i <= 10; i++)
				Go("right", EngineHost.NewPrefab("prefabs/buildings/" + family + i + "p").transform, -15 - 5 * (i % 4), 0, 0);
		for (int i = 1; i <= 12; i++) Monster<zombie>("prefabs/zombies/zombie" + i + "R");
		Monster<boss>("prefabs/zombies/zbossR");
	}

	// a zombie or the boss: controller, rig with ragdoll bones (the root bone's box is the body a
	// shot hits after death), mesh
	static void Monster<T>(string path) where T : Component
	{
		var z = EngineHost.NewPrefab(path);
		Box(z, new Vector3(0, 4, 0), new Vector3(2, 4, 2), false, typeof(CharacterController));
		Add<Animation>(z); Add<AudioSource>(z);
		Rig(z.transform, true);
		Box(z.transform.Find("Bip01").gameObject, Vector3.zero, new Vector3(1.5f, 3, 1.5f), false);
		var mesh = Go("mesh", z.transform).transform;
		typeof(T).GetField("meshTransform").SetValue(Add<T>(z), mesh);
	}

	static void Rig(Transform root, bool ragdoll)
	{
		foreach (var path in Bones)
		{
			var t = root;
			foreach (var part in path.Split('/'))
			{
				var next = t.Find(part);
				if (next == null)
				{
					next = Go(part, t, 0, part == "Bip01" ? 3 : 0, 0).transform;
					if (ragdoll) Add<Rigidbody>(next.gameObject);
				}
				t = next;
			}
		}
	}

	static GameObject Particles(string name)
	{
		var g = Go(name);
		Add<ParticleEmitter>(g); Add<ParticleAnimator>(g);
		return g;
	}
	static void Markers(GameObject parent, params object[] m)
	{
		for (int i = 0; i < m.Length; i += 3) Go((string)m[i], parent.transform, Convert.ToSingle(m[i + 1]), 0, Convert.ToSingle(m[i + 2]));
	}
	static Collider Box(GameObject g, Vector3 center, Vector3 extents, bool trigger, Type type = null)
	{
		var c = (Collider)g.AddComponent(type ?? typeof(BoxCollider));
		c.center = center; c.extents = extents; c.isTrigger = trigger;
		return c;
	}
	static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		g.transform.localRotation = Quaternion.identity;
		return g;
	}
	static T Add<T>(GameObject g) where T : Component { return (T)g.AddComponent(typeof(T)); }
	static T Add<T>(string name) where T : Component { return Add<T>(new GameObject(name)); }
	static T Button<T>(string name) where T : Component { var g = Go(name); Add<GUIQuadObj>(g); return Add<T>(g); }
}
