/*
 * Closes an overlay: restores normal time scale, then hides the camera, box and optional parent
 * object.
 */
using UnityEngine;

public class BackTogame:MonoBehaviour {
	public GameObject myCamera = null;
	public GameObject myBox = null;
	public GameObject myfather = null;

	void Start () {
	}
	
	void OnClick () {
		Time.timeScale = 1;
		myCamera.active = false;
		myBox.active = false;
		if(myfather != null)myfather.active = false;
	}
}
