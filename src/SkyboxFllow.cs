using UnityEngine;

public class SkyboxFllow:MonoBehaviour {
	public Transform target = null;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 currentPos = transform.position;
		currentPos.y = target.position.y;
		transform.position = currentPos;
	}
}
