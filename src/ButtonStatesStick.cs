/*
 * Moves a virtual stick knob: CustomUpdate takes whether the left stick is held and a position,
 * and places the GUIQuadObj at that point, clamped to 53 units around the centre fingerSPos (75,
 * 245). When the stick is not held, the knob snaps back to the centre. The press and release edges
 * set alpha 1 and 0.5 and log once each, tracked through isPressed. Start caches the GUIQuadObj
 * and its tint, sets isPad for the names bPad or bPadStick, and sets Visible to false.
 */
using UnityEngine;

public class ButtonStatesStick : MonoBehaviour
{

    private GUIQuadObj thisObject;
    private Color thisColor;
    private MouseLookiPhone myMouseLook;

    private bool isPad;
    private bool isPressed;

    private Vector2 fingerCPos = new Vector2(75.0f, 245.0f);
    private Vector2 fingerSPos = new Vector2(75.0f, 245.0f);
    private Vector2 fingerDir = new Vector2(75.0f, 245.0f);
    private Vector3 fingerDirN = new Vector3(0.0f, 0.0f, 0.0f);

    // Use this for initialization
    void Start()
    {
        thisObject = (GUIQuadObj)gameObject.GetComponent(typeof(GUIQuadObj));

        thisColor = thisObject.Tint;


        if (gameObject.name == "bPad" || gameObject.name == "bPadStick")
        {
            isPad = true;    
        }

        

        thisObject.Visible = false;
    }


    public void CustomUpdate(bool leftStickD, int posX, int posY)
    {
        if (leftStickD)
        {
                 if (!isPressed)
                 {
                     Debug.Log(gameObject.name + " Begin");

                     thisColor.a = 1.0f;
                     thisObject.SetRGBA(thisColor);
                     isPressed = true;
                 }
                 fingerCPos.x = posX;
                 // The input y is flipped and offset: a posY of 60 becomes -60 + 305 = 245, the
                 // centre's y.
                 fingerCPos.y = -posY + 305;

                 // Offset from the centre; only its magnitude decides clamping, and at exactly 53
                 // the raw position is kept.
                 fingerDir = fingerCPos - fingerSPos;

                 // Beyond 53 units the knob is clamped to the rim. For example, a drag of (106, 0)
                 // gives unit x 1 and a knob at (75+53, 245), 128.
                 if (fingerDir.magnitude > 53.0f)
                 {
                     // The 2D offset is copied into x and z of a Vector3 with y 0, so Normalize
                     // yields its unit direction, and the z component becomes the screen y below.
                     fingerDirN.x = fingerDir.x;
                     fingerDirN.y = 0;
                     fingerDirN.z = fingerDir.y;

                     fingerDirN.Normalize();

                     fingerCPos.x = (fingerDirN.x * 53.0f);
                     fingerCPos.y = (fingerDirN.y) + (fingerDirN.z * 53.0f);
                     
                     fingerCPos.x = fingerCPos.x + fingerSPos.x;
                     fingerCPos.y = fingerCPos.y + fingerSPos.y;

                     thisObject.Location = fingerCPos;
                 }
                 else
                 {
                     thisObject.Location = fingerCPos;
                 }
            
        }

        else
        {
             if (isPressed)
             {
                 Debug.Log(gameObject.name + " Ended");
                 thisColor.a = 0.5f;
                 thisObject.SetRGBA(thisColor);
                 isPressed = false;
             }

             // Set on every idle call, not only on the release edge, so the knob stays centred.
             thisObject.Location = fingerSPos;
        }
    }



}
