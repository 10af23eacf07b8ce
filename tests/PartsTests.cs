/*
 * Checks the game's parts one at a time, each on a fresh scene with hand-made objects and no
 * walker. Piece makes an active tagged object with a Renderer 1 wide. Prefabs made with it are
 * switched off, so that Heights, which finds only active objects, reports only the spawned or
 * moved copies. Each test runs frames through Host and asserts on positions, Messenger counts or
 * Animator flags.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests
{
	const float FRAME = 1 / 60f;

	internal static GameObject Piece(string tag, float y, float height)
	{
		GameObject piece = new GameObject(tag);
		piece.tag = tag;
		piece.transform.position = new Vector3(0, y, 0);
		piece.AddComponent<Renderer>().size = new Vector3(1, height, 0);
		return piece;
	}

	static GameObject Child(GameObject parent, GameObject child)
	{
		child.transform.parent = parent.transform;
		return child;
	}

	static float[] Heights(string tag) => GameObject.FindGameObjectsWithTag(tag).Select(o => o.transform.position.y).OrderBy(y => y).ToArray();

	[Fact]
	public void TouchListenerSendsOnlyBeganTouchesAndThenNoMousePress()
	{
		Host.NewScene();
		new GameObject("TouchListener").AddComponent<TouchListener>();
		int touches = 0, presses = 0;
		Messenger.AddListener<Touch>(TouchListener.SCREEN_TOUCHED, touch => touches++);
		Messenger.AddListener<Vector3>(TouchListener.SCREEN_PRESSED_MOUSE, position => presses++);

		Host.QueueTouch(TouchPhase.Began);
		Host.QueueMousePress();
		Host.RunFrame(FRAME);
		// The Began touch counts once, and the press queued in the same frame is not sent as a
		// mouse press.
		Assert.Equal((1, 0), (touches, presses));

		Host.QueueTouch(TouchPhase.Moved);
		Host.RunFrame(FRAME);
		Assert.Equal((1, 0), (touches, presses));
	}

	// The spawn point rises 3 per second from 5.
	[Theory]
	[InlineData(2, 0, 11)]
	[InlineData(0, 3, 8)]
	public void SpawnerHoldsHazardsBackThenNeverSpawnsTwoInARow(float safeTime, float safeDist, float firstHazard)
	{
		Host.NewScene();
		GameObject camera = new GameObject("Camera");
		camera.AddComponent<SimpleMove>().moveVelocity = new Vector3(0, 3, 0);
		Spawner spawner = camera.AddComponent<Spawner>();
		spawner.spawnPoint = Child(camera, Piece("SpawnPoint", 5, 0));
		spawner.toSpawn = new GameObject[] { Piece("Crack", 0, 0.2f) };
		spawner.safeSpawn = Piece("Ground", 0, 0.2f);
		spawner.toSpawn[0].SetActive(false);
		spawner.safeSpawn.SetActive(false);
		spawner.useSafeSpawn = true;
		spawner.initialSafeTime = safeTime;
		spawner.initialSafeDist = safeDist;
		spawner.minSpawnDist = spawner.maxSpawnDist = 0.5f;
		for (int i = 0; i < 300; i++)
		{
			Host.RunFrame(FRAME);
		}

		float[] cracks = Heights("Crack");
		float[] grounds = Heights("Ground");
		// Traced: a safe time of 2 starts hazards at 5 + 3 * 2 = 11, a safe distance of 3 at 5 + 3
		// = 8; the 0.6 margin allows one 0.5 spawn step.
		Assert.InRange(cracks.Min(), firstHazard, firstHazard + 0.6f);
		// Each later crack needs a ground piece less than 0.6 below it, so no crack directly
		// follows another.
		Assert.All(cracks.Skip(1), crack => Assert.Contains(grounds, ground => ground > crack - 0.6f && ground < crack));
	}

	[Fact]
	public void ScrollSpawnerChainsPiecesEndToEnd()
	{
		Host.NewScene();
		GameObject camera = new GameObject("Camera");
		Spawner spawner = camera.AddComponent<Spawner>();
		spawner.spawnPoint = Child(camera, Piece("SpawnPoint", 5, 0));
		spawner.scrollSpawn = true;
		spawner.safeSpawn = Piece("Ground", 0, 2);
		spawner.safeSpawn.SetActive(false);
		spawner.initialSafeTime = 100;

		Host.RunFrame(FRAME);
		// Translate moves the camera and, through the position setter, its spawn point: 5 becomes
		// 5.9, still inside the first ground piece, which spans 4 to 6.
		camera.transform.Translate(0, 0.9f, 0);
		Host.RunFrame(FRAME);
		Assert.Equal(new float[] { 5 }, Heights("Ground"));

		camera.transform.Translate(0, 0.2f, 0);
		Host.RunFrame(FRAME);
		// At 6.1 the spawn point has passed the top at 6, so the next piece sits at 7, its bottom
		// meeting that top.
		Assert.Equal(new float[] { 5, 7 }, Heights("Ground"));
	}

	[Fact]
	public void SpriteScrollerMovesTheLowestTileOnTopOnceTheHighestDropsBelowTheThreshold()
	{
		Host.NewScene();
		GameObject background = new GameObject("Background");
		for (int i = 0; i < 3; i++)
		{
			Child(background, Piece("Tile", 5 * i, 5));
		}
		GameObject threshold = new GameObject("Threshold");
		threshold.transform.position = new Vector3(0, 12, 0);
		background.AddComponent<SpriteScroller>().spawnThreshold = threshold;

		Host.RunFrame(FRAME);
		// The highest tile's top is 10 + 2.5 = 12.5, above a threshold of 12, so nothing moves.
		Assert.Equal(new float[] { 0, 5, 10 }, Heights("Tile"));

		threshold.transform.Translate(0, 1, 0);
		Host.RunFrame(FRAME);
		// With the threshold at 13, above that top, the tile at 0 goes to 15, one tile height over
		// the highest.
		Assert.Equal(new float[] { 5, 10, 15 }, Heights("Tile"));
	}

	[Fact]
	public void SimpleMoveMovesByVelocityTimesFrameTime()
	{
		Host.NewScene();
		SimpleMove mover = new GameObject("Mover").AddComponent<SimpleMove>();
		mover.moveVelocity = new Vector3(0, 2, 0);
		Host.RunFrame(0.5f);
		// 2 per second for half a second gives 1.
		Assert.Equal(1, mover.transform.position.y);
	}

	[Fact]
	public void TapInstructionsHideOnTheFirstTapOnly()
	{
		Host.NewScene();
		new GameObject("TouchListener").AddComponent<TouchListener>();
		Animator animator = new GameObject("Instructions").AddComponent<Animator>();
		animator.gameObject.AddComponent<TapInstructions>();
		// This frame wakes and starts both components before any input arrives.
		Host.RunFrame(FRAME);

		Host.QueueMousePress();
		Host.RunFrame(FRAME);
		Assert.True(animator.GetBool("tapped"));

		animator.SetBool("tapped", false);
		Host.QueueTouch(TouchPhase.Began);
		Host.RunFrame(FRAME);
		Assert.False(animator.GetBool("tapped"));
	}

	[Theory]
	[InlineData("true", "true", true, true)]
	[InlineData("false", null, false, false)]
	[InlineData(null, "true", false, true)]
	public void RestartScreenShowsTheWin(string win, string hasWon, bool winTrigger, bool isWin)
	{
		Host.NewScene();
		// PlayerPrefs is static, so values stored by earlier tests are cleared first.
		PlayerPrefs.DeleteAll();
		if (win != null)
			PlayerPrefs.SetString("win", win);
		if (hasWon != null)
			PlayerPrefs.SetString("hasWon", hasWon);
		Animator effects = new GameObject("WinEffects").AddComponent<Animator>();
		effects.gameObject.AddComponent<WinEffects>();
		Animator rocket = new GameObject("WinRocket").AddComponent<Animator>();
		rocket.gameObject.AddComponent<WinRocket>();
		Host.RunFrame(FRAME);

		// The rows show that "win" set to "true" drives the effects trigger and "hasWon" set to
		// "true" drives IsWin, each on its own.
		Assert.Equal((winTrigger, isWin), (effects.GetBool("win"), rocket.GetBool("IsWin")));
	}
}
