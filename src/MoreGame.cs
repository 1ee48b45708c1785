using UnityEngine;

public class MoreGame:MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// The more-games screen exists only through the Android billing service, so other platforms do
	/// nothing.
	/// </summary>
	void OnClick () {
		if (Application.platform == RuntimePlatform.Android) {
			CmBillingAndroid.Instance.MoreGame();
		}
	}
}
