/*
 * While the character is flying with x velocity at most 150, it swaps the two warning frames each
 * time playtime passes 0.1 s of fixed time. Otherwise both frames are hidden.
 */
using UnityEngine;

public class LowSpeedWarning:MonoBehaviour {
	public GameObject[] myFrame;
	public GameObject myCat;
	float playtime = 0.0f;
	bool showFirst = false;
	MainChar mainChar;

	// Use this for initialization
	void Start () {
		mainChar = myCat.GetComponent<MainChar>();
	}
	
	void FixedUpdate () {
		// playtime is kept when the warning stops, so the next warning resumes from that count.
		if(myCat.rigidbody.velocity.x <= 150 && mainChar.IsFlyingState()) {
			playtime += Time.fixedDeltaTime;
			if(playtime > 0.1) {
				showFirst = (!showFirst);
				playtime = 0;
			}
			myFrame[0].active = showFirst;
			myFrame[1].active = (!showFirst);
		} else {
			myFrame[0].active = false;
			myFrame[1].active = false;
		}
	}
}
