/*
 * Shows the saved score. Start fills the label, and Update rewrites it whenever the stored score
 * differs from the value read at Start.
 */
using UnityEngine;

public class UpgradeScore:MonoBehaviour {
	public GameObject display = null;
	private UILabel text = null;
	private float number;

	// Use this for initialization
	void Start () {
		 text = display.GetComponent<UILabel> ();
		 number = GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_SCORE);
		 text.text = string.Empty + number ;
	}
	
	// Update is called once per frame
	void Update () {
		// number is never updated, so after any score change the label is rewritten on every
		// frame.
		if (number != GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_SCORE)) {
			text.text = string.Empty + GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_SCORE);			
		}
	}
}
