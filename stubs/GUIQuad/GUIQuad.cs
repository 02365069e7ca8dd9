// Stand-in for the touch-GUI package the game's buttons are built on: GUIQuadObj (a screen quad
// with a tint), TouchWrapper, and the dispatch of a touch to the quad's GameObject (onGUIDown on
// the touch, onGUIUp on the release, through SendMessage). Nothing is drawn.
using UnityEngine;

public class TouchWrapper
{
	public Vector2 position;
}

public class GUIQuadObj : MonoBehaviour
{
	public Vector2 mLocation;
	public Vector2 mScale = new Vector2(1, 1);
	public Color Tint = new Color(1, 1, 1, 1);
	public bool Visible = true;
	public bool Flip;
	public Vector2 Location { get { return mLocation; } set { mLocation = value; } }
	public void SetRGBA(Color c) { Tint = c; }
}

// The host's side of the package (not part of it): touches a quad by its GameObject.
public static class GUIQuadTouch
{
	public static void Down(GameObject quad) { quad.SendMessage("onGUIDown", new TouchWrapper { position = ((GUIQuadObj)quad.GetComponent(typeof(GUIQuadObj)))?.mLocation ?? Vector2.zero }, SendMessageOptions.DontRequireReceiver); }
	public static void Up(GameObject quad) { quad.SendMessage("onGUIUp", new TouchWrapper(), SendMessageOptions.DontRequireReceiver); }
	// a tap: down in one frame, up in the next
	public static void Tap(GameObject quad) { Down(quad); EngineHost.Frame(); Up(quad); EngineHost.Frame(); }
}
