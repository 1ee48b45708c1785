// Replacement for NGUI's UISlider (the NGUI package can't be had here): a bar filled to a share of
// its full size.
using UnityEngine;

public class UISlider : MonoBehaviour {
	public Vector2 fullSize = new Vector2(100, 20);
	float myValue = 1;

	/// <summary>
	/// The filled share, kept in [0, 1].
	/// </summary>
	public float sliderValue {
		get { return myValue; }
		set { myValue = Mathf.Clamp01(value); }
	}
}
