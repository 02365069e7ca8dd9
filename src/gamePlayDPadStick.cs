/*
 * Uses the same screen-relative anchor as gamePlayDPad, 7% of width and 35% of height, but a
 * smaller 0.15 scale. An 800x480 screen gives location (56, 168).
 */
using UnityEngine;

[System.Serializable]
public class gamePlayDPadStick : MonoBehaviour
{/////////////////////////////////////////////file: CODED START
    
    private GUIQuadObj myGuiTexture = null; 
	
	///////////////////////////////////////////////
	public void Awake()
	{
        // Needs a GUIQuadObj on this object, because it is used without a null check.
        myGuiTexture 	= gameObject.GetComponent(typeof(GUIQuadObj)) as GUIQuadObj;		
		myGuiTexture.mLocation.x =  Screen.width*0.07f;	
		myGuiTexture.mLocation.y =  Screen.height*0.35f;		
		
		myGuiTexture.mScale.x = 0.15f;	
		myGuiTexture.mScale.y = 0.15f;
        
	}
	
	///////////////////////////////////////////////
	public void Start()
	{
	}
    //////////////////////////////////////////////file: CODED END
}
