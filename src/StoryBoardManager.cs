/*
 * Shows the storyboard text for the saved day, then starts the game after skip. Start reads "Level
 * Index", creating it as 1 if missing, and passes storyboard text to StartSkrollin. It also
 * destroys shop and main-menu music and spawns the storyboard theme unless muted. Skip plays the
 * accept sound and, 3 seconds later, loads scene 5 or 2.
 */
using UnityEngine;
using System.Collections;

public class StoryBoardManager : MonoBehaviour
{

	public ButtonShopBuy bSkip;
	private TextAsset textAssetToDisplay;
	int levelIndex=1;
	public AudioClip sheetPaper, menuAccept;	
	public StartSkrollin startSkrollinInstance;
	
	private bool switchOn;
	
	GameObject bgmusic=null;
	
	private AudioSource audioSource;
	
		
	void Awake ()
	{
		audioSource = GetComponent<AudioSource>();
	}
	
	
	// Use this for initialization
	void Start () {	
				
		DayPrefabLoad();
		
		
		// destoy bgm shop when out of shop
		if(GameObject.Find("bgmShop")!=null)
			Destroy(GameObject.Find("bgmShop"));
		// Destoy bgm MainMenu when go to shop
		if(GameObject.Find("bgmMainMenu")!=null)
			Destroy(GameObject.Find("bgmMainMenu"));
		
		// A value of 0, which includes a missing key, means music plays.
		if(PlayerPrefs.GetInt("muteMusic")==0)
			bgmusic = Instantiate(Resources.Load("prefabs/sounds/bgm/bgmStoryBoardTheme",
			typeof(GameObject))) as GameObject;
		
	}
		
	void Update ()
	{
		if(bSkip.GetIsPressed())// GO TO GAME
		{			
			audioSource.clip = menuAccept;
			audioSource.Play();
			
			// The button is not reset here, so each frame it reads pressed starts another delayed
			// coroutine.
			StartCoroutine(DeleteBgmsAndStartGame(3));
		}
		
	}
	
	public IEnumerator DeleteBgmsAndStartGame(float secs)
	{
		yield return new WaitForSeconds(secs);
		
		if(GameObject.Find("bgmMainMenu")!=null)
			Destroy(GameObject.Find("bgmMainMenu"));
		
		if(GameObject.Find("bgmShop")!=null)
			Destroy(GameObject.Find("bgmShop"));
		
		
		// Only exactly 47 goes to scene 5. Higher levels show day47 text but load scene 2.
		if(levelIndex == 47)//mid boss lvl
			Application.LoadLevel(5);
		else
			Application.LoadLevel(2);
	}
	
	
	public void DayPrefabLoad ()
	{

		if(PlayerPrefs.HasKey("Level Index"))
		{
			levelIndex = PlayerPrefs.GetInt("Level Index");
		}
		else
		{
			PlayerPrefs.SetInt("Level Index",1);
			levelIndex = 1;
		}	
		
		// Any level above 46 reuses day47, while level 12, for example, loads storyboard/day12.
		if(levelIndex>46)
		{
			textAssetToDisplay = Resources.Load("storyboard/day47") as TextAsset;
			
			startSkrollinInstance.SetWindowText(textAssetToDisplay.text);
		}
		else
		{
			textAssetToDisplay = Resources.Load("storyboard/day"+levelIndex) as TextAsset;
			
			startSkrollinInstance.SetWindowText(textAssetToDisplay.text);
		}
		
		
	}
	
}
