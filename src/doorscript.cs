/*
 * When Interact is set, the door opens by turning DoorPivot 90 degrees about y or closes by
 * restoring rot, and Interact is then cleared.
 */
using UnityEngine;

public class doorscript : MonoBehaviour {
	public Transform DoorPivot;
	public Transform ParentToDestroy;

	public bool open, Interact, placedDifferent;

	public Quaternion rot;
	
	void Update () {
		if (Interact) {
			if (open == false) {
				DoorPivot.Rotate (new Vector3 (0, 90, 0));
				open = true;
			} else
			{
				DoorPivot.rotation = rot;
				open = false;
			}
			

			Interact = false;
		}
	}
}
