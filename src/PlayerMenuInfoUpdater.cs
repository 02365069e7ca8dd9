/*
 * Forwards menu refresh requests to PlayerMenuCharacterTexts.UpdateTexts.
 */
using UnityEngine;

public class PlayerMenuInfoUpdater : MonoBehaviour
{	
	public PlayerMenuCharacterTexts PlayerMCTexts;
	
	public void UpdatePlayerCharacterMenu()
	{		
		PlayerMCTexts.UpdateTexts();		
	}
	
	
}
