using UnityEngine;

/// <summary>
/// Eight fixed slots; index loops run 0 to 7, so InventorySlots and SlotGameObject must both hold
/// at least eight entries in matching order.
/// </summary>
public class InventoryManager : MonoBehaviour
{
	/// <summary>
	/// A slot value of 0 means empty, so item ID 0 can never be stored or found as an item.
	/// </summary>
	public int[] InventorySlots = new int[8]; //The inventory slots that will contain items
	public GameObject[] SlotGameObject; //This array contains all 8 slot objects
	public bool IsThereAvailableSlot; //Is the inventory full? If yes, forbid item grabs. 
	private int AvailableSlot;
	public bool[] ItemID;
	public int NewQuantity;

	public void GetItem(int ID, int QuantityToAdd){
		GetAvailableSlot (true, ID, QuantityToAdd); //Get Available Slot
	}

	/// <summary>
	/// Sums every slot holding this ID, since one item can be split across several stacks.
	/// </summary>
	public int GetItemQuantity(int ID){ //To decide the item count from item ID
		int Total = 0;
		for (int i = 0; i <= 7; i++) {
			if(InventorySlots[i] == ID){
				Total += SlotGameObject[i].GetComponent<ItemProperties>().Quantity;
			}
		}
		return Total;
	}

	/// <summary>
	/// Drains from the last slot backwards, so the stack added most recently is used first.
	/// </summary>
	public void RemoveItem(int ID, int QuantityToRemove){ //Usage of item
		for (int i = 7; i >= 0; i--) {
			if(InventorySlots[i] == ID){ //If there is the item in inventory to use
				// Clears this slot and recurses for the remainder; if the inventory holds less
				// than requested, the leftover is dropped once no slot with the ID remains.
				if(QuantityToRemove > SlotGameObject[i].GetComponent<ItemProperties>().Quantity){ //If the quantity of item to use is bigger than remaining
					SlotGameObject[i].GetComponent<ItemProperties>().ItemName = "Empty";
					int temp = SlotGameObject[i].GetComponent<ItemProperties>().Quantity;
					SlotGameObject[i].GetComponent<ItemProperties>().Quantity = 0;
					SlotGameObject[i].GetComponent<ItemProperties>().ItemDescription = "Empty";
					SlotGameObject[i].GetComponent<ItemProperties>().ItemSprite.sprite = null;
					SlotGameObject[i].GetComponent<ItemProperties>().ItemID = 0;
					SlotGameObject[i].GetComponent<ItemProperties>().UpdateItemInfo();
					InventorySlots[i] = 0;
					RemoveItem(ID, QuantityToRemove - temp); //Remove the remaining
				} else if(QuantityToRemove == SlotGameObject[i].GetComponent<ItemProperties>().Quantity){
					SlotGameObject[i].GetComponent<ItemProperties>().ItemName = "Empty";
					SlotGameObject[i].GetComponent<ItemProperties>().Quantity = 0;
					SlotGameObject[i].GetComponent<ItemProperties>().ItemDescription = "Empty";
					SlotGameObject[i].GetComponent<ItemProperties>().ItemSprite.sprite = null;
					SlotGameObject[i].GetComponent<ItemProperties>().ItemID = 0;
					SlotGameObject[i].GetComponent<ItemProperties>().UpdateItemInfo();
					InventorySlots[i] = 0;
				} else{
					SlotGameObject[i].GetComponent<ItemProperties>().Quantity -= QuantityToRemove;
					if(SlotGameObject[i].GetComponent<ItemProperties>().Quantity == 0){
						SlotGameObject[i].GetComponent<ItemProperties>().ItemName = "Empty";
						SlotGameObject[i].GetComponent<ItemProperties>().ItemDescription = "Empty";
						SlotGameObject[i].GetComponent<ItemProperties>().ItemSprite.sprite = null;
						SlotGameObject[i].GetComponent<ItemProperties>().ItemID = 0;
						InventorySlots[i] = 0;
					}
					SlotGameObject[i].GetComponent<ItemProperties>().UpdateItemInfo();
				}
				// Only one slot is touched per call; any further removal happens through the
				// recursive call above.
				break;
			}
		}
	}
	
