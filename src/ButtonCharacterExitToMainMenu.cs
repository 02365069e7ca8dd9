/*
 * A GUI quad button that, on release, waits timeToWaitBeforeLoading seconds and then loads scene
 * number sceneToLoad, either replacing the current scene or adding to it. Start caches the
 * GUIQuadObj on this object and its tint. Each visual change edits the alpha of that cached color
 * and passes it to SetRGBA: 0.85 idle, 1 pressed, 0 hidden. isActive and allowPress gate both the
 * highlight and the load, and AvoidAllowPress blocks presses for a while.
 */
using System.Collections;
using UnityEngine;

public class ButtonCharacterExitToMainMenu: MonoBehaviour
{
    public bool ItIsAnAdditiveScene;

    private GUIQuadObj thisObject;
    private Color thisColor;

    private bool isPressed;

    public int sceneToLoad = 2;
    public float timeToWaitBeforeLoading = 1.0f;

    public bool visibleOnStart = true;
    
    private bool allowPress = true;
    private bool isActive = true;

    // Use this for initialization
    void Start()
    {
        // Requires a GUIQuadObj on this GameObject; without one the Tint read that follows throws.
        thisObject = (GUIQuadObj)gameObject.GetComponent(typeof(GUIQuadObj));
            
        thisColor = thisObject.Tint;

        // SetButtonVisible has already written 0.85 or 0; this repeats the 0.85 case and sends the
        // color again, so a hidden start keeps alpha 0.
        SetButtonVisible(visibleOnStart);

        if (visibleOnStart)
            thisColor.a = 0.85f;
        thisObject.SetRGBA(thisColor);
    }



    private void onGUIDown(TouchWrapper pTouch)
    {
        
        if (isActive)
        {
            if (allowPress)
            {
                Debug.Log(gameObject.name + " Began");
                if (!isPressed)
                {
                    thisColor.a = 1.0f;
                    thisObject.SetRGBA(thisColor);
                }
            }
            // isPressed is recorded even while presses are blocked; only the highlight is skipped.
            isPressed = true;

        }

    }

    IEnumerator onGUIUp(TouchWrapper pTouch)
    {
       Debug.Log("EXIT PRESSED!");

        
        if (isActive)
        {
            if (allowPress)
            {
                Debug.Log(gameObject.name + " Ended");
                if (isPressed)
                {
                    thisColor.a = 0.85f;
                    thisObject.SetRGBA(thisColor);
                }
            }
            isPressed = false;
        }

        
        // Nothing loads while the button is inactive or blocked; otherwise allowPress stays false
        // through the wait, so a second release cannot start a second load.
        if (!isActive || !allowPress)
            yield break;
        allowPress = false;
        
        // The time scale is reset before the wait, which runs on scaled time, so the load also
        // happens from the pause menu and the new scene does not inherit slow motion or a pause.
        Time.timeScale = 1.0f;
        yield return new WaitForSeconds(timeToWaitBeforeLoading);
        // Presses are re-enabled before the load, which matters when the scene is added and this
        // button stays in place.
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

    public void SetButtonVisible(bool mVal)
    {
        if(mVal == true)
        {
            if (isPressed)
            {
                thisColor.a = 1.0f;
                thisObject.SetRGBA(thisColor);
            }
            else
            {
                thisColor.a = 0.85f;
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
    /// Writes 1 or 0.85 regardless of isPressed, so it also overwrites a hidden alpha of 0.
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
            thisColor.a = 0.85f;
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
   
    /// <summary>
    /// Each call starts its own CustomWait on scaled time, so with overlapping calls the first
    /// timer to end re-enables presses.
    /// </summary>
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
