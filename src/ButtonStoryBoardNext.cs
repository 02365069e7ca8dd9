/*
 * Drives a story-board next button on a GUIQuadObj that rests at 0.65 alpha and shows full alpha
 * while pressed. A touch-down that is accepted sets isActive to false until the matching release.
 * That way a held touch counts only once, and other scripts can read the state through
 * GetIsPressed and GetIsActive. allowPress can be switched off for good with SetAllowPress or for
 * a timed span with AvoidAllowPress.
 */
using UnityEngine;
using System.Collections;

public class ButtonStoryBoardNext : MonoBehaviour {
	Color thisColor;

	GUIQuadObj 		thisObject;	
	private bool	isPressed = false;
	
	private MouseLookiPhone myMouseLook;		
	private bool allowPress = true;	
	public bool isActive = true;	
	
	void Start () {
		thisObject 	= (GUIQuadObj) gameObject.GetComponent(typeof(GUIQuadObj));
	    // Keeping the tint lets SetButtonVisible(true) change only the alpha, giving the 0.65
	    // resting look.
	    thisColor	= thisObject.Tint;
		SetButtonVisible(true);
	}
	
	void onGUIDown ( TouchWrapper pTouch ) 
	{
		if(isActive && allowPress)
		{
			// Setting isActive to false here rejects further touch-downs until onGUIUp runs.
			isActive = false;
			isPressed = true;
			Debug.Log(gameObject.name + " Began");
			thisColor.a = 1.0f;
			thisObject.SetRGBA(thisColor);
		}
	}

		
	void onGUIUp ( TouchWrapper pTouch ) {
		// Only a touch-up that ends this button's own press reactivates it, so SetIsActive(false) holds.
		if(isPressed)
			isActive = true;
		// Every release sets alpha back to 0.65, even one that never began a press.
		isPressed = false;
		thisColor.a = 0.65f;
		thisObject.SetRGBA(thisColor);
	}
	
	public void SetButtonVisible(bool mVal)
	{
		if(mVal)
		{
			if(isPressed)
			{
				thisColor.a = 1.0f;
				thisObject.SetRGBA(thisColor);
			}
			else
			{
				thisColor.a = 0.65f;
				thisObject.SetRGBA(thisColor);
			}
		}else
		{
			thisColor.a = 0f;
			thisObject.SetRGBA(thisColor);
		}
	}
	
	public void SetButtonBussy(bool mVal)
	{
		if(mVal)
		{
			thisColor.a = 1.0f;
			thisObject.SetRGBA(thisColor);
		}else
		{
			thisColor.a = 0.65f;
			thisObject.SetRGBA(thisColor);
		}
	}
	
	public void SetIsPressed( bool mVal )
	{
		isPressed = mVal;
	}
	
	public bool GetIsPressed()
	{
		return isPressed;
	}
	
	public bool GetIsActive()
	{
		return isActive;
	}
	public void SetAllowPress( bool mVal )
	{
		allowPress = mVal;
	}
	
	public void SetIsActive( bool mVal )
	{
		isActive = mVal;
	}
	
	/// <summary>
	/// Blocks presses for tmp seconds; when calls overlap, the first wait to finish allows presses
	/// again.
	/// </summary>
	public void AvoidAllowPress( float tmp )
	{
		allowPress = false;
		StartCoroutine(CustomWait(tmp));
	}
	
	IEnumerator CustomWait( float waitTime )
	{
		yield return new WaitForSeconds(waitTime);
		allowPress  = true;
	}
}
