/*
 * Cancels an upgrade: hides the detail window and box, then clears UpgradeParas with
 * SetContext(0).
 */
using UnityEngine;

public class UpgradeCancelBt:MonoBehaviour {
	public GameObject myWindow = null;
	public GameObject myNextWindow = null;
	public GameObject myBox = null;

	void OnClick () {
		myWindow.active = false;
		myBox.active = false;
		
		UpgradeParas myParas = myWindow.GetComponent<UpgradeParas>();
		myParas.SetContext (0);
	}
}
