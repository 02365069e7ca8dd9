/*
 * Unpauses the game when the Pause button is released by calling UnPauseTheGame on the assigned
 * ButtonsPauseManager. Update maps Pause down and up to onGUIDown and onGUIUp, and Update and both
 * handlers set Screen.lockCursor to true. isPressed is tracked only while isActive is true, and
 * isActive starts false until SetIsActive(true). The unpause runs on every release either way.
 */
using System.Collections;
using UnityEngine;

public class ButtonStatesExitPlayerMenu : MonoBehaviour
{
    public ButtonsPauseManager myPauseManager;

    private GUIQuadObj thisObject;
    private Color thisColor;
    private MouseLookiPhone myMouseLook;

    private bool isPressed;
    private bool isActive;

    private bool allowPress = true;

    // Use this for initialization
    void Start()
    {
        thisObject = (GUIQuadObj)gameObject.GetComponent(typeof(GUIQuadObj));
    }

    // Update is called once per frame
    void Update()
    {
            // If down and up happen in the same frame, both handlers run in order, so the unpause
            // still happens within that frame.
            if( Input.GetButtonDown("Pause") )
            {
                TouchWrapper touch = new TouchWrapper();
                onGUIDown(touch);

                Screen.lockCursor = true;
            }
            if( Input.GetButtonUp("Pause") )
            {
                Screen.lockCursor = true;

                TouchWrapper touch = new TouchWrapper();
                onGUIUp(touch);
            }
        }
    

    private void onGUIDown(TouchWrapper pTouch)
    {
        Debug.Log("PRESSED!!!");

        Screen.lockCursor = true;

        if (isActive)
        {
            // Here allowPress gates only the log line; isPressed is still set.
            if (allowPress)
            {
                Debug.Log(gameObject.name + " Began");

                if (!isPressed)
                {
                }
            }
            isPressed = true;
        }

    }

    private void onGUIUp(TouchWrapper pTouch)
    {
        if (isActive)
        {
            if (allowPress)
            {
                Debug.Log(gameObject.name + " Ended");

                if (isPressed)
                {
                }
            }
            isPressed = false;
        }

        // Runs whatever isActive and allowPress are; myPauseManager must be assigned, or the
        // release throws.
        myPauseManager.UnPauseTheGame();
        // The cursor is locked again after the unpause call, so any change UnPauseTheGame makes to
        // the lock is overridden.
        Screen.lockCursor = true;
    }

    public void SetButtonVisible(bool mVal)
    {
        if (mVal == true)
        {
            if (isPressed)
            {
            }
            else
            {
            }
        }
        else
        {
        }
    }

    public void SetButtonBussy(bool mVal)
    {
        if (mVal == true)
        {
        }
        else
        {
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
    /// allowPress is false for tmp scaled seconds; in this class it only affects the log lines, not
    /// isPressed or the unpause.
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
   

}
