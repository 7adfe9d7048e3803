using UnityEngine;

//this script detects when the player it hit by any enemies
public class GetHitController : MonoBehaviour {

    //has been hit (bloddy image and audio hit)
    public bool hit = false; 

    //player life (depending on enemy)
    public float playerLife = 1.0f;

    /// <summary>
    /// Holds the damage of the last enemy that hit the player.
    /// </summary>
    [HideInInspector]
    //reduced life points of enemy
    public float tempEnemyDamage = 1.0f;

	// Use this for initialization
	void Start () 
    {

	}
	
	// Update is called once per frame
    void FixedUpdate () 
    {
        // The hit effects run on the next physics step after OnTriggerEnter sets the flag, and
        // only once per flag, so several hits before that step give one effect.
        if(hit)
        {
            GameObject.FindWithTag("BloodImage").GetComponent<Animator>().SetTrigger("Hit");
            GetComponent<AudioSource>().Play();
            hit = false;
        }

        //If player managed to defeat golem then restart button pops up
        if ( GameController.portalsDestroyed == 3 ) {

			// Freezing timeScale stops further FixedUpdate calls, so this check runs only once
			// even though the count stays at 3.
			Time.timeScale = 0;

			GameObject.FindWithTag("RestartButton").GetComponent<UnityEngine.UI.Image>().enabled = true;
            GameObject.FindWithTag("RestartButton").transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().enabled = true;
		}
	}



    //when hit by an enemy
    void OnTriggerEnter(Collider collider)
    {

        // Only colliders tagged HitZone count as hits, and they must have an EnemyController on a
        // parent, or the lookup below fails.
        if(collider.tag == "HitZone")
        {

            hit = true;                     // trigger hit on
            tempEnemyDamage = collider.GetComponentInParent<EnemyController>().enemyDamage;
            // Life runs from 1.0 down, so enemyDamage is a fraction of full health, for example
            // 0.25 takes four hits.
            playerLife -= tempEnemyDamage;  // subtract enemy damage of current life of player

            // Life can drop below zero; the bar fill just clamps it.
            if(playerLife <= 0 )
            {
                // Stopping time freezes enemies and spawning while the game over UI is shown.
                Time.timeScale = 0;

                //trigger game over menu
                GameObject.FindWithTag("GameOverText").GetComponent<UnityEngine.UI.Text>().color = new Color(GameObject.FindWithTag("GameOverText").GetComponent<UnityEngine.UI.Text>().color.r,
                                                                                                             GameObject.FindWithTag("GameOverText").GetComponent<UnityEngine.UI.Text>().color.g,
                                                                                                             GameObject.FindWithTag("GameOverText").GetComponent<UnityEngine.UI.Text>().color.b, 1);
                GameObject.FindWithTag("RestartButton").GetComponent<UnityEngine.UI.Image>().enabled = true;
                GameObject.FindWithTag("RestartButton").transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().enabled = true;
            }
        }
    }
}
