// Stand-in for the Google Play games services: sign-in, achievements and the leaderboard. Not the
// service: signing in always succeeds, and each call prints what it would do.
using System;
using UnityEngine;

public class GoogleAchievement
{
	public static GoogleAchievement INSTANCE = new GoogleAchievement();

	/// <summary>
	/// Runs once signing in succeeds.
	/// </summary>
	public Action connectedAction;

	bool connected;

	public bool IsConnected()
	{
		return connected;
	}

	public void Connect()
	{
		Debug.Log("GooglePlay: sign in");
		connected = true;
		if (connectedAction != null)
		{
			connectedAction();
		}
	}

	public void UnlockAchieve(string id)
	{
		Debug.Log("GooglePlay: unlock achievement " + id);
	}

	public void SubmitScore(int score)
	{
		Debug.Log("GooglePlay: submit score " + score);
	}

	public void ShowAchievements()
	{
		Debug.Log("GooglePlay: show achievements");
	}

	public void ShowLeaderBoard()
	{
		Debug.Log("GooglePlay: show leaderboard");
	}
}
