// Replacement for NGUI's UIButtonPlayAnimation (the NGUI package can't be had here): a click plays
// the target animation forward or back, showing a hidden target first where asked to and hiding it
// after the play whose direction disableWhenFinished names.
using AnimationOrTween;
using UnityEngine;

public class UIButtonPlayAnimation : MonoBehaviour {
	public Animation target;
	public Direction playDirection = Direction.Forward;
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;

	void OnClick () {
		GameObject go = target.gameObject;
		if (!go.active) {
			if (ifDisabledOnPlay != EnableCondition.EnableThenPlay) {
				return;
			}
			go.active = true;
		}
		target.Play();
		// The stand-in engine's animations end at once.
		if (disableWhenFinished != DisableCondition.DoNotDisable && (int)disableWhenFinished == (int)playDirection) {
			go.active = false;
		}
	}
}
