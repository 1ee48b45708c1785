using UnityEngine;

public class MainCharEff : MonoBehaviour
{
	ParticleSystem myPS;
	GameObject myCat;

	// Use this for initialization
	void Start ()
	{
		myCat = GameObject.Find("mainChar");
		myPS = transform.GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Emission is switched on by MainChar during boosts; while it is on, the rate follows
		// speed, e.g. speed 200 gives 100 particles per second.
		if(myPS.enableEmission)
		{
			myPS.emissionRate = myCat.rigidbody.velocity.magnitude / 2;
		}
	}
}
