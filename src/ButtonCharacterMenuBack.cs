/*
 * A back button that waits timeToWaitBeforeLoading seconds after release and then loads scene
 * sceneToLoad, adding it to the current scene when ItIsAnAdditiveScene is set. It uses a fainter
 * alpha scheme than the exit buttons: 0.5 idle, 0.9 pressed and 0 hidden, while SetButtonBussy
 * uses 1 for busy. Start caches the GUIQuadObj, its tint and the AudioSource, and each press plays
 * that source. The isActive and allowPress flags gate the highlight and the load.
 */
using System.Collections;
using UnityEngine;

public class ButtonCharacterMenuBack : MonoBehaviour
{
    public bool ItIsAnAdditiveScene;

    private GUIQuadObj thisObject;
    private Color thisColor;

    private bool isPressed;
    private AudioSource audioSource;

    public int sceneToLoad = 2;
    public float timeToWaitBeforeLoading = 1.0f;

    public bool visibleOnStart = true;
    
    private bool allowPress = true;
    private bool isActive = true;

    // Use this for initialization
    void Start()
    {
        thisObject = (GUIQuadObj)gameObject.GetComponent(typeof(GUIQuadObj));
            
        thisColor = thisObject.Tint;

        SetButtonVisible(visibleOnStart);

        if (visibleOnStart)
            thisColor.a = 0.5f;
        thisObject.SetRGBA(thisColor);

        // No clip is assigned here, so a press plays whatever clip the AudioSource already holds.
        audioSource = audio;

    }



    private void onGUIDown(TouchWrapper pTouch)
    {
        // Runs before the isActive and allowPress checks, so even a blocked press plays the sound.
        audioSource.Play();
        if (isActive)
        {
            if (allowPress)
            {
                Debug.Log(gameObject.name + " Began");
                if (!isPressed)
                {
                    thisColor.a = 0.90f;
                    thisObject.SetRGBA(thisColor);
                }
            }
            isPressed = true;

        }

    }

    IEnumerator onGUIUp(TouchWrapper pTouch)
    {
        
        if (isActive)
        {
            if (allowPress)
            {
                Debug.Log(gameObject.name + " Ended");
                if (isPressed)
                {
                    thisColor.a = 0.5f;
                    thisObject.SetRGBA(thisColor);
                }
            }
            isPressed = false;
        }
        
        // Inactive or blocked buttons stop here. Otherwise allowPress stays false for the whole
        // wait, so repeated releases cannot start a second load.
        if (!isActive || !allowPress)
            yield break;
        allowPress = false;
        // The wait uses scaled time, and the time scale is not reset here: at Time.timeScale 0.5,
        // a wait of 1.0 takes 2 real seconds.
        yield return new WaitForSeconds(timeToWaitBeforeLoading);
        // Presses are re-enabled before loading, which only matters when the scene is added and
        // this button survives.
        allowPress = true;

        if (ItIsAnAdditiveScene)
        {
            Application.LoadLevelAdditive(sceneToLoad);
        }
        else
        {
            Application.LoadLevel(sceneToLoad);
        }
    }

    /// <summary>
    /// Shown gives 0.9 when pressed or 0.5 when idle, and hidden gives 0; isPressed is not changed.
    /// </summary>
    public void SetButtonVisible(bool mVal)
    {
        if(mVal == true)
        {
            if (isPressed)
            {
                thisColor.a = 0.90f;
                thisObject.SetRGBA(thisColor);
            }
            else
            {
                thisColor.a = 0.5f;
                thisObject.SetRGBA(thisColor);
            }
        }
        else
        {
            thisColor.a = 0.0f;
            thisObject.SetRGBA(thisColor);
        }
    }

    /// <summary>
    /// Busy uses the full alpha of 1, above the 0.9 pressed value, and the not-busy value returns
    /// to the idle 0.5.
    /// </summary>
    public void SetButtonBussy(bool mVal)
    {
        if (mVal == true)
        {
            thisColor.a = 1.0f;
            thisObject.SetRGBA(thisColor);
        }
        else
        {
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

    private IEnumerator CustomWait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        allowPress = true;
    }
    private void ResetTheGame()
    {
       
    }

}
