/*
 * Tests the story scene's inventory, pickups, examining and doors. Each test opens "test" and
 * calls the components' public methods directly, turning the player with Game.Face toward pieces
 * laid out around the origin. It then checks slot texts, HP, notice texts, sounds and the active
 * scene. Picker and Notice fetch the player's components by object name, and Slot counts from 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class InventoryTests
{
	private static ObjectPicker Picker
	{
		get { return Game.Find<ObjectPicker>("[PlayerObject]"); }
	}

	private static NoticeWindow Notice
	{
		get { return Game.Find<NoticeWindow>("[NoticeWindow]"); }
	}

	private static ItemProperties Slot (int Number)
	{
		return Game.Inventory.SlotGameObject[Number - 1].GetComponent<ItemProperties>();
	}

	[Fact]
	public void AmmoPastMaxStackGoesOnInTheNextSlotAndIsUsedFromTheLastSlotFirst ()
	{
		Game.Open("test");
		// Starting with 12 ammo, adding 45 gives 57: Slot2 shows 50 and the other 7 go into Slot3.
		Game.Inventory.GetItem(1, 45);
		Assert.Equal(57, Game.Inventory.GetItemQuantity(1));
		Assert.Equal("50 7", Game.Text("Slot2") + " " + Game.Text("Slot3"));
		// Removing 10 empties Slot3's 7 first and takes 3 from Slot2, leaving 47.
		Game.Inventory.RemoveItem(1, 10);
		Assert.Equal("47 00", Game.Text("Slot2") + " " + Game.Text("Slot3"));
	}

	[Fact]
	public void PickingUpPutsEachItemInTheInventoryAndTakesItAway ()
	{
		Game.Open("test");
		// Without turning, the pick reaches the kit at (0,2). It lands in Slot3 because Slots 1
		// and 2 hold the starting items.
		Picker.PickupItem();
		Assert.Null(GameObject.Find("Small Health Kit"));
		Assert.Equal("Small Health Kit Small Health Kit 1", Slot(3).ItemName + " " + Slot(3).ItemSprite.sprite.name + " " + Game.Text("Slot3"));
		Assert.True(Game.Find<AudioSource>("[PickupItemSound]").isPlaying);
		Scenes.Run(1);
		// The player faces east, toward the ammo box at (2,0).
		Game.Face(1, 0);
		int Amount = Picker.Target.GetComponent<ItemScript>().Amount;
		Assert.InRange(Amount, 5, 10);
		Picker.PickupItem();
		Assert.Equal((12 + Amount).ToString(), Game.Text("BulletLoadsText"));
		Assert.Null(GameObject.Find("9mm Ammo Box"));
		Scenes.Run(1);
		Game.Face(-1, 0);
		Picker.PickupItem();
		Assert.Equal(1, Game.Inventory.GetItemQuantity(7));
		Assert.Null(GameObject.Find("Library Key"));
	}

	[Fact]
	public void WithNoRoomThePickButtonGreysOutAndTheItemStays ()
	{
		Game.Open("test");
		// Six single item-6 adds fill Slots 3 to 8. One frame then lets the pick button update.
		for (int Free = 6; Free > 0; Free--)
		{
			Game.Inventory.GetItem(6, 1);
		}
		Scenes.Run(Scenes.FrameLength);
		Assert.False(Picker.PickButton.interactable);
		Picker.PickupItem();
		Assert.NotNull(GameObject.Find("Small Health Kit"));
		Assert.Equal(0, Game.Inventory.GetItemQuantity(2));
	}

	[Fact]
	public void AHealthKitsSlotOpensTheUseWindowAndUseHealsAndEmptiesIt ()
	{
		Game.Open("test");
		// From HP 10, item 2 heals to 14. Using the handgun's Slot1 opens no window.
		Game.Movement.HP = 10;
		Game.Inventory.GetItem(2, 1);
		InventoryIcons Use = Game.Find<InventoryIcons>("[UseWindow]");
		Slot(1).UseItem();
		Assert.False(Use.UseItemWindow.activeSelf);
		Slot(3).UseItem();
		Assert.True(Use.UseItemWindow.activeSelf);
		Assert.Equal("Small Health Kit Small Health Kit", Game.Text("ItemToUse") + " " + Game.Find<Image>("ItemIcon").sprite.name);
		Use.Use();
		Assert.Equal(14, Game.Movement.HP);
		Assert.Equal("Empty 00", Slot(3).ItemSprite.sprite.name + " " + Game.Text("Slot3"));
		Assert.False(Use.UseItemWindow.activeSelf);
	}

	/// <summary>
	/// Item 3 heals 6 (10 to 16), item 4 heals 10 (5 to 15), and from 15 it stops at 20. Each use
	/// takes one of the two kits.
	/// </summary>
	[Theory]
	[InlineData(3, 10, 16)]
	[InlineData(4, 5, 15)]
	[InlineData(4, 15, 20)]
	public void EachHealthKitHealsItsAmountUpTo20 (int ID, int HP, int Healed)
	{
		Game.Open("test");
		Game.Movement.HP = HP;
		Game.Inventory.GetItem(ID, 2);
		Game.Inventory.UseItem(ID);
		Assert.Equal(Healed, Game.Movement.HP);
		Assert.Equal(1, Game.Inventory.GetItemQuantity(ID));
	}

	[Fact]
	public void ItemsGivenAtTheStartAreHeldAndTheGiversAreGone ()
	{
		Game.Open("test");
		Assert.Equal("Handgun 1 9mm Ammo 12", string.Join(" ", Slot(1).ItemName, Slot(1).Quantity, Slot(2).ItemName, Slot(2).Quantity));
		Assert.Equal("12", Game.Text("BulletLoadsText"));
		Assert.Null(GameObject.Find("[GiveHandgun]"));
		Assert.Null(GameObject.Find("[GiveAmmo]"));
	}

	[Fact]
	public void ExaminingShowsTheObjectsWordsAndPlaysItsSound ()
	{
		Game.Open("test");
		// The player faces (1,1), toward the notice board at (2,2).
		Game.Face(1, 1);
		Picker.PickupItem();
		Assert.True(Notice.NoticeWindowObject.activeSelf);
		Assert.Equal("Notice: The library is closed until further notice.", Game.Text("NoticeEmitter") + ": " + Game.Text("NoticeContent"));
		Assert.True(Game.Find<AudioSource>("Notice Board").isPlaying);
	}

	[Fact]
	public void TheLibraryDoorTakesTheKeyAndThenLetsThePlayerIn ()
	{
		Game.Open("test");
		PhasedDoor Door = Game.Find<PhasedDoor>("Library Door");
		// The first examine without the key stays at phase 0. With the key it moves to phase 1 and
		// takes the key. The third examine plays the sound and moves the player to z 40.
		Game.Face(1, -1);
		Picker.PickupItem();
		Assert.Equal(0, Door.PhaseNumber);
		Assert.Equal("It is locked. The library key must be around.", Game.Text("NoticeContent"));
		Notice.CloseNoticeWindow();
		Game.Inventory.GetItem(7, 1);
		Picker.PickupItem();
		Assert.Equal(1, Door.PhaseNumber);
		Assert.Equal("The key fits.", Game.Text("NoticeContent"));
		Assert.Equal(0, Game.Inventory.GetItemQuantity(7));
		Assert.False(Door.GetComponent<AudioSource>().isPlaying);
		Picker.PickupItem();
		Assert.True(Door.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(40, GameObject.Find("[PlayerObject]").transform.position.z);
	}

	[Fact]
	public void TheExitDoorFadesAndLoadsItsMapASecondLater ()
	{
		Game.Open("test");
		// The handgun is held from the start, so the exit is ready at once.
		Game.Face(-1, -1);
		Picker.PickupItem();
		Assert.Equal("Ready to go.", Game.Text("NoticeContent"));
		Picker.PickupItem();
		Assert.True(Game.Find<Animation>("[FadeObject]").isPlaying);
		// The scene is unchanged after 27 frames and is MainMenu after 6 more, 33 frames in all.
		Scenes.Run(0.9f);
		Assert.Equal("test", SceneManager.GetActiveScene().name);
		Scenes.Run(0.2f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void ABookShowsEveryPageInOrderEachAfterTheOneBeforeIsClosed ()
	{
		Game.Open("test");
		Game.Face(-1, 1);
		Picker.PickupItem();
		// Half a second passes before the first page is read. Each close then reveals the next
		// page.
		Scenes.Run(0.5f);
		foreach (string Page in Game.Find<BookRead>("Diary").Content)
		{
			Assert.Equal(Page, Game.Text("NoticeContent"));
			Notice.CloseNoticeWindow();
		}
		Assert.False(Notice.NoticeWindowObject.activeSelf);
	}

	[Fact]
	public void TheTriggerHidesOrShowsTheBuildingWhenThePlayerEntersOnly ()
	{
		Game.Open("test");
		GameObject Building = GameObject.Find("Building");
		GameObject Player = GameObject.Find("[PlayerObject]");
		// The zombie stands on the trigger to show that it has no effect. The player at z -7 is
		// within radius 1 of -8 and hides the building.
		GameObject.Find("ZombieRegular").transform.position = new Vector3(0, 0, -8);
		Scenes.Run(Scenes.FrameLength);
		Assert.True(Building.activeSelf);
		Player.transform.position = new Vector3(0, 0, -7);
		Scenes.Run(Scenes.FrameLength);
		Assert.False(Building.activeSelf);
		// With Option set, the player leaves and re-enters to show the building again.
		Game.Find<Trigger>("BuildingTrigger").Option = true;
		Player.transform.position = new Vector3(0, 0, 0);
		Scenes.Run(Scenes.FrameLength);
		Player.transform.position = new Vector3(0, 0, -7);
		Scenes.Run(Scenes.FrameLength);
		Assert.True(Building.activeSelf);
	}
}
