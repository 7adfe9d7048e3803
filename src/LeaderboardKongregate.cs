using UnityEngine;
using UnityEngine.UI;
	
public class LeaderboardKongregate : MonoBehaviour {
	
	private float playerLife;
	
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		// This runs every frame after the third portal. GetHitController stops time on the win, so
		// the shown time holds.
		if(GameController.portalsDestroyed == 3)
		{
			playerLife = GameObject.FindWithTag("HitArea").GetComponent<GetHitController>().playerLife;
			GetComponent< Text >().text = "Congratulations! You beat the game in "+Mathf.Round(Time.timeSinceLevelLoad)+" seconds with "+ Mathf.Round(playerLife * 100f) +" % hp remaining. You can do better!";			
			
			transform.GetChild(0).gameObject.SetActive(true);
			transform.GetChild(1).gameObject.SetActive(true);
		}
	}
	
	public void OnSubmitClick()
	{
		// Score = 100 / seconds + life × 1000. For example, 50 s with 0.8 life gives 2 + 800 =
		// 802.
		KongregateAPI.SubmitData("HighScore", (int)(1/Time.timeSinceLevelLoad*100 + playerLife * 1000) ); // Los reto! Hasta donde llegan?!
	}
}
