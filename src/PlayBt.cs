/*
 * On click, starts the saved level, first moving up a level when the stored distance reaches that
 * level's length.
 */
using UnityEngine;

public class PlayBt:MonoBehaviour {
	public GameObject loading = null;

	private int levelNow;
	private bool isPressed;

	// Use this for initialization
	void Start () {
		levelNow = (int)GlobalManager.LoadProfile (GlobalManager.RS_PROFILE_KEY_LEVEL);
		isPressed = false;
	}
	
	void LateUpdate() {
		if (isPressed) {
			int level = levelNow;
			int length = GlobalManager.GetLevelLength(levelNow);
			float distance = GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_DISTANCE);
			// Level 2 is the last level, so it never advances. Otherwise the extra distance
			// carries over: 2500 at level 0 (length 2000) saves 500 and level 1.
			if (distance >= length && levelNow != 2) {
				GlobalManager.SaveProfile(GlobalManager.RS_PROFILE_KEY_DISTANCE, distance - length);
				level++;
				GlobalManager.SaveProfile(GlobalManager.RS_PROFILE_KEY_LEVEL, level);
			}
			// Loads the scene named for the possibly advanced level.
			Application.LoadLevel(GlobalManager.GetLevelName(level));

			isPressed = false;
		}
	}
	
	void OnClick () {
		isPressed = true;
		loading.active = true;
	}
}
