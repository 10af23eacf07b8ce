/*
 * Assembles the walking game's objects in code and wires each component to its partners as the
 * inspector would. BuildWalker makes the shared GameVars, the two feet, the Walker given both
 * feet, the touch listener and the score display with its death flash. BuildWorld adds the
 * scrolling camera, its spawner and the background. BuildWorld reads gameVars, so it must follow
 * BuildWalker on the same instance; tests may call BuildWalker alone and place hazards themselves.
 */
using UnityEngine;

/// <summary>
/// Builds the game scene from the game's components, with the values that the inspector would set.
/// </summary>
public class GameScene
{
	public GameVars gameVars;
	public GameObject leftFoot;
	public GameObject rightFoot;
	public tk2dTextMesh scoreText;

	public static GameScene BuildWalker(float winScore)
	{
		GameScene scene = new GameScene();
		scene.gameVars = new GameObject("GameVars").AddComponent<GameVars>();
		scene.gameVars.scrollSpeed = 1;
		// The right foot starts 0.5 higher, at -1.5 against -2, and each foot is judged by its
		// centre point.
		scene.leftFoot = Foot("LeftFoot", -0.3f, -2);
		scene.rightFoot = Foot("RightFoot", 0.3f, -1.5f);

		GameObject walkerObject = new GameObject("Walker");
		walkerObject.AddComponent<AudioSource>();
		Walker walker = walkerObject.AddComponent<Walker>();
		walker.gameVars = scene.gameVars;
		walker.leftFoot = scene.leftFoot;
		walker.rightFoot = scene.rightFoot;
		walker.splitsSound = new AudioClip("splits");
		new GameObject("TouchListener").AddComponent<TouchListener>();

		GameObject flash = new GameObject("DeathFlash");
		flash.AddComponent<Animator>();
		GameObject score = new GameObject("Score");
		scene.scoreText = score.AddComponent<tk2dTextMesh>();
		ScoreControl scoreControl = score.AddComponent<ScoreControl>();
		scoreControl.scoreText = scene.scoreText;
		// DeathFlash got its Animator above because Flasher.Flash fetches it from its own object.
		scoreControl.deathFlash = flash.AddComponent<Flasher>();
		// Must match the name Program waits for in Application.loadedLevelName.
		scoreControl.sceneOnDeath = "restart";
		scoreControl.winScore = winScore;
		return scene;
	}

	// The camera scrolls at the starting pace, spawning the path ahead and recycling the background.
	public void BuildWorld()
	{
		GameObject instructions = new GameObject("TapInstructions");
		instructions.AddComponent<Animator>();
		instructions.AddComponent<TapInstructions>();

		GameObject camera = new GameObject("Camera");
		camera.AddComponent<SimpleMove>().moveVelocity = new Vector3(0, gameVars.scrollSpeed, 0);
		Spawner spawner = camera.AddComponent<Spawner>();
		// Child places this 3.5 above the camera and parents it, so it rides along as the camera
		// moves.
		spawner.spawnPoint = Child(camera, "SpawnPoint", 3.5f);
		spawner.toSpawn = new GameObject[] { Piece("Crack", "Crack", 0.3f), Piece("Gap", "Gap", 0.5f) };
		// Tagged Untagged, the ground is never among the Crack and Gap objects that CrackDetect
		// looks for.
		spawner.safeSpawn = Piece("Ground", "Untagged", 0.4f);
		spawner.useSafeSpawn = true;
		spawner.initialSafeTime = 0.5f;
		spawner.initialSafeDist = 0.5f;
		spawner.minSpawnDist = 0.8f;
		spawner.maxSpawnDist = 1.5f;

		GameObject background = new GameObject("Background");
		for (int i = 0; i < 3; i++)
		{
			// Three 8 by 5 tiles at y 0, 5 and 10 meet edge to edge and cover -2.5 to 12.5.
			Child(background, "Tile", 5 * i).AddComponent<Renderer>().size = new Vector3(8, 5, 0);
		}
		background.AddComponent<SpriteScroller>().spawnThreshold = Child(camera, "ScrollThreshold", 3.5f);
	}

	static GameObject Foot(string name, float x, float y)
	{
		GameObject foot = new GameObject(name);
		foot.transform.position = new Vector3(x, y, 0);
		foot.AddComponent<Rigidbody2D>();
		foot.AddComponent<Renderer>().size = new Vector3(0.3f, 0.5f, 0);
		foot.AddComponent<Animator>();
		foot.AddComponent<CrackDetect>();
		return foot;
	}

	// Prefabs are inactive, so only what PoolManager spawns takes part.
	static GameObject Piece(string name, string tag, float height)
	{
		GameObject piece = new GameObject(name);
		piece.tag = tag;
		// At width 4 a piece spans far wider than the feet, which stand at x -0.3 and 0.3.
		piece.AddComponent<Renderer>().size = new Vector3(4, height, 0);
		piece.SetActive(false);
		return piece;
	}

	static GameObject Child(GameObject parent, string name, float y)
	{
		GameObject child = new GameObject(name);
		child.transform.position = parent.transform.position + new Vector3(0, y, 0);
		child.transform.parent = parent.transform;
		return child;
	}
}
