/*
 * Pickup data whose Amount can be rerolled on Start.
 */
using UnityEngine;

public class ItemScript : MonoBehaviour
{
	public enum ItemType {Health, AmmoPistol, ItemIDLocal}
	public ItemType TypeOfItem;
	public int Amount;
	public int ItemID;
	public bool RandomAmount;
	public int RandomMin;
	public int RandomMax;

	void Start ()
	{
		if (RandomAmount == true)
		{
			// Unity's integer Random.Range excludes the maximum, so RandomMin 5 and RandomMax 10
			// give 5 to 9.
			Amount = Random.Range(RandomMin, RandomMax);
		}
	}
}
