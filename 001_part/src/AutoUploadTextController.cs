using System;
using UnityEngine;

[Serializable]
public class AutoUploadTextController : MonoBehaviour
{
    public virtual void Awake()
    {
        bool flag = false;
        if (PlayerPrefs.HasKey("Auto Upload"))
        {
            flag = (PlayerPrefs.GetInt("Auto Upload") == 1);
        }
        else
        {
            // The rest of Awake still runs; the scene change takes effect later, so the Off text
            // is set first.
            Application.LoadLevel(16);
        }
        GUIText gUIText = (GUIText)GetComponent(typeof(GUIText));
        if (flag)
        {
            gUIText.text = "Auto Upload On";
        }
        else
        {
            gUIText.text = "Auto Upload Off";
        }
    }

    public virtual void Main()
    {
    }
}
