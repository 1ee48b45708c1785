using UnityEngine;

/// <summary>
/// Button handler that returns to the scene named "Splash" when clicked.
/// </summary>
public class Back2Splash:MonoBehaviour {
	
	void Start () {
	}
	
	/// <summary>
	/// If OnClick called, load back Splash
	/// </summary>
	void OnClick () {
		// The scene name must match a scene added to the build settings.
		Application.LoadLevel("Splash");
	}
}
