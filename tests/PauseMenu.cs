// Test host for the street level's pause menu and in-game inventory view: the objects the scene
// holds beside the level (Level.Build), made in its build and wired as the scene wires them. The
// pause manager, the render-settings greying and the stats updater sit on the zombie manager's
// object, since PauseTheGame reaches them and the zombies through SendMessage on its own object.
// The menu and its buttons (resume, exit, inventory) start hidden; the pause button and the
// aim/fire/reload buttons are the HUD.
using UnityEngine;

public class PauseMenu
{
	public Level L;
	public ButtonsPauseManager Pause;
	public BulletTimeManager BulletTime;
	public PlayerMenuCharacterTexts Stats;
	public ButtonStatesMenu MenuButton;
	public ButtonStatesExitPlayerMenu Resume;
	public ButtonCharacterExitToMainMenuYN Exit;
	public ButtonCharacterExitToMainMenu Yes;
	public ButtonCharacterExitToMainMenuNO No;
	public ButtonCharacterInventory InventoryButton;
	public GameObject Hud, Menu, MenuButtons, InventoryBack;
	public Camera MenuCam;
	public Transform BioSwitch;
	public GUIText Money, Energy, Firing, Stealth, Healing;

	// the level (Level.Start: the saved game in PlayerPrefs) with the menu beside it, one second on
	public static PauseMenu Start()
	{
		var m = new PauseMenu();
		m.L = Level.Start(l => m.Make(l));
		EngineHost.Run(1);
		return m;
	}

	// the attacker held 3 in front lands a hit, the game is paused as its next strike starts and
	// resumed: true when it lands a hit again
	public bool HitsAgainAfterAPauseMidStrike(Component attacker)
	{
		var p = L.Player;
		if (!EngineHost.RunUntil(() => { L.Place(attacker, 3); return p.GetPlayerEnergy() < 120; }, 5)) return false;
		for (float end = Time.time + 0.9f; Time.time < end; EngineHost.Frame()) L.Place(attacker, 3);
		EngineHost.SetButton("Pause", true); EngineHost.Frame();
		EngineHost.SetButton("Pause", false); EngineHost.Frame(0.25f);
		int energy = p.GetPlayerEnergy();
		GUIQuadTouch.Tap(Resume.gameObject);
		return EngineHost.RunUntil(() => { L.Place(attacker, 3); return p.GetPlayerEnergy() < energy; }, 3);
	}

