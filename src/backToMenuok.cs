/*
 * Confirms leaving the game. A click shows loading; the next LateUpdate saves the score with
 * SaveGameScore(true), loads Splash, restores time scale to 1 and hides the camera and box.
 */
using UnityEngine;

public class backToMenuok:MonoBehaviour {
	public GameObject loading = null;
	public GameObject myCamera = null;
	public GameObject myBox = null;
	
	private bool isPressed;
	private MainChar mainChar;

	// Use this for initialization
	void Start () {
		mainChar = GameObject.Find("mainChar").GetComponent<MainChar>();
	}
	
	void LateUpdate () {
		if (isPressed) {
			mainChar.SaveGameScore(true);
			Application.LoadLevel("Splash");
			Time.timeScale = 1;
			myCamera.active = false;
			myBox.active = false;
		}
	}
	
	void OnClick () {
		isPressed = true;
		loading.active = true;
	}
}
