/*
 * Feeds input axes to the movement and look scripts and then drives them. Each Update builds a
 * move direction from the Horizontal and Vertical axes and scales it for Walk or aiming. It passes
 * that direction to FPSWalkeriPhone, hands the mouse axes to MouseLookiPhone, and calls both
 * CustomUpdate methods. Start keeps the screen from dimming, enables multi-touch, sets a 140 by
 * 140 zone at the origin, and finds the ButtonStatesStick on the object named "bPadStick".
 */
using System;
using UnityEngine;

[Serializable]
public class iPhoneAnalogSticks : MonoBehaviour
{
    private int touchZoneWidth = 140;
    private int touchZoneHeight = 140;
    private bool leftStickDown;
    private bool rightStickDown;
    private Rect leftStickBounds;
    private Vector2 leftStickCenter;
    private Vector3 tempVector = new Vector3(0, 0, 0);
    private int leftStickTouchId = -1;
    private int rightStickTouchId = -1;
    private ButtonStatesStick bPadStickCompo;
    private bool isLeftSDown;
    private Vector3 lastMousePosition;
    public FPSWalkeriPhone fpsWalkeriPhone;
    public MouseLookiPhone look2;
    private UnityEngine.Touch touch;
    private object count;
    private Vector2 lDiff = new Vector2(0, 0);
    private Vector3 lDiff3 = new Vector3(0, 0, 0);

    public virtual void Start()
    {
        iPhoneSettings.screenCanDarken = false;
        count = Input.touchCount;
        leftStickBounds = new Rect(0, 0, touchZoneWidth, touchZoneHeight);
        leftStickCenter = new Vector2(touchZoneWidth * 0.5f, touchZoneHeight * 0.5f);
        bPadStickCompo = (ButtonStatesStick)GameObject.Find("bPadStick").GetComponent(typeof(ButtonStatesStick));
        Input.multiTouchEnabled = true;
        lastMousePosition = ((Vector3)new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y")));
    }

    public virtual void Update()
    {
        // Axes are scaled by 70, so full input with FPSWalkeriPhone's default speed of 0.2 moves
        // 14 units per second.
        Vector3 moveDir = new Vector3(Input.GetAxis("Horizontal") * 70, 0, Input.GetAxis("Vertical") * 70);
        if (Input.GetButton("Walk"))
        {
            // Holding Walk multiplies by 2.4, so full input reaches 168; while aiming the factor
            // is 0.75, giving 52.5.
            moveDir *= 2.4f;
        }
        else if (player.IsAiming())
        {
            moveDir *= 0.75f;
        }
        else
        {
            moveDir *= 1;
        }
        fpsWalkeriPhone.SetMoveDirection(moveDir);
        Vector2 input = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
        look2.SetInput(input);
        lastMousePosition = input;
        look2.CustomUpdate();
        // FPSWalkeriPhone has no Update of its own, so without this call it never moves.
        fpsWalkeriPhone.CustomUpdate();
    }

    public virtual bool IsThumbInsideBounds(Vector2 touchPosition, Rect analogBounds)
    {
        return analogBounds.Contains(touchPosition);
    }

    public virtual void Main()
    {
    }
}
