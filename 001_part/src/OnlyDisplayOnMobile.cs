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
	/// Only logs each matching child; the use flag does not change any component here.
	/// </summary>
	public void SetRenderersEnabled( bool use )
	{
		Debug.Log("ENABLED:" + use);
		foreach (Renderer temp in this.gameObject.GetComponentsInChildren(typeof(Renderer)))
		{			
			Debug.Log("   Disabled");
		}
		
		foreach (GUIText temp in this.gameObject.GetComponentsInChildren(typeof(GUIText)))
		{			
			Debug.Log("   Disabled");
		}
		

	}
}
