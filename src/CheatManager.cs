/// <summary>
/// Reads typed cheat codes and flips their saved PlayerPrefs flags (0 or 1). Demo mode refuses to
/// open the cheat keyboard.
/// </summary>
[System.Serializable]
public class CheatManager : UnityEngine.MonoBehaviour {
	/// <summary>
	/// Message area for the player: Awake fills it with instructions, Update writes the demo
	/// refusal, and ToggleCheat replaces it with the result of each code.
	/// </summary>
	public UnityEngine.GUIText cheatText;
	/// <summary>
	/// Polled in every Update through GetIsPressed; this class clears the press with
	/// SetIsPressed(false) after acting on it.
	/// </summary>
	public ButtonCheatMenuOpenKeyboard bShowKeyboard;
	/// <summary>
	/// Played by OpenKeyboard when the keyboard is allowed to open.
	/// </summary>
	public UnityEngine.AudioClip menuAccept;
	/// <summary>
	/// ToggleCheat loads this clip before matching, so every known code plays it, whether the cheat
	/// went on or off.
	/// </summary>
	public UnityEngine.AudioClip valid;
	/// <summary>
	/// Used both for an unknown code in ToggleCheat and for the demo refusal in Update.
	/// </summary>
	public UnityEngine.AudioClip invalid;
	/// <summary>
	/// Bound to the GUI text area. OnGUI reads it back on each call, and it stays empty between
	/// submissions.
	/// </summary>
	public string myCheat;
	/// <summary>
	/// Cached from the attached audio component in Awake. Update, OpenKeyboard and ToggleCheat all
	/// use it, so they rely on Awake having run and on that component existing.
	/// </summary>
	private UnityEngine.AudioSource audioSource;
	/// <summary>
	/// Holds the last code handed to ToggleCheat, starting from a fixed prompt string; this class
	/// only writes it.
	/// </summary>
	private string cheatTextBak;
	/// <summary>
	/// Set true by OpenKeyboard and never reset in this class.
	/// </summary>
	private bool playedOnce;
	/// <summary>
	/// False until Awake finds demoMode set to 1; once true, it stays true for this instance.
	/// </summary>
	private bool isDemo;
	/// <summary>
	/// Kept only in memory, not saved. True means the next "iwhanteverything" switches every cheat
	/// on, and false means it switches them all off.
	/// </summary>
	private bool iWhatEverythingToggled;
	
	public CheatManager () {
		// An empty box keeps OnGUI from submitting until something is typed.
		myCheat = string.Empty;
		cheatTextBak = "Cheat code.";
		// Starts true, so the first "iwhanteverything" in each instance turns everything on,
		// whatever is saved.
		iWhatEverythingToggled = true;
	}
	
