/*
 * Each time the camera moves right by a quarter of the half-view-width, a random number of stars
 * spawns just past the right edge. They are scattered over twice the view height above and below
 * the camera.
 */
using UnityEngine;

public class StarManager : MonoBehaviour {
	public GameObject Star;
    public int maxDensity;
    private float cameraW;
    private float cameraH;
    private float lastX;
	// Use this for initialization
	void Start () {
        cameraW = Camera.mainCamera.aspect * Camera.mainCamera.orthographicSize;
        cameraH = Camera.mainCamera.orthographicSize;
        lastX = Camera.mainCamera.transform.position.x;
        // The seed is only the current millisecond, so there are at most 1000 distinct seeds.
        Random.seed = System.DateTime.Now.Millisecond;
	}
	
	// Update is called once per frame
	void Update () {
        bool isFront = false;
        if ((Camera.mainCamera.transform.position.x - lastX) > (cameraW / 4))
        {
            lastX = Camera.mainCamera.transform.position.x;
            isFront = true;
        }

        if (isFront)
        {
            // Density bands: 50% chance below maxDensity/5, 30% below maxDensity/2, 20% below
            // maxDensity, with integer upper bounds excluded. With maxDensity 10, these give 0–1,
            // 0–4 and 0–9 stars.
            int percentage = Random.Range(0, 100);
            int density = 0;
            if (percentage < 50)
            {
                density = Random.Range(0, maxDensity / 5);
            }
            else if(percentage < 80)
            {
                density = Random.Range(0, maxDensity / 2);
            }
            else if (percentage < 100)
            {
                density = Random.Range(0, maxDensity);
            }
            for (int i = 0; i < density; i++)
            {
                Vector3 position = new Vector3(Camera.mainCamera.transform.position.x + cameraW + Random.Range(0f, cameraW / 4),
                    Camera.mainCamera.transform.position.y + Random.Range(-cameraH * 2, cameraH * 2), 0);
                Instantiate(Star, position, Quaternion.identity);
            }
        }
	}
}
