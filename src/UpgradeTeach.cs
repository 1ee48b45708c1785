/*
 * Shows the upgrade-screen tutorial cube when the menu helper flag is 0 or teach-all is 1.
 * Otherwise it deactivates its own object.
 */
using UnityEngine;

public class UpgradeTeach:MonoBehaviour {
	public GameObject myCube = null;
	
	void Start () {
		bool training = (GlobalManager.LoadProfile (GlobalManager.RS_PROFILE_KEY_MENU_HELPPER) == 0
		|| GlobalManager.LoadProfile (GlobalManager.RS_PROFILE_KEY_TEACH_ALL) == 1);
		Debug.Log("training = "+training);
		if (training) {
			myCube.active = true;
		} else {
			gameObject.active = false;
		}
	}
}
