using UnityEngine;

public class UpgradeParas:MonoBehaviour {
	public UILabel text = null;
	
	int function = UpgradeBt.FUNCTION_TYPE_NONE;
	public GameObject[] TXT_TITLE;
	public GameObject[] TXT_TEXT;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// A positive index selects a one-based upgrade type and shows its next level and cost; 0 hides
	/// the texts of the current selection.
	/// </summary>
	public void SetContext (int index) {
		if (index > 0) {
			function = index-1;
			// The zero-based function plus the first upgrade key gives the profile key of the upgrade
			// level.
			int key = function+GlobalManager.RS_PROFILE_KEY_ENERGY_LV;
			int currentLV = (int)GlobalManager.LoadProfile(key) ;
			int upLV = currentLV + 1;
			int point = (int)GlobalManager.GetUpgradePoint(key, upLV);
			// The label shows the next level on the first line and its cost on the second.
			string textDetail = string.Empty + upLV + "\n"+ point;
			TXT_TITLE[function].active = true;
			TXT_TEXT[function].active = true;
			text.text = textDetail;
		} else {
			// After the last reset set the function to -1 there are no texts to hide.
			if (function >= 0) {
				TXT_TITLE[function].active = false;
				TXT_TEXT[function].active = false;
			}
			function = -1;
			text.text = string.Empty;
		}
	}
	
	public int GetFunctionCode () {
		return function;
	}
}
