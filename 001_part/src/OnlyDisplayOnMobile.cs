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
		foreach (Renderer temp in this.gameObject.GetComponentsInChildren(typeof(Renderer)))
		{			
			temp.enabled = use;
			Debug.Log("   Disabled");
		}
		
		foreach (GUIText temp in this.gameObject.GetComponentsInChildren(typeof(GUIText)))
		{			
			temp.enabled = use;
			Debug.Log("   Disabled");
		}
		

	}
}
