using UnityEngine;

/// <summary>
/// Shakes the root object vertically for the time set for a level, one offset per fixed step.
/// </summary>
public class ShockController : MonoBehaviour 
{

	public float AMPLITUDE_MAX;
	
	public float[] SHOCK_TIME;
	
	private bool isShock;
	
	private int shockLv;
	
	private float shockTime;
	
	private float amplitude;

	// Use this for initialization
	void Start () 
	{
		isShock = false;
		
		shockLv = -1;
	}
	
	void FixedUpdate () 
	{
		if(isShock)
		{			
			// One more step after the time is up when the root is still down, so it ends at rest.
			if(shockTime > 0 || amplitude < 0)
			
			{
				// The sign flips every step, so the root moves up and then back down by the same
				// amount. After an even number of steps the offset cancels out.
				amplitude *= -1;
				
				Vector3 tempPosition = transform.root.position;
				
				tempPosition.y += amplitude;

				transform.root.position = tempPosition;

				
				shockTime -= Time.fixedDeltaTime;
			}
			else
			
			{
				shockTime = 0;
				
				shockLv = -1;
				
				isShock = false;			
				
				amplitude = 0.0f;
			}
		}
	}

	public void SetShockLv(int lv)
	
	{
		// A level past the end of SHOCK_TIME uses the last entry. A negative level starts no
		// shake.
		if(lv < SHOCK_TIME.Length)
		
		{
			
			shockLv = lv;
			
		}
		
		else
		
		{
			
			shockLv = SHOCK_TIME.Length - 1;
			
		}
		

		if(lv > -1)
		{
			isShock = true;
			
			// A shake started while the root is down keeps the sign, so the next step brings it back.
			if(amplitude >= 0)
				amplitude = AMPLITUDE_MAX;
			
			shockTime = SHOCK_TIME[shockLv];

		}


	}

}
