/*
 * Opens a panel: hides the current camera if it is set and active, then activates nextCamera and
 * myBox. Both of those must be assigned.
 */
using UnityEngine;

public class SettingBt:MonoBehaviour {
	public GameObject nextCamera = null;
	public GameObject myCamera = null;
	public GameObject myBox = null;

	// Use this for initialization
	void Start () {
	}
	
	void OnClick () {
		ActiveCamera ();
	}
	
	void ActiveCamera () {
		if (myCamera != null && myCamera.active) {
			myCamera.active = false;
		}
		if (!nextCamera.active) {
			nextCamera.active = true;
		}
		if (!myBox.active) {
			myBox.active = true;
		}
	}
}
