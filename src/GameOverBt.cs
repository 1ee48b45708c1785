/*
 * A click sets a flag and shows the loading object. The next LateUpdate saves the score with
 * SaveGameScore(false) and loads the Upgrade scene.
 */
using UnityEngine;

public class GameOverBt:MonoBehaviour {
	public GameObject loading = null;
	private bool isPressed;
	private MainChar mainChar;

	// Use this for initialization
	void Start () {
		mainChar = GameObject.Find("mainChar").GetComponent<MainChar>();
	}
	
	void LateUpdate () {
		if (isPressed) {
			mainChar.SaveGameScore(false);
			Application.LoadLevel("Upgrade");
		}
	}
	
	void OnClick () {
		isPressed = true;
		loading.active = true;
	}
}
