using UnityEngine;

public class AccelerationTest : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Raw tilt is used as degrees every frame, so the rotation keeps building up.
        transform.Rotate(Vector3.up, Input.acceleration.x);
        transform.Rotate(Vector3.left, Input.acceleration.y);
        Debug.Log("" + Input.acceleration);
	}
}
