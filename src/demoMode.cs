/// <summary>
/// On Awake, makes sure each of nine integer player preferences exists. It writes 0 for any missing
/// key and leaves existing values unchanged.
/// </summary>
[System.Serializable]
public class DemoMode : UnityEngine.MonoBehaviour {
	public UnityEngine.GUIText versionText;
	private bool demoMode;
	
	public DemoMode () {
	}
	
	public virtual void Awake () {
		// Checking HasKey first keeps a value of 1 saved in an earlier session, where an
		// unconditional SetInt would reset it to 0 on every launch.
		if (!UnityEngine.PlayerPrefs.HasKey("iamfast")) {
			UnityEngine.PlayerPrefs.SetInt("iamfast", 0);
		}
		if (!UnityEngine.PlayerPrefs.HasKey("iamgod")) {
			UnityEngine.PlayerPrefs.SetInt("iamgod", 0);
		}
		if (!UnityEngine.PlayerPrefs.HasKey("iwhanttokill")) {
			UnityEngine.PlayerPrefs.SetInt("iwhanttokill", 0);
		}
		if (!UnityEngine.PlayerPrefs.HasKey("idontreload")) {
			UnityEngine.PlayerPrefs.SetInt("idontreload", 0);
		}
		if (!UnityEngine.PlayerPrefs.HasKey("iwhantmoney")) {
			UnityEngine.PlayerPrefs.SetInt("iwhantmoney", 0);
		}
		if (!UnityEngine.PlayerPrefs.HasKey("iwhantweapons")) {
			UnityEngine.PlayerPrefs.SetInt("iwhantweapons", 0);
		}
		if (!UnityEngine.PlayerPrefs.HasKey("iwhantitems")) {
			UnityEngine.PlayerPrefs.SetInt("iwhantitems", 0);
		}
		if (!UnityEngine.PlayerPrefs.HasKey("iaminvisible")) {
			UnityEngine.PlayerPrefs.SetInt("iaminvisible", 0);
		}
		// The keys are case-sensitive strings, so any script reading them must use the exact same
		// spelling.
		if (!UnityEngine.PlayerPrefs.HasKey("iwhanteverything")) {
			UnityEngine.PlayerPrefs.SetInt("iwhanteverything", 0);
		}
	}
	
	public virtual void Main () {
	}
}
