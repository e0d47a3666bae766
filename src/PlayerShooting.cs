/*
 * Runs the player's attacks for two weapons selected by GunID: 0 fires bullets from a magazine,
 * and 1 is an unarmed knife attack that needs no ammunition. Inventory item 1 acts as the reserve
 * ammunition: reloading moves units from it into Bullets, and its count is shown in
 * BulletLoadsText. Shoot and ReloadGun start coroutines that set CoolDown or ReloadTime and clear
 * them after Cadency or ReloadSpeed seconds, and each action is refused while either flag is set.
 * UpdateBullets works out which of the three buttons are interactable from the weapon, the
 * magazine and the reserve, and runs at Start, on weapon change and after every cooldown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class PlayerShooting : MonoBehaviour {
	/// <summary>
	/// Object the next attack hits; damage is applied only if its name is exactly "ZombieRegular",
	/// and switching weapons clears it.
	/// </summary>
	public GameObject Target;
	/// <summary>
	/// Set while a shot or knife attack waits for Cadency to pass; only CoolDownEnd clears it.
	/// </summary>
	public bool CoolDown;
	public int GunID;
	/// <summary>
	/// True for the whole ReloadSpeed wait inside ReloadGunAction; Shoot and ReloadGun do nothing
	/// while it is set.
	/// </summary>
	public bool ReloadTime;
	public Text BulletText;
	public Text BulletLoadsText;
	public Button ShootButton;
	public Button ReloadButton;
	public Button ChangeWeaponButton;
	
	//Bullet Settings
	public int WeaponID;
	public int Bullets = 4; //The amount of bullets currently have
	public int CapacityPerCharger = 4; //The amount of bullets that gun can hold
	public float Cadency = 0.5f; //Time between shoot and shoot time
	
	//Zombie Settings
	public int DamageAmount = 1; //The amount of damage will the zombie receive if I shoot them
	
	//Others Settings
	public float ReloadSpeed = 1.5f; //The reload speed will take when click the reload gun button
	public float GunDistance = 10f;
    public int DamageKnife = 1; //The amount of damage will the zombie receive if I knife them
	
	/// <summary>
	/// Sets the button states and the reserve display; BulletText is not written here, so it keeps
	/// its scene value until the first shot or reload.
	/// </summary>
	void Start() {
		UpdateBullets ();
		BulletLoadsDefine ();
	}
	
	public void ChangeWeapon() { //Change between gun and knife
		if (GunID == 0)
			GunID = 1;
		else
			GunID = 0;
		// Clearing the target and hiding the cursor means nothing stays targeted across the
		// switch.
		Target = null;
		GetComponent<PlayerMovement>().CursorObject.SetActive(false);
		UpdateBullets ();
	}
	
	public void UpdateBullets() { //Updates the buttons in case the user clicked on some and doesn't update
		if (GunID == 0) {
			// Empty magazine with reserve left: shooting is turned off, so only reloading or
			// switching remains.
			if (Bullets == 0 && GetComponent<InventoryManager>().GetItemQuantity(1) > 0) {
				ShootButton.interactable = false;
				ChangeWeaponButton.interactable = true;
			}
			else if (Bullets > 0) {
				ChangeWeaponButton.interactable = true;
				ShootButton.interactable = true;
			} 
			else if (Bullets == 0 && GetComponent<InventoryManager>().GetItemQuantity(1) == 0) {
				// Nothing loaded and nothing to reload: the knife is forced and the switch is
				// locked. Because the knife block below is a separate if, it also runs in this
				// same call.
				GunID = 1;
				Target = null;
				GetComponent<PlayerMovement>().CursorItemObject.SetActive(false);
				GetComponent<PlayerMovement>().CursorObject.SetActive(false);
				ChangeWeaponButton.interactable = false;
				ShootButton.interactable = true;
			}
			
			// Reload availability depends only on the reserve, whichever branch above ran.
			if (GetComponent<InventoryManager>().GetItemQuantity(1) == 0) {
				ReloadButton.interactable = false;
			} else if (GetComponent<InventoryManager>().GetItemQuantity(1) > 0) {
				ChangeWeaponButton.interactable = true;
				ReloadButton.interactable = true;
			}
		} 
		
		if (GunID == 1) {
			ShootButton.interactable = true;
			ReloadButton.interactable = false;
			// Switching back to the gun is allowed only if it has rounds loaded or in reserve; the
			// knife itself is always usable.
			if (Bullets > 0 || GetComponent<InventoryManager>().GetItemQuantity(1) > 0) {
				ChangeWeaponButton.interactable = true;
				ShootButton.interactable = true;
			}
			else if (Bullets == 0 && GetComponent<InventoryManager>().GetItemQuantity(1) == 0) {
				ChangeWeaponButton.interactable = false;
				ShootButton.interactable = true;
			}
		}
	}
	
	public void Shoot () { //On Screen Shoot button
		// Gun branch: it needs a loaded round and neither a cooldown nor a reload running.
		// Example: Bullets 4 becomes 3, and BulletText shows three bars.
		if (Bullets > 0 && CoolDown == false && ReloadTime == false && GunID == 0) {
			CoolDown = true;
			GetComponentInChildren<Animation>().Play("Player_Shoot");
			ReloadButton.interactable = false;
			ShootButton.interactable = false;
			Bullets -= 1;
			BulletsDefine();
			GameObject.Find ("[Gun]").GetComponent<AudioSource>().Play();
			if (Target != null && Target.name == "ZombieRegular") {
				Target.GetComponent<ZombieRegular>().TakeDamage(WeaponID, DamageAmount);
			}
			// The coroutine is started by its name string, so renaming CoolDownEnd would break
			// this call.
			StartCoroutine("CoolDownEnd");
		} else if (Bullets == 0 && CoolDown == false && ReloadTime == false && GetComponent<InventoryManager>().GetItemQuantity(1) > 0 && GunID == 0) {
			// Empty magazine with reserve left: pressing shoot starts a reload instead of firing.
			ReloadButton.interactable = false;
			ShootButton.interactable = false;
			StartCoroutine("ReloadGunAction");
		} else if (ReloadTime == false && CoolDown == false && GunID == 1){
			CoolDown = true;
			GetComponentInChildren<Animation>().Play("Player_Attack_Unarmed");
			GameObject.Find ("[Knife]").GetComponent<AudioSource>().Play();
			if (Target != null && Target.name == "ZombieRegular") {
				Target.GetComponent<ZombieRegular>().TakeDamage(WeaponID,DamageKnife);
			}
			StartCoroutine("CoolDownEnd");
		}
	}
	
	public void ReloadGun() { //On screen button
		// Reloads only when the magazine is not full, no cooldown or reload is running, the
		// reserve is above zero and the gun is selected; all three buttons stay off until
		// ReloadGunAction ends.
		if (Bullets < CapacityPerCharger && CoolDown == false && ReloadTime == false && GetComponent<InventoryManager>().GetItemQuantity(1) > 0 && GunID == 0) {
			ChangeWeaponButton.interactable = false;
			ReloadButton.interactable = false;
			ShootButton.interactable = false;
			StartCoroutine("ReloadGunAction");
		} 
	}
	
	IEnumerator ReloadGunAction() { //Reload Gun animation
		GameObject.Find ("[ReloadSound]").GetComponent<AudioSource>().Play();
		GetComponentInChildren<Animation>().Blend("Player_Reload");
		// The flag is set before the wait, so input is rejected during it.
		ReloadTime = true;
		BulletText.text="[Reloading]";
		yield return new WaitForSeconds(ReloadSpeed);
		// Loads as many rounds as fit. Example: capacity 4, 1 loaded, reserve 10: 3 are removed
		// and Bullets becomes 4. With reserve 2 instead, the branch below loads both, giving 3,
		// and the reserve drops to 0.
		if (CapacityPerCharger - Bullets <= GetComponent<InventoryManager>().GetItemQuantity(1)) {
			GetComponent<InventoryManager>().RemoveItem(1,CapacityPerCharger - Bullets);
			Bullets = CapacityPerCharger;
		} else if (CapacityPerCharger - Bullets > GetComponent<InventoryManager>().GetItemQuantity(1)) {
			// Bullets is increased before RemoveItem, because the same GetItemQuantity value is
			// read for both steps; removing first would add 0.
			Bullets = Bullets + GetComponent<InventoryManager>().GetItemQuantity(1);
			GetComponent<InventoryManager>().RemoveItem(1,GetComponent<InventoryManager>().GetItemQuantity(1));
		}
		BulletsDefine();
		BulletLoadsDefine();
		// The buttons are turned on without consulting UpdateBullets; the next CoolDownEnd works
		// them out again.
		ReloadTime = false;
		ReloadButton.interactable = true;
		ShootButton.interactable = true;
		ChangeWeaponButton.interactable = true;
	}
	
	public void BulletsDefine () { //Defines the bullets into some lines, shown in a Text
		// Draws one bar per loaded round and dashes for 0; counts below 0 or above 20 match no
		// branch and leave the previous text.
		if (Bullets == 0) {
			BulletText.text="--";
		} 
		else if (Bullets == 1) {
			BulletText.text="|";
		} 
		else if (Bullets == 2) {
			BulletText.text="| |";
		}
		else if (Bullets == 3) {
			BulletText.text="| | |";
		}
		else if (Bullets == 4) {
			BulletText.text="| | | |";
		}
		else if (Bullets == 5) {
			BulletText.text="| | | | |";
		}
		else if (Bullets == 6) {
			BulletText.text="| | | | | |";
		}
		else if (Bullets == 7) {
			BulletText.text="| | | | | | |";
		}
		else if (Bullets == 8) {
			BulletText.text="| | | | | | | |";
		}
		else if (Bullets == 9) {
			BulletText.text="| | | | | | | | |";
		}
		else if (Bullets == 10) {
			BulletText.text="| | | | | | | | | |";
		}
		else if (Bullets == 11) {
			BulletText.text="| | | | | | | | | | |";
		}
		else if (Bullets == 12) {
			BulletText.text="| | | | | | | | | | | |";
		}
		else if (Bullets == 13) {
			BulletText.text="| | | | | | | | | | | | |";
		}
		else if (Bullets == 14) {
			BulletText.text="| | | | | | | | | | | | | |";
		}
		else if (Bullets == 15) {
			BulletText.text="| | | | | | | | | | | | | | |";
		}
		else if (Bullets == 16) {
			BulletText.text="| | | | | | | | | | | | | | | |";
		}
		else if (Bullets == 17) {
			BulletText.text="| | | | | | | | | | | | | | | | |";
		}
		else if (Bullets == 18) {
			BulletText.text="| | | | | | | | | | | | | | | | | |";
		}
		else if (Bullets == 19) {
			BulletText.text="| | | | | | | | | | | | | | | | | | |";
		} else if (Bullets == 20) {
			BulletText.text="| | | | | | | | | | | | | | | | | | | |";
		}
	}
	
	public void BulletLoadsDefine () { //Defines the loads left, shown in a Text
		// Shows the raw count of inventory item 1, the reserve.
		BulletLoadsText.text = GetComponent<InventoryManager>().GetItemQuantity(1).ToString();
	}
	
	IEnumerator CoolDownEnd () { //Waits for the cadency to end and allows to shoot again
		yield return new WaitForSeconds (Cadency);
		CoolDown = false;
		ShootButton.interactable = true;
		ReloadButton.interactable = true;
		// Called last so its per-state rules override the blanket enabling just above, for example
		// turning reload off when the reserve is empty.
		UpdateBullets ();
	}
}
