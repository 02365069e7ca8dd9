/*
 * A button whose release activates the yes and no objects recursively and sets Flip to false on
 * their GUIQuadObj references, undoing what the NO button's release does. Start caches this
 * object's GUIQuadObj and tint, sets an idle alpha of 0.85 when visibleOnStart is true, and loads
 * the menuBack clip into the object's AudioSource. A press highlights to alpha 1 and a release
 * returns to 0.85, but only while isActive and allowPress are both true.
 */
using System.Collections;
using UnityEngine;

public class ButtonCharacterExitToMainMenuYN : MonoBehaviour
{
    public GameObject yesButton;
    public GameObject noButton;

    public GUIQuadObj yesButtonGui;
    public GUIQuadObj noButtonGui;

    private GUIQuadObj thisObject;
    private Color thisColor;

    private bool isPressed;

    public AudioClip menuBack;

    private AudioSource audioSource;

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
            thisColor.a = 0.85f;
        thisObject.SetRGBA(thisColor);

        // The object needs an AudioSource; without one, assigning the clip throws.
        audioSource = audio;
        audioSource.clip = menuBack;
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
            isPressed = true;

        }
        // Played after the state update, yet still on every press, whatever isActive and
        // allowPress are.
        audioSource.Play();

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
                    thisColor.a = 0.85f;
                    thisObject.SetRGBA(thisColor);
                }
            }
            isPressed = false;
        }

        // Shown on every release, even when this button is inactive or blocked;
        // SetActiveRecursively also activates their children.
        yesButton.SetActiveRecursively(true);
        noButton.SetActiveRecursively(true);

        yesButtonGui.Flip = false;
        noButtonGui.Flip = false;
    }

    /// <summary>
    /// Visible means alpha 1 when pressed or 0.85 when idle, and hidden means alpha 0; isPressed
    /// itself is left unchanged.
    /// </summary>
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
    /// Forces 1 or 0.85 without looking at isPressed or visibility.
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
    /// Blocks presses for tmp scaled seconds, after which CustomWait sets allowPress back to true;
    /// overlapping calls each start their own timer.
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
