/// <summary>
/// Every 0.05 s, stretches the GUITexture to the full screen and pulses its alpha between about
/// 0.25 and 0.5 in steps of 0.005.
/// </summary>
[System.Serializable]
public class MainMenuBackGround : UnityEngine.MonoBehaviour {
	private float BackgroundFlickSpeed;
	private UnityEngine.GUITexture myGuiTexture;
	private float tempAlpha;
	private bool switchVal;
	
	public MainMenuBackGround () {
		BackgroundFlickSpeed = 0.05f;
		switchVal = true;
	}
	
	public virtual void Awake () {
	}
	
	public virtual void Start () {
		myGuiTexture = (this.gameObject.GetComponent(typeof(UnityEngine.GUITexture)) as UnityEngine.GUITexture).guiTexture;
		InvokeRepeating("BackgroundFlick", 0, BackgroundFlickSpeed);
	}
	
	public virtual new void BackgroundFlick () {
		tempAlpha = myGuiTexture.color.a;
		UnityEngine.Rect widthInset = myGuiTexture.pixelInset;
		widthInset.width = UnityEngine.Screen.width;
		myGuiTexture.pixelInset = widthInset;
		UnityEngine.Rect heightInset = myGuiTexture.pixelInset;
		heightInset.height = UnityEngine.Screen.height;
		myGuiTexture.pixelInset = heightInset;
		// switchVal true means fading down. The bound is checked before stepping, so alpha can
		// pass a bound by up to one step. For example, 0.253 becomes 0.248, and on the next tick
		// the direction flips without changing alpha.
		if (switchVal) {
			if (!(tempAlpha <= 0.25f)) tempAlpha -= 0.005f; else switchVal = false;
		} else {
			if (!(tempAlpha >= 0.5f)) tempAlpha += 0.005f; else switchVal = true;
		}
		UnityEngine.Color newColor = myGuiTexture.color;
		newColor.a = tempAlpha;
		myGuiTexture.color = newColor;
	}
	
	public virtual void Main () {
	}
}
