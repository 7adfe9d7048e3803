using UnityEngine;

public class TestExplosionRagdoll : MonoBehaviour
{
	public float explosionForce = 2500f;
	public float torque = 1000f;
	
	/// <summary>
	/// The force direction is tilted up by desiredAngle.
	/// </summary>
	public float desiredAngle = 45f; //angle in degrees between the up vector and the explosion direction
	
	// Use this for initialization
	void Start ()
	{

		// The force and torque are applied once, in the first physics step. The skeleton is pushed
		// along its right axis and spun about forward. Other objects are pushed along forward and
		// spun about up.
		if(gameObject.tag == "SkeletonRagdoll")
		{
			// use right because is the same diretion that the skeleton is pointing
			GetComponent<Rigidbody>().AddForce(Quaternion.AngleAxis(desiredAngle, transform.forward) * transform.right * explosionForce); 
			
			GetComponent<Rigidbody>().AddTorque(transform.forward * torque );

		}
		else
		{
			
			GetComponent<Rigidbody>().AddForce(Quaternion.AngleAxis(desiredAngle, -transform.right) * transform.forward * explosionForce); 
			
			GetComponent<Rigidbody>().AddTorque(transform.up * torque );
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnMouseClick ()
	{
	}
}
