/*
 * Stretches this GUITexture's pixel inset to the full screen size at Start. The inset's x and y
 * stay as configured.
 */
using UnityEngine;

[System.Serializable]
public class menuLayoutSelectCharacter : MonoBehaviour
{/////////////////////////////////////////////file: CODED START
    private GUITexture myGuiTexture = null;

	public void Awake()
	{
		
	}
	
	public void Start()
	{
		myGuiTexture 	= (gameObject.GetComponent(typeof(GUITexture)) as GUITexture).guiTexture;
        Rect inset = myGuiTexture.pixelInset;
        inset.width = Screen.width;
        inset.height = Screen.height;
        myGuiTexture.pixelInset = inset;
	}
    //////////////////////////////////////////////file: CODED END
}
