/*
 * Saves the scene's fog and ambient RGB, switches both to flat grey with fog off, and restores
 * them later. StoreRenderSettings must run before RestoreRenderSettings, or black comes back from
 * the fields' zero defaults.
 */
using UnityEngine;


public class RenderSettingsMenuChange : MonoBehaviour
{
	
	private float fogR=0;
	private float fogG=0;
	private float fogB=0;
	
	private float ambienR=0;
	private float ambienG=0;
	private float ambienB=0;
	
	public void StoreRenderSettings ()
	{
		fogR = RenderSettings.fogColor.r;
		fogG = RenderSettings.fogColor.g;
		fogB = RenderSettings.fogColor.b;
		
		ambienR = RenderSettings.ambientLight.r;
		ambienG = RenderSettings.ambientLight.g;
		ambienB = RenderSettings.ambientLight.b;
	}
	
	
	public  void SetRenderSettings ()
	{
		//////////GREY out the fog
		Color tempColor = RenderSettings.fogColor;
		// Only RGB is set to 0.75. Alpha keeps its current value, in both here and Restore.
		tempColor.r = 0.75f;
		tempColor.g = 0.75f;
		tempColor.b = 0.75f;
		RenderSettings.fogColor = tempColor;
		
		tempColor = RenderSettings.ambientLight;
		tempColor.r = 0.75f;
		tempColor.g = 0.75f;
		tempColor.b = 0.75f;
		RenderSettings.ambientLight = tempColor;
		
		RenderSettings.fog = false;
	}
	
	public  void RestoreRenderSettings ()
	{
		// Fog is turned on whatever its state was before Store, since that state is not saved.
		RenderSettings.fog = true;
		
		Color tempColor = RenderSettings.fogColor;
		tempColor.r = fogR;
		tempColor.g = fogG;
		tempColor.b = fogB;
		RenderSettings.fogColor = tempColor;
		
		tempColor = RenderSettings.ambientLight;
		tempColor.r = ambienR;
		tempColor.g = ambienG;
		tempColor.b = ambienB;
		RenderSettings.ambientLight = tempColor;
	}
	
	
	
}
