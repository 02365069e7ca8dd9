/*
 * Tracks whether this button is held: onGUIDown and onGUIUp set isPressed, which GetIsPressed
 * exposes. Start applies the idle alpha only when the object is named b180. Both Start and
 * SetButtonVisible end by setting Visible to false on the GUIQuadObj, so the alpha written here
 * does not switch the quad on.
 */
using System.Collections;
using UnityEngine;

public class ButtonStatesB180 : MonoBehaviour
{
    private GUIQuadObj thisObject;
    private Color thisColor;

    private bool isPressed;
    
    private bool allowPress = true;

    // Use this for initialization
    void Start()
    {
        thisObject = (GUIQuadObj)gameObject.GetComponent(typeof(GUIQuadObj));

        thisColor = thisObject.Tint;

        // Objects with other names skip this, so their tint keeps its original alpha until a
        // setter is called.
        if(gameObject.name == "b180")
        {
            SetButtonVisible(true);
        }
        

        thisObject.Visible = false;
    }

    private void onGUIDown(TouchWrapper pTouch)
    {
        isPressed = true;

    }

    private void onGUIUp(TouchWrapper pTouch)
    {
        isPressed = false;
    }
    
    /// <summary>
    /// Shown gives 1 when pressed or 0.5 when idle, and hidden gives 0; in every case Visible is
    /// then forced to false.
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
        thisObject.Visible = false;

    }

    /// <summary>
    /// Unlike SetButtonVisible, this leaves Visible as it is.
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

    /// <summary>
    /// allowPress is false for tmp seconds of scaled time, then CustomWait sets it back; each call
    /// starts its own timer.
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
