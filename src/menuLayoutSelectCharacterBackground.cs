/*
 * Resizes this GUITexture's pixel inset to the screen's width and height at Start. The existing x
 * and y offsets are left unchanged.
 */
using UnityEngine;

[System.Serializable]
public class menuLayoutSelectCharacterBackground : MonoBehaviour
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
