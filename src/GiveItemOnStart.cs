/*
 * On Start, adds Quantity of item ID to the player's inventory and refreshes the player's bullet
 * state, then destroys its own GameObject so the grant happens once.
 */
using UnityEngine;

public class GiveItemOnStart : MonoBehaviour {

	public int ID;
	public int Quantity;

	void Start ()
	{
		GameObject.Find("[PlayerObject]").GetComponent<InventoryManager>().GetItem (ID, Quantity);
		GameObject.Find ("[PlayerObject]").GetComponent <PlayerShooting>().UpdateBullets();
		GameObject.Find ("[PlayerObject]").GetComponent <PlayerShooting>().BulletLoadsDefine();
		Destroy (this.gameObject);
	}
}
