/*
 * Sets only the horizontal location of this object's GUIQuadObj, at 7% of screen width, and a 0.45
 * scale. The vertical location keeps whatever the component already holds.
 */
using UnityEngine;

[System.Serializable]
public class gamePlayMenuButton : MonoBehaviour
{/////////////////////////////////////////////file: CODED START
    
    private GUIQuadObj myGuiTexture = null;
    
    
    /////////////////////////////////////////////
	public void Awake()
	{
        myGuiTexture 	= gameObject.GetComponent(typeof(GUIQuadObj)) as GUIQuadObj;	
		
		myGuiTexture.mLocation.x =  Screen.width*0.07f;		
		// With no y assignment, the vertical placement stays as configured on the GUIQuadObj.
		myGuiTexture.mScale.x = 0.45f;	
		myGuiTexture.mScale.y = 0.45f;
	}
	///////////////////////////////////////////////
	public void Start()
	{
	}
    //////////////////////////////////////////////file: CODED END
}
