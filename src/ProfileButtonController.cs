/*
 * Edits the profile name, email and zip kept in PlayerPrefs. Awake loads the stored values into
 * both an original copy and an editable copy, then sets the labels. OnGUI binds three text areas
 * to the editable copies and saves a field when Return is released or a newline is typed. Update
 * polls the buttons: a field button plays the accept sound, next saves the edited values and back
 * writes the originals again. Every save goes through UpdateProfile, which writes the "Profile "
 * key and relabels the field.
 */
using UnityEngine;

public class ProfileButtonController : MonoBehaviour
{
	
	public GUIText nameText;
	public GUIText emailText;
	public GUIText zipText;
	
	public ButtonCheatMenuOpenKeyboard nameButton;
	public ButtonCheatMenuOpenKeyboard emailButton;
	public ButtonCheatMenuOpenKeyboard zipButton;
	public ButtonCharacterMenuBack backButton;
	public ButtonCharacterMenuBack nextButton;
	
	//string use
	private string originalNameText = "";
	private string originalEmailText = "";
	private string originalZipText = "";
	/// <summary>
	/// Edited copies, bound to the text areas in OnGUI. They start equal to the loaded values, or
	/// empty if no key exists.
	/// </summary>
	private string newNameText = "";
	private string newEmailText = "";
	private string newZipText = "";
	
	public AudioClip menuAccept;
	public AudioClip valid;
	public AudioClip invalid;
	
	
	/// <summary>
	/// Set to "Name", "Email" or "Zip" by whichever field button was pressed last.
	/// </summary>
	private string lastPressed = "";
	
	private AudioSource audioSource;
	
	private string cheatTextBak = "Cheat code.";
	
	private bool playedOnce;
	
	private bool isDemo;
	
	private bool iWhatEverythingToggled=true;
	
	
	
	// Use this for initialization
	void Awake ()
	{
		
		//player,username,email,zip
		if(PlayerPrefs.HasKey("Profile Name"))
		{
			// When a key is missing, both copies stay empty, so the label reads just "Name: ".
			originalNameText = PlayerPrefs.GetString("Profile Name");
			newNameText = originalNameText;
		}
		if(PlayerPrefs.HasKey("Profile Email"))
		{
			originalEmailText = PlayerPrefs.GetString("Profile Email");
			newEmailText = originalEmailText;
		}
		if(PlayerPrefs.HasKey("Profile Zip"))
		{
			originalZipText = PlayerPrefs.GetString("Profile Zip");
			newZipText = originalZipText;
		}
		
		
		nameText.text = "Name: "+ originalNameText;
		emailText.text = "Email: "+originalEmailText;
		zipText.text = "Zip: "+originalZipText+"\n\n*Name (Handle) is Required";
		
		
		// OpenKeyboard and UpdateProfile use this source directly, so an AudioSource must sit on
		// the same object.
		audioSource = GetComponent<AudioSource>();
		
		if(!isDemo && PlayerPrefs.GetInt("demoMode") == 1)
			isDemo = true;
	}
	
	void Start ()
	{
		
	}
	
	
	// Update is called once per frame
	void Update ()
	{				
		if(nameButton.GetIsPressed())
		{
			
			OpenKeyboard(newNameText);
			nameButton.SetIsPressed(false);
			lastPressed = "Name";
			
		}
		
		if(emailButton.GetIsPressed())
		{
			
			OpenKeyboard(newEmailText);
			emailButton.SetIsPressed(false);
			lastPressed = "Email";
			
		}
		
		if(zipButton.GetIsPressed())
		{
			
			OpenKeyboard(newZipText);
			zipButton.SetIsPressed(false);
			lastPressed = "Zip";
			
		}
		
		// Its pressed state is not cleared here, so all three saves repeat on every frame it stays
		// pressed.
		if(nextButton.GetIsPressed())
		{
			
			UpdateProfile(newNameText,"Name");
			UpdateProfile(newEmailText,"Email");
			UpdateProfile(newZipText,"Zip");
			
			
		}
		
		// Writes back the Awake values, undoing any edits already saved by Return or next during
		// this visit.
		if(backButton.GetIsPressed())
		{
			UpdateProfile(originalNameText,"Name");
			UpdateProfile(originalEmailText,"Email");
			UpdateProfile(originalZipText,"Zip");
		}		
		
	}
	
	
	public void OnGUI()
	{
		
		// TextArea returns the current contents each call, so assigning it back is what keeps
		// typed edits. Rects are fixed pixel positions.
		newNameText = GUI.TextArea(new Rect(300,150,200,30),newNameText);
		newEmailText = GUI.TextArea(new Rect(300,250,200,30),newEmailText);
		newZipText = GUI.TextArea(new Rect(300,350,200,30),newZipText);
		
		
		// && binds tighter than ||, so a Return release saves every field. Otherwise a field saves
		// only when it is non-empty and holds a newline, so "Sam\n" is saved as "Sam".
		if(Input.GetKeyUp(KeyCode.Return) || newNameText!=""&&newNameText.Contains(("\n")))
		{
			//remove waster letter!
			if(newNameText.Contains(("\n")))
				newNameText = newNameText.Replace("\n", "");
			
			UpdateProfile(newNameText,"Name");
		}
		
		if(Input.GetKeyUp(KeyCode.Return) || newEmailText!=""&&newEmailText.Contains(("\n")))
		{
			//remove waster letter!
			if(newEmailText.Contains(("\n")))
				newEmailText = newEmailText.Replace("\n", "");
			
			UpdateProfile(newEmailText,"Email");
		}
		
		if(Input.GetKeyUp(KeyCode.Return) || newZipText!=""&&newZipText.Contains(("\n")))
		{
			//remove waster letter!
			if(newZipText.Contains(("\n")))
				newZipText = newZipText.Replace("\n", "");
			
			UpdateProfile(newZipText,"Zip");
		}
		
	}
	
	public void OpenKeyboard (string withText)
	{
		playedOnce = true;
		audioSource.clip = menuAccept;
		audioSource.Play();
	}
	
	/// <summary>
	/// The key is "Profile " plus param, the same keys Awake reads, e.g. "Profile Email". The sound
	/// plays whatever clip was last assigned and is skipped while a clip is already playing.
	/// </summary>
	public void UpdateProfile (string value, string param)
	{
		PlayerPrefs.SetString("Profile "+param,value);
		
		if(param=="Name")
			nameText.text = "Saved Name as: "+value;
		if(param=="Email")
			emailText.text = "Saved Email as: "+value;
		if(param=="Zip")
			zipText.text = "Saved Zip as: "+value;
		
		if(!audioSource.isPlaying)
			audioSource.Play();
			
	}
			
}
