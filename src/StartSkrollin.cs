/*
 * Shows a text in a GUI window that scrolls with a touch drag, coasts after release, can
 * auto-scroll, and springs back when pushed past its limits. Update works out scrollVector from
 * touch input and the springs. OnGUI draws the background, a window whose label is offset by
 * scrollVector, and a thumb marker while scrolling is active. Start sets hazSkrollin and the
 * scroll range, so no scrolling happens before it runs.
 */
using System;
using UnityEngine;

[Serializable, ExecuteInEditMode]
public class StartSkrollin : MonoBehaviour
{
    public GUISkin gSkin;
    public GUIStyle WindowGuiStyle;
    public TextAsset introTextAsset;
    public TextAsset textAssetToDisplay;
    private string introText;
    private string textToDisplay;
    private string windowText;
    public Texture2D iconVector;
    public Texture2D backGroundTexture;
    public bool useBackgroundTexture = true;
    public Rect backgroundWindowRect = new Rect(0, 0, 480, 320);
    public float marginSpringiness;
    public float touchSpeed;
    public float coastSpeed;
    public bool autoScrollText = true;
    public float autoScrollTextSpeed = 0.5f;
    public float scrollMargin;
    public float scrollVector;
    private float scrollMin;
    private float scrollMax;
    private float resistance;
    private float marginPressure;
    private float deltaY;
    private float startTime;
    private bool hazSkrollin;
    private bool izSkrollin;
    private float startingScrollPoint;
    public float maxScrollSize;
    public float textMarging;
    public Rect textWindowRect;
    private Rect createdWindow;
    private Rect windowRect;

    public virtual void Awake()
    {
        deltaY = 0;
        hazSkrollin = false;
    }

    public virtual void Start()
    {
        textToDisplay = textAssetToDisplay.text;
        hazSkrollin = true;
        // startingScrollPoint is private and has no assignment in this class, so it stays 0 and
        // scrolling starts at the top limit.
        scrollMax = startingScrollPoint;
        scrollVector = startingScrollPoint;
        // The lowest offset is -scrollMin, so the text scrolls from -maxScrollSize up to
        // scrollMax, and the same value sets the label height.
        scrollMin = maxScrollSize;
        // A text set through SetWindowText before this Start (by the story manager) is kept.
        if (windowText == null)
        {
            windowText = textToDisplay;
        }
        windowRect = textWindowRect;
    }

    public virtual void SetWindowText(string newText)
    {
        windowText = newText;
    }

    public virtual void OnGUI()
    {
        if (gSkin)
        {
            GUI.skin = gSkin;
        }
        else
        {
            Debug.Log("StartMenuGUI: GUI Skin object is missing!");
        }
        if (useBackgroundTexture)
        {
            GUI.DrawTexture(backgroundWindowRect, backGroundTexture);
        }
        GUIStyle thumbStyle = new GUIStyle();
        // GUI.Window calls CreateWindow to draw window 0's content; the window is placed by
        // windowRect, not by the stored return value.
        createdWindow = GUI.Window(0, windowRect, new GUI.WindowFunction(this.CreateWindow), string.Empty);
        if (izSkrollin)
        {
            thumbStyle.normal.background = iconVector;
            // Dividing by scrollMin/(height-25) maps the full text height onto the track less the
            // 25-pixel thumb; with scrollMin 1000, height 325 and scrollVector -500, the thumb
            // sits 500/(1000/300) = 150 below the window top.
            Vector2 thumbPosition = new Vector2(windowRect.x + windowRect.width - 13, windowRect.y - scrollVector / (scrollMin / (windowRect.height - 25)));
            // The thumb is then held between the window top plus scrollMax and the window bottom
            // less its own height.
            if (!(thumbPosition.y >= scrollMax + windowRect.y))
            {
                thumbPosition.y = scrollMax + windowRect.y;
            }
            if (!(thumbPosition.y <= windowRect.y + windowRect.height - 25))
            {
                thumbPosition.y = windowRect.y + windowRect.height - 25;
            }
            GUI.Button(new Rect(thumbPosition.x, thumbPosition.y, 12, 25), string.Empty, thumbStyle);
        }
    }

