/*
 * Forwards trigger contacts on this child collider to the MainChar on the root object, for stars,
 * birds, food and windmills only; bird and food objects are destroyed after notifying, while stars
 * and windmills remain.
 */
using UnityEngine;

public class MainCharCollider : MonoBehaviour
{
	private MainChar rootScript;

	// Use this for initialization
	void Start ()
	{
		rootScript = transform.root.GetComponent<MainChar>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.collider.name.CompareTo("starBig(Clone)") == 0
			|| col.collider.name.CompareTo("starSmall(Clone)") == 0)
		{
			rootScript.NotifyTrigger(col);
		}
		else if(col.collider.name.CompareTo("Bird(Clone)") == 0)
		{
			rootScript.NotifyTrigger(col);
			Destroy(col.gameObject);
		}
		else if(col.collider.name.CompareTo("Food(Clone)") == 0)
		{
			rootScript.NotifyTrigger(col);
			Destroy(col.gameObject);
		}
		else if(col.collider.name.CompareTo("windMill(Clone)") == 0)
		{
			rootScript.NotifyTrigger(col);
		}
	}
}
