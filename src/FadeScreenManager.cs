/// <summary>
/// Each frame it polls the fade component, and once the alpha is negative it destroys the fade
/// screen and this manager's own game object.
/// </summary>
[System.Serializable]
public class FadeScreenManager : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject fadeScreen;
	public FadeInOut fadeScreenComp;
	
	public FadeScreenManager () {
	}
	
	public virtual void Update () {
		if (!(fadeScreenComp.GetTextureAlpha() >= 0)) {
			UnityEngine.Object.Destroy(fadeScreen);
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
	
	public virtual void Main () {
	}
}
