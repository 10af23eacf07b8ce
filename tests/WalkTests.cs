/*
 * Plays the walker through taps at chosen times, without the world, and checks the feet, scroll
 * speed, saved preferences and loaded scene. StartRun gives a fresh walker with cleared
 * preferences one frame to wake and start. TapAt runs frames up to each tap and presses in the
 * frame that reaches it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WalkTests
{
	const float FRAME = 1 / 60f;

	static GameScene StartRun(float winScore)
	{
		Host.NewScene();
		PlayerPrefs.DeleteAll();
		GameScene scene = GameScene.BuildWalker(winScore);
		Host.RunFrame(FRAME);
		return scene;
	}

	static void RunUntil(float time)
	{
		// Half a frame of slack absorbs the rounding from adding 1/60 many times.
		while (Time.time < time - FRAME / 2)
		{
			Host.RunFrame(FRAME);
		}
	}

	static void TapAt(params float[] times)
	{
		foreach (float time in times)
		{
			// One frame early, so the queued press falls in the frame that ends at the tap time.
			RunUntil(time - FRAME);
			Host.QueueMousePress();
			Host.RunFrame(FRAME);
		}
	}

	[Fact]
	public void TapPlantsTheMovingFootAndStartsTheOther()
	{
		GameScene scene = StartRun(100);
		TapAt(0.5f);

		Assert.Equal(0, scene.leftFoot.rigidbody2D.velocity.y);
		Assert.Equal(2, scene.rightFoot.rigidbody2D.velocity.y);
		Assert.Equal(1, scene.gameVars.scrollSpeed);
		Assert.True(scene.leftFoot.GetComponent<Animator>().GetBool("footDown"));
		Assert.False(scene.rightFoot.GetComponent<Animator>().GetBool("footDown"));

		Host.RunFrame(FRAME);
		Assert.True(scene.rightFoot.rigidbody2D.velocity.y > 2);
		Assert.Equal(scene.rightFoot.rigidbody2D.velocity.y / 2, scene.gameVars.scrollSpeed);
	}

	[Fact]
	public void StridesLeftToRunEndInTheSplits()
	{
		GameScene scene = StartRun(100);
		TapAt(0.5f, 1.5f, 3);
		RunUntil(10);

		Assert.Equal(1, PlayerPrefs.GetInt("deathType"));
		Assert.Equal(0, scene.gameVars.scrollSpeed);
		Assert.Equal("restart", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Crack", 0)]
	[InlineData("Gap", 2)]
	public void LandingInAHazardEndsTheRun(string tag, int deathType)
	{
		GameScene scene = StartRun(100);
		RunUntil(0.5f);
		// The piece is 1 wide, covering x -0.5 to 0.5 and so the left foot at -0.3.
		PartsTests.Piece(tag, scene.leftFoot.transform.position.y, 0.3f);
		TapAt(Time.time + FRAME);

		Assert.Equal(deathType, PlayerPrefs.GetInt("deathType"));
		Assert.Equal(Vector2.zero, scene.rightFoot.rigidbody2D.velocity);
		Assert.Equal(0, scene.gameVars.scrollSpeed);
		Assert.Equal("restart", Application.loadedLevelName);
	}

	// Taps every half second land the feet near -0.9, 0.1, 1.1, 2.1 and 3.1.
	[Theory]
	[InlineData(1, 1)]
	[InlineData(2, 0)]
	public void PassedHazardsHealScoreAndWin(float storedBest, int newHigh)
	{
		GameScene scene = StartRun(2);
		PlayerPrefs.SetFloat("highScore", storedBest);
		// The crack covers 0.45 to 0.75 and the gap 1.45 to 1.75, both between landings; the score
		// reaches 1 after four taps and the win score of 2 after the fifth.
		PartsTests.Piece("Crack", 0.6f, 0.3f);
		PartsTests.Piece("Gap", 1.6f, 0.3f);
		TextWriter output = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);

		TapAt(0.5f, 1, 1.5f, 2);
		Assert.Equal("Score: 1", scene.scoreText.text);
		Assert.Equal("", Application.loadedLevelName);
		TapAt(2.5f);
		Console.SetOut(output);

		Assert.Equal("Score: 2", scene.scoreText.text);
		Assert.Equal(4, PlayerPrefs.GetInt("deathType"));
		Assert.Equal("true", PlayerPrefs.GetString("win"));
		Assert.Equal("true", PlayerPrefs.GetString("hasWon"));
		Assert.Equal(2, PlayerPrefs.GetFloat("highScore"));
		// A stored best of 1 is beaten by 2 and flags a new high; a stored 2 is only equalled, so
		// it flags none.
		Assert.Equal(newHigh, PlayerPrefs.GetInt("newHigh"));
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: 2", log.ToString());
	}
}
