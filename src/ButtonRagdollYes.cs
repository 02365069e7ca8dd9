/*
 * Handles touches on a GUIQuadObj that turn ragdoll zombies on and move to the next scene.
 * onGUIDown plays the sound and raises the alpha to 0.9. onGUIUp drops it back to 0.5 and, if
 * isActive and allowPress hold, writes ragdollZombies, waits timeToWaitBeforeLoading, then picks a
 * scene from the saved Level Index. AvoidAllowPress and CustomWait share allowPress with the
 * release handler to block input for a time.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Turns ragdoll zombies on, then loads a scene. A level index below 2 sends the player to scene
/// 10.
/// </summary>
public class ButtonRagdollYes : MonoBehaviour
{	
	public bool ItIsAnAdditiveScene;
	
	private GUIQuadObj thisObject;
	private Color thisColor;
	private bool isPressed = false;
	private AudioSource audioSource;
	
	public int sceneToLoad = 2;
	public float timeToWaitBeforeLoading = 1.0f;
	
	public bool visibleOnStart = true;
	
	private bool allowPress = true;
	private bool isActive = true;
	
	
	void Start () 
	{
		thisObject = this.gameObject.GetComponent<GUIQuadObj>();
		thisColor = thisObject.Tint;
		
		// A visible button ends at 0.5 from both this call and the next lines, and a hidden one
		// stays at 0.
		SetButtonVisible(visibleOnStart);
		
		if(visibleOnStart)
			thisColor.a = 0.5f;
		thisObject.SetRGBA(thisColor);
		
		audioSource = gameObject.audio;
	}
	
	void onGUIDown(TouchWrapper pTouch)
	{
		// The sound plays before the checks, so even a blocked press is heard.
		audioSource.Play();
		if(isActive)
		{
			if(allowPress)
			{			
				Debug.Log(this.gameObject.name+" Began");
				
				if(!isPressed)
				{
					thisColor.a = 0.9f;
					thisObject.SetRGBA(thisColor);
				}
			}
						
			isPressed = true;
		}
	}
	
	IEnumerator onGUIUp(TouchWrapper pTouch)
	{
		if(isActive)
		{
			if(allowPress)
			{	
				Debug.Log(this.gameObject.name+" Ended");
				
				if(isPressed)
				{
					thisColor.a = 0.5f;
					thisObject.SetRGBA(thisColor);
				}
			}
			
			isPressed = false;						
		}
		
		if(!isActive || !allowPress)
			yield break;
		// allowPress stays false through the wait, so a second release cannot write the key again
		// or start another load.
		allowPress = false;
		// The value 1 turns ragdolls on. ResetTheGame in the start button writes the same value
		// for a new game.
		PlayerPrefs.SetInt("ragdollZombies",1);
			
		yield return new WaitForSeconds(timeToWaitBeforeLoading);
		allowPress = true;
		if(ItIsAnAdditiveScene)	
		{
			// A missing Level Index key reads as 0, so a fresh profile also goes to scene 10.
			if(PlayerPrefs.GetInt("Level Index") < 2)
				Application.LoadLevelAdditive(10);
			else
				Application.LoadLevelAdditive(sceneToLoad);
		}
		else
		{
			// This is the same split as the additive branch: a Level Index of 1 loads scene 10,
			// while 5 loads sceneToLoad.
			if(PlayerPrefs.GetInt("Level Index") < 2)
				Application.LoadLevel(10);
			else
				Application.LoadLevel(sceneToLoad);
		}
	}
	
	public void SetButtonVisible (bool mVal){
		if (mVal==true){
			if (isPressed==true){
				thisColor.a = 0.9f;
				thisObject.SetRGBA(thisColor);
			}else{
				thisColor.a = 0.5f;
				thisObject.SetRGBA(thisColor);
			}
		}else{	
			thisColor.a = 0;
			thisObject.SetRGBA(thisColor);
		}	
	}
	/// <summary>
	/// Busy shows full alpha 1, above the 0.9 used for a press, and false returns the button to the
	/// idle 0.5.
	/// </summary>
	public void SetButtonBussy (bool mVal){
		if (mVal==true){
				thisColor.a = 1;
				thisObject.SetRGBA(thisColor);
		}else{	
				thisColor.a = 0.5f;
				thisObject.SetRGBA(thisColor);
		}	
	}
	
	public bool GetIsPressed()
	{
		return isPressed;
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
    
    void ResetTheGame()
    {
    	
    }
}