	public virtual void Awake () {
		// The first assignment replaces any text set in the scene; the next four append, so the
		// instructions are built in order.
		cheatText.text = "Type in Cheat then press enter:\n";
		cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "Activating the cheat once, will toggle it ON.\n");
		cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "Activating the cheat again, will toggle it OFF.\n");
		cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "Your high scores will not be recorded if any\n");
		cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "cheat is On. Turn them all Off to get High Scores!");
		audioSource = audio;
		// Demo mode is read once here; a later change to "demoMode" is not seen until the next
		// Awake.
		if (!isDemo) {
			// GetInt yields 0 for a missing key, so a device that never stored demoMode is treated
			// as the full version.
			if (UnityEngine.PlayerPrefs.GetInt("demoMode") == 1) {
				isDemo = true;
			}
		}
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		// The pressed flag is cleared on every handled press, so one press acts only once even
		// across frames.
		if (bShowKeyboard.GetIsPressed()) {
			// In demo mode the keyboard is not opened; the refusal replaces the instructions and
			// plays the invalid clip.
			if (!isDemo) OpenKeyboard(); else {
				cheatText.text = "Cheats avaible only\n";
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, " in the full version.");
				audioSource.clip = invalid;
				audioSource.Play();
			}
			bShowKeyboard.SetIsPressed(false);
		}
	}
	
	public virtual void OnGUI () {
		// The area sits in a fixed 300 by 30 pixel rectangle at (300, 260) and does not scale with
		// the screen. OnGUI can run several times in one frame, once per GUI event, and GetKeyUp
		// stays true for that whole frame. Clearing myCheat after a submission makes the later
		// calls see an empty box, so one Return submits only once.
		myCheat = UnityEngine.GUI.TextArea(new UnityEngine.Rect(300, 260, 300, 30), myCheat);
		// Either Return or a newline typed into the area submits; empty input is ignored.
		if (myCheat != string.Empty) if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Return) || myCheat.Contains("\n")) {
			// The newline is dropped wherever the cursor put it. Example: "iamgod\n" becomes "iamgod".
			if (myCheat.Contains("\n")) myCheat = myCheat.Replace("\n", string.Empty);
			// The brackets make stray spaces visible in the log. Example: "[iamgod ]" shows a
			// trailing space, and that input then falls through to the invalid branch.
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("[", myCheat), "]"));
			// Matching in ToggleCheat is exact and case sensitive, so "IamGod" counts as unknown.
			ToggleCheat(myCheat);
			// Cleared after every submission, so the next code starts from an empty box.
			myCheat = string.Empty;
		}
	}
	
	public virtual new void OpenKeyboard () {
		playedOnce = true;
		audioSource.clip = menuAccept;
		audioSource.Play();
	}
	
	/// <summary>
	/// Each known code flips its own flag. The "Is Cheat On" flag stays set while any cheat is on.
	/// </summary>
	public virtual new void ToggleCheat (string cheat) {
		cheatTextBak = cheat;
		// Default to the success sound; only the unknown-code branch swaps in the invalid clip.
		audioSource.clip = valid;
		// Each single cheat follows the same pattern. A saved value of 1 means on, and the code
		// turns it off; any other value, including a missing key read as 0, turns it on.
		if (cheat == "iamfast") {
			if (UnityEngine.PlayerPrefs.GetInt("iamfast") == 1) {
				// The summary flag is cleared first and then restored by the any-cheat check at
				// the end. Example: with iamgod and iamfast on, toggling iamfast writes Is Cheat
				// On = 0, then iamfast = 0, and the final check sees iamgod = 1 and writes 1
				// again.
				SetCheatOn(false);
				UnityEngine.PlayerPrefs.SetInt("iamfast", 0);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " Off.");
			} else {
				SetCheatOn(true);
				UnityEngine.PlayerPrefs.SetInt("iamfast", 1);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " On.\n");
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "Now, you run like hell!");
			}
		} else if (cheat == "iamgod") {
			if (UnityEngine.PlayerPrefs.GetInt("iamgod") == 1) {
				SetCheatOn(false);
				UnityEngine.PlayerPrefs.SetInt("iamgod", 0);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " Off.");
			} else {
				SetCheatOn(true);
				UnityEngine.PlayerPrefs.SetInt("iamgod", 1);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " On.\n");
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "You are now untouchable!");
			}
		} else if (cheat == "iwhanttokill") {
			if (UnityEngine.PlayerPrefs.GetInt("iwhanttokill") == 1) {
				SetCheatOn(false);
				UnityEngine.PlayerPrefs.SetInt("iwhanttokill", 0);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " Off.");
			} else {
				SetCheatOn(true);
				UnityEngine.PlayerPrefs.SetInt("iwhanttokill", 1);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " On.\n");
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "One bullet per corpse!");
			}
		} else if (cheat == "idontreload") {
			if (UnityEngine.PlayerPrefs.GetInt("idontreload") == 1) {
				SetCheatOn(false);
				UnityEngine.PlayerPrefs.SetInt("idontreload", 0);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " Off.");
			} else {
				SetCheatOn(true);
				UnityEngine.PlayerPrefs.SetInt("idontreload", 1);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " On.\n");
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "Infinite ammo and no reloads!");
			}
		} else if (cheat == "iwhantmoney") {
			if (UnityEngine.PlayerPrefs.GetInt("iwhantmoney") == 1) {
				SetCheatOn(false);
				UnityEngine.PlayerPrefs.SetInt("iwhantmoney", 0);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " Off.");
			} else {
				SetCheatOn(true);
				UnityEngine.PlayerPrefs.SetInt("iwhantmoney", 1);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " On.\n");
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "You just won the lotto!");
			}
		} else if (cheat == "iwhantweapons") {
			if (UnityEngine.PlayerPrefs.GetInt("iwhantweapons") == 1) {
				SetCheatOn(false);
				UnityEngine.PlayerPrefs.SetInt("iwhantweapons", 0);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " Off.");
			} else {
				SetCheatOn(true);
				UnityEngine.PlayerPrefs.SetInt("iwhantweapons", 1);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat : ", cheat), " On.\n");
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "Ready for the next civilian war!");
			}
		} else if (cheat == "iwhantitems") {
			if (UnityEngine.PlayerPrefs.GetInt("iwhantitems") == 1) {
				SetCheatOn(false);
				UnityEngine.PlayerPrefs.SetInt("iwhantitems", 0);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " Off.");
			} else {
				SetCheatOn(true);
				UnityEngine.PlayerPrefs.SetInt("iwhantitems", 1);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " On.\n");
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "Guess you don't need Eva anymore!");
			}
		} else if (cheat == "iaminvisible") {
			if (UnityEngine.PlayerPrefs.GetInt("iaminvisible") == 1) {
				SetCheatOn(false);
				UnityEngine.PlayerPrefs.SetInt("iaminvisible", 0);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " Off.");
			} else {
				SetCheatOn(true);
				UnityEngine.PlayerPrefs.SetInt("iaminvisible", 1);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " On.\n");
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "But, i can see you!");
			}
		} else if (cheat == "iwhanteverything") {
			// This branch decides from the in-memory toggle, not from the saved "iwhanteverything"
			// key, so the saved key never affects which way it goes.
			if (iWhatEverythingToggled) {
				SetCheatOn(true);
				iWhatEverythingToggled = false;
				UnityEngine.PlayerPrefs.SetInt("iamfast", 1);
				UnityEngine.PlayerPrefs.SetInt("iamgod", 1);
				UnityEngine.PlayerPrefs.SetInt("iwhanttokill", 1);
				UnityEngine.PlayerPrefs.SetInt("idontreload", 1);
				UnityEngine.PlayerPrefs.SetInt("iwhantmoney", 1);
				UnityEngine.PlayerPrefs.SetInt("iwhantweapons", 1);
				UnityEngine.PlayerPrefs.SetInt("iwhantitems", 1);
				UnityEngine.PlayerPrefs.SetInt("iaminvisible", 1);
				// The saved "iwhanteverything" key is not part of the final any-cheat check; only
				// the eight single keys set the summary flag.
				UnityEngine.PlayerPrefs.SetInt("iwhanteverything", 1);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " On.\n");
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "All cheats On!\n");
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "You are now an illuminati!");
			} else {
				// With all eight single keys at 0, the final check finds nothing on and leaves Is
				// Cheat On at 0.
				SetCheatOn(false);
				iWhatEverythingToggled = true;
				UnityEngine.PlayerPrefs.SetInt("iamfast", 0);
				UnityEngine.PlayerPrefs.SetInt("iamgod", 0);
				UnityEngine.PlayerPrefs.SetInt("iwhanttokill", 0);
				UnityEngine.PlayerPrefs.SetInt("idontreload", 0);
				UnityEngine.PlayerPrefs.SetInt("iwhantmoney", 0);
				UnityEngine.PlayerPrefs.SetInt("iwhantweapons", 0);
				UnityEngine.PlayerPrefs.SetInt("iwhantitems", 0);
				UnityEngine.PlayerPrefs.SetInt("iaminvisible", 0);
				UnityEngine.PlayerPrefs.SetInt("iwhanteverything", 0);
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), " Off.\n");
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "All cheats Off!\n");
				cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "You are now a mortal!");
			}
		} else {
			// An unknown code changes no saved key. The final check can still set Is Cheat On to 1
			// if some key is on, but this branch never clears it.
			cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Cheat: ", cheat), "\n");
			cheatText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(cheatText.text, "Invalid cheat code!");
			audioSource.clip = invalid;
		}
		// Turning one cheat off keeps "Is Cheat On" set while another cheat is still on.
		if (UnityEngine.PlayerPrefs.GetInt("iamfast") == 1 ||
			UnityEngine.PlayerPrefs.GetInt("iamgod") == 1 ||
			UnityEngine.PlayerPrefs.GetInt("iwhanttokill") == 1 ||
			UnityEngine.PlayerPrefs.GetInt("idontreload") == 1 ||
			UnityEngine.PlayerPrefs.GetInt("iwhantmoney") == 1 ||
			UnityEngine.PlayerPrefs.GetInt("iwhantweapons") == 1 ||
			UnityEngine.PlayerPrefs.GetInt("iwhantitems") == 1 ||
			UnityEngine.PlayerPrefs.GetInt("iaminvisible") == 1) SetCheatOn(true);
		// A sound already playing is not restarted. The clip is still swapped, so the next play
		// uses it.
		if (!audioSource.isPlaying) audioSource.Play();
	}
	
	/// <summary>
	/// Clears every cheat flag plus the summary flag. It does not reset the in-memory toggle for
	/// "iwhanteverything".
	/// </summary>
	public virtual new void SwitchOffAllCheats () {
		// The in-memory toggle is left as it was. Example: after "iwhanteverything" switched all
		// on, the toggle is false. After this method runs, the next "iwhanteverything" takes the
		// off branch, and only a second entry turns everything on.
		UnityEngine.PlayerPrefs.SetInt("iamfast", 0);
		UnityEngine.PlayerPrefs.SetInt("iamgod", 0);
		UnityEngine.PlayerPrefs.SetInt("iwhanttokill", 0);
		UnityEngine.PlayerPrefs.SetInt("idontreload", 0);
		UnityEngine.PlayerPrefs.SetInt("iwhantmoney", 0);
		UnityEngine.PlayerPrefs.SetInt("iwhantweapons", 0);
		UnityEngine.PlayerPrefs.SetInt("iwhantitems", 0);
		UnityEngine.PlayerPrefs.SetInt("iaminvisible", 0);
		UnityEngine.PlayerPrefs.SetInt("iwhanteverything", 0);
		// Cleared last and unconditionally, because all eight single keys are now 0 and nothing
		// here checks them again.
		SetCheatOn(false);
	}
	
	public virtual new void SetCheatOn (bool isOn) {
		// Writes only the summary key, always as 1 or 0, and leaves the single cheat keys
		// untouched. No method here calls PlayerPrefs.Save, so Unity decides when the values reach
		// disk.
		if (isOn) {
			UnityEngine.PlayerPrefs.SetInt("Is Cheat On", 1);
		} else {
			UnityEngine.PlayerPrefs.SetInt("Is Cheat On", 0);
		}
	}
	
	/// <summary>
	/// A missing key counts as off, so a fresh install reports no cheat.
	/// </summary>
	public static bool IsCheatOn () {
		// Static, so it reads the saved flag without a CheatManager instance. HasKey is checked
		// first, and any stored value other than 1 also counts as off.
		return UnityEngine.PlayerPrefs.HasKey("Is Cheat On") && UnityEngine.PlayerPrefs.GetInt("Is Cheat On") == 1;
	}
	
	public virtual void Main () {
	}
}
