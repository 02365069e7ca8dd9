/*
 * Shows a text object while the player stands in this trigger and hides it on exit. After half a
 * second it moves itself to a marker under "Street".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class noGoBackWall : MonoBehaviour
{/////////////////////////////////////////////file: CODED START
    
    /// <summary>
    /// Must be assigned in the Inspector, because Awake deactivates it without a check.
    /// </summary>
    public GameObject textObject = null;
    
    private GameObject street1Ref = null;
    /////////////////////////////////////////////
	public void Awake()
    {
            textObject.active = false;  
    }
    ///////////////////////////////////////////    
	public IEnumerator Start()
    {
        
            // Waiting 0.5 s gives the "Street" object time to exist before the lookups, which have
            // no null checks.
            yield return new WaitForSeconds (0.5f);
            street1Ref = GameObject.Find("Street");
            
            // Takes the world position of the "carPos1" child of "Street"; rotation is left
            // unchanged.
            transform.position = street1Ref.transform.Find("carPos1").position;

    }
    ///////////////////////////////////////////////
    public void OnTriggerEnter(Collider other)
    {
        // Matches the exact object name, so a differently named player never shows the text.
        if(other.gameObject.name == "player")
        {
            textObject.active = true;
        }
    }
    ///////////////////////////////////////////////    
    public void OnTriggerExit(Collider other)
    {
        if(other.gameObject.name == "player")
        {
            textObject.active = false;
        }
    }
    //////////////////////////////////////////////file: CODED END
}
