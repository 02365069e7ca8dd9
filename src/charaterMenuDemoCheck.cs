/// <summary>
/// Holds a reference to a version GUIText, and its Awake does nothing.
/// </summary>
[System.Serializable]
public class CharaterMenuDemoCheck : UnityEngine.MonoBehaviour {
	public UnityEngine.GUIText versionText;
	
	public CharaterMenuDemoCheck () {
	}
	
	public virtual void Awake () {
	}
	
	public virtual void Main () {
	}
}
