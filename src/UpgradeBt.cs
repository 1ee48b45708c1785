/*
 * An upgrade option button. Clicking opens the detail window through UpgradeParas.SetContext while
 * the upgrade is below level 3. At level 3 or higher it shows the tips1 message instead.
 */
using UnityEngine;

public class UpgradeBt:MonoBehaviour {
	public GameObject myDetail = null;
	public GameObject myWindow = null;
	public GameObject myBox = null;
	public GameObject tips1 = null;
	
	/// <summary>
	/// Set per button. The FUNCTION_TYPE value plus 1 gives the profile key, so ENERGY_LV (1) maps
	/// to key 2.
	/// </summary>
	public int functionType = FUNCTION_TYPE_NONE;
	public static int FUNCTION_TYPE_NONE = 0;
	public static int FUNCTION_TYPE_ENERGY_LV = 1;
	public static int FUNCTION_TYPE_ACC_ADD_TIME_ALL = FUNCTION_TYPE_ENERGY_LV +1;
	public static int FUNCTION_TYPE_ENERGY_REDUCE_DIR = FUNCTION_TYPE_ACC_ADD_TIME_ALL+1;
	public static int FUNCTION_VELOCITY_ADD_START = FUNCTION_TYPE_ENERGY_REDUCE_DIR+1;
	public static int FUNCTION_TYPE_ACC_ADD_TIME_BIRD = FUNCTION_VELOCITY_ADD_START+1;
	public static int FUNCTION_TYPE_STAR_COLLECTOR = FUNCTION_TYPE_ACC_ADD_TIME_BIRD+1;
	public static int FUNCTION_TYPE_STAR_ADD_SCORE = FUNCTION_TYPE_STAR_COLLECTOR+1;
	public static int FUNCTION_TYPE_ENERGY_REDUCE_ALL = FUNCTION_TYPE_STAR_ADD_SCORE+1;
	public static int FUNCTION_TYPE_WINDMILL_ADD_POWER = FUNCTION_TYPE_ENERGY_REDUCE_ALL+1;
	public static int FUNCTION_TYPE_RISISRANCE_REDUCE = FUNCTION_TYPE_WINDMILL_ADD_POWER+1;
	public static int FUNCTION_TYPE_ENERGY_ADDITION_LV = FUNCTION_TYPE_RISISRANCE_REDUCE+1;
	

	// Use this for initialization
	void Start () {
	}
	
	void OnClick () {
		int maxLv = 3;
		// For example, STAR_COLLECTOR (6) reads the level stored under key 7.
		int lv = (int)GlobalManager.LoadProfile(functionType+1);
		if (lv < maxLv) {
			ActiveDetail();
		}else {
			// tips1 is only started when it is inactive. Tips.SetDisplay then shows it for about
			// 0.5 s before it hides itself.
			if(!tips1.active) {
				tips1.active = true;
				Tips t = tips1.GetComponent<Tips>();
				t.SetDisplay();
			}
		}
	}
	
	void ActiveDetail () {
		// SetContext runs only when the detail window is opening, so clicks while it is open leave
		// its text unchanged.
		if (!myDetail.active) {
			myDetail.active = true;
			UpgradeParas myParas = myDetail.GetComponent<UpgradeParas>();
			myParas.SetContext (functionType);
		}
		if (!myBox.active) {
			myBox.active = true;
		}
	}
}
