using UnityEngine;

public class IgmBt:MonoBehaviour {
	public GameObject nextCamera = null;
	public GameObject myCamera = null;

	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Switches from one panel camera to the next; either end may be left unassigned.
	/// Time stops while the in-game menu is open.
	/// </summary>
	void OnClick () {
		Time.timeScale = 0;
		if(nextCamera != null) {
			nextCamera.active = true;
		}
		if(myCamera != null) {
			myCamera.active = false;
		}
	}
}
