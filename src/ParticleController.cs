using UnityEngine;

//this script shows flames on enemy as soon as it has been burnt with spell
public class ParticleController : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
	
        //if enemy has been burnt with spell flames are displayed
        if(transform.parent.GetComponent<EnemyController>().burnt)
        {

            GetComponent<ParticleSystem>().emissionRate = 100f;

        }

	}
}
