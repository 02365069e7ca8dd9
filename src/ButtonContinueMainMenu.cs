/*
 * Handles the main-menu continue button. Start checks for the AlreadyPlayed key; without it the
 * button is dimmed to 0.45 and a touch only writes an error into continueError. With the key, a
 * release waits timeToWaitBeforeLoading seconds and loads a scene chosen from the saved "Level
 * Index". allowPress is cleared during the wait, so repeated releases start only one load.
 */
using System.Collections;
using UnityEngine;

public class ButtonContinueMainMenu : MonoBehaviour
{	
	public bool ItIsAnAdditiveScene;
	
	public int levelToLoad;
	
	public GUIText continueError;
	
	private GUIQuadObj thisObject;
	private Color thisColor;
	private bool isPressed = false;
	private bool alreadyPlayed;
	private AudioSource audioSource;
	
	public float timeToWaitBeforeLoading = 1.0f;
	
	public bool visibleOnStart = true;
	
	private bool allowPress = true;
	private bool isActive = true;
	
	
	void Start () 
	{
		thisObject = this.gameObject.GetComponent<GUIQuadObj>();
		thisColor = thisObject.Tint;
		
		thisColor.a = 0.75f;
		thisObject.SetRGBA(thisColor);
		
		// Only the presence of the key matters, not its stored value.
		if(PlayerPrefs.HasKey("AlreadyPlayed"))
			alreadyPlayed = true;
		else
		{
			alreadyPlayed = false;
			thisColor.a = 0.45f;
			thisObject.SetRGBA(thisColor);
		}
		
		audioSource = gameObject.audio;
	}
	
	void onGUIDown(TouchWrapper pTouch)
	{
		audioSource.Play();
		if(alreadyPlayed)
		{
			if(isActive)
			{
				if(allowPress)
				{			
					Debug.Log(this.gameObject.name+" Began");
					
					if(!isPressed)
					{
						thisColor.a = 1;
						thisObject.SetRGBA(thisColor);
					}
				}
							
				isPressed = true;
			}
		}else
		{
			continueError.text = "No previous savegame found, start a new game.";
		}
	}
	
	/// <summary>
	/// With no save found, a release does nothing, so the dim 0.45 look stays.
	/// </summary>
	IEnumerator onGUIUp(TouchWrapper pTouch)
	{
		if(alreadyPlayed)
		{
			if(isActive)
			{
				if(allowPress)
				{	
					Debug.Log(this.gameObject.name+" Ended");
					
					if(isPressed)
					{
						thisColor.a = 0.75f;
						thisObject.SetRGBA(thisColor);
					}
				}
				
				isPressed = false;						
			}
			
			// A release while the button is inactive or already loading stops here, and isPressed
			// has already been cleared above.
			if(!isActive || !allowPress)
				yield break;
			allowPress = false;
			if(alreadyPlayed)
			{	
				yield return new WaitForSeconds(timeToWaitBeforeLoading);
				allowPress = true;
				// A Level Index of 1 loads scene 10; only the non-additive path also checks for
				// values above 46. For example, 47 loads scene 5 when non-additive but levelToLoad
				// when additive. A missing key reads as 0 and loads levelToLoad.
				if(ItIsAnAdditiveScene)	
				{
					if(PlayerPrefs.GetInt ("Level Index") == 1)
						Application.LoadLevelAdditive(10);
					else
						Application.LoadLevelAdditive(levelToLoad);
				}
				else
				{
					if(PlayerPrefs.GetInt ("Level Index") > 46)
						Application.LoadLevel(5);//its after the last level
					else
					if(PlayerPrefs.GetInt ("Level Index") == 1)
						Application.LoadLevel(10);
					else
						Application.LoadLevel(levelToLoad);
				}
			}
		}
	}
	
	/// <summary>
	/// The idle alpha of 0.5 here differs from the 0.75 set by Start and onGUIUp, so calling this
	/// changes the idle look.
	/// </summary>
	public void SetButtonVisible (bool mVal){
		if (mVal==true){
			if (isPressed==true){
				thisColor.a = 1;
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
}
