using UnityEngine;
using UnityEngine.UI;

public class PauseScript: MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Escape quits the application; it has no effect in the editor.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}//Update
	
	/// <summary>
	/// paused reflects only this toggle. Other code that sets Time.timeScale does not update it.
	/// </summary>
	bool paused = false;
	public void PauseGame ()
	{
		
		if (!paused)
		{
			Time.timeScale = 0;
			paused = true;
		}
		else 
		{
			Time.timeScale = 1;
			paused = false;
		}
	}

}
