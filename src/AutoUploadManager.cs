/*
 * Records the player's auto-upload choice in PlayerPrefs: in any frame where the yes button
 * reports pressed it stores 1 under "Auto Upload", and where the no button reports pressed it
 * stores 0.
 */
using System;
using UnityEngine;

[Serializable]
public class AutoUploadManager : MonoBehaviour
{
    public ButtonCharacterMenuBack noButton;
    public ButtonCharacterMenuBack yesButton;
    private int autoUpload;
    private string lastPressed = string.Empty;
    private AudioSource audioSource;

    public virtual void Awake()
    {
        if (PlayerPrefs.HasKey("Auto Upload"))
        {
            autoUpload = PlayerPrefs.GetInt("Auto Upload");
        }
        audioSource = audio;
    }

    public virtual void Update()
    {
        if (yesButton.GetIsPressed())
        {
            PlayerPrefs.SetInt("Auto Upload", 1);
        }
        // The no check runs after yes, so if both report pressed in the same frame the stored
        // value ends as 0.
        if (noButton.GetIsPressed())
        {
            PlayerPrefs.SetInt("Auto Upload", 0);
        }
    }

    public virtual void Main()
    {
    }
}
