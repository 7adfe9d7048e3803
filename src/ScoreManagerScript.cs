using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows portalsDestroyed; enemiesKilled is not displayed.
/// </summary>
public class ScoreManagerScript : MonoBehaviour
{
	private  Text textComponent;
	
	[HideInInspector]
	public int enemiesKilled;
	
	// Use this for initialization
	void Start ()
	{
		textComponent = GetComponent< Text >();
	}
	
	// Update is called once per frame
	void Update ()
	{
		textComponent.text = GameController.portalsDestroyed.ToString();
	}
}
