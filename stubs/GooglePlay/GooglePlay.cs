// Stand-in for the Google Play games plug-in, which can't be had here: a signed-in player and
// leaderboards kept in memory for the life of the program. It is not the plug-in's code.
using System;
using System.Collections.Generic;

public class GooglePlayConnectionResult
{
	public bool IsSuccess;
	public string code;
}

public class GooglePlayConnection
{
	public static readonly GooglePlayConnection instance = new GooglePlayConnection();
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	public void connect()
	{
		ActionConnectionResultReceived?.Invoke(new GooglePlayConnectionResult { IsSuccess = true, code = "SUCCESS" });
	}
}

public class GooglePlayResult
{
	public bool isSuccess;
	public string message;
}

public enum GPBoardTimeSpan
{
	ALL_TIME
}

public enum GPCollectionType
{
	GLOBAL
}

public class GPScore
{
	public long score;
}

public class GPLeaderBoard
{
	internal readonly GPScore playerScore = new GPScore();

	public GPScore GetCurrentPlayerScore(GPBoardTimeSpan span, GPCollectionType collection)
	{
		return playerScore;
	}
}

public class GooglePlayManager
{
	public static readonly GooglePlayManager instance = new GooglePlayManager();
	public static event Action<GooglePlayResult> ActionLeaderboardsLoaded;
	readonly Dictionary<string, GPLeaderBoard> boards = new Dictionary<string, GPLeaderBoard>();

	public void LoadLeaderBoards()
	{
		ActionLeaderboardsLoaded?.Invoke(new GooglePlayResult { isSuccess = true, message = "loaded" });
	}

	/// <summary>
	/// Null while the board holds no score.
	/// </summary>
	public GPLeaderBoard GetLeaderBoard(string id)
	{
		return boards.TryGetValue(id, out GPLeaderBoard board) ? board : null;
	}

	/// <summary>
	/// The board keeps the player's best score.
	/// </summary>
	public void SubmitScoreById(string id, long score)
	{
		if (!boards.ContainsKey(id))
		{
			boards[id] = new GPLeaderBoard();
		}
		boards[id].playerScore.score = Math.Max(boards[id].playerScore.score, score);
	}

	public void ShowLeaderBoardById(string id)
	{
		GPLeaderBoard board = GetLeaderBoard(id);
		Console.WriteLine("Leaderboard " + id + ": " + (board == null ? "no scores yet" : "you " + board.playerScore.score));
	}
}

public static class SA_StatusBar
{
	public static string text
	{
		set { Console.WriteLine("[status bar] " + value); }
	}
}

public static class AndroidMessage
{
	public static void Create(string title, string message)
	{
		Console.WriteLine("[" + title + "] " + message);
	}
}
