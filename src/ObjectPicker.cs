/*
 * Acts on whatever object the player is pointing at, which PlayerMovement writes into Target and
 * ObjectType each frame. Update shows the pick button only while a target exists. PickupItem,
 * called from that button, either stores an item through InventoryManager or starts an examinable,
 * door or book interaction. Each of the three item branches asks InventoryManager for a slot
 * before adding, because GetItem returns nothing and only logs when the inventory is full.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectPicker : MonoBehaviour {
	public Button PickButton;
	public GameObject Target;
	/// <summary>
	/// Item sends the pick to the inventory; Examinable sends it to an examinable object, a phased
	/// door or a book, tried in that order.
	/// </summary>
	public enum ObjectTypeMode{Item=0,Examinable=1};
	public ObjectTypeMode ObjectType;

	/// <summary>
	/// Runs every frame, so the button follows Target as PlayerMovement sets or clears it; under
	/// Unity's object comparison a destroyed target also equals null, which hides the button.
	/// </summary>
	void Update(){
		if (Target == null) {
			PickButton.gameObject.SetActive(false);
		} else if (Target != null) {
			PickButton.gameObject.SetActive(true);
		}
	}

	public void PickupItem () {
		switch (ObjectType) {
		case ObjectTypeMode.Item:
			// This first probe only decides whether to play the grab animation and freeze the
			// player for one second; the type-specific branch below probes again before adding.
			GetComponent<InventoryManager>().GetAvailableSlot (false, Target.GetComponent<ItemScript>().ItemID, Target.GetComponent<ItemScript>().Amount);
			if (GetComponent<InventoryManager>().IsThereAvailableSlot) {
				GetComponentInChildren<PlayerMovement>().DisableMovement(1f);
				GetComponentInChildren<PlayerMovement>().DisableRotation(1f);
				GetComponentInChildren<Animation>().CrossFade("Player_GrabItem");
			}
			switch (Target.GetComponent<ItemScript>().TypeOfItem) { //Check item type
			case ItemScript.ItemType.Health:
				GetComponent<InventoryManager>().GetAvailableSlot (false, Target.GetComponent<ItemScript>().ItemID, Target.GetComponent<ItemScript>().Amount);
				if (GetComponent<InventoryManager>().IsThereAvailableSlot) {
					GameObject.Find ("[PickupItemSound]").GetComponent<AudioSource> ().Play ();
					GetComponent<InventoryManager>().GetItem (Target.GetComponent<ItemScript>().ItemID, Target.GetComponent<ItemScript>().Amount); //If there's an empty slot, add it.
					Target.SetActive(false);
					Destroy (Target);
				}
				break;
			case ItemScript.ItemType.AmmoPistol:
				GetComponent<InventoryManager>().GetAvailableSlot (false, Target.GetComponent<ItemScript>().ItemID, Target.GetComponent<ItemScript>().Amount);
				if (GetComponent<InventoryManager>().IsThereAvailableSlot) {
					GameObject.Find ("[Box]").GetComponent<AudioSource> ().Play ();
					// Ammo is stored under ID 1 whatever ItemID the target carries, and
					// PlayerShooting is then told to update its bullet state.
					GetComponent<InventoryManager>().GetItem (1, Target.GetComponent<ItemScript>().Amount);
					GetComponent<PlayerShooting>().UpdateBullets();
					GetComponent<PlayerShooting>().BulletLoadsDefine();
					Target.SetActive(false);
					Destroy (Target);
				}
				break;
			case ItemScript.ItemType.ItemIDLocal:
				GetComponent<InventoryManager>().GetAvailableSlot (false, Target.GetComponent<ItemScript>().ItemID, Target.GetComponent<ItemScript>().Amount);
				PickButton.interactable = true;
				if (GetComponent<InventoryManager>().IsThereAvailableSlot) {
					GameObject.Find ("[PickupItemSound]").GetComponent<AudioSource> ().Play ();
					// Only one unit is added here, regardless of Amount; Target is also cleared
					// and the item cursor hidden, so no selection remains until the raycast finds
					// something new.
					GetComponent<InventoryManager>().GetItem (Target.GetComponent<ItemScript>().ItemID, 1); //If there's an empty slot, add it.
					GameObject.Find("[PlayerObject]").GetComponent<PlayerMovement>().CursorItemObject.SetActive(false);
					Target.SetActive(false);
					Destroy (Target);
					Target = null;
				} else {
					// With no free slot the button is disabled; for targets tagged Item,
					// PlayerMovement's raycast sets this again on later frames.
					PickButton.interactable = false;
				}
				break;
			default:
				break;
			}
			break;
		case ObjectTypeMode.Examinable:
			// The components are checked in a fixed order, so an object carrying several gets only
			// the first matching interaction.
			if(Target.GetComponent<ExaminableObject>() != null){
				if(Target.GetComponent<ExaminableObject>().PlaySound){
					Target.GetComponent<AudioSource>().Play();
				}
				GameObject.Find("[NoticeWindow]").GetComponent<NoticeWindow>().OpenNoticeWindow(Target.GetComponent<ExaminableObject>().Emitter, Target.GetComponent<ExaminableObject>().Content);
			} else if (Target.GetComponent<PhasedDoor>() != null){
				// Phases 0 and 1 may play the target's AudioSource before UseDoor, each gated by
				// its own flag; phase 2 calls UseDoor without sound, and any other phase does
				// nothing.
				if(Target.GetComponent<PhasedDoor>().PhaseNumber == 0){
					if(Target.GetComponent<PhasedDoor>().PlaySoundCase0){
						Target.GetComponent<AudioSource>().Play();
					}
					Target.GetComponent<PhasedDoor>().UseDoor();
				} else if (Target.GetComponent<PhasedDoor>().PhaseNumber == 1){
					if(Target.GetComponent<PhasedDoor>().PlaySoundCase1){
						Target.GetComponent<AudioSource>().Play();
					}
					Target.GetComponent<PhasedDoor>().UseDoor();
				} else if (Target.GetComponent<PhasedDoor>().PhaseNumber == 2){
					Target.GetComponent<PhasedDoor>().UseDoor();
				}
			} else if (Target.GetComponent<BookRead>() != null){
				Target.GetComponent<BookRead>().ReadBook();
			}
			break;
		default:
			break;
		}
	}
}
