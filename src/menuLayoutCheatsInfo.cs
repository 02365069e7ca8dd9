/*
 * Moves this GUIText by a screen-relative pixel offset and appends a four-line notice to its
 * existing text.
 */
using UnityEngine;

[System.Serializable]
public class menuLayoutCheatsInfo : MonoBehaviour
{/////////////////////////////////////////////file: CODED START
    private GUIText myGuiTexture = null;

	public void Awake()
	{
		
	}
	
	public void Start()
	{
		myGuiTexture 	= (gameObject.GetComponent(typeof(GUIText)) as GUIText).guiText;
        Vector2 offset = myGuiTexture.pixelOffset;
        // Both offsets are negative fractions of the screen. An 800x480 screen gives (-320, -288).
        offset.x = 0 - Screen.width * 0.4f;
        offset.y = 0 - Screen.height * 0.6f;
        myGuiTexture.pixelOffset = offset;
        // Appends rather than replaces, so any text set in the editor stays in front of the
        // notice.
        myGuiTexture.text = myGuiTexture.text + "This game will upload your name, scores,\n";
        myGuiTexture.text = myGuiTexture.text + "e-mail (not required) and zip code (not required)\n";
        myGuiTexture.text = myGuiTexture.text + "to our high score database. To turn this feature\n";
        myGuiTexture.text = myGuiTexture.text + "off and skip registration, select AutoUpload OFF.";
	}
    //////////////////////////////////////////////file: CODED END
}
