/*
 * Drives one inventory slot's display and forwards a tap on the slot to the use window.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemProperties : MonoBehaviour {

	public enum ItemType {Health, Ammo, KeyItem}
	public ItemType TypeOfItem;
	public int ItemID;
	public string ItemName;
	public string ItemDescription;
	public Image ItemSprite;
	public int Quantity;
	public Text QuantityText;

	public void UpdateItemInfo ()
	{
		// Negative counts are clamped to 0 first, so the zero branch also handles them by showing
		// icon 0 and "00"; a positive count changes only the text, not the sprite.
		if (Quantity < 0)
		{
			Quantity = 0;
		}
		if (Quantity == 0)
		{
			ItemSprite.sprite = GameObject.Find("[PlayerObject]").GetComponent<ItemList>().ItemIcons[0];
			QuantityText.text = "00";
		}
		if (Quantity > 0)
		{
			QuantityText.text = Quantity.ToString();
		}
	}

	public void UseItem ()
	{
		GameObject.Find ("[UseWindow]").GetComponent<InventoryIcons>().UseItem(ItemID);
	}

}
