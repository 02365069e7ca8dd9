/*
 * Handles the start-game button on the character menu. On release it writes a fresh set of
 * PlayerPrefs for a new run and records the chosen character from whichever description image is
 * active. It then marks that a game has been played, waits timeToWaitBeforeLoading seconds and
 * loads scene index sceneToLoad, additively if ItIsAnAdditiveScene is set. Tint alpha tracks
 * state: 0.5 idle, 0.9 held, 1 busy, 0 hidden.
 */
using System.Collections;
using UnityEngine;

public class ButtonCharacterMenuStartGame : MonoBehaviour
{	
	public bool ItIsAnAdditiveScene;
	
	public GameObject imageDesc1;
	public GameObject imageDesc2;
	public GameObject imageDesc3;
	public GameObject imageDesc4;
	
	private GUIQuadObj thisObject;
	private Color thisColor;
	private bool isPressed = false;
	private AudioSource audioSource;
	
	public int sceneToLoad = 2;
	public float timeToWaitBeforeLoading = 1.0f;
	
	public bool visibleOnStart = true;
	
	private bool allowPress = true;
	private bool isActive = true;
	
	
	/// <summary>
	/// thisObject must be fetched before SetButtonVisible, which writes through it. When
	/// visibleOnStart is false the alpha stays 0; when it is true the alpha is reset to 0.5 and
	/// applied again.
	/// </summary>
	void Start () 
	{
		thisObject = this.gameObject.GetComponent<GUIQuadObj>();
		thisColor = thisObject.Tint;
		
		SetButtonVisible(visibleOnStart);
		
		if(visibleOnStart)
			thisColor.a = 0.5f;
		thisObject.SetRGBA(thisColor);
		
		audioSource = gameObject.audio;
	}
	
	void onGUIDown(TouchWrapper pTouch)
	{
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
	
	/// <summary>
	/// This release handler returns IEnumerator so it can wait before the scene change.
	/// </summary>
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
		
		// A release while the button is inactive or already loading stops here. Otherwise
		// allowPress is cleared, so releases that overlap the wait are ignored.
		if(!isActive || !allowPress)
			yield break;
		allowPress = false;
		
		ResetTheGame();
		
		// The continue button checks this key with HasKey to decide whether a saved game exists.
		PlayerPrefs.SetInt("AlreadyPlayed",1);
		
		yield return new WaitForSeconds(timeToWaitBeforeLoading);
		// allowPress is restored before loading, so the button works again if this object survives
		// the load, as with an additive load.
		allowPress = true;
		if(ItIsAnAdditiveScene)
			Application.LoadLevelAdditive(sceneToLoad);
		else
			Application.LoadLevel(sceneToLoad);
	}
	
	/// <summary>
	/// Visible means alpha 0.9 while pressed and 0.5 otherwise; hidden means alpha 0. Only the look
	/// changes, and touches are still handled.
	/// </summary>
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
    
    /// <summary>
    /// The first three flags ask for defaults to be restored, and the progress counters go back to
    /// their start values. For the character index, the first active image among 1 to 3 wins, and 4
    /// is stored if none of them is active; for example, images 2 and 3 both active gives 2.
    /// </summary>
    void ResetTheGame()
    {
    	PlayerPrefs.SetInt("itemsToDefaultValues",1);
		PlayerPrefs.SetInt("weaponsToDefaultValues",1);
		PlayerPrefs.SetInt("playerToDefaultValues",1);
		PlayerPrefs.SetInt("itemsArrayLength",1);
		PlayerPrefs.SetInt("ragdollZombies",1);
		
		if(imageDesc1.active)
			PlayerPrefs.SetInt("playerIndex",1);
		else
		if(imageDesc2.active)
			PlayerPrefs.SetInt("playerIndex",2);
		else
		if(imageDesc3.active)
			PlayerPrefs.SetInt("playerIndex",3);
		else
			PlayerPrefs.SetInt("playerIndex",4);
		
		PlayerPrefs.SetInt("Level Index",1);
		PlayerPrefs.SetInt("playerMoney",0);
		PlayerPrefs.SetInt("playerExp",0);
		
		PlayerPrefs.SetInt("bossKilled",0);
		PlayerPrefs.SetInt("zombieKilled",0);
		PlayerPrefs.SetInt("PlayerReward",0);
		
		// Lifetime records are created only when totalExpEarned is missing, so later new games
		// keep them.
		if(!PlayerPrefs.HasKey("totalExpEarned"))
		{
			PlayerPrefs.SetInt("maxLevelReached",1);
			PlayerPrefs.SetInt("totalExpEarned",0);
			PlayerPrefs.SetInt("maxMoneyEarned",0);
			PlayerPrefs.SetInt("maxZombieKilled",0);
			PlayerPrefs.SetInt("maxBossKilled",0);
			PlayerPrefs.SetInt("worldRanking",1);
		} 
    }
}
