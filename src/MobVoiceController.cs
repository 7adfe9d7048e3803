using UnityEngine;

public class MobVoiceController : MonoBehaviour {

    public AudioClip voice1;                //voice of enemy if attack player
    public AudioClip voice2;                //another voice of enemy if attack player
    private AudioSource[] audioSources;     //to play sounds with speaker on enemy
    private bool playOnce;                  //to avoid overlap voices on enemy

	void Start () {
        // The enemy needs at least two AudioSource components; with fewer, the index 1 below
        // throws.
        audioSources = GetComponents<AudioSource>();                // get the audiosources of enemy object
        audioSources[0].clip = voice1;
        audioSources[1].clip = voice2;

	}
	

	void Update () {

        //make sure voice is only played randomly
        if(Random.Range(1,6) == 3 && !playOnce)
        {

            audioSources[Random.Range(0,2)].Play();     //play with speaker of enemy 1 of the 2 available voices
            playOnce = true;
            // Clears playOnce after seven seconds, which limits each enemy to about one voice per
            // seven seconds.
            Invoke("PlayAgain", 7f);

        }

    }

    void PlayAgain()
    {
        playOnce = false;
    }
}
