using UnityEngine;

public class LoadLevelScript : MonoBehaviour
{
	public string level = "Level";

	// Use this for initialization
	void Start ()
	{
		// Loads the scene named by level 7 seconds after start. The name must be in the build
		// settings.
		Invoke("LoadLevel", 7f);
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void LoadLevel()
	{
		Application.LoadLevel (level);
	}
}
