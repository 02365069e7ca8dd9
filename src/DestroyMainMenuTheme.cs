/// <summary>
/// On Awake, if destroyBgm is set (true by default), destroys the objects named "bgm" and
/// "bgmMainMenu" so earlier background music stops.
/// </summary>
[System.Serializable]
public class DestroyMainMenuTheme : UnityEngine.MonoBehaviour {
	public bool destroyBgm;
	
	public DestroyMainMenuTheme () {
		destroyBgm = true;
	}
	
	public virtual void Awake () {
		if (destroyBgm) {
			// Each name is looked up on its own, so a missing object is simply skipped.
			if (UnityEngine.GameObject.Find("bgm") != null) {
				UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("bgm"));
			}
			if (UnityEngine.GameObject.Find("bgmMainMenu") != null) {
				UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("bgmMainMenu"));
			}
		}
	}
	
	public virtual void Main () {
	}
}
