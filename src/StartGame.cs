/*
 * Controls entry to the Upgrade scene. On Android without the "000" activation flag, it requests
 * billing and waits for OnBillingResult. On other platforms, or once activated, it loads Upgrade
 * directly.
 */
using System;
using UnityEngine;

public class StartGame:MonoBehaviour {
	static bool isBilling = false;
	// Use this for initialization
	void Start () {
		isBilling = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick () {
		Billing();
	}
	
	void OnBillingResult(string result) {
		string[] resArray = result.Split('|');
		
		// Field 1 of the '|'-split result decides what happens: "1" loads Upgrade, while "2" or
		// "3" stays on this screen.
		if ("3" == resArray[1] || "2" == resArray[1]) {
		} else if ("1" == resArray[1]) {
			Application.LoadLevel("Upgrade");
		}
		// Cleared for every result, so a new billing request can start after this one.
		isBilling = false;
		
	}
	public static void Billing() {
			
		if (isBilling) {
			return;
		}
	
		if ((Application.platform == RuntimePlatform.Android) 
				&& (!CmBillingAndroid.Instance.GetActivateFlag("000"))){
			CmBillingAndroid.Instance.DoBilling(true, false, "000", "Start Button", "OnBillingResult");
			isBilling = true;
		} else {
			Application.LoadLevel("Upgrade");
		}
		
	}
}
