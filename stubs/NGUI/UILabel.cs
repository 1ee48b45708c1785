// Replacement for NGUI's UILabel (the NGUI package can't be had here): a label's text.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = string.Empty;
}
