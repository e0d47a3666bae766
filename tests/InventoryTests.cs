using UnityEngine;
using Xunit;

public class InventoryTests
{
	[Fact]
	public void AmmoPastMaxStackGoesOnInTheNextSlot ()
	{
		Game.Open("test");
		InventoryManager Inventory = Game.Find<InventoryManager>("[PlayerObject]");
		Inventory.GetItem(1, 45);
		Assert.Equal(57, Inventory.GetItemQuantity(1));
		Assert.Equal("50", Game.Text("Slot2"));
		Assert.Equal("7", Game.Text("Slot3"));
	}
}
