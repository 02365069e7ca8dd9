/*
 * Spawns an ambient-music prefab, loaded from Resources at the audioSource path, unless the stored
 * muteMusic flag is set. Releasing the Mute button toggles it, either destroying the instance or
 * creating a new one. The flag is flipped each time, so the choice persists between runs.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioVolume : MonoBehaviour
{
    private GameObject ambient;
    public string audioSource;

    public virtual void Awake()
    {
        // GetInt returns 0 for a missing key, so music starts on first launch.
        if (PlayerPrefs.GetInt("muteMusic") == 0)
        {
            StartAmbient();
        }
    }

    public virtual void Update()
    {
        if (Input.GetButtonUp("Mute"))
        {
            muteMusicOnOff();
        }
    }

    public virtual void muteMusicOnOff()
    {
        if (PlayerPrefs.GetInt("muteMusic") == 0)
        {
            ambient.audio.volume = 0;
            UnityEngine.Object.Destroy(ambient);
            PlayerPrefs.SetInt("muteMusic", 1);
        }
        else
        {
            StartAmbient();
            PlayerPrefs.SetInt("muteMusic", 0);
        }
    }

    public virtual void StartAmbient()
    {
        ambient = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(audioSource, typeof(GameObject)));
    }

    public virtual void Main()
    {
    }
}
