/*
 * Turns Messenger walk events into scoring and run endings. Each healed crack or gap adds one
 * point and refreshes the score label, and reaching winScore broadcasts the win event, which this
 * same component handles. Crack steps, gap steps, splits and the win each store a deathType code
 * in PlayerPrefs, then go through GoToRestartScreen. That method submits to the leaderboard,
 * stores the score and high score, flashes, and loads sceneOnDeath. Listeners added in Start are
 * removed in OnDisable.
 */
using UnityEngine;

public class ScoreControl : MonoBehaviour
{
	private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

	public tk2dTextMesh scoreText;

	public Flasher deathFlash;

	public string sceneOnDeath;

	public float winScore;

	private int cracksPassed;

	private float score;

	public float screenFadeTime = 0.05f;

	private void Start()
	{
		Messenger.AddListener("Walk events splits", OnSplits);
		Messenger.AddListener<GameObject>("Walk events crack step", OnCrackStep);
		Messenger.AddListener<GameObject>("Walk events gap step", OnGapStep);
		Messenger.AddListener<GameObject>("Walk events good step", OnGoodStep);
		Messenger.AddListener("Walk events tripped", OnTripped);
		Messenger.AddListener("Walk events crack passed", OnCrackPassed);
		Messenger.AddListener("Walk events crack healed", OnCrackHealed);
		Messenger.AddListener("Walk events gap healed", OnGapHealed);
		Messenger.AddListener("Walk events win", OnWin);
		cracksPassed = 0;
		score = 0f;
		// The win flag is cleared at start so only OnWin during this run can set it to true.
		PlayerPrefs.SetString("win", "false");
	}

	private void Update()
	{
	}

	private void OnSplits()
	{
		// Each ending event writes its own deathType code: crack step 0, splits 1, gap step 2, win
		// 4.
		PlayerPrefs.SetInt("deathType", 1);
		GoToRestartScreen();
	}

	private void OnTripped()
	{
	}

	private void OnCrackStep(GameObject foot)
	{
		PlayerPrefs.SetInt("deathType", 0);
		GoToRestartScreen();
	}

	private void OnGapStep(GameObject foot)
	{
		PlayerPrefs.SetInt("deathType", 2);
		GoToRestartScreen();
	}

	private void OnWin()
	{
		PlayerPrefs.SetInt("deathType", 4);
		PlayerPrefs.SetString("win", "true");
		PlayerPrefs.SetString("hasWon", "true");
		Singletone<AndroidGoogleAnalytics>.instance.SendEvent("Win", null, null);
		GoToRestartScreen();
	}

	private void OnCrackPassed()
	{
		cracksPassed++;
	}

	private void OnGoodStep(GameObject foot)
	{
		// A good step resets the count of consecutive cracks passed.
		cracksPassed = 0;
	}

	private void OnGapHealed()
	{
		IncreaseScore(1f);
	}

	private void OnCrackHealed()
	{
		IncreaseScore(1f);
	}

	private void IncreaseScore(float amount)
	{
		score += amount;
		// The cast truncates, so a score of 3.0 shows as "Score: 3".
		scoreText.text = "Score: " + (int)score;
		// OnWin in this class handles this broadcast, so crossing winScore ends the run.
		if (score >= winScore)
		{
			Messenger.Broadcast("Walk events win");
		}
	}

	private void GoToRestartScreen()
	{
		float highScore = 0f;
		if (PlayerPrefs.HasKey("highScore"))
		{
			highScore = PlayerPrefs.GetFloat("highScore");
		}

		// Submits the better of the stored best and this run's score, so a new best reaches the
		// leaderboard at this death.
		Singletone<GooglePlayManager>.instance.submitScoreById(LEADERBOARD_ID, (int)Mathf.Max(score, highScore));

		// The check is strictly greater, so tying the stored best, for example 5 against 5, sets
		// newHigh to 0.
		if (score > highScore)
		{
			PlayerPrefs.SetFloat("highScore", score);
			Singletone<AndroidGoogleAnalytics>.instance.SendEvent("High Score", score.ToString(), null, (long)score);
			PlayerPrefs.SetInt("newHigh", 1);
		}
		else
		{
			PlayerPrefs.SetInt("newHigh", 0);
		}
		PlayerPrefs.SetFloat("score", score);
		// Saving before the scene load writes all of these keys to disk first.
		PlayerPrefs.Save();
		deathFlash.Flash();
		Singletone<AndroidGoogleAnalytics>.instance.SendEvent("Score", score.ToString(), null, (long)score);
		// The fade time is set before LoadScene so that this transition uses it.
		TransitionManager.Instance.SplashScreenFadingTime = screenFadeTime;
		TransitionManager.Instance.LoadScene(sceneOnDeath, transition: true);
	}

	private void OnDisable()
	{
		// Mirrors Start, so handlers on a disabled object stop receiving events.
		Messenger.RemoveListener("Walk events splits", OnSplits);
		Messenger.RemoveListener<GameObject>("Walk events crack step", OnCrackStep);
		Messenger.RemoveListener<GameObject>("Walk events gap step", OnGapStep);
		Messenger.RemoveListener<GameObject>("Walk events good step", OnGoodStep);
		Messenger.RemoveListener("Walk events tripped", OnTripped);
		Messenger.RemoveListener("Walk events crack passed", OnCrackPassed);
		Messenger.RemoveListener("Walk events crack healed", OnCrackHealed);
		Messenger.RemoveListener("Walk events gap healed", OnGapHealed);
		Messenger.RemoveListener("Walk events win", OnWin);
	}
}
