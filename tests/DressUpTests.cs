/*
 * Drives the dress-up scripts the way a tap would: each test builds only the objects a script
 * touches, puts the pointer on an item and calls the script's tap handler, then checks the sprite
 * shown, which groups are visible, the ad log and the analytics events.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The dress-up level: shelf items, shelf samples and dress samples.</summary>
public class DressUpTests
{
	[Fact]
	public void ShelfItemsChangeTheirTargetsAndAllSixRunTheLevelUpAdOnce()
	{
		World.Level(2);
		CheckLevelComplete check = World.Add<CheckLevelComplete>("Check", 0f, 0f);
		string[] targets = { "PrincessDress", "PrincessNeckalce", "PrincessTiara", "BabyDress", "BabyToys", "BabyHairClip" };
		// Seven items for six targets: item 6 goes to targets[0] again, so it fills a target that
		// is already done.
		for (int i = 0; i < 7; i++)
		{
			tk2dSprite item = World.Add<tk2dSprite>("Item" + i, 100f * i, 600f);
			item.SetSprite("sample" + i);
			World.Box(item.gameObject);
			ChangeSpritController shelf = World.Add<ChangeSpritController>("Shelf" + i, 0f, 0f);
			shelf.GO = World.Add<tk2dSprite>(targets[i % 6], 0f, 0f);
			shelf.Hud = World.Hud;
			shelf.checkLevelComplete = check;
			Input.mousePosition = item.transform.position;
			shelf.updateSprit();
			Assert.Equal("sample" + i, shelf.GO.CurrentSprite.name);
			// The ad line first appears when the sixth target changes (i = 5) and stays at one
			// after the seventh, so a repeated target does not run it again.
			Assert.Equal(i < 5 ? 0 : 1, World.Logged("AdManager: show interstitial"));
		}
		Assert.Equal(1, GA.Events.Count(e => e == "Level2:Completed"));
		// The sparkles are shown within half a second of the level completing.
		Engine.Run(0.5f);
		Assert.True(World.Hud.sparkleParent.activeSelf);
	}

	[Fact]
	public void EachShelfSampleButtonLeavesExactlyItsGroupVisible()
	{
		World.Reset();
		ShelfSampleController shelf = World.Add<ShelfSampleController>("Shelf", 0f, 0f);
		GameObject[] groups = Enumerable.Range(0, 6).Select(i => World.Make("Group" + i, 0f, 0f)).ToArray();
		shelf.princesDresses = groups[0];
		shelf.princesTiaras = groups[1];
		shelf.princesNeclases = groups[2];
		shelf.babyDresses = groups[3];
		shelf.babyHairClipes = groups[4];
		shelf.babyToyes = groups[5];
		string[] buttons = { "showPrincessDress", "showPrincessTiara", "showPrincessNeclas", "showBabyDress", "showBabyHairClip", "showBabyToys" };
		for (int i = 0; i < 6; i++)
		{
			shelf.SendMessage(buttons[i]);
			Assert.Equal(Enumerable.Range(0, 6).Select(j => j == i), groups.Select(g => g.activeSelf));
		}
	}

	[Fact]
	public void TappedDressSampleDressesThePrincessOnlyWhenItIsADress()
	{
		World.Level();
		tk2dSprite princess = World.Add<tk2dSprite>("Princess", 0f, 0f);
		princess.tag = "PrincessDress";
		DressItem dresses = World.Add<DressItem>("Dresses", 0f, 0f);
		World.Box(World.Make("PrinceDress03", 300f, 600f)).gameObject.AddComponent<tk2dSprite>();
		World.Box(World.Make("Necklace", 500f, 600f)).gameObject.AddComponent<tk2dSprite>();
		Engine.Frame();
		Input.mousePosition = new Vector3(300f, 600f, 0f);
		dresses.updateSprit();
		Assert.Equal("PrinceDress03", princess.CurrentSprite.name);
		// Both samples have sprites and boxes; only the one whose name marks it as a dress changes
		// the princess, so the tap on Necklace at (500, 600) leaves PrinceDress03 on.
		Input.mousePosition = new Vector3(500f, 600f, 0f);
		dresses.updateSprit();
		Assert.Equal("PrinceDress03", princess.CurrentSprite.name);
	}
}
