/*
 * Pauses the game when the Pause button is released by calling PauseTheGame on the assigned
 * ButtonsPauseManager, and unlocks and shows the cursor on both Pause down and up. Update turns
 * those input edges into onGUIDown and onGUIUp calls. The highlight to alpha 1 on press and 0.75
 * on release happens only when isActive and allowPress are both true, and isActive starts false.
 */
using UnityEngine;

public class ButtonStatesMenu: MonoBehaviour
{
    public ButtonsPauseManager myPauseManager;

    private GUIQuadObj thisObject;
    private Color thisColor;
    private MouseLookiPhone myMouseLook;

    private bool isPressed;
    private bool isAimDown;
    private bool isActive;

    private bool allowSwitch = true;
    public bool allowAim = true;
    private bool allowPress = true;

    // Use this for initialization
    void Start()
    {
        // Requires an object named thirdPersonCam; if Find returns null, the GetComponent call
        // throws.
        myMouseLook = (MouseLookiPhone)GameObject.Find("thirdPersonCam").GetComponent(typeof(MouseLookiPhone));

        thisObject = (GUIQuadObj)gameObject.GetComponent(typeof(GUIQuadObj));
            
        thisColor = thisObject.Tint;
        // Visible is switched off after the tint is cached; the alpha writes in the handlers do
        // not change it.
        thisObject.Visible = false;
    }

    public bool GetAimState()
    {
        return isAimDown;
    }

    // Update is called once per frame
    void Update()
    {


            if( Input.GetButtonDown("Pause") )
            {
                Screen.lockCursor = false;
                Screen.showCursor = true;
                TouchWrapper touch = new TouchWrapper();
                onGUIDown(touch);
            }
            if( Input.GetButtonUp("Pause") )
            {
                Screen.lockCursor = false;
                Screen.showCursor = true;
                TouchWrapper touch = new TouchWrapper();
                onGUIUp(touch);
            }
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
            // isPressed is recorded while isActive is true, even if allowPress blocks the
            // highlight.
            isPressed = true;
        }

    }

    private void onGUIUp(TouchWrapper pTouch)
    {
        Debug.Log("OPEN MENU");
        if (isActive)
        {
            if (allowPress)
            {
                Debug.Log(gameObject.name + " Ended");

                if (isPressed)
                {
                    thisColor.a = 0.75f;
                    thisObject.SetRGBA(thisColor);
                }
            }
            isPressed = false;

            
        }

        // Called on every release regardless of isActive or allowPress, so releasing Pause alone
        // pauses the game.
        myPauseManager.PauseTheGame();
    }

}
