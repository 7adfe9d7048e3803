using UnityEngine;

public class SoundController : MonoBehaviour {

    bool audioStopped;

	void Start () {
	
	}
	

	void Update () {

        if (!GameController.pauseGame)
        {
            // Sets the trigger on every unpaused frame; the Animator keeps it set until a
            // transition consumes it.
            GetComponent<Animator>().SetTrigger("EndIntro"); //player can move as soon as the game is not paused anymore
        }

        //show heads up display if player has entered the trigger area 
        RaycastHit hit;
        // Casts straight down from this object with no length limit and checks only the first
        // collider hit.
        if(Physics.Raycast(transform.position, -Vector3.up , out hit))
        {
            if(hit.collider.tag == "ActivateHUDTrigger")
            {
                // The HUD is only turned on here and never turned off again.
                GameObject.FindWithTag("HUD").GetComponent<Canvas>().enabled = true;
            }
        }

	}

    /// <summary>
    /// Toggles between muted and 0.3 volume. The first call always mutes, whatever the starting
    /// volume is.
    /// </summary>
    public void StopMusic()     //forestmusic can be stopped/enabled by musiciocn button on HUD
    {
        if ( !audioStopped )
        {
            GetComponent<AudioSource>().volume = 0;
            audioStopped = true;
        } else
        {
            GetComponent<AudioSource>().volume = 0.3f;
            audioStopped = false;
        }

    }

}
