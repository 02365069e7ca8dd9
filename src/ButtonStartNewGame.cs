/*
 * Drives a touch button drawn by a GUIQuadObj that rests at 0.75 alpha and brightens to full alpha
 * while pressed. onGUIDown and onGUIUp share isPressed, isActive and allowPress. On a release that
 * is allowed, the button waits timeToWaitBeforeLoading seconds and then loads sceneToLoad, either
 * additively or in place of the current scene. If the saved "demoMode" is 1, it instead resets the
 * saved progress and loads scene 10. The public setters let other scripts hide, disable or briefly
 * block the button.
 */
using UnityEngine;
using System.Collections;

public class ButtonStartNewGame : MonoBehaviour {
	Color thisColor;

	GUIQuadObj 		thisObject;	
	private bool	isPressed = false;
	
	private AudioSource audioSource;
	public bool ItIsAnAdditiveScene = false;	
	public int sceneToLoad = 2;
	public float timeToWaitBeforeLoading  = 1.0f;
	private bool allowPress = true;	
	private bool isActive = true;	
	
	void Start () {
		// Needs a GUIQuadObj and an AudioSource on this object; thisColor keeps the tint so that
		// later alpha changes leave its RGB intact.
		thisObject 	= (GUIQuadObj) gameObject.GetComponent(typeof(GUIQuadObj));
	    thisColor = thisObject.Tint;
	    thisColor.a = 0.75f;
		thisObject.SetRGBA(thisColor);
		audioSource = audio;
	}
	
	void onGUIDown ( TouchWrapper pTouch ) 
	{
		// The click plays on every touch-down, even while the button is inactive or blocked.
		audioSource.Play();
		if(isActive)
		{
			if(allowPress)
			{
				Debug.Log(gameObject.name + " Began");
				// isPressed is still set below when allowPress is false, so a release after
				// presses return will dim the button.
				if(!isPressed)
				{
					thisColor.a = 1.0f;
					thisObject.SetRGBA(thisColor);
					
				}				
			}
			isPressed = true;
		}
	}

		
	IEnumerator onGUIUp ( TouchWrapper pTouch ) {
		if(isActive)
		{
			if(allowPress)
			{
				Debug.Log(gameObject.name + " Ended");				
				if(isPressed)
				{
					thisColor.a = 0.75f;
					thisObject.SetRGBA(thisColor);
				}
			}
			isPressed = false;
		}
		// An inactive or blocked button loads nothing; presses stay blocked during the wait, so a
		// second tap does not load again.
		if(!isActive || !allowPress)
			yield break;
		allowPress = false;
		// With the default of 1.0, the scene changes one second after release.
		yield return new WaitForSeconds(timeToWaitBeforeLoading);
		
		// Presses are allowed again before loading, so the button still works if an additive load
		// leaves it alive.
		allowPress = true;
		// GetInt returns 0 for a missing key, so only a stored 1 takes the reset path.
		if(PlayerPrefs.GetInt("demoMode")!=1)
		{
			if(ItIsAnAdditiveScene)
			{
				Application.LoadLevelAdditive(sceneToLoad);
			}else
			{
				Application.LoadLevel(sceneToLoad);
			}
		}else
		{
			ResetTheGame();
			Application.LoadLevel(10);
		}
	}
	
	/// <summary>
	/// Visible shows 1.0 alpha if pressed and 0.5 if not, unlike the 0.75 used by touches; hidden
	/// sets alpha to 0.
	/// </summary>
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
				thisColor.a = 0.5f;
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
			thisColor.a = 0.5f;
			thisObject.SetRGBA(thisColor);
		}
	}
	
	public bool GetIsPressed()
	{
		return isPressed;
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
	/// Each call starts its own wait, so when calls overlap, the first wait to finish allows
	/// presses again.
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
	
	/// <summary>
	/// Run progress is overwritten with fixed starting values on every call, but the lifetime
	/// records are written only when "totalExpEarned" has never been saved, so existing records
	/// survive.
	/// </summary>
	void ResetTheGame( )
	{
		PlayerPrefs.SetInt("itemsToDefaultValues", 1);
		PlayerPrefs.SetInt("weaponsToDefaultValues", 1);
		PlayerPrefs.SetInt("playerToDefaultValues", 1);
		PlayerPrefs.SetInt("itemsArrayLength", 1);
		
		PlayerPrefs.SetInt("playerIndex", 3);
		PlayerPrefs.SetInt("Level Index", 1);
		
		PlayerPrefs.SetInt("playerMoney", 0);
		PlayerPrefs.SetInt("playerExp", 0);
		PlayerPrefs.SetInt("bossKilled", 0);
		PlayerPrefs.SetInt("zombieKilled", 0);
		PlayerPrefs.SetInt("PlayerReward",0);
		PlayerPrefs.SetInt("ragdollZombies",1);
		if(!PlayerPrefs.HasKey("totalExpEarned"))
		{
			PlayerPrefs.SetInt("maxLevelReached", 1);
			PlayerPrefs.SetInt("totalExpEarned", 0);
			PlayerPrefs.SetInt("maxMoneyEarned", 0);			
			PlayerPrefs.SetInt("maxZombieKilled", 0);
			PlayerPrefs.SetInt("maxBossKilled", 0);
			PlayerPrefs.SetInt("worldRanking", 1);
		}
		
	}	
}
