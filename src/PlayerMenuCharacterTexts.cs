/*
 * Builds the character screen of the player menu. Awake reads the saved playerIndex from
 * PlayerPrefs, instantiates one of four bio prefabs from Resources and parents it under
 * bioTextureSwitchTrans. UpdateTexts is called on demand, for example through
 * PlayerMenuInfoUpdater. It then reads the live player object and fills in the money, energy and
 * stat labels.
 */
using UnityEngine;

public class PlayerMenuCharacterTexts : MonoBehaviour
{
	
	public GUIText moneyText;
	public GUIText energyText;
	public GUIText firingText;
	public GUIText stealthText;
	public GUIText healingText;
	
	public MoneyExpManager moneyExperienceRef;
	
	private player playerMplayer;
	private int playerEnergy;
	public Transform bioTextureSwitchTrans;
	private GameObject currentPBio;
	
	void Awake()
	{
		// Indexes 1, 2 and 3 pick bob, john and eva. Any other value, including a missing key
		// (GetInt returns 0), falls back to the sam prefab.
		if(PlayerPrefs.GetInt("playerIndex")==1)
			currentPBio = Instantiate(Resources.Load("prefabs/players/bobBio",typeof(GameObject))) as GameObject;
		else if(PlayerPrefs.GetInt("playerIndex")==2)
			currentPBio = Instantiate(Resources.Load("prefabs/players/johnBio",typeof(GameObject))) as GameObject;
		else if(PlayerPrefs.GetInt("playerIndex")==3)
			currentPBio = Instantiate(Resources.Load("prefabs/players/evaBio",typeof(GameObject))) as GameObject;
		else
			currentPBio = Instantiate(Resources.Load("prefabs/players/samBio",typeof(GameObject))) as GameObject;
		
		// Parenting makes the bio follow and show with the switch transform, not sit at the scene
		// root.
		currentPBio.transform.parent = bioTextureSwitchTrans;
		currentPBio.layer = 8;//these characters must not see the ship above the clouds!

		
		
	}
	
	
	public void UpdateTexts ()
	{
		// Needs an active GameObject named "player" that carries the player component. The lookup
		// runs again on every call.
		playerMplayer = GameObject.Find("player").GetComponent(typeof(player)) as player;
		
		// For example, 15000 held shows as "$15000".
		moneyText.text = "$" + moneyExperienceRef.GetPlayerMoney() + "";
		
		
		// This index comes from the player component, not PlayerPrefs as in Awake. Only the energy
		// line reads live values, such as "80/100". The three ratings are fixed strings for each
		// index, and values other than 1 to 3 take the last branch.
		if(playerMplayer.GetPlayerIndex()==1)
		{
			playerEnergy = playerMplayer.GetPlayerEnergy();
			energyText.text = "" + playerEnergy + "/" + playerMplayer.GetPlayerTopEnergy();//topenergy can be changeable by upgrading!
			firingText.text = "6/10";
			stealthText.text = "4/10";
			healingText.text = "4/10";
		}
		else if(playerMplayer.GetPlayerIndex()==2)
		{
			playerEnergy = playerMplayer.GetPlayerEnergy();
			energyText.text = "" + playerEnergy + "/" + playerMplayer.GetPlayerTopEnergy();//topenergy can be changeable by upgrading!
			firingText.text = "3/10";
			stealthText.text = "9/10";
			healingText.text = "2/10";
		}
		else if(playerMplayer.GetPlayerIndex()==3)
		{
			playerEnergy = playerMplayer.GetPlayerEnergy();
			energyText.text = "" + playerEnergy + "/" + playerMplayer.GetPlayerTopEnergy();//topenergy can be changeable by upgrading!
			firingText.text = "2/10";
			stealthText.text = "2/10";
			healingText.text = "10/10";
		}
		else
		{
			playerEnergy = playerMplayer.GetPlayerEnergy();
			energyText.text = "" + playerEnergy + "/" + playerMplayer.GetPlayerTopEnergy();//topenergy can be changeable by upgrading!
			firingText.text = "9/10";
			stealthText.text = "3/10";
			healingText.text = "2/10";
		}
		
		
		
		
		
	}
}
