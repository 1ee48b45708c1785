/*
 * Shows how far the saved distance reaches through the current level. Start sets the slider to
 * distance divided by level length, capped at 1. Update then moves both markers along the bar to
 * match the slider.
 */
using UnityEngine;

public class FlyProcessBar:MonoBehaviour {
	public Transform myPoint = null;
	public Transform myPointb = null;

	private UISlider mySlider;
	private float progress;

	void Start () {
		mySlider = gameObject.GetComponent<UISlider> ();

		int levelIndex = (int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_LEVEL);

		int levelLength = GlobalManager.GetLevelLength(levelIndex);
		float distance = GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_DISTANCE);
		// For example, a distance of 1000 in a level 2000 long gives 0.5.
		progress = distance / levelLength;
		
		if (progress > 1) {
			progress = 1;
		}
		
		mySlider.sliderValue = progress;
	}
	
	void Update () {
		Vector3 localPos  = myPoint.localPosition;
		localPos.x = mySlider.sliderValue * mySlider.fullSize.x;
		myPoint.localPosition = localPos;
		myPointb.localPosition = localPos;
	}
}
