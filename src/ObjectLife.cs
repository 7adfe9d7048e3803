using UnityEngine;

public class ObjectLife: MonoBehaviour
{
	public float lifeTime = 1f;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Counts down in scaled time, so the object is never destroyed while Time.timeScale is 0.
		lifeTime -= Time.deltaTime;
		
		if(lifeTime < 0)
		{
			Destroy(gameObject);
		}
	}
}
