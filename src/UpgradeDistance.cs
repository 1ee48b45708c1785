using UnityEngine;

public class UpgradeDistance:MonoBehaviour {
	public GameObject display = null;
	private UILabel text = null;
	private int number;

	// Use this for initialization
	void Start () {
		 // Shows the stored time value, read once at Start.
		 text = display.GetComponent<UILabel> ();
		number =(int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_TIME);
	}
	
	// Update is called once per frame
	void Update () {
		if (number > 1) {
			text.text = string.Empty + number ;			
		} else {
			text.text = string.Empty + number;
		}
	}
}
