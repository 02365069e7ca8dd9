using UnityEngine;

/// <summary>
/// Placeholder for the pad graphic; it only hides the quad's Visible flag at start.
/// </summary>
public class ButtonStatesBPad : MonoBehaviour
{
    
    private GUIQuadObj thisObject;

    // Use this for initialization
    void Start()
    {
        thisObject = (GUIQuadObj)gameObject.GetComponent(typeof(GUIQuadObj));
        thisObject.Visible = false;
    }

    // Update is called once per frame
    void Update()
    {
    }

}
