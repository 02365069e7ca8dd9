/// <summary>
/// Starts end-credits music from a resource prefab and names the copy "bgmEndCredits", but only
/// when neither a "bgm" nor a "bgmMainMenu" object exists.
/// </summary>
[System.Serializable]
public class EndCreditsRebornTheme : UnityEngine.MonoBehaviour {
	private UnityEngine.GameObject bgm;
	
	public EndCreditsRebornTheme () {
	}
	
	public virtual void Start () {
		if (UnityEngine.GameObject.Find("bgm") == null && UnityEngine.GameObject.Find("bgmMainMenu") == null) {
			bgm = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("prefabs/sounds/bgm/endCredits", typeof(UnityEngine.GameObject))) as UnityEngine.GameObject;
			bgm.name = "bgmEndCredits";
		}
	}
	
	public virtual void Main () {
	}
}
