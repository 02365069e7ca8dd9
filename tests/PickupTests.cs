/*
 * Gives the player items in a started level. The theory loads a pickup prefab by name a few units
 * ahead and walks into it, then checks the item text, the slot's quantity and how long the text
 * stays up. The fact calls the ammo trigger directly over thirty random seeds.
 */
using UnityEngine;
using Xunit;

public class PickupTests : EngineTest
{
	[Theory]
	[InlineData("Bandage", "you got bandage.", 0, 3)]
	[InlineData("Energy", "you got energy drink.", 1, 3)]
	[InlineData("MedKit", "you got first aid kit.", 2, 1)]
	[InlineData("Adrenaline", "you got adrenaline drink.", 12, 3)]
	public void WalkingIntoAPickupGivesTheItemWithItsTextForSixSeconds(string pickup, string text, int slot, int quantity)
	{
		Level.NewGame();
		var l = Level.Start();
		var item = Object.Instantiate(Resources.Load("prefabs/itemsPickup/trigger" + pickup + "P"), l.Ahead(4), Quaternion.identity);
		Level.Walk(0.3f);
		Assert.False(item);
		Assert.Equal(text, l.ItemText.text);
		Assert.Equal(quantity, l.Inventory.GetComponentsInChildren<Item>()[slot].quantity);
		// Running 5.5 s and then 0.5 s brackets the six-second text: it is still on just before
		// and off just after.
		EngineHost.Run(5.5f);
		Assert.True(l.ItemText.enabled);
		EngineHost.Run(0.5f);
		Assert.False(l.ItemText.enabled);
	}

	[Fact]
	public void AnAmmoPickupGivesAmmoForAWeapon()
	{
		Level.NewGame();
		var l = Level.Start();
		for (int seed = 0; seed < 30; seed++)
		{
			int ammo = l.Weapons.GetWeaponAmmoCount(1);
			Random.seed = seed;
			l.Items.PlayerIsInAmmoTrigger(new GameObject());
			Assert.Matches("^you got  ?(: )?Handgun 9 Cal ammo.$", l.ItemText.text);
			Assert.True(l.Weapons.GetWeaponAmmoCount(1) > ammo);
		}
	}
}
