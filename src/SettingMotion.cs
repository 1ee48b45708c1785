/*
 * A checkbox tied to the stored button-control option. Start shows it checked only when the option
 * is 1.
 */
using UnityEngine;

public class SettingMotion:MonoBehaviour {
	
	UICheckbox myCheckBox = null;
	
	void Start () {
		myCheckBox = transform.GetComponent<UICheckbox>();
		myCheckBox.startsChecked = false;
		myCheckBox.isChecked = GlobalManager.GetSysOption(GlobalManager.RS_OPTION_KEY_BUTTON_CONTROL)==1?true:false;
	}
	
	void OnClick(){
		// An unset option reads as -1 and counts as off, so the first click stores 1.
		bool enable = GlobalManager.GetSysOption(GlobalManager.RS_OPTION_KEY_BUTTON_CONTROL)==1?true:false;
		if(enable){
			GlobalManager.SetSysOption(GlobalManager.RS_OPTION_KEY_BUTTON_CONTROL,0);
		}else{
			GlobalManager.SetSysOption(GlobalManager.RS_OPTION_KEY_BUTTON_CONTROL,1);
		}
	}
}
