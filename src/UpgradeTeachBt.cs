/*
 * Dismisses the upgrade tutorial and saves the menu helper flag as 1, so UpgradeTeach hides it
 * later.
 */
using UnityEngine;

public class UpgradeTeachBt:MonoBehaviour {
	public GameObject myCube=null;
	public GameObject myCamera=null;

	void Start () {
	}
	
	void OnClick () {
		myCube.active = false;
		myCamera.active = false;
		GlobalManager.SaveProfile(GlobalManager.RS_PROFILE_KEY_MENU_HELPPER, 1);
	}
}
