/*
 * Shows the win message and links the run to Google Play leaderboards. Start subscribes to the
 * connection and leaderboard-loaded events before calling connect and LoadLeaderBoards, so a
 * result that comes back at once is still caught. The handlers only log or report the outcome.
 * Once three portals are down, Update fills in the text and shows the first two children. The
 * click handlers submit the score or open the board, both keyed by LEADERBOARD_ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardScript: MonoBehaviour
{
	
	/// <summary>
	/// Empty by default, so it has to be set in the Inspector; OnLeaderBoardsLoaded returns early
	/// when no loaded board has this ID.
	/// </summary>
	public string LEADERBOARD_ID = string.Empty;
	public string LEADERBOARD_NAME = "highscores";
	
	private float playerLife;
	
	// Use this for initialization
	void Start ()
	{
		GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;	
		GooglePlayConnection.instance.connect();

		GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderBoardsLoaded;
		GooglePlayManager.instance.LoadLeaderBoards();
	}//Start
	
	void OnDestroy ()
	{
		// The events are static and outlive this object, as when restart loads the level again.
		GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
		GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;
	}//OnDestroy
	
	void Update ()
	{
		if(GameController.portalsDestroyed == 3)
		{
			playerLife = GameObject.FindWithTag("HitArea").GetComponent<GetHitController>().playerLife;
			GetComponent< Text >().text = "Congratulations! You beat the game in "+Mathf.Round(Time.timeSinceLevelLoad)+" seconds with "+ Mathf.Round(playerLife * 100f) +" % hp remaining. You can do better!";			
		
			transform.GetChild(0).gameObject.SetActive(true);
			transform.GetChild(1).gameObject.SetActive(true);
		}
	}//Update
	
	
	private void ActionConnectionResultReceived(GooglePlayConnectionResult result)
	{
		if(result.IsSuccess)
		{
			Debug.Log("Connected!");
		}	
		else
		{
			Debug.Log("Cnnection failed with code: " + result.code.ToString());	
		}
		
		SA_StatusBar.text = "ConnectionResul:  " + result.code.ToString();
	}//ActionConnectionResultReceived
	
	private void OnLeaderBoardsLoaded(GooglePlayResult result)
	{
		// Unsubscribes first so this handler runs only once, even when the load fails.
		GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;

		if(result.isSuccess)
		{		
			if(GooglePlayManager.instance.GetLeaderBoard(LEADERBOARD_ID) == null)
			{
				Debug.Log("Leader boards loaded" + LEADERBOARD_ID + " not found in leader boards list");	
				return;
			}			
			
			GPLeaderBoard leaderBoard = GooglePlayManager.instance.GetLeaderBoard(LEADERBOARD_ID);		
			GPScore score = leaderBoard.GetCurrentPlayerScore (GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL);			


			Debug.Log(LEADERBOARD_NAME + "  score" + score.score.ToString());
			
		}
		else
		{
			AndroidMessage.Create("Leader-Boards Loaded error: ", result.message);
		}
	}//OnLeaderBoardsLoaded

	public void OnSubmitClick()
	{
		// Faster wins and more hp score higher: a 50 s win at 0.5 hp gives 1/50*100 + 0.5*1000 = 2
		// + 500 = 502, so the remaining hp outweighs the time.
		GooglePlayManager.instance.SubmitScoreById(LEADERBOARD_ID, (long)(1/Time.timeSinceLevelLoad*100 + playerLife * 1000) ); // Los reto! Hasta donde llegan?!
	}

	public void OnHighscoresClick()
	{
		GooglePlayManager.instance.ShowLeaderBoardById(LEADERBOARD_ID);
	}
	
}//Leaderboard
