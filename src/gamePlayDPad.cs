/*
 * Places this object's GUIQuadObj at 7% of screen width and 35% of screen height with scale 0.2. A
 * 1024x768 screen gives location (71.68, 268.8).
 */
using UnityEngine;

[System.Serializable]
public class gamePlayDPad : MonoBehaviour
{/////////////////////////////////////////////file: CODED START
    
    private GUIQuadObj myGuiTexture = null; 
	
	///////////////////////////////////////////////
	public void Awake()
	{
        // Needs a GUIQuadObj on the same object, because the lines below dereference it without a
        // check.
        myGuiTexture 	= gameObject.GetComponent(typeof(GUIQuadObj)) as GUIQuadObj;		
		myGuiTexture.mLocation.x =  Screen.width*0.07f;	
		myGuiTexture.mLocation.y =  Screen.height*0.35f;		
		
		myGuiTexture.mScale.x = 0.2f;	
		myGuiTexture.mScale.y = 0.2f;
        
	}
	
	///////////////////////////////////////////////
	public void Start()
	{
	}
    //////////////////////////////////////////////file: CODED END
}
