/// <summary>
/// Starts end-credits music only when no other menu music object exists. This avoids two tracks
/// playing at once.
/// </summary>
[System.Serializable]
public class EndCreditsRebornTheme : UnityEngine.MonoBehaviour {
	private UnityEngine.GameObject bgm;
	
	public EndCreditsRebornTheme () {
	}
	
	public virtual void Start () {
		if ((UnityEngine.Object)UnityEngine.GameObject.Find("bgm") == (UnityEngine.Object)null && (UnityEngine.Object)UnityEngine.GameObject.Find("bgmMainMenu") == (UnityEngine.Object)null) {
			bgm = (object)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("prefabs/sounds/bgm/endCredits", typeof(UnityEngine.GameObject))) as UnityEngine.GameObject;
			((UnityEngine.Object)bgm).name = "bgmEndCredits";
		}
	}
	
	public virtual void Main () {
	}
}
