/// <summary>
/// Drives a GUITexture's alpha on a repeating timer. The texture starts opaque and loses
/// fadeOutCycles on every 0.05 s tick until its alpha drops below zero. If doAlsoFadeOut is set,
/// that moment schedules FadeOut, which waits three seconds, sets alpha to zero and switches the
/// timer to raising alpha. GetTextureAlpha lets other scripts poll the current value.
/// </summary>
[System.Serializable]
public class FadeInOut : UnityEngine.MonoBehaviour {
	public bool doAlsoFadeOut;
	public float fadeOutCycles;
	private float BackgroundFlickSpeed;
	private UnityEngine.GUITexture myGuiTexture;
	private bool switchTo;
	
	public FadeInOut () {
		fadeOutCycles = 0.0055f;
		BackgroundFlickSpeed = 0.05f;
	}
	
	public virtual void Start () {
		myGuiTexture = (this.gameObject.GetComponent(typeof(UnityEngine.GUITexture)) as UnityEngine.GUITexture).guiTexture;
		UnityEngine.Color opaqueColor = myGuiTexture.color;
		opaqueColor.a = 1;
		myGuiTexture.color = opaqueColor;
		InvokeRepeating("BackgroundFlick", 0, BackgroundFlickSpeed);
	}
	
	public virtual new void BackgroundFlick () {
		if (!switchTo) {
			// Ticks stop lowering alpha once it is negative. With the defaults, alpha falls from 1
			// to -0.001 after 182 ticks, about 9.1 s.
			if (!(myGuiTexture.color.a < 0)) {
				UnityEngine.Color fadedColor = myGuiTexture.color;
				fadedColor.a -= fadeOutCycles;
				myGuiTexture.color = fadedColor;
				if (!(myGuiTexture.color.a >= 0) && doAlsoFadeOut) {
					StartCoroutine_Auto(FadeOut(3));
				}
			}
		} else {
			UnityEngine.Color risingColor = myGuiTexture.color;
			risingColor.a += 0.01f * UnityEngine.Time.deltaTime;
			myGuiTexture.color = risingColor;
		}
	}
	
	public virtual new float GetTextureAlpha () {
		return myGuiTexture.color.a;
	}
	
	public virtual new void FadeIn () {
		switchTo = false;
	}
	
	public virtual new System.Collections.IEnumerator FadeOut (float secs) {
		yield return new UnityEngine.WaitForSeconds(secs);
		UnityEngine.Color hiddenColor = myGuiTexture.color;
		hiddenColor.a = 0;
		myGuiTexture.color = hiddenColor;
		switchTo = true;
	}
	
	public virtual void Main () {
	}
}
