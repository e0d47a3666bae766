/*
 * Drives the player each frame from two virtual sticks: the walk stick moves the body and turns
 * the model, the aim stick also turns the model, and the hand animations follow the equipped gun.
 * A forward raycast from the model then decides what ObjectPicker and PlayerShooting target and
 * places one of two cursor objects on it. UpdateHealth clamps health and shows it as a status
 * word. The timed Disable methods let other components freeze movement or rotation briefly through
 * named coroutines.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
	public float MoveSpeed; //Initial Player Speed
	private float MoveSpeedTemp;
	public bool EnableMovement = true;
	public bool EnableRotation = true;

	private Transform PlayerPosition;
	private Transform ModelRot;
	public RaycastHit Hit;
	public int HP = 10;
	public TextMesh HPText;
	public GameObject CursorObject;
	public GameObject CursorItemObject;
	public Image WalkButton, AimButton;
	public bool isArcade;
	/// <summary>
	/// Latches the death handling so the scene load or the scoreboard call happens only once, even
	/// though HP stays below 1 on later frames.
	/// </summary>
	private bool IsDead;



	void Start ()
	{
		// The model is found by name and rotated apart from this transform, so turning it never
		// changes the axes that Translate uses in Update.
		ModelRot = GameObject.Find("[PlayerModel]").GetComponent<Transform>();
		PlayerPosition = GetComponent<Transform> ();
		UpdateHealth ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Dead Situation
		if (HP < 1 && !IsDead) {
			// Outside arcade mode, death goes back to the main menu; in arcade mode it sends
			// points and kills from whichever mode manager exists to the scoreboard, and does
			// nothing more if neither is found.
			if(!isArcade){

				IsDead = true;
				SceneManager.LoadScene("MainMenu");
			}else if(isArcade == true){

				IsDead=true;
				if(GameObject.Find ("[ArcadeModeManager]")!=null){
					GameObject.Find ("[ScoreBoard]").GetComponent<ScoreboardArcade>().SetScoreboard(GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().TotalPoints, GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().ZombiesKilled);
				} else if(GameObject.Find ("[BigZombieModeManager]")!=null){
					GameObject.Find ("[ScoreBoard]").GetComponent<ScoreboardArcade>().SetScoreboard(GameObject.Find ("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().TotalPoints, GameObject.Find ("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().ZombiesKilled);
				}
			}
		}
		
		// Both axes are negated before Atan2 so the yaw matches the negated translation below; for
		// example, a walk stick fully right (1, 0) gives Atan2(-1, -0) = -90 degrees.
		var AimAngle = Mathf.Atan2 (-CrossPlatformInputManager.GetAxis ("HorizontalCam"), -CrossPlatformInputManager.GetAxis ("VerticalCam"));
		var WalkAngle = Mathf.Atan2 (-CrossPlatformInputManager.GetAxis ("Horizontal"), -CrossPlatformInputManager.GetAxis ("Vertical"));
		// Scaled by Time.deltaTime so speed is in units per second; with MoveSpeed 5 and a full
		// stick at 60 fps, each frame moves about 0.083 units.
		var MovePosHor = -CrossPlatformInputManager.GetAxis ("Horizontal") * Time.deltaTime * MoveSpeed;
		var MovePosVer = -CrossPlatformInputManager.GetAxis ("Vertical") * Time.deltaTime * MoveSpeed;

		if (EnableMovement) {
			PlayerPosition.Translate (MovePosHor, 0, MovePosVer);
		}

		// Walking means any nonzero walk axis while movement is enabled; during a DisableMovement
		// window the idle branch runs instead.
		if ((CrossPlatformInputManager.GetAxis ("Horizontal") != 0 && EnableMovement) || (CrossPlatformInputManager.GetAxis ("Vertical") != 0 && EnableMovement)) {
			//Normal Walking Move
			AimButton.enabled = false;
			if (EnableRotation) {
				ModelRot.rotation = Quaternion.Euler (0, WalkAngle * Mathf.Rad2Deg, 0);
			}
			if (!GetComponent<AudioSource> ().isPlaying) {
				GetComponent<AudioSource> ().Play ();
			}
			// GunID 0 selects Player_Walk and PlayerIdle; any other value selects the _Unarmed
			// clips.
			if (GetComponent<PlayerShooting> ().GunID == 0) { //For hand animations
				if (!GetComponentInChildren<Animation>().IsPlaying ("Player_Walk")) {
					GetComponentInChildren<Animation>().CrossFade("Player_Walk");
				}
			} else {
				if (!GetComponentInChildren<Animation>().IsPlaying ("Player_Walk_Unarmed")) {
					GetComponentInChildren<Animation>().CrossFade("Player_Walk_Unarmed");
				}
			}
		} else { //Not walking mode
			if (GetComponent<PlayerShooting> ().GunID == 0) { //For hand animations
				// Idle restarts only when no reload, shoot or grab clip is playing, so those
				// one-shot clips are not cut off.
				if (!GetComponentInChildren<Animation>().IsPlaying ("PlayerIdle") && !GetComponentInChildren<Animation>().IsPlaying ("Player_Reload") && !GetComponentInChildren<Animation>().IsPlaying ("Player_Shoot") && !GetComponentInChildren<Animation>().IsPlaying ("Player_GrabItem")) {
					GetComponentInChildren<Animation>().Play ("PlayerIdle");
				}
			} else {
				if (!GetComponentInChildren<Animation>().IsPlaying ("Player_Idle_Unarmed") && !GetComponentInChildren<Animation>().IsPlaying ("Player_Attack_Unarmed") && !GetComponentInChildren<Animation>().IsPlaying ("Player_GrabItem")) {
					GetComponentInChildren<Animation>().Play ("Player_Idle_Unarmed");
				}
			}
			AimButton.enabled = true;

		}

		// Runs after the walk block, so when both sticks are used the aim angle sets the model's
		// final facing; the walk button image is hidden while aiming.
		if ((CrossPlatformInputManager.GetAxis ("HorizontalCam") != 0) || (CrossPlatformInputManager.GetAxis ("VerticalCam") != 0)) {
			//Aim Mode
			if (EnableRotation) {
				ModelRot.rotation = Quaternion.Euler (0, AimAngle * Mathf.Rad2Deg, 0);
			}
			WalkButton.enabled = false;
		} else {
			WalkButton.enabled = true;
		}
		
		//Cursor Positioning
		if (Physics.Raycast (ModelRot.position, ModelRot.forward, out Hit, 10, 1 << 8)) { //Shoot a ray, set the range and set the layer.
			// Items within 3 units become the picker target; the inventory is probed every frame
			// so the pick button is greyed out while no slot fits this item.
			if(Hit.collider.gameObject.tag == "Item" && Vector3.Distance(Hit.transform.position, PlayerPosition.transform.position) < 3){
				GetComponent<ObjectPicker>().Target = Hit.collider.gameObject;
				GetComponent<ObjectPicker>().ObjectType = ObjectPicker.ObjectTypeMode.Item;
				GetComponent<InventoryManager>().GetAvailableSlot(false, Hit.collider.gameObject.GetComponent<ItemScript>().ItemID, Hit.collider.gameObject.GetComponent<ItemScript>().Amount);
				if (GetComponent<InventoryManager>().IsThereAvailableSlot){
					GetComponent<ObjectPicker>().PickButton.interactable = true;
				} else {
					GetComponent<ObjectPicker>().PickButton.interactable = false;
				}
				CursorObject.SetActive(false);
				CursorItemObject.SetActive(true);
				CursorItemObject.transform.position = Hit.collider.gameObject.transform.position;
				CursorItemObject.transform.rotation = Hit.collider.gameObject.transform.rotation;
			} else if (Hit.collider.gameObject.name == "ZombieRegular" && GetComponent<PlayerShooting>().GunID == 0) {
				GetComponent<PlayerShooting>().Target = Hit.collider.gameObject;
				CursorItemObject.SetActive(false);
				CursorObject.SetActive(true);
				CursorObject.transform.position = Hit.collider.gameObject.transform.position;
				CursorObject.transform.rotation = Hit.collider.gameObject.transform.rotation;
			} else if (Hit.collider.gameObject.name == "ZombieRegular" && GetComponent<PlayerShooting>().GunID == 1 && Vector3.Distance(Hit.transform.position, transform.position) < 3) {
				GetComponent<PlayerShooting>().Target = Hit.collider.gameObject;
				CursorItemObject.SetActive(false);
				CursorObject.SetActive(true);
				CursorObject.transform.position = Hit.collider.gameObject.transform.position;
				CursorObject.transform.rotation = Hit.collider.gameObject.transform.rotation;
			} else if (Hit.collider.gameObject.name == "AimBlock" || Hit.collider.gameObject.tag == "Item" && Vector3.Distance(Hit.transform.position, PlayerPosition.transform.position) > 3){
				CursorObject.SetActive(false);
				CursorItemObject.SetActive(false);
				GetComponent<PlayerShooting>().Target = null;
				GetComponent<ObjectPicker>().Target = null;
			} else if (Hit.collider.gameObject.tag == "Examinable" && Vector3.Distance(Hit.transform.position, PlayerPosition.transform.position) < 3){
				GetComponent<ObjectPicker>().Target = Hit.collider.gameObject;
				GetComponent<ObjectPicker>().ObjectType = ObjectPicker.ObjectTypeMode.Examinable;
				CursorObject.SetActive(false);
				CursorItemObject.SetActive(true);
				CursorItemObject.transform.position = Hit.collider.gameObject.transform.position;
				CursorItemObject.transform.rotation = Hit.collider.gameObject.transform.rotation;
			}
		} else {
			// A miss clears both targets, which also hides the pick button on ObjectPicker's next
			// Update.
			CursorObject.SetActive(false);
			CursorItemObject.SetActive(false);
			GetComponent<PlayerShooting>().Target = null;
			GetComponent<ObjectPicker>().Target = null;
		}
	}

	public void TakeDamage(int Damage){
		// The 0.5-second lock applies only when neither lock is active, so a hit during a longer
		// lock, such as the one-second item grab, does not shorten it.
		if (EnableMovement && EnableRotation) {
			DisableMovement (0.5f);
			DisableRotation (0.5f);
		}
		HP -= Damage;
		GameObject.Find ("[MaleGrunt1]").GetComponent<AudioSource> ().Play ();
		GetComponentInChildren<Animation>().Blend("Player_Damage");
		UpdateHealth ();
	}

	/// <summary>
	/// Caps HP at 20 and maps it to a label: 14 to 20 shows FINE, 9 to 13 CAUTION, 8 or less
	/// DANGER; for example, HP 9 shows CAUTION. MoveSpeed is set to 5 in every band.
	/// </summary>
	public void UpdateHealth(){
		if (HP > 20) {
			HP = 20;
		}
		if (HP <= 20 && HP >= 14) {
			MoveSpeed = 5f;
			HPText.text = "FINE";
			HPText.color = new Color(0,1,0.5f,1);
		} else if (HP < 14 && HP > 8) {
			MoveSpeed = 5f;
			HPText.text = "CAUTION";
			HPText.color = new Color(1,0.95f,0.5f,1);
		} else if (HP <= 8) {
			MoveSpeed = 5f;
			HPText.text = "DANGER";
			HPText.color = new Color(1,0.5f,0.5f,1);
		}
	}

	public void DisableMovement (float Seconds) {
		EnableMovement = false;
		// A new call replaces the running timer, so an earlier timer cannot re-enable movement
		// before a later one ends.
		StopCoroutine ("DisableMovementAction");
		StartCoroutine ("DisableMovementAction",  Seconds);
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so while the pause menu holds timeScale at 0 the lock lasts
	/// until time resumes.
	/// </summary>
	IEnumerator DisableMovementAction (float Seconds) {
		yield return new WaitForSeconds (Seconds);
		EnableMovement = true;
	}

	/// <summary>
	/// Same replace-the-timer behaviour as DisableMovement, applied to the rotation flag.
	/// </summary>
	public void DisableRotation (float Seconds) {
		EnableRotation = false;
		StopCoroutine ("DisableRotationAction");
		StartCoroutine ("DisableRotationAction",  Seconds);
	}
	
	IEnumerator DisableRotationAction (float Seconds) {
		yield return new WaitForSeconds (Seconds);
		EnableRotation = true;
	}
}
