/*
 * Lays out whichever of GUIQuadObj and GUITexture is present on this object, from two Inspector
 * values read once in Awake.
 */
using UnityEngine;

[System.Serializable]
public class menuSetMenuLayout : MonoBehaviour
{/////////////////////////////////////////////file: CODED START
	
    public Vector2 sizeScale = new Vector2(1,1);
    public Vector2 positionScale = new Vector2(1,1);
    
    private GUIQuadObj myGuiObj = null;
    private GUITexture myGuiTexture = null;
	
	public void Awake()
	{
		myGuiObj 	= gameObject.GetComponent(typeof(GUIQuadObj)) as GUIQuadObj;
		
		if(  myGuiObj != null)
		{
		// For the quad, sizeScale sets the location as a screen fraction and positionScale sets
		// the scale. With the defaults (1,1), the location is (Screen.width, Screen.height) and
		// the scale is 1.
		myGuiObj.mLocation.x =  Screen.width * sizeScale.x;	
		myGuiObj.mLocation.y =  Screen.height * sizeScale.y;		
		
		myGuiObj.mScale.x = positionScale.x;	
		myGuiObj.mScale.y = positionScale.y;			
		}
		
		myGuiTexture 	= gameObject.GetComponent(typeof(GUITexture)) as GUITexture;
		if(myGuiTexture != null)
		{
        Rect inset = myGuiTexture.pixelInset;
        // For the texture, sizeScale scales the size, while positionScale gives the x and y
        // directly in pixels, not as screen fractions.
        inset.width = Screen.width * sizeScale.x;
        inset.height = Screen.height * sizeScale.y;
        inset.x = positionScale.x;
        inset.y = positionScale.y;
        myGuiTexture.pixelInset = inset;
		}
        
	}
    //////////////////////////////////////////////file: CODED END
}
