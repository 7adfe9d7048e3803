using UnityEngine;
using UnityEngine.UI;

public class Restart: MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	
	public void RestartGame ()
	{
		// Static state outlives scene loads. Without the timeScale reset a paused game would
		// reload frozen, and without the portal reset the win screen would show at once.
		Time.timeScale = 1;
		GameController.portalsDestroyed = 0;
		Application.LoadLevel ("Level");
	}

}
