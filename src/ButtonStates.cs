/*
 * A button driven here by the left mouse button: each frame, Update turns mouse down and up into
 * onGUIDown and onGUIUp calls with a new TouchWrapper. A press sets isPressed and alpha 1 only
 * when both isActive and allowPress are true. Because isActive starts false, presses register only
 * after SetIsActive(true). GetIsPressed exposes isPressed and SetIsPressed overwrites it, and
 * AvoidAllowPress blocks presses for a time.
 */
using System.Collections;
using UnityEngine;

public class ButtonStates : MonoBehaviour
{
    private GUIQuadObj thisObject;
    private Color thisColor;
    private MouseLookiPhone myMouseLook;

    private bool isPressed;
    private bool isActive;

    private bool allowPress = true;

    private bool isPistol = true;
    private bool isOn = true;
    // Use this for initialization
    void Start()
    {
        thisObject = (GUIQuadObj)gameObject.GetComponent(typeof(GUIQuadObj));
            
        thisColor = thisObject.Tint;

        // Since isPressed starts false, this sets alpha 0.5. Visible is then switched off
        // separately from that alpha.
        SetButtonVisible(true);

        thisObject.Visible = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Both checks run every frame, so a click that begins and ends in the same frame produces
        // a press followed by a release.
        if (Input.GetMouseButtonDown(0))
        {
            TouchWrapper touch = new TouchWrapper();
            onGUIDown(touch);
        }

        if (Input.GetMouseButtonUp(0))
        {
            TouchWrapper touch = new TouchWrapper();
            onGUIUp(touch);
        }


    }

    private void onGUIDown(TouchWrapper pTouch)
    {

        // A blocked press leaves isPressed and the alpha untouched, but the matching release still
        // runs its reset.
        if (isActive && allowPress)
        {
            isPressed = true;
            Debug.Log(gameObject.name + " Began");

            thisColor.a = 1.0f;
            thisObject.SetRGBA(thisColor);

        }
    }

    /// <summary>
    /// The release is handled even when the button is inactive or blocked, so a shown button always
    /// returns to the idle alpha of 0.5; a hidden one stays hidden.
    /// </summary>
    private void onGUIUp(TouchWrapper pTouch)
    {
        Debug.Log(gameObject.name + " THIS SHIT IS AUTO-FIRING OOOOFFFFFFFFFFF");
            isPressed = false;
            Debug.Log(gameObject.name + " Ended");

            if (thisColor.a > 0.0f)
                thisColor.a = 0.5f;
            thisObject.SetRGBA(thisColor);
    }

    public void SetPistol(bool mVal)
    {
        isPistol = mVal;
    }

    /// <summary>
    /// Pressed gives alpha 1, idle 0.5 and hidden 0. A later release keeps 0 and turns any other
    /// alpha into 0.5.
    /// </summary>
    public void SetButtonVisible(bool mVal)
    {
        if (mVal == true)
        {
            if (isPressed)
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
        else
        {
            thisColor.a = 0.0f;
            thisObject.SetRGBA(thisColor);
        }
    }

    /// <summary>
    /// Overwrites alpha with 1 or 0.5 regardless of isPressed.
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

    public bool GetIsOn()
    {
        return isOn;
    }

    public void SetIsPressed(bool mVal)
    {
        isPressed = mVal;
    }

    public bool GetAllowPress()
    {
        return allowPress;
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
    /// Blocks presses for tmp scaled seconds. Each call starts its own CustomWait, so the earliest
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
   

}
