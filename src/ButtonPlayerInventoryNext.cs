using UnityEngine;

/// <summary>
/// Touch button whose press its manager reads through GetIsPressed and may clear with SetIsPressed.
/// </summary>
public class ButtonPlayerInventoryNext : MonoBehaviour
{
	private GUIQuadObj thisObject;
	private Color thisColor;
	
	private bool isPressed = false;
	
	void Start () 
	{
		thisObject = this.gameObject.GetComponent<GUIQuadObj>();
		thisColor = thisObject.Tint;
	}
	
	void onGUIDown(TouchWrapper pTouch)
	{
		isPressed = true;
		Debug.Log(this.gameObject.name+" Began");
		
		thisColor.a = 1;
		thisObject.SetRGBA(thisColor);
	}
	
	void onGUIUp(TouchWrapper pTouch)
	{
		isPressed = false;
		
		thisColor.a = 0.65f;
		thisObject.SetRGBA(thisColor);
	}
			
	public void SetIsPressed (bool mVal)
	{
		isPressed = mVal;
	}
				
	public bool GetIsPressed()
	{
		return isPressed;
	}
}
