/*
 * Scrolls a credits block, with a cheat-code list appended, up the screen. When neither
 * background-music object is found, it stops at the end and fades in a closing title. Awake hides
 * the title and fills the text, Start chooses between looping and stopping, and Update moves the
 * text each frame.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class creditsText : MonoBehaviour
{
	public virtual void Main()
	{
	}
	
	public GUIText myCreditsText;
	public GameObject myTheEndText;
	private bool isTheEnd;
	private Vector2 myCreditsPos;
	
	public creditsText()
	{
		// The text starts 290 pixels below its anchor and 650 to the left.
		myCreditsPos = new Vector2((-650), (-290));
	}
	
	public virtual void Awake()
	{
		// Sets the title font material's alpha to 0 so Update can fade it in; the change is made
		// on the font's material.
		Color theEndColor = myTheEndText.guiText.font.material.color;
		theEndColor.a = 0;
		myTheEndText.guiText.font.material.color = theEndColor;
		myCreditsText.pixelOffset = myCreditsPos;
		myCreditsText.text = " � Thank You For Playing Dead Strike! \n\nWhats Next? \nTry Harder Characters.\nKill More Zoombies \nCollect More Money \nTry the Game with Cheats\n\nGet a better rank & try to be the number one Zoombie Killer! ";
		myCreditsText.text =  RuntimeServices.op_Addition(myCreditsText.text,"\n \n \n \n \n \n \n \n \n ...\n \n \n \n \n \n \n \n \n \n \n \n \n \n ... hmm still here...\n \n ... nothing to see here ...");
		myCreditsText.text =  RuntimeServices.op_Addition(myCreditsText.text,"\n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n ok fine... CHEAT CODES:");
		myCreditsText.text =  RuntimeServices.op_Addition(myCreditsText.text,"\n\n\n iwhanteverything: All Cheats On! All Cheats On/Off.\n\niamfast: Now, you run like hell! Run 5x faster.\n\niamgod: Your are now Untouchable! Enemies canot hit you.\n\niwhanttokill: One bullet per corpse! Instant-kill.\n\nidontreload: Infinite ammo and no reloads! Infinite ammo and no reloads.\n\niwhantmoney: You just won the lotto! Get $30,000,000.\n\niwhantweapons: Ready for the next civilian war! Get All weapons.\n\niwhantitems: Guess you don't need Eva anymore! Get All items.\n\niaminvisible: But, i can see you! Invisible mode, no one can see you!\n\n ");
	}
	
	public virtual void Start()
	{
		// Finding either music object selects the looping mode; with neither, the credits are
		// treated as the game's end.
		if ((GameObject.Find("bgm") != null) || (GameObject.Find("bgmMainMenu") != null))
		{
			isTheEnd = false;
		}
		else
		{
			isTheEnd = true;
		}
	}
	
	public virtual void Update()
	{
		myCreditsPos = myCreditsText.pixelOffset;
		// Scrolls at 24 pixels per second regardless of frame rate, so climbing from -290 to 4250
		// takes about 189 seconds.
		myCreditsPos.y = myCreditsPos.y + 24 * Time.deltaTime;
		myCreditsText.pixelOffset = myCreditsPos;
		print(myCreditsText.pixelOffset.y);
		// Past 4250 the text either stays there for the ending, or jumps back to -290 and scrolls
		// again.
		if (myCreditsText.pixelOffset.y > 4250)
		{
			if (isTheEnd)
			{
				Vector2 creditsOffset = myCreditsText.pixelOffset;
				creditsOffset.y = 4250;
				myCreditsText.pixelOffset = creditsOffset;
			}
			else
			{
				Vector2 creditsOffset = myCreditsText.pixelOffset;
				creditsOffset.y = -290;
				myCreditsText.pixelOffset = creditsOffset;
			}
		}
		if (isTheEnd)
		{
			// The title starts fading about 4 seconds before the stop point and gains 0.25 alpha
			// per second, so it is fully opaque 4 seconds after the fade begins.
			if (myCreditsText.pixelOffset.y > 4150)
			{
				Color theEndColor = myTheEndText.guiText.font.material.color;
				theEndColor.a += 0.25f * Time.deltaTime;
				myTheEndText.guiText.font.material.color = theEndColor;
			}
		}
	}
}
