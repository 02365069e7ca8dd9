/// <summary>
/// Keeps one main-menu music object named "bgmMainMenu" and lets the Mute button toggle it. Start
/// reuses an existing object with that name. If none exists, it creates one from the mainTheme
/// prefab unless the "muteMusic" preference is nonzero. Toggling either destroys the music and
/// stores 1, or recreates it and stores 0.
/// </summary>
[System.Serializable]
public class MainMenuAmbient : UnityEngine.MonoBehaviour {
	private UnityEngine.GameObject bgmusic;
	
	public MainMenuAmbient () {
	}
	
	public virtual System.Collections.IEnumerator Start () {
		yield return new UnityEngine.WaitForSeconds(0);
		bgmusic = UnityEngine.GameObject.Find("bgmMainMenu");
		UnityEngine.MonoBehaviour.print(Boo.Lang.Runtime.RuntimeServices.op_Addition("This object is : ", bgmusic));
		// A missing "muteMusic" key reads as 0, so music plays by default.
		if (bgmusic == null && UnityEngine.PlayerPrefs.GetInt("muteMusic") == 0) {
			UnityEngine.MonoBehaviour.print(Boo.Lang.Runtime.RuntimeServices.op_Addition("This object is : ", bgmusic));
			bgmusic = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("prefabs/sounds/bgm/mainTheme", typeof(UnityEngine.GameObject))) as UnityEngine.GameObject;
			bgmusic.name = "bgmMainMenu";
			yield return new UnityEngine.WaitForSeconds(0);
			// The object survives scene loads, which is why Start first looks for an existing
			// "bgmMainMenu" rather than always creating a new one.
			UnityEngine.Object.DontDestroyOnLoad(bgmusic.gameObject);
		}
	}
	
	public virtual void Update () {
		if (UnityEngine.Input.GetButtonUp("Mute")) StartCoroutine_Auto(muteMusicOnOff());
	}
	
	public virtual new System.Collections.IEnumerator muteMusicOnOff () {
		if (UnityEngine.PlayerPrefs.GetInt("muteMusic") == 0) {
			bgmusic.audio.volume = 0;
			UnityEngine.Object.Destroy(bgmusic);
			UnityEngine.PlayerPrefs.SetInt("muteMusic", 1);
		} else {
			bgmusic = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("prefabs/sounds/bgm/mainTheme", typeof(UnityEngine.GameObject))) as UnityEngine.GameObject;
			bgmusic.name = "bgmMainMenu";
			yield return new UnityEngine.WaitForSeconds(0);
			UnityEngine.Object.DontDestroyOnLoad(bgmusic.gameObject);
			UnityEngine.PlayerPrefs.SetInt("muteMusic", 0);
		}
	}
	
	public virtual void Main () {
	}
}
