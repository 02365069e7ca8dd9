/*
 * An aim toggle read through GetAimState: each press of the Use button flips isAimDown, showing
 * alpha 1 while aiming and 0.5 otherwise, and a release only rearms the toggle. Start caches the
 * GUIQuadObj and its tint, then sets Visible to false.
 */
using UnityEngine;

public class ButtonStatesAim : MonoBehaviour
{
    private GUIQuadObj thisObject;
    private Color thisColor;

    private bool isPressed;
    private bool isAimDown;

    private bool allowSwitch = true;
    public bool allowAim = true;

    // Use this for initialization
    void Start()
    {
        thisObject = (GUIQuadObj)gameObject.GetComponent(typeof(GUIQuadObj));
        thisColor = thisObject.Tint;
        thisObject.Visible = false;

    }

    public bool GetAimState()
    {
        return isAimDown;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetButtonDown("Use"))
        {
            TouchWrapper touch = new TouchWrapper();
            onGUIDown(touch);
        }

        if( Input.GetButtonUp("Use") )
        {
            TouchWrapper touch = new TouchWrapper();
            onGUIUp(touch);
        }
    }
 
    private void onGUIDown(TouchWrapper pTouch)
    {
        // isPressed blocks repeats until release. When allowAim is false, presses are ignored
        // entirely and the current aim state is kept.
        if (allowAim && !isPressed)
        {
            isPressed = true;
            // allowSwitch is true exactly when not aiming, so it picks the direction: true turns
            // aiming on and false turns it off.
            if (allowSwitch)
            {
                Debug.Log(gameObject.name + " On");
                thisColor.a = 1.0f;
                thisObject.SetRGBA(thisColor);
                allowSwitch = false;
                isAimDown = true;
            }
            else
            {
                Debug.Log(gameObject.name + " Off");
                thisColor.a = 0.5f;
                thisObject.SetRGBA(thisColor);
                allowSwitch = true;
                isAimDown = false;
            }
        }
        
    }

    private void onGUIUp(TouchWrapper pTouch)
    {
        isPressed = false;
    }

}
