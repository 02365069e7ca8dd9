/*
 * Handles a cheat-menu button whose touch only changes its own state. A down event that finds the
 * button active and allowed disables it and brightens it to full alpha; any release re-enables it
 * and returns alpha to 0.65. Other scripts can poll GetIsPressed or GetIsActive, and can lock the
 * button with SetAllowPress, SetIsActive or the timed AvoidAllowPress.
 */
using System.Collections;
using UnityEngine;

public class ButtonCheatMenuOpenKeyboard : MonoBehaviour
{
	private GUIQuadObj thisObject;
	private Color thisColor;
			
	private MouseLookiPhone myMouseLook;
	
	
	private bool isPressed = false;
	
	private bool allowPress = true;
	public bool isActive = true;
	
	void Start () 
	{
		thisObject = this.gameObject.GetComponent<GUIQuadObj>();
		thisColor = thisObject.Tint;
		
		SetButtonVisible(true);	
	}
	
	/// <summary>
	/// Clearing isActive here makes further down events before a release do nothing.
	/// </summary>
	void onGUIDown(TouchWrapper pTouch)
	{
		if(isActive && allowPress)
		{
			isActive = false;		
			isPressed = true;
			Debug.Log(this.gameObject.name+" Began");
			
			thisColor.a = 1;
			thisObject.SetRGBA(thisColor);
		}
	}
	
	/// <summary>
	/// This runs without checks, so a release re-enables the button even if the press was blocked
	/// or SetIsActive(false) had been called.
	/// </summary>
	void onGUIUp(TouchWrapper pTouch)
	{
		isActive = true;		
		isPressed = false;
			
		thisColor.a = 0.65f;
		thisObject.SetRGBA(thisColor);
	}
	
	public void SetButtonVisible (bool mVal){
		if (mVal==true){
			if (isPressed==true){
				thisColor.a = 1;
				thisObject.SetRGBA(thisColor);
			}else{
				thisColor.a = 0.65f;
				thisObject.SetRGBA(thisColor);
			}
		}else{	
			thisColor.a = 0;
			thisObject.SetRGBA(thisColor);
		}	
	}
	public void SetButtonBussy (bool mVal){
		if (mVal==true){
				thisColor.a = 1;
				thisObject.SetRGBA(thisColor);
		}else{	
				thisColor.a = 0.65f;
				thisObject.SetRGBA(thisColor);
		}	
	}
			
	public void SetIsPressed (bool mVal)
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
			
	public void SetAllowPress(bool mVal)
	{
		allowPress = mVal;
	}
	public void SetIsActive(bool mVal)
	{
		isActive = mVal;
	}
	
	public void AvoidAllowPress(float tmp)
	{
		allowPress = false;
		StartCoroutine(CustomWait(tmp));
	}
    /// <summary>
    /// Only allowPress is restored after the delay. If AvoidAllowPress is called twice, two waits
    /// run and the first to finish re-enables the button.
    /// </summary>
    IEnumerator CustomWait(float waitTime)
    {
    	yield return new WaitForSeconds(waitTime);
    	allowPress = true;
    }
}
