/*
 * Shows "Auto Upload On" or "Auto Upload Off" in this object's GUIText from the stored "Auto
 * Upload" flag, and also loads level 16 when no choice has been stored yet.
 */
using System;
using UnityEngine;

[Serializable]
public class AutoUploadTextController : MonoBehaviour
{
    public virtual void Awake()
    {
        bool autoUploadOn = false;
        if (PlayerPrefs.HasKey("Auto Upload"))
        {
            // Only a stored value of exactly 1 counts as on; any other number shows the off
            // wording.
            autoUploadOn = (PlayerPrefs.GetInt("Auto Upload") == 1);
        }
        else
        {
            Application.LoadLevel(16);
        }
        GUIText autoUploadText = (GUIText)GetComponent(typeof(GUIText));
        if (autoUploadOn)
        {
            autoUploadText.text = "Auto Upload On";
        }
        else
        {
            autoUploadText.text = "Auto Upload Off";
        }
    }

    public virtual void Main()
    {
    }
}
