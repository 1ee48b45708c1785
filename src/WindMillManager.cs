/*
 * One windmill is kept in the scene at a time. It is placed distance beyond the right edge of the
 * view at height 0, and destroyed once it drops half a view-width behind the camera.
 */
using UnityEngine;

public class WindMillManager : MonoBehaviour {
    public GameObject windMill;
    public float distance;
    private Transform myCameraTrans;
    private GameObject windMillInstance;
    private float cameraW;
	// Use this for initialization
	void Start () {
        cameraW = Camera.mainCamera.aspect * Camera.mainCamera.orthographicSize;
        myCameraTrans = Camera.mainCamera.transform;
	}
	
	// Update is called once per frame
	void Update () {
        // After Destroy the reference compares equal to null, so the else branch spawns a
        // replacement.
        if (windMillInstance != null)
        {
            float distanceFromCamera = windMillInstance.transform.position.x - myCameraTrans.position.x;
            if (distanceFromCamera < -cameraW)
            {
                Destroy(windMillInstance);
            }
        }
        else
        {
            Vector3 position = new Vector3(myCameraTrans.position.x + cameraW + distance , 0, 0);
            windMillInstance = (GameObject)Instantiate(windMill, position, Quaternion.identity);
        }
	}
}
