using UnityEngine;

/// <summary>
/// Camera follow: locked (still) until UnLockCameraPos; then each frame its x and y move a share of
/// the way toward the target, and never leave the target further than range from the view's
/// centre. Its z stays as it is.
/// </summary>
public class SmoothFollwInRange:MonoBehaviour {
	public Transform target = null;
	public Vector2 range = new Vector2(200, 120);
	public float smooth = 0.1f;

	private bool isLocked = true;

	void LateUpdate () {
		if (isLocked) {
			return;
		}
		Vector3 pos = transform.position;
		Vector3 targetPos = target.position;
		pos.x += (targetPos.x - pos.x) * smooth;
		pos.y += (targetPos.y - pos.y) * smooth;
		if (targetPos.x - pos.x > range.x) {
			pos.x = targetPos.x - range.x;
		} else if (pos.x - targetPos.x > range.x) {
			pos.x = targetPos.x + range.x;
		}
		if (targetPos.y - pos.y > range.y) {
			pos.y = targetPos.y - range.y;
		} else if (pos.y - targetPos.y > range.y) {
			pos.y = targetPos.y + range.y;
		}
		transform.position = pos;
	}

	public void LockCameraPos () {
		isLocked = true;
	}

	public void UnLockCameraPos () {
		isLocked = false;
	}
}
