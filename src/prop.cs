using UnityEngine;

/// <summary>
/// Has no fields and an empty Update.
/// </summary>
[System.Serializable]
public class prop : MonoBehaviour
{
	public prop() {
	}

    // Update is called once per frame
	public virtual void Update () {
				
	}

	public virtual void Main () {
	}
}
