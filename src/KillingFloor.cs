using UnityEngine;

public class KillingFloor : MonoBehaviour {
	private GameObject Self;
	private GameObject Desolator;

	// Use this for initialization
	private void Start ()
	{
		Self = gameObject;
		Desolator = GameObject.FindGameObjectWithTag("KillingFloor");
	}
	
	// Update is called once per frame
	private void Update ()
	{
		// Destroys this object once it reaches or drops below the marker's height. Needs an object
		// tagged KillingFloor in the scene when Start runs.
		if(Self.transform.position.y <= Desolator.transform.position.y)
		{
			Destroy(Self);
		}
	}
}
