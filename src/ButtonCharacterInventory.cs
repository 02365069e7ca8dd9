using UnityEngine;

/// <summary>
/// Opens the in-game inventory from the pause menu: on release it activates the inventory view,
/// its backdrop and its four buttons and sets Flip false on their quads, the reverse of what
/// PauseTheGame does to them.
/// </summary>
public class ButtonCharacterInventory : MonoBehaviour
{
    public ButtonsPauseManager myPauseManager;

    private GUIQuadObj thisObject;
    private Color thisColor;

    private bool isPressed;

    public AudioClip menuBack;

    private AudioSource audioSource;

    // Use this for initialization
    void Start()
    {
        thisObject = (GUIQuadObj)gameObject.GetComponent(typeof(GUIQuadObj));

        thisColor = thisObject.Tint;
        thisColor.a = 0.85f;
        thisObject.SetRGBA(thisColor);

        audioSource = audio;
        audioSource.clip = menuBack;
    }

    private void onGUIDown(TouchWrapper pTouch)
    {
        Debug.Log(gameObject.name + " Began");
        if (!isPressed)
        {
            thisColor.a = 1.0f;
            thisObject.SetRGBA(thisColor);
        }
        isPressed = true;

        audioSource.Play();
    }

    private void onGUIUp(TouchWrapper pTouch)
    {
        Debug.Log(gameObject.name + " Ended");
        if (isPressed)
        {
            thisColor.a = 0.85f;
            thisObject.SetRGBA(thisColor);
        }
        isPressed = false;

        myPauseManager.inGamePlayerInventory.SetActiveRecursively(true);
        myPauseManager.inGamePlayerInventoryBack.SetActiveRecursively(true);
        myPauseManager.characterInventoryBack.SetActiveRecursively(true);
        myPauseManager.characterInventoryNext.SetActiveRecursively(true);
        myPauseManager.characterInventoryUse.SetActiveRecursively(true);
        myPauseManager.characterInventoryEquip.SetActiveRecursively(true);

        myPauseManager.characterInventoryBackGui.Flip = false;
        myPauseManager.characterInventoryNextGui.Flip = false;
        myPauseManager.characterInventoryUseGui.Flip = false;
        myPauseManager.characterInventoryEquipGui.Flip = false;
    }
}
