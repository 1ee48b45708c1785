/*
 * Performs global startup the first time a Splash scene awakes in a run.
 */
using UnityEngine;

public class Splash:MonoBehaviour {

	void Awake () {
		if (!GlobalManager.IsInit ()) {
			if(Application.platform == RuntimePlatform.Android) {
				CmBillingAndroid.Instance.InitializeApp();
			}
			GlobalManager.Init ();
			GlobalManager.InitRecordStore ();
			// The profile index must be set before InitGlobalSetting, because that method reads a
			// profile key.
			GlobalManager.SetProfileIndex(0);
			GlobalManager.InitGlobalSetting();
		}
	}

	void Start () {
	}
	
	void Update () {

	}
}
