using UnityEngine;

/// <summary>
/// Jumps straight on to scene 11 as soon as this scene starts.
/// </summary>
public class PreLogo : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		Application.LoadLevel(11);	
	}

}
