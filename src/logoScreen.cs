/*
 * Sets up background music if it isn't muted, then waits 8.7 seconds and loads scene 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class logoScreen : MonoBehaviour
{/////////////////////////////////////////////file: CODED START
    GameObject bgm;

    /////////////////////////////////////////////
	public IEnumerator Start()
	{
        if(!PlayerPrefs.HasKey("muteMusic"))
        {
            // A missing key is initialised to 0, so music plays by default.
            PlayerPrefs.SetInt("muteMusic",0);
        }
       
        if(PlayerPrefs.GetInt ("muteMusic") == 0)
        {
            bgm = Instantiate(Resources.Load("prefabs/sounds/bgm/mainTheme", typeof(GameObject))) as GameObject;
            // loading.cs finds and destroys the music object by this name.
            bgm.name = "bgmMainMenu";       	
            
            yield return new WaitForSeconds (0);
            
            // Keeps the music playing across the scene loads that follow.
            DontDestroyOnLoad (bgm.gameObject);
            
        }
        StartCoroutine(WaitAndFadeIn(8.7f));  
        
   
	}
    
    public IEnumerator WaitAndFadeIn(float secs)
	{    
    
    	// Orientation is forced before the wait, so it applies while the logo shows.
    	Screen.orientation = ScreenOrientation.Landscape; 
    		yield return new WaitForSeconds(secs);
		
		Application.LoadLevel (1);
	}
	
    //////////////////////////////////////////////file: CODED END
}
