/*
 * Clicking shows the confirm object and hides this panel's camera and box, and does nothing else.
 */
using UnityEngine;

public class BackTomenu:MonoBehaviour {
	public GameObject myCamera = null;
	public GameObject myBox = null;
	public GameObject confirm = null;
	
	private bool isPressed;

	void Start () {
	}
	
	void LateUpdate () {

	}
	
	void OnClick () {
		confirm.active = true;
		myCamera.active = false;
		myBox.active = false;
	}
}
