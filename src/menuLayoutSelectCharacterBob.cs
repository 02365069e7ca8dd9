/*
 * Makes this GUITexture a square 40% of screen width on each side, at 55% of width and 15% of
 * height.
 */
using UnityEngine;

[System.Serializable]
public class menuLayoutSelectCharacterBob : MonoBehaviour
{/////////////////////////////////////////////file: CODED START
    private GUITexture myGuiTexture = null;

	public void Awake()
	{
		
	}
	
	public void Start()
	{
		myGuiTexture 	= (gameObject.GetComponent(typeof(GUITexture)) as GUITexture).guiTexture;
        Rect inset = myGuiTexture.pixelInset;
        inset.width = Screen.width * 0.4f;
        // Height is derived from width to keep the image square. For example, 800x480 gives
        // 320x320 at (440, 72).
        inset.height = Screen.width * 0.4f;
        inset.x = Screen.width * 0.55f;
        inset.y = Screen.height * 0.15f;
        myGuiTexture.pixelInset = inset;
	}
    //////////////////////////////////////////////file: CODED END
}
