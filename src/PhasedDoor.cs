/*
 * A door that advances through phases on each use. At phase 0 it shows the first message until the
 * player holds ItemID. It then moves to phase 1, optionally consuming one item, and shows the
 * second message. The next use moves to phase 2, which teleports the player within the scene or
 * loads another scene after a fade.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class PhasedDoor : MonoBehaviour {

	public int ItemID;
	public bool RemoveItem;
	//Phases
	public int PhaseNumber; // 0 Dialog, 1 Locked, 2 New

	//No Locked
	public string Emitter0;
	public string Content0;
	public bool PlaySoundCase0;

	public string Emitter1;
	public string Content1;
	public bool PlaySoundCase1;

	//Teleport
	public enum TypeOfTeleport {Local,   Map}
	public string TeleportToMap;
	public GameObject TeleportToLocal;
	public TypeOfTeleport DoorTypeOfTeleport;


	public void UseDoor ()
	{
		// Once the door reaches phase 2, neither branch matches it, so it stays there and every
		// later use teleports again.
		if (GameObject.Find("[PlayerObject]").GetComponent<InventoryManager>().GetItemQuantity(ItemID) > 0 && PhaseNumber == 0)
		{
			PhaseNumber = 1;
			if (RemoveItem)
			{
				GameObject.Find("[PlayerObject]").GetComponent<InventoryManager>().RemoveItem(ItemID, 1);
			}
		}
		else if (PhaseNumber == 1)
		{
			PhaseNumber = 2;
		}

		switch (PhaseNumber)
		{
		//Dialog Phase
		case 0:
			GameObject.Find("[NoticeWindow]").GetComponent<NoticeWindow>().OpenNoticeWindow(Emitter0, Content0);
			break;

			//Locked Phase
		case 1:
			GameObject.Find ("[NoticeWindow]").GetComponent<NoticeWindow>().OpenNoticeWindow(Emitter1, Content1);
			break;

			//Unlocked Phase
		case 2:
			if (DoorTypeOfTeleport == TypeOfTeleport.Map)
			{
				StartCoroutine("ChangeScene");
			}
			else if (DoorTypeOfTeleport == TypeOfTeleport.Local)
			{
				GameObject.Find("[PlayerObject]").transform.position = TeleportToLocal.transform.position;
			}
			break;
		}
	}

	private IEnumerator ChangeScene ()
	{
		GameObject.Find("[FadeObject]").GetComponent<FadeScript>().Fade();
		// The one-second wait lets the fade play before the scene switches.
		yield return new WaitForSeconds(1f);
		SceneManager.LoadScene(TeleportToMap);
	}

}
