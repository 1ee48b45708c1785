// Stand-in for the carrier billing service (its Android plug-in can't be had here). It answers
// unpaid: no item is activated, and a billing request is answered "<item>|2" (not paid) on a later
// frame, by a message to the named object's method, as the service's Android side sends it.
using UnityEngine;

public class CmBillingAndroid {
	static CmBillingAndroid instance;

	public static CmBillingAndroid Instance {
		get {
			if (instance == null) {
				instance = new CmBillingAndroid();
			}
			return instance;
		}
	}

	public void InitializeApp () {
		Debug.Log("billing: initialised");
	}

	public bool IsMusicEnabled () {
		return true;
	}

	public bool GetActivateFlag (string item) {
		return false;
	}

	public void DoBilling (bool option1, bool option2, string item, string objectName, string methodName) {
		Debug.Log("billing: item " + item + " asked");
		Engine.UnitySendMessage(objectName, methodName, item + "|2");
	}

	public void MoreGame () {
		Debug.Log("billing: more games");
	}

	public void ExitWithUI () {
		Debug.Log("billing: exit screen");
		Application.Quit();
	}
}
