using UnityEngine;

/// <summary>
/// Shows the developer message text on this object's GUIText, polling the web controller every
/// frame once the fetch has been started.
/// </summary>
public class MessageFromDev : MonoBehaviour
{
	
	public WebController webController;
	private GUIText myGuiText;
		
	void Awake()
	{
		myGuiText = this.gameObject.GetComponent(typeof(GUIText)) as GUIText;
	}
	
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(webController.RetrieveMessageFromDevelopers());
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Objects without a GUIText skip the update instead of failing each frame.
		if(myGuiText!=null)
		{
			myGuiText.text = webController.GetMessageFromDevelopers();
		}
		
		
	}
}
