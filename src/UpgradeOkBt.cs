/*
 * Confirms an upgrade. It hides the window, then buys the next level of the selected upgrade if
 * the saved score covers the cost; otherwise it shows tips2. The detail window is cleared at the
 * end.
 */
using UnityEngine;

public class UpgradeOkBt:MonoBehaviour {
	public GameObject myWindow = null;
	public GameObject myNextWindow = null;
	public GameObject myBox = null;
	public GameObject tips2 = null;
	
	void OnClick () {
		myWindow.active = false;
		myBox.active = false;
		
		UpgradeParas myParas = myWindow.GetComponent<UpgradeParas>();
		// GetFunctionCode returns the zero-based type, so adding the first upgrade key gives the
		// profile key, e.g. 0 to ENERGY_LV (2).
		int function = myParas.GetFunctionCode() + GlobalManager.RS_PROFILE_KEY_ENERGY_LV;
		int point = (int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_SCORE);
		int currentLV = (int)GlobalManager.LoadProfile (function);
		int upLV = currentLV + 1;
		// The cost is the entry for the next level. For example, key 2 at level 0 costs
		// UPGRADE_POINT[1], which is 500.
		int pointValue =(int) GlobalManager.GetUpgradePoint (function, upLV);
		if(point >= pointValue) {
			point -= pointValue;
			GlobalManager.SaveProfile(GlobalManager.RS_PROFILE_KEY_SCORE, point);
			// The score is deducted before the level is raised, and both are saved right away.
			GlobalManager.SaveProfile(function, GlobalManager.LoadProfile(function)+1);
		}else {
			if(!tips2.active) {
				tips2.active = true;
				Tips t = tips2.GetComponent<Tips>();
				t.SetDisplay();
			}
		}
		// Clearing must come after GetFunctionCode is read, because SetContext(0) makes it return
		// -1.
		myParas.SetContext (0);
	}
}
