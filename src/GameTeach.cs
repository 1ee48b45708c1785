/*
 * Runs the in-game tutorial when the game helper flag is still 0 or teach-all is 1. It then hides
 * disableObject, shows myCube and puts MainChar in teach state on every Update. Otherwise it
 * deactivates its own object.
 */
using UnityEngine;

public class GameTeach:MonoBehaviour {
	public GameObject disableObject = null;
	public GameObject myCube = null;
	private MainChar myCat = null;

	void Start () {
		bool training = (GlobalManager.LoadProfile (GlobalManager.RS_PROFILE_KEY_GAME_HELPPER) == 0)
						|| (GlobalManager.LoadProfile (GlobalManager.RS_PROFILE_KEY_TEACH_ALL) == 1);
		Debug.Log("training = "+training);
		if (training) {
			disableObject.active = false;
			myCube.active = true;
			myCat = GameObject.Find("mainChar").GetComponent<MainChar>();
		}else {
			gameObject.active = false;
		}
	}
	
	void Update () {
		myCat.SetTeachState(true);
		Debug.Log("GAME HELPPER"+GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_GAME_HELPPER));
	}
}