	/// <summary>
	/// Two passes: first a non-full stack of the same ID, then the first empty slot. The result is
	/// left in IsThereAvailableSlot and AvailableSlot for AddItem to read.
	/// </summary>
	public void GetAvailableSlot(bool GetItemFunction, int ID, int QuantityToAdd){
		for (int i = 0; i <= 7; i++) {
			if(InventorySlots[i] == ID && SlotGameObject[i].GetComponent<ItemProperties>().Quantity < ItemList.MaxStack[ID]){ //If there's a slot that the item is in it, and not max stacked
				IsThereAvailableSlot = true; //Slot Found
				AvailableSlot = i;
				break;
			} else {
				IsThereAvailableSlot = false; //Slot Not Found
			}
		}
		if (!IsThereAvailableSlot) { //If there's no available stack to join, search the empty slots
			for (int i = 0; i <= 7; i++) {
				if(InventorySlots[i] == 0){ //Empty Slot
					IsThereAvailableSlot = true; //Slot Found
					AvailableSlot = i;
					break;
				} else if (i == 7){ //If can't find an available slot, break the search operation
					// Setting i to 8 ends the loop, the same as a break.
					i = 8;
					IsThereAvailableSlot = false; //Slot Not Found
				}
			}
		}
		if (GetItemFunction) { //Add the item right away when called from GetItem
			AddItem (ID, QuantityToAdd);
		}
	}

	/// <summary>
	/// Relies on GetAvailableSlot having run just before, since it reads the slot that call chose.
	/// </summary>
	public void AddItem(int ID, int QuantityToAdd){
		if (IsThereAvailableSlot) { //If there's an available slot
			InventorySlots[AvailableSlot] = ID; //Write the ID number on the inventory for retrieving the data directly from list.
			SlotGameObject[AvailableSlot].GetComponent<ItemProperties>().ItemID = ID; //Write the ID number on item object itself
			SlotGameObject[AvailableSlot].GetComponent<ItemProperties>().ItemName = ItemList.ItemNames[ID]; //Get the ID from ItemList
			SlotGameObject[AvailableSlot].GetComponent<ItemProperties>().ItemDescription = ItemList.ItemDescriptions[ID];
			SlotGameObject[AvailableSlot].GetComponent<ItemProperties>().ItemSprite.sprite = GetComponent<ItemList>().ItemIcons[ID];
			// Room left in the stack decides the path. With MaxStack 10, 7 held and 5 added, 3 fit
			// here and GetItem is called again with 2.
			if(QuantityToAdd <= ItemList.MaxStack[ID] - SlotGameObject[AvailableSlot].GetComponent<ItemProperties>().Quantity){ //QuantityToAdd smaller or equal to MaxStack - Slot Quantity
				SlotGameObject[AvailableSlot].GetComponent<ItemProperties>().Quantity += QuantityToAdd;
				SlotGameObject[AvailableSlot].GetComponent<ItemProperties>().UpdateItemInfo ();
			} else { //If quantity will be more than max stacking, add the rest. This mostly the collected quantity bigger than empty stacks size
				int Temp = SlotGameObject[AvailableSlot].GetComponent<ItemProperties>().Quantity;
				SlotGameObject[AvailableSlot].GetComponent<ItemProperties>().Quantity += ItemList.MaxStack[ID] - SlotGameObject[AvailableSlot].GetComponent<ItemProperties>().Quantity;
				SlotGameObject[AvailableSlot].GetComponent<ItemProperties>().UpdateItemInfo();
				// The recursion searches again and fills the next stack or empty slot; if none is
				// left, the overflow is logged and discarded.
				GetItem(ID, QuantityToAdd - (ItemList.MaxStack[ID] - Temp));
			}
			Debug.Log (QuantityToAdd.ToString() + " Item of ID " + ID.ToString() + " Added");
		} else { //Else if no free slot
			Debug.Log ("No available slot.");
		}
	}

	/// <summary>
	/// Healing amounts per ID: 2 gives 4, 3 gives 6, 4 gives 10. UpdateHealth clamps HP to 20
	/// before one unit is removed. Other IDs do nothing.
	/// </summary>
	public void UseItem(int ID){
		if (GetItemQuantity (ID) > 0) {
			switch (ID) {
			case 2:
				GetComponent<PlayerMovement>().HP+=4;
				GetComponent<PlayerMovement>().UpdateHealth();
				RemoveItem(ID, 1);
				break;
			case 3:
				GetComponent<PlayerMovement>().HP+=6;
				GetComponent<PlayerMovement>().UpdateHealth();
				RemoveItem(ID, 1);
				break;
			case 4:
				GetComponent<PlayerMovement>().HP+=10;
				GetComponent<PlayerMovement>().UpdateHealth();
				RemoveItem(ID, 1);
				break;
			}
		}
	}
}