	void Make(Level l)
	{
		var z = l.Zombies.gameObject;
		z.AddComponent(typeof(AudioSource));
		Pause = (ButtonsPauseManager)z.AddComponent(typeof(ButtonsPauseManager));
		z.AddComponent(typeof(RenderSettingsMenuChange));
		var updater = (PlayerMenuInfoUpdater)z.AddComponent(typeof(PlayerMenuInfoUpdater));
		// the camera's look script only takes the allow flag here (it has no rig of its own)
		((Behaviour)l.Cam.gameObject.AddComponent(typeof(MouseLookiPhone))).enabled = false;
		BulletTime = (BulletTimeManager)new GameObject("bulletTimeManager").AddComponent(typeof(BulletTimeManager));

		Hud = new GameObject("inGameUIButtons");
		MenuButton = Quad<ButtonStatesMenu>("bMenu", Hud);
		MenuButton.myPauseManager = Pause;
		foreach (Component b in new Component[] { l.Aim, l.Fire, l.Reload }) b.transform.parent = Hud.transform;

		Menu = new GameObject("inGamePlayerMenu");
		Stats = (PlayerMenuCharacterTexts)Menu.AddComponent(typeof(PlayerMenuCharacterTexts));
		Stats.moneyExperienceRef = l.Money;
		Stats.moneyText = Money = Text("menuMoneyText"); Stats.energyText = Energy = Text("menuEnergyText");
		Stats.firingText = Firing = Text("menuFiringText"); Stats.stealthText = Stealth = Text("menuStealthText");
		Stats.healingText = Healing = Text("menuHealingText");
		BioSwitch = Stats.bioTextureSwitchTrans = Child("bioTextureSwitch", Menu).transform;
		Menu.SetActiveRecursively(false);
		updater.PlayerMCTexts = Stats;
		MenuCam = (Camera)new GameObject("menuCam").AddComponent(typeof(Camera));
		MenuCam.enabled = false;

		MenuButtons = new GameObject("inGamePlayerMenuButtons");
		Resume = Quad<ButtonStatesExitPlayerMenu>("bExitPlayerMenu", MenuButtons);
		Resume.myPauseManager = Pause;
		Exit = Quad<ButtonCharacterExitToMainMenuYN>("bExitToMainMenu", MenuButtons, true);
		Yes = Quad<ButtonCharacterExitToMainMenu>("bExitYes", MenuButtons);
		Yes.sceneToLoad = 1;
		No = Quad<ButtonCharacterExitToMainMenuNO>("bExitNo", MenuButtons, true);
		var yesGui = (GUIQuadObj)Yes.GetComponent(typeof(GUIQuadObj)); var noGui = (GUIQuadObj)No.GetComponent(typeof(GUIQuadObj));
		Exit.yesButton = No.yesButton = Pause.yesButton = Yes.gameObject; Exit.noButton = No.noButton = Pause.noButton = No.gameObject;
		Exit.yesButtonGui = No.yesButtonGui = Pause.yesButtonGui = yesGui; Exit.noButtonGui = No.noButtonGui = Pause.noButtonGui = noGui;
		InventoryButton = Quad<ButtonCharacterInventory>("bInventory", MenuButtons, true);
		InventoryButton.myPauseManager = Pause;
		InventoryBack = new GameObject("inGamePlayerInventoryBack");

		Pause.myAmmoText = l.AmmoText.gameObject;
		Pause.inGameUIButtons = Hud; Pause.inGamePlayerMenu = Menu; Pause.inGamePlayerMenuButtons = MenuButtons;
		Pause.inGamePlayerInventory = l.Inventory.gameObject; Pause.inGamePlayerInventoryBack = InventoryBack;
		Pause.mainCam = l.Cam; Pause.mainCam2 = MenuCam;
		Pause.characterInventoryBack = l.Inventory.bBack.gameObject; Pause.characterInventoryNext = l.Inventory.bNext.gameObject;
		Pause.characterInventoryUse = l.Inventory.bUse.gameObject; Pause.characterInventoryEquip = l.Inventory.bEquip.gameObject;
		Pause.characterInventoryBackGui = Gui(l.Inventory.bBack); Pause.characterInventoryNextGui = Gui(l.Inventory.bNext);
		Pause.characterInventoryUseGui = Gui(l.Inventory.bUse); Pause.characterInventoryEquipGui = Gui(l.Inventory.bEquip);
		Pause.myBulletTimeManager = BulletTime;
		Pause.inventoryEquipErrorText = l.Inventory.inventoryEquipUseErrorText;
		Pause.reloadButton = l.Reload;
		l.Inventory.myBulletTimeManager = BulletTime;
		l.Inventory.mPCharacterTexts = Stats;
	}

	static GUIQuadObj Gui(Component c) { return (GUIQuadObj)c.GetComponent(typeof(GUIQuadObj)); }
	GUIText Text(string name) { return (GUIText)Child(name, Menu).AddComponent(typeof(GUIText)); }
	static GameObject Child(string name, GameObject parent)
	{
		var g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g;
	}
	static T Quad<T>(string name, GameObject parent, bool sound = false) where T : Component
	{
		var g = Child(name, parent);
		g.AddComponent(typeof(GUIQuadObj));
		if (sound) g.AddComponent(typeof(AudioSource));
		return (T)g.AddComponent(typeof(T));
	}
}
