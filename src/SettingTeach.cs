/*
 * A checkbox tied to the profile's teach-all flag. Start checks it only when the stored value is
 * 1.
 */
using UnityEngine;

public class SettingTeach:MonoBehaviour {

	UICheckbox myCheckBox = null;

	void Start () {
		myCheckBox = transform.GetComponent<UICheckbox>();
		myCheckBox.startsChecked = false;
		myCheckBox.isChecked = (GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_TEACH_ALL)==1)?true:false;
	}
	
	void OnClick(){
		// An unset flag reads as 0, so the first click stores 1 and later clicks flip between 0
		// and 1.
		bool enable = (GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_TEACH_ALL)==1)?true:false;
		if (enable) {
			GlobalManager.SaveProfile (GlobalManager.RS_PROFILE_KEY_TEACH_ALL,0);
		} else {
			GlobalManager.SaveProfile(GlobalManager.RS_PROFILE_KEY_TEACH_ALL,1);
		}
	}
}
