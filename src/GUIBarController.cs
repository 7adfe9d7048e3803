using UnityEngine;

public class GUIBarController : MonoBehaviour {

    UnityEngine.UI.Image image;

	void Start () {
	    image = GetComponent<UnityEngine.UI.Image>();
	}
	
	void Update () 
    {

        // One script drives both bars and chooses its data source by the tag of its own
        // GameObject.
        if(gameObject.tag == "HpFill")
        {
            //get health from the hitarea object
            image.fillAmount = GameObject.FindWithTag("HitArea").GetComponent<GetHitController>().playerLife;

            //switch color of bar accordingly to its filling amount
            if(image.fillAmount < 0.5 && image.fillAmount > 0.2)
            {
                image.color = new Color(1, 0.643f, 0);
            }
            else if ( image.fillAmount <= 0.2 )
            {
                image.color = Color.red;
            }

        } else if (gameObject.tag == "MpFill")
        {
            //get mana value form spellcontroller
            image.fillAmount = GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().mana;
        }
    
	}
}
