/*
 * Handles a character-select button that shows one of four description images and writes a
 * matching difficulty line into gameDifficultyText. On each touch, the image picked by
 * playerTextToShow is shown and the other three are hidden. The button's own tint alpha rises from
 * 0.8 to 0.95 while it is held and drops back on release. The isActive and allowPress flags gate
 * only that tint change.
 */
using UnityEngine;

public class ButtonCharacterMenuImages : MonoBehaviour
{	
	
	public GameObject TextImage1;
	public GameObject TextImage2;
	public GameObject TextImage3;
	public GameObject TextImage4;
	
	public GUIText gameDifficultyText;
	
	private GUIQuadObj thisObject;
	private Color thisColor;
	private bool isPressed = false;
	private AudioSource audioSource;
	
	public int playerTextToShow = 1;

	private bool allowPress = true;
	private bool isActive = true;
	
	/// <summary>
	/// Awake runs before any Start, so the third image is the one visible before any touch. Scripts
	/// that read which image is active therefore see image 3 as the default.
	/// </summary>
	void Awake()
	{
		TextImage1.SetActiveRecursively(false);
		TextImage2.SetActiveRecursively(false);
		TextImage3.SetActiveRecursively(true);
		TextImage4.SetActiveRecursively(false);
	}
	
	
	
	void Start () 
	{
		// The idle alpha is forced to 0.8. thisColor is kept as a field so that later presses
		// change only alpha and reuse the same RGB.
		thisObject = this.gameObject.GetComponent<GUIQuadObj>();
		thisColor = thisObject.Tint;
		thisColor.a = 0.8f;
		thisObject.SetRGBA(thisColor);		
		
		audioSource = gameObject.audio;		
	}
	
	/// <summary>
	/// The click sound and the image swap below both run regardless of isActive and allowPress.
	/// </summary>
	void onGUIDown(TouchWrapper pTouch)
	{
		audioSource.Play();
		if(isActive)
		{
			if(allowPress)
			{			
				Debug.Log(this.gameObject.name+" Began");
				
				if(!isPressed)
				{
					thisColor.a = 0.95f;
					thisObject.SetRGBA(thisColor);
				}
			}
						
			isPressed = true;
		}
		
		// Values 1, 2 and 3 select the first three images. Any other value, including 0 or a
		// negative one, falls through to the fourth image and the "Normal" text.
		if(playerTextToShow == 1)
		{
			TextImage1.SetActiveRecursively(true);
			TextImage2.SetActiveRecursively(false);
			TextImage3.SetActiveRecursively(false);
			TextImage4.SetActiveRecursively(false);
			
			gameDifficultyText.text = "Game difficulty : Hard.";
		}else
		if(playerTextToShow == 2)
		{
			TextImage1.SetActiveRecursively(false);
			TextImage2.SetActiveRecursively(true);
			TextImage3.SetActiveRecursively(false);
			TextImage4.SetActiveRecursively(false);
			
			gameDifficultyText.text = "Game difficulty : Very Hard.";
		}else
		if(playerTextToShow == 3)
		{
			TextImage1.SetActiveRecursively(false);
			TextImage2.SetActiveRecursively(false);
			TextImage3.SetActiveRecursively(true);
			TextImage4.SetActiveRecursively(false);
			
			gameDifficultyText.text = "Game difficulty : Easy.";
		}else
		{
			TextImage1.SetActiveRecursively(false);
			TextImage2.SetActiveRecursively(false);
			TextImage3.SetActiveRecursively(false);
			TextImage4.SetActiveRecursively(true);
			
			gameDifficultyText.text = "Game difficulty : Normal.";
		}
	}
	
	/// <summary>
	/// The idle 0.8 alpha is restored only if a press was registered, so a release without a
	/// matching press leaves the tint unchanged.
	/// </summary>
	void onGUIUp(TouchWrapper pTouch)
	{
		if(isActive)
		{
			if(allowPress)
			{	
				Debug.Log(this.gameObject.name+" Ended");
				
				if(isPressed)
				{
					thisColor.a = 0.8f;
					thisObject.SetRGBA(thisColor);
				}
			}
			
			isPressed = false;						
		}
	}
}
