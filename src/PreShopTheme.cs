/*
 * Starts the shop music once and keeps it across scene loads, replacing any main menu music.
 */
using System;
using UnityEngine;

[Serializable]
public class PreShopTheme : MonoBehaviour
{
	private GameObject bgmRef;

	public PreShopTheme()
	{
	}

	public virtual void Awake()
	{
		// Checking for the named object keeps a scene reload from starting a second copy.
		if (GameObject.Find("bgmShop") == null)
		{
			if (GameObject.Find("bgmMainMenu") != null)
			{
				UnityEngine.Object.Destroy(GameObject.Find("bgmMainMenu"));
			}
			// When muteMusic is nonzero, no music is started.
			if (PlayerPrefs.GetInt("muteMusic") == 0)
			{
				bgmRef = UnityEngine.Object.Instantiate(Resources.Load("prefabs/sounds/bgm/shopTheme", typeof(GameObject))) as GameObject;
				UnityEngine.Object.DontDestroyOnLoad(bgmRef);
				bgmRef.name = "bgmShop";
			}
		}
	}

	public virtual void Main()
	{
	}
}
