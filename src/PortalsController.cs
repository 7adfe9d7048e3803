using UnityEngine;

public class PortalsController : MonoBehaviour {

    /// <summary>
    /// set 7 up portals in 3 grey areas which indicate the process of destroying the golem
    /// </summary>
    UnityEngine.UI.Image[] imageComponents;

	void Start () {

        // Expects exactly seven Image components under the second child; with fewer, the indexing
        // in FixedUpdate throws.
        imageComponents = transform.GetChild(1).GetComponentsInChildren<UnityEngine.UI.Image>();  //get 7 images of portals

        foreach ( var portal in imageComponents )
        {
            // Starts every slot fully transparent; alpha 1 marks a slot as activated.
            portal.color = new Color(1f, 1f, 1f, 0f);
        }


	}


    void FixedUpdate () { //portal is destroyed if all portals have been activated
        // Uses exact Color equality, so slots only count when set to exactly white, as
        // OnTriggerEnter does.
        if (     imageComponents[0].color == Color.white
              && imageComponents[1].color == Color.white
              && imageComponents[2].color == Color.white
              && imageComponents[3].color == Color.white
              && imageComponents[4].color == Color.white
              && imageComponents[5].color == Color.white
              && imageComponents[6].color == Color.white ) {
                
                // Destroy takes effect at the end of the frame, and a frame can hold several physics
                // steps, so the script is disabled to count each portal once. GetHitController ends
                // the game when this reaches 3.
                GameController.portalsDestroyed++;  //global property to determine the stage player is
                Destroy(gameObject);
                enabled = false;

        }
		
	}

    void OnTriggerEnter (Collider collision)    //if player has hit a portal with the right spell => set portals color to white (active)
    {

        // Each spell tag lights one fixed slot; hitting the same spell again changes nothing, so
        // all seven different spells are needed.
        if(collision.transform.tag == "FireSpell")
        {
            imageComponents[0].color = Color.white;
        }
        else if (collision.transform.tag == "FlareSpell")
        {
            imageComponents[1].color = Color.white;
        }
        else if (collision.transform.tag == "ThunderSpell")
        {
            imageComponents[2].color = Color.white;
        }
        else if (collision.transform.tag == "StormSpell")
        {
            imageComponents[3].color = Color.white;
        }
        else if (collision.transform.tag == "EarthSpell")
        {
            imageComponents[4].color = Color.white;
        }
        else if (collision.transform.tag == "ArcaneSpell")
        {
            imageComponents[5].color = Color.white;
        }
        else if (collision.transform.tag == "BlastSpell")
        {
            imageComponents[6].color = Color.white;
        }
    }

}
