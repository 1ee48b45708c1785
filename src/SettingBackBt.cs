/*
 * Closing settings hides the window and its box.
 */
using UnityEngine;

public class SettingBackBt:MonoBehaviour {
	public GameObject myWindow = null;
	public GameObject myBox = null;

	void OnClick () {
		myWindow.active = false;
		myBox.active = false;
	}
}
