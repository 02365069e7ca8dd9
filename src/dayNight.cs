/*
 * Sets fog colour and density, camera background, ambient light and the scene's directional light
 * colour to suit the loaded level. Start first turns the scene name into a level number, then
 * waits one frame and picks one of three lighting presets, day, dawn or night, by that number. The
 * inspector fields are not read here; only levelIndex decides the preset.
 */
using UnityEngine;
using System.Collections;

/* This script makes changes to the environment to enhance performance whilst creating the best/relevant */
/* atmosphere. */
[System.Serializable]
public class dayNight : MonoBehaviour
{
	public virtual void Main()
	{
	}
	
	public GameObject mistObj;
	public Light dirLight;
	public Renderer bloodMat;
	public Renderer shadowMat;
	/// <summary>
	/// levelIndex is the level number that picks the preset; levelIndexF holds the same number as a
	/// float, and levelIndexI is a copy taken once the mapping is done.
	/// </summary>
	private bool isDay;
	private int levelIndex;
	private float levelIndexF;
	private int levelIndexI;
	private Light flashLight;
	private Camera mainCam;
	public Material bloodMatMulti;
	public Material bloodMatCulled;
	
	/// <summary>
	/// These defaults match the level-1 fallback in Start, so the fields read as level 1 until
	/// Start has run.
	/// </summary>
	public dayNight()
	{
		isDay = true;
		levelIndex = 1;
		levelIndexF = 1;
		levelIndexI = 1;
	}
	
