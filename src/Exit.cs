using UnityEngine;

public class Exit:MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Leaves the game through the billing service's exit screen.
	/// </summary>
	void OnClick () {
		CmBillingAndroid.Instance.ExitWithUI();
	}
}
