/*
 * Opens a confirmation window for a chosen inventory item; UseItem must run before Use, because
 * Use passes the ItemID that UseItem stored to InventoryManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryIcons : MonoBehaviour {

	public GameObject UseItemWindow;
	public Text ItemToUse;
	public Image ItemIcon;
	public int ItemID;

	public void UseItem (int ID)
	{
		// IDs 0, 1, 5, 6 and 7 (empty, ammo, handgun, knife, key) are ignored, so of the named
		// items only the health kits 2 to 4 open the window.
		if (ID != 0 && ID != 1 && ID != 5 && ID != 6 && ID != 7)
		{
			ItemToUse.text = ItemList.ItemNames[ID];
			ItemIcon.sprite = GameObject.Find("[PlayerObject]").GetComponent<ItemList>().ItemIcons[ID];
			UseItemWindow.SetActive(true);
			ItemID = ID;
		}
	}

	public void Use ()
	{
		GameObject.Find("[PlayerObject]").GetComponent<InventoryManager>().UseItem(ItemID);
		UseItemWindow.SetActive(false);
	}
}
