using UnityEngine;

/// <summary>
/// Shows the object briefly and hides it again after about 0.5 seconds.
/// </summary>
public class Tips:MonoBehaviour {
	private float time;
	// Use this for initialization
	void Start () {
		time = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if (time > 0.0f) {
			time -= Time.deltaTime;
		} else {
			gameObject.active = false;
			time = 0.0f;
		}
	}
	
	public void SetDisplay () {
		// A call is ignored while a display is still counting down.
		if (time == 0.0f) {
			gameObject.active = true;
			time = 0.5f;
		}
	}
}
