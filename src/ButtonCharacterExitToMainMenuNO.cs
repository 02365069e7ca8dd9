/*
 * A confirmation button whose release deactivates the yes and no objects recursively and sets Flip
 * to true on their GUIQuadObj references, the reverse of what the YN button's release does. Start
 * caches this object's GUIQuadObj and tint, sets the starting alpha, and loads the menuAccept clip
 * into the object's AudioSource, which each press plays. Alpha follows a 0.85 idle, 1 pressed, 0
 * hidden scheme, edited on the cached color and passed to SetRGBA.
 */
using System.Collections;
using UnityEngine;

public class ButtonCharacterExitToMainMenuNO : MonoBehaviour
{
    public GameObject yesButton;
    public GameObject noButton;

    public GUIQuadObj yesButtonGui;
    public GUIQuadObj noButtonGui;

    private GUIQuadObj thisObject;
    private Color thisColor;

    private bool isPressed;

    public AudioClip menuAccept;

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

        // The object must carry an AudioSource; otherwise assigning the clip throws here, and
        // every press would fail too.
        audioSource = audio;
        audioSource.clip = menuAccept;
    }



    private void onGUIDown(TouchWrapper pTouch)
    {
        // Plays on every press, before the isActive and allowPress checks, so even a blocked press
        // makes a sound.
        audioSource.Play();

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
            // isPressed is set even when presses are blocked; only the highlight to 1 depends on
            // allowPress.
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
                    thisColor.a = 0.85f;
                    thisObject.SetRGBA(thisColor);
                }
            }
            isPressed = false;
        }

        // Runs on every release, including when this button is inactive or blocked; the four
        // references must be assigned, or this throws.
        yesButton.SetActiveRecursively(false);
        noButton.SetActiveRecursively(false);

        yesButtonGui.Flip = true;
        noButtonGui.Flip = true;

    }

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
    /// Overwrites alpha with 1 or 0.85 without checking isPressed or visibility, so a hidden button
    /// gets a visible alpha again.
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
    /// Presses are blocked for tmp seconds of scaled time; each call starts its own timer, and the
    /// first timer to finish sets allowPress back to true.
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
