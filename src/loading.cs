/*
 * Destroys any surviving background-music objects, found by name after a frame's delay, then loads
 * scene 3.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loading : MonoBehaviour
{/////////////////////////////////////////////file: CODED START
   
   ///////////////////////////////////////////
	public IEnumerator Start ()
    {
        yield return new WaitForSeconds (0);
        if(GameObject.Find("bgm") != null)
        {
            Destroy(GameObject.Find("bgm"));    
        }
        if(GameObject.Find("bgmMainMenu") != null)
        {
            // "bgmMainMenu" is the name logoScreen gives its persistent music object, which
            // otherwise survives scene loads.
            Destroy(GameObject.Find("bgmMainMenu"));    
        }
        
        Application.LoadLevel (3);
    }
    //////////////////////////////////////////////file: CODED END
}
