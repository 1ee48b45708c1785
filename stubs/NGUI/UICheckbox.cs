// Replacement for NGUI's UICheckbox (the NGUI package can't be had here): a box that a click checks
// or clears.
using UnityEngine;

public class UICheckbox : MonoBehaviour {
	public bool startsChecked = true;
	public bool isChecked;

	void Start () {
		isChecked = startsChecked;
	}

	void OnClick () {
		isChecked = !isChecked;
	}
}
