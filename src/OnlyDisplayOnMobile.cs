using UnityEngine;


/// <summary>
/// Hides child renderers and GUITexts when the scene starts.
/// </summary>
public class OnlyDisplayOnMobile : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		SetRenderersEnabled(false);
	}
	
	/// <summary>
	/// Enables or disables each matching child by the use flag, and logs it.
	/// </summary>
	public void SetRenderersEnabled( bool use )
	{
		Debug.Log("ENABLED:" + use);
		foreach (Renderer childRenderer in this.gameObject.GetComponentsInChildren(typeof(Renderer)))
		{			
			childRenderer.enabled = use;
			Debug.Log("   Disabled");
		}
		
		foreach (GUIText childText in this.gameObject.GetComponentsInChildren(typeof(GUIText)))
		{			
			childText.enabled = use;
			Debug.Log("   Disabled");
		}
		

	}
}
