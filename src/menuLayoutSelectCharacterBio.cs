/*
 * Sizes this GUITexture as a square whose side is 40% of screen width, placed at 55% of width and
 * 15% of height.
 */
using UnityEngine;

[System.Serializable]
public class menuLayoutSelectCharacterBio : MonoBehaviour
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
        // Height also uses the width, so the image stays square. A 1000x600 screen gives 400x400
        // at (550, 90).
        inset.height = Screen.width * 0.4f;
        inset.x = Screen.width * 0.55f;
        inset.y = Screen.height * 0.15f;
        myGuiTexture.pixelInset = inset;
	}
    //////////////////////////////////////////////file: CODED END
}
