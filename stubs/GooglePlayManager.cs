// Stands in for the Play Games plug-in; sign-in and leaderboards are not rebuilt: a submitted score is logged.
using UnityEngine;

public class GooglePlayManager : MonoBehaviour
{
	public void submitScoreById(string leaderboardId, int score)
	{
		Debug.Log("Leaderboard " + leaderboardId + ": " + score);
	}
}
