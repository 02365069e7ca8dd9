/*
 * Fills the assigned GUIText at Awake with a fixed tips message. No random choice is made.
 */
using UnityEngine;

public class RandomTip : MonoBehaviour
{
	public GUIText tipText;	
	

	// Use this for initialization
	void Awake () {
		
		// This first assignment replaces any existing text, and the lines after it append.
		tipText.text = "TIPS\n";
		tipText.text += "Direction: If you're lost, look at\n";
		tipText.text += "the bottom right of the screen. It shows\n";
		tipText.text += "your main objective direction.\n";
		tipText.text += "\n\n";
		tipText.text += "Controls: Dead Strike now features\n";
		tipText.text += "pure FPS controls type. Walk/run and shoot,\n";
		tipText.text += "Swipe the screen to aim/look in any direction\n";	
		tipText.text += "and strafe left-right.\n";	
		
		
		
	}
}