	/// <summary>
	/// Start returns IEnumerator, so Unity runs it as a coroutine. Everything before the yield,
	/// including the scene-name mapping, happens in the first frame.
	/// </summary>
	public virtual IEnumerator Start()
	{
		float fadeSpeed1 = 0.75f;
		Color tempFadeSkyboxSun = new Color(0.6f, 0.6f, 0.6f, 1);
		float fadeSpeed2 = 0.25f;
		Color tempFadeAmb = new Color(0.4f, 0.4f, 0.4f, 1);
		float fadeSpeed3 = 0.25f;
		Color tempFadeAmbDark = new Color(0.145f, 0.19f, 0.21f, 1);
		float fadeSpeed4 = 0.75f;
		Color tempFadeAmb1 = new Color(0.105f, 0.175f, 0.22f, 1);
		float fadeSpeed5 = 0.25f;
		Color tempFadeAmb2 = new Color(0.05f, 0.125f, 0.17f, 1);
		float fadeSpeed6 = 1f;
		Color tempFadeLight1 = new Color(0.75f, 0.8f, 0.95f, 1);
		float fadeSpeed7 = 1f;
		Color tempFadeLight2 = new Color(0.25f, 0.25f, 0.612f, 1);
		float fadeSpeed8 = 0.25f;
		Color tempFadeLight3 = new Color(0.09f, 0.09f, 0.232f, 1);
		float fadeSpeed9 = 0.25f;
		Color tempFadeFog = new Color(0.125f, 0.225f, 0.225f, 1);
		// Maps the scene name to a level number. Any unknown scene is treated as level 1, and the
		// end scene gets 14.
		if (Application.loadedLevelName == "levelb1")
		{
			levelIndex = 1;
			levelIndexF = 1;
		}
		else
		{
			if (Application.loadedLevelName == "levelb2")
			{
				levelIndex = 2;
				levelIndexF = 2;
			}
			else
			{
				if (Application.loadedLevelName == "levelb3")
				{
					levelIndex = 3;
					levelIndexF = 3;
				}
				else
				{
					if (Application.loadedLevelName == "levelb4")
					{
						levelIndex = 4;
						levelIndexF = 4;
					}
					else
					{
						if (Application.loadedLevelName == "levelb5")
						{
							levelIndex = 5;
							levelIndexF = 5;
						}
						else
						{
							if (Application.loadedLevelName == "levelb6")
							{
								levelIndex = 6;
								levelIndexF = 6;
							}
							else
							{
								if (Application.loadedLevelName == "levelb7")
								{
									levelIndex = 7;
									levelIndexF = 7;
								}
								else
								{
									if (Application.loadedLevelName == "levelb8")
									{
										levelIndex = 8;
										levelIndexF = 8;
									}
									else
									{
										if (Application.loadedLevelName == "levelb9")
										{
											levelIndex = 9;
											levelIndexF = 9;
										}
										else
										{
											if (Application.loadedLevelName == "levelb10")
											{
												levelIndex = 10;
												levelIndexF = 10;
											}
											else
											{
												if (Application.loadedLevelName == "levelb11")
												{
													levelIndex = 11;
													levelIndexF = 11;
												}
												else
												{
													if (Application.loadedLevelName == "levelb12")
													{
														levelIndex = 12;
														levelIndexF = 12;
													}
													else
													{
														if (Application.loadedLevelName == "levelb13")
														{
															levelIndex = 13;
															levelIndexF = 13;
														}
														else
														{
															// "levelc11" is the one scene outside the levelb
															// series. Its number 14 falls into the dawn preset
															// below, so the end scene is lit like dawn levels.
															if (Application.loadedLevelName == "levelc11")
															{
																print("Is EndScene! No Bg Music");
																levelIndex = 14;
																levelIndexF = 14;
															}
															else
															{
																levelIndex = 1;
																levelIndexF = 1;
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// levelIndexI is set only after every branch above, so it always matches levelIndex,
		// including the fallback value 1.
		levelIndexI = levelIndex;
		// Camera.main finds the camera tagged MainCamera. A scene without one leaves mainCam null,
		// and setting its background colour below would then fail.
		mainCam = Camera.main;
		Color tempFogColorDay = new Color(0.31f, 0.38f, 0.45f, 1);
		// Dawn fog is darker than day fog, and night fog is darker still, so distance fades to a
		// deeper colour as the levels get darker.
		Color tempFogColorDawn = new Color(0.074f, 0.11f, 0.14f, 1);
		Color tempFogColorNight = new Color(0f, 0.025f, 0.062f, 1);
		// Lighting is applied one frame later, once the scene objects are loaded.
		yield return new WaitForSeconds(0f);
		// Levels 2, 3 and 12 are day; 1, 5, 7, 9, 11 and 14 are dawn; all others are night. Fog
		// density is the same for all three.
		if ((levelIndex == 2) || (levelIndex == 3) || (levelIndex == 12))
		{
			// Worked example: "levelb2" maps to 2, so this branch sets bluish-grey fog (0.31,
			// 0.38, 0.45), a sky-blue background and a warm ambient (0.522, 0.51, 0.451).
			RenderSettings.fogColor = tempFogColorDay;
			RenderSettings.fogDensity = 0.004f;
			Color tempBGColorDay = new Color(0.41f, 0.65f, 0.92f, 1f);
			mainCam.backgroundColor = tempBGColorDay;
			RenderSettings.ambientLight = new Color(0.522f, 0.51f, 0.451f, 1);
			if (levelIndex == 3)
			{
				Color tempFadeLamp = new Color(0.95f, 0.95f, 0.95f, 1);
				// Every branch that changes the light needs an object named "directionalLight" in
				// the scene. Day levels other than 3 keep the light's own colour.
				flashLight = GameObject.Find("directionalLight").light;
				flashLight.color = tempFadeLamp;
			}
		}
		else
		{
			if ((levelIndex == 1) || (levelIndex == 5) || (levelIndex == 7) || (levelIndex == 9) || (levelIndex == 11) || (levelIndex == 14))
			{
				RenderSettings.fogColor = tempFogColorDawn;
				RenderSettings.fogDensity = 0.004f;
				Color tempBGColorDusk = new Color(0.3f, 0.5f, 0.75f, 1f);
				mainCam.backgroundColor = tempBGColorDusk;
				// Dawn ambient (0.44, 0.581, 0.669) is tinted blue, unlike the warm day ambient,
				// which gives dawn levels their cooler look.
				RenderSettings.ambientLight = new Color(0.44f, 0.581f, 0.669f, 1);
				Color tempFadeLamp = new Color(0.95f, 0.95f, 0.95f, 1);
				flashLight = GameObject.Find("directionalLight").light;
				flashLight.color = tempFadeLamp;
			}
			else
			{
				RenderSettings.fogColor = tempFogColorNight;
				RenderSettings.fogDensity = 0.004f;
				// On night levels the background matches the fog colour, so distant geometry
				// blends into the sky.
				Color tempBGColorNight = new Color(0f, 0.025f, 0.062f, 1);
				mainCam.backgroundColor = tempBGColorNight;
				// Night ambient (0.145, 0.19, 0.21) is roughly a third of the dawn value, so unlit
				// surfaces stay dark.
				RenderSettings.ambientLight = new Color(0.145f, 0.19f, 0.21f, 1);
				// Night gives the directional light a pale blue tint, while dawn levels and day
				// level 3 get an even near-white of 0.95.
				Color tempFadeLamp = new Color(0.75f, 0.8f, 0.95f, 1);
				flashLight = GameObject.Find("directionalLight").light;
				flashLight.color = tempFadeLamp;
			}
		}
	}
}