    public virtual void CreateWindow(int windowID)
    {
        // The label's y is scrollVector, so negative values move the text up, and the window clips
        // what falls outside it.
        GUI.Label(new Rect(textMarging, scrollVector, windowRect.width - textMarging * 2, scrollMin), windowText, WindowGuiStyle);
    }

    public virtual void Update()
    {
        if (hazSkrollin)
        {
            float previousScrollVector = scrollVector;
            resistance = 1f;
            marginPressure = 0;
            if (!(scrollVector < scrollMax))
            {
                // Past the top limit, resistance falls linearly from 1 at the limit to 0 at
                // scrollMargin beyond it, and marginPressure grows to pull back; halfway into the
                // margin, resistance is 0.5.
                resistance = Mathf.Lerp(1f, 0, Mathf.Abs((Mathf.Abs(scrollVector) - scrollMax) / scrollMargin));
                marginPressure = -((1f - resistance) * marginSpringiness * Time.deltaTime);
            }
            if (!(scrollVector > -scrollMin))
            {
                // The same spring works past the bottom limit -scrollMin and pushes upward; it
                // runs second, so it wins if both conditions hold.
                resistance = Mathf.Lerp(1f, 0, Mathf.Abs((Mathf.Abs(scrollVector) - scrollMin) / scrollMargin));
                marginPressure = ((1f - resistance) * marginSpringiness * Time.deltaTime);
            }
            if (Input.touchCount > 0)
            {
                UnityEngine.Touch touch = Input.GetTouch(0);
                // Only the first touch counts, and only while it is moving inside the window rect.
                if (IsThumbInsideBounds(touch.position, windowRect) && touch.phase == TouchPhase.Moved)
                {
                    // The drag is scaled by touchSpeed and by resistance, so dragging into a
                    // margin moves the text less; the clamp lets it overshoot each limit by at
                    // most scrollMargin.
                    deltaY = touch.deltaPosition.y * touchSpeed * resistance;
                    scrollVector = Mathf.Clamp(scrollVector + deltaY, -(scrollMin + scrollMargin), scrollMax + scrollMargin);
                    // startTime marks the last drag so the coast below decays from that moment.
                    startTime = Time.time;
                }
            }
            if (Input.touchCount < 1)
            {
                // After release, deltaY eases toward 0 by a fraction that grows with time since
                // startTime times coastSpeed, so coasting stops once that product reaches 1.
                deltaY = Mathf.Lerp(deltaY, 0, (Time.time - startTime) * coastSpeed) * resistance;
                // marginPressure is added after the clamp, so the spring can push the offset
                // slightly past the clamped range.
                scrollVector = Mathf.Clamp(scrollVector + deltaY, -(scrollMin + scrollMargin), scrollMax + scrollMargin) + marginPressure;
                if (autoScrollText)
                {
                    // Auto scroll adds a steady downward step and resets startTime, so the coast
                    // lerp above only sees one frame's elapsed time and deltaY keeps a negative
                    // drift.
                    deltaY -= autoScrollTextSpeed * Time.deltaTime;
                    scrollVector = Mathf.Clamp(scrollVector + deltaY, -(scrollMin + scrollMargin), scrollMax + scrollMargin);
                    startTime = Time.time;
                }
            }
            // izSkrollin, which shows the thumb, is true while a finger is down or when the offset
            // moved more than 0.01 this frame.
            if (Input.touchCount > 0 || !(Mathf.Abs(previousScrollVector - scrollVector) <= 0.01f))
            {
                izSkrollin = true;
            }
            else
            {
                izSkrollin = false;
            }
        }
    }

    public virtual bool IsThumbInsideBounds(Vector2 touchPosition, Rect rectBounds)
    {
        return rectBounds.Contains(touchPosition);
    }

    public virtual void Main()
    {
    }
}
