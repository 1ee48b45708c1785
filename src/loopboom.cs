/*
 * Three explosion prefabs are instantiated at fixed world positions. Each is recreated as soon as
 * its instance is destroyed, so the effects loop.
 */
using UnityEngine;

public class loopboom : MonoBehaviour {
    private GameObject boom1;
    private GameObject boom2;
    private GameObject boom3;
    public GameObject p_boom1;
    public GameObject p_boom2;
    public GameObject p_boom3;
	// Use this for initialization
	void Start () {
        boom1 = (GameObject)Instantiate(p_boom1, new Vector3(25, 25, -30), transform.rotation);
        boom2 = (GameObject)Instantiate(p_boom2, new Vector3(0, 25, -30), transform.rotation);
        boom3 = (GameObject)Instantiate(p_boom3, new Vector3(50, 25, -30), transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
        // A destroyed instance compares equal to null in Unity, so each check recreates the
        // instance at the same position it had in Start.
        if (boom1 == null)
        {
            boom1 = (GameObject)Instantiate(p_boom1, new Vector3(25, 25, -30), transform.rotation);
        }
        if (boom2 == null)
        {
            boom2 = (GameObject)Instantiate(p_boom2, new Vector3(0, 25, -30), transform.rotation);
        }
        if (boom3 == null)
        {
            boom3 = (GameObject)Instantiate(p_boom3, new Vector3(50, 25, -30), transform.rotation);
        }
	}
}
