/*
 * A reload button whose press latches isPressed for customWaitTime seconds of scaled time, after
 * which CustomWait clears it. While hideReload is true, Update keeps the alpha at 0 and ignores
 * the Reload button. Otherwise it feeds Reload down and up to the handlers and repaints every
 * frame: alpha 1 while pressed and 0.5 otherwise. Presses count only when allowReload is true.
 */
using System.Collections;
using UnityEngine;

public class ButtonStatesReload : MonoBehaviour
{
    private GUIQuadObj thisObject;
    private Color thisColor;
    private MouseLookiPhone myMouseLook;

    private bool isPressed;

    public bool allowReload;

    private float customWaitTime = 1.0f;

    public bool hideReload = true;

    // Use this for initialization
    void Start()
    {
        thisObject = (GUIQuadObj)gameObject.GetComponent(typeof(GUIQuadObj));

        thisColor = thisObject.Tint;
        if (hideReload)
        {
            thisColor.a = 0.0f;
            thisObject.SetRGBA(thisColor);
        }

        thisObject.Visible = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha is rewritten every frame rather than on change, so it matches isPressed and
        // hideReload within one frame.
        if(hideReload)
        {
            thisColor.a = 0.0f;
            thisObject.SetRGBA(thisColor);
        }
        else
        {
            if (Input.GetButtonDown("Reload"))
            {
                TouchWrapper touch = new TouchWrapper();
                onGUIDown(touch);
            }

            if (Input.GetButtonUp("Reload"))
            {
                TouchWrapper touch = new TouchWrapper();
                onGUIUp(touch);
            }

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
    }
    public bool GetIsPressed()
    {
        return isPressed;
    }
    /// <summary>
    /// Takes effect from the next press; a timer that is already running keeps its old duration.
    /// </summary>
    public void SetCustomWaitTime(float valor)
    {
        customWaitTime = valor;
    }
    /// <summary>
    /// Clearing early does not stop a running CustomWait. Example with a wait of 1.0: press at 0,
    /// SetIsPressed(false) at 0.3, press again at 0.5, and the first timer clears the latch at 1.0
    /// rather than 1.5.
    /// </summary>
    public void SetIsPressed(bool valor)
    {
        isPressed = valor;
    }
    private void onGUIDown(TouchWrapper pTouch)
    {
        if (allowReload == true)
        {
            Debug.Log(gameObject.name + " Began");

            // A press while latched is ignored, so holding or repeating Reload starts only one
            // timer.
            if (!isPressed)
            {
                isPressed = true;
                
                StartCoroutine(CustomWait(customWaitTime));
            }
        }
    }

    /// <summary>
    /// A release does not end the latch; only CustomWait or SetIsPressed clears it.
    /// </summary>
    private void onGUIUp(TouchWrapper pTouch)
    {
        if (allowReload == true)
        {
            Debug.Log(gameObject.name + " Ended");

            if (isPressed)
            {
            }
        }
    }

    private IEnumerator CustomWait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        isPressed = false;
    }

}
