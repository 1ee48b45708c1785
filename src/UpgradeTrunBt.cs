/*
 * While the button is held, shows display and rotates cat one degree per frame about its up axis:
 * positive for left, negative for right.
 */
using UnityEngine;

public class UpgradeTrunBt:MonoBehaviour {
	public bool isLeft = false;
	public GameObject display = null;
	public Camera myCamera = null;
	public Transform cat = null;
	
	private bool isPressed;

	// Use this for initialization
	void Start () {
		display.active = false;
		isPressed = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isPressed) {
			display.active = true;
			cat.Rotate(Vector3.up*(isLeft==true?1:-1));
		} else {
			display.active = false;
		}
	}
	
	void OnPress (bool isDown) {
		// NGUI sends true on press and false on release, which starts and stops the rotation in
		// Update.
		isPressed = isDown;
	}
}
