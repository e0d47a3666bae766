/*
 * Reacts when an object named "[PlayerModel]" enters this trigger collider: for BuildingDissappear
 * it sets AffectedObject active to match Option, and Cutscene has no handling.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {
	
	public enum TriggerType {
		BuildingDissappear,
		Cutscene
	}
	public TriggerType Type;
	public GameObject AffectedObject;
	/// <summary>
	/// True shows AffectedObject, false hides it.
	/// </summary>
	public bool Option;
	
	void OnTriggerEnter(Collider collider) {
		if (collider.gameObject.name == "[PlayerModel]") {
			switch (Type) {
			case TriggerType.BuildingDissappear:
				BuildingDissappearTrigger (Option);
				break;
			}
		}
	}
	
	void BuildingDissappearTrigger (bool EnableOrDisable) {
		switch (EnableOrDisable) {
		case false:
			AffectedObject.SetActive (false);
			break;
		case true:
			AffectedObject.SetActive (true);
			break;
		}
	}
}
