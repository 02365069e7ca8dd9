/*
 * Handles the high-scores button. A down event while the button is active marks it pressed, sets
 * full alpha and asks the hosting web page, through Application.ExternalEval, to open the scores
 * page in a new window. A release always re-enables the button and drops alpha to 0.65. allowPress
 * is stored and toggled by SetAllowPress and AvoidAllowPress, but the touch handlers here test
 * only isActive.
 */
using System.Collections;
using UnityEngine;

public class ButtonHighScores : MonoBehaviour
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
	
	void onGUIDown(TouchWrapper pTouch)
	{
		// isActive is cleared below, so a second down event before release does not open another
		// window.
		if(isActive)
		{
			isActive = false;		
			isPressed = true;
			Debug.Log(this.gameObject.name+" Began");
			
			thisColor.a = 1;
			thisObject.SetRGBA(thisColor);
			// ExternalEval runs the given JavaScript in the page hosting the game, so this acts
			// only when the game runs inside a web page.
			Application.ExternalEval( "window.open('http://scores.example/deadStrike/HighScores','Dead Strike HighScores')" );
		}
	}
	
	/// <summary>
	/// The release is unconditional, so SetIsActive(false) lasts only until the next release.
	/// </summary>
	void onGUIUp(TouchWrapper pTouch)
	{
		isActive = true;		
		isPressed = false;
			
		thisColor.a = 0.65f;
		thisObject.SetRGBA(thisColor);
	}
	
	/// <summary>
	/// Hidden sets alpha to 0 only; touches keep working.
	/// </summary>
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
    IEnumerator CustomWait(float waitTime)
    {
    	yield return new WaitForSeconds(waitTime);
    	allowPress = true;
    }
}
