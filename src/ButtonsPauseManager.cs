/*
 * Switches the game between play and its pause menu. PauseTheGame stops time, moves rendering to
 * the second camera, hides the HUD and shows the menu with its sub-panels reset. UnPauseTheGame
 * reverses this and restores the bullet-time scale rather than normal speed. Both methods send
 * messages to the other components on this object for render settings and zombies, and both play
 * the same menuBack clip.
 */
using UnityEngine;

public class ButtonsPauseManager : MonoBehaviour {
	
	public GameObject myAmmoText;
	public GameObject inGameUIButtons;
	public GameObject inGamePlayerMenu;
	public GameObject inGamePlayerMenuButtons;
	public GameObject inGamePlayerInventory;
	public GameObject inGamePlayerInventoryBack;
	public Camera mainCam;
	public Camera mainCam2;
	public GameObject yesButton;
	public GameObject noButton;
	public GUIQuadObj yesButtonGui;
	public GUIQuadObj noButtonGui;	
	public GameObject characterInventoryBack;
	public GameObject characterInventoryNext;
	public GameObject characterInventoryUse;
	public GameObject characterInventoryEquip;	
	public GUIQuadObj characterInventoryBackGui;
	public GUIQuadObj characterInventoryNextGui;
	public GUIQuadObj characterInventoryUseGui;
	public GUIQuadObj characterInventoryEquipGui;
	
	public BulletTimeManager myBulletTimeManager;
	public GUIText inventoryEquipErrorText;
	public ButtonStatesReload reloadButton;
	
	private MouseLookiPhone myMouseLook;
	
	public AudioClip menuBack;
	private AudioSource audioSource;
	
	void  Start (){
		// Start needs an object named "thirdPersonCam" that carries a MouseLookiPhone; the menu
		// buttons begin hidden.
		myMouseLook = GameObject.Find("thirdPersonCam").GetComponent(typeof(MouseLookiPhone)) as MouseLookiPhone;
		inGamePlayerMenuButtons.SetActiveRecursively(false);
		audioSource = audio;
		audioSource.clip = menuBack;
	}
	
	public void PauseTheGame( ){
		// With a time scale of 0, time-scaled motion stops, and so do coroutines waiting on
		// WaitForSeconds.
		Time.timeScale = 0;
		
		// Settings are stored before they are replaced, so RestoreRenderSettings in UnPauseTheGame
		// can bring them back.
		SendMessage("StoreRenderSettings");
		SendMessage("SetRenderSettings");
		
		myMouseLook.allowMouseLook = false;
		myAmmoText.SetActiveRecursively(false);
		mainCam.enabled = false;
		mainCam2.enabled = true;
		inGameUIButtons.SetActiveRecursively(false);
		inGamePlayerMenu.SetActiveRecursively(true);
		inGamePlayerMenuButtons.SetActiveRecursively(true);
		inGamePlayerInventory.SetActiveRecursively(false);
		inGamePlayerInventoryBack.SetActiveRecursively(false);
		yesButton.SetActiveRecursively(false);
		noButton.SetActiveRecursively(false);
		
		yesButtonGui.Flip = true;
		noButtonGui.Flip = true;
		SendMessage("PauseAllZombies");
		
		SendMessage("UpdatePlayerCharacterMenu");
		characterInventoryBack.SetActiveRecursively(false);
		characterInventoryNext.SetActiveRecursively(false);
		characterInventoryUse.SetActiveRecursively(false);
		characterInventoryEquip.SetActiveRecursively(false);
		characterInventoryBackGui.Flip = true;
		characterInventoryNextGui.Flip = true;
		characterInventoryUseGui.Flip = true;
		characterInventoryEquipGui.Flip = true;
		// Clears any old equip error so it does not show when the menu opens again.
		inventoryEquipErrorText.text = string.Empty;
		
		// Releases the reload button so it does not come back stuck in the pressed state after the
		// pause.
		reloadButton.SetIsPressed(false);
		
		audioSource.Play();
	}
	
	public void UnPauseTheGame(){
		// The time scale comes from bulletTimeScale, not 1, so a slowed scene stays slowed after
		// the pause.
		Time.timeScale = myBulletTimeManager.bulletTimeScale;
		myBulletTimeManager.StartBulletTime();
		SendMessage("RestoreRenderSettings");
		myAmmoText.SetActiveRecursively(true);
		mainCam2.enabled = false;
		mainCam.enabled = true;
		myMouseLook.allowMouseLook = true;
		inGamePlayerMenu.SetActiveRecursively(false);
		inGamePlayerMenuButtons.SetActiveRecursively(false);
		inGamePlayerInventory.SetActiveRecursively(false);
		inGamePlayerInventoryBack.SetActiveRecursively(false);
		inGameUIButtons.SetActiveRecursively(true);
		
		SendMessage("UnPauseAllZombies");
		audioSource.Play();
		
	}
	
}
