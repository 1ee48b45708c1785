/*
 * Steps through the tutorial cameras. On the last step, where nextCamera is unset, it restores
 * disableObject and hides the tutorial. It also saves game helper as 1 so GameTeach skips the
 * tutorial, then ends MainChar's teach state.
 */
using UnityEngine;

public class GameTeachBt:MonoBehaviour {
	public GameObject myCube = null;
	public GameObject myCamera = null;
	public GameObject disableObject = null;
	public GameObject nextCamera = null;

	void Start () {
	}
	
	void OnClick () {
		if (nextCamera != null) {
			myCamera.active = false;
			nextCamera.active = true;
		} else {
			disableObject.active = true;
			myCube.active = false;
			myCamera.active = false;
			GlobalManager.SaveProfile (GlobalManager.RS_PROFILE_KEY_GAME_HELPPER, 1);
			MainChar myCat = GameObject.Find("mainChar").GetComponent<MainChar>();
			myCat.SetTeachState(false);
		}
	}
}
