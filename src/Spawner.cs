/*
 * Places pooled objects at a spawn point in one of two ways. By default it spawns each time this
 * object rises past a randomly chosen height. In scroll mode it stacks each new piece on top of
 * the previous one. Update chooses the mode, spawnObj picks the prefab and moves it to the spawn
 * point, and positionScrollY does the stacking. Start must run before any spawn, because it sets
 * the time and height before which only safeSpawn is used.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

	public GameObject spawnPoint;
	public bool scrollSpawn = false;
	public GameObject initialScrollMatch;

	public float minSpawnDist = 0;
	public float maxSpawnDist;

	public float spawnXRangeMin;
	public float spawnXRangeMax;
	public bool useXRange;

	public GameObject safeSpawn;
	public bool useSafeSpawn;
	public float initialSafeTime;
	public float initialSafeDist;

	public GameObject[] toSpawn;
	float nextSpawnDist;
	GameObject prevSpawnedObj;
	bool prevSpawnUnsafe;

	private float unsafeSpawnStartTime;
	private float unsafeSpawnStartDist;
	
	void Start () {
		nextSpawnDist = calcNextSpawnDist();
		prevSpawnedObj = null;
		prevSpawnUnsafe = false;

		// Hazards are held back until both the time and the spawn point height are past these
		// marks, because spawnObj spawns safeSpawn if either one is not yet reached.
		unsafeSpawnStartTime = Time.time + initialSafeTime;
		unsafeSpawnStartDist = spawnPoint.transform.position.y + initialSafeDist;
	}
	
	void Update () {
		if (scrollSpawn)
		{
			// No piece has been placed yet, so spawn one and, if a starting piece is given, stack
			// it on that.
			if (prevSpawnedObj == null)
			{
				spawnObj();
				if( initialScrollMatch != null)
				{
					positionScrollY(prevSpawnedObj, initialScrollMatch);
				}
			}
			else if( prevSpawnedObj.GetComponentInChildren<Renderer>() != null)
			{
				// The last piece's top has dropped below the spawn point, so the next piece goes
				// directly above it.
				if( prevSpawnedObj.GetComponentInChildren<Renderer>().bounds.max.y < spawnPoint.transform.position.y)
				{
					GameObject lastObject = prevSpawnedObj;
					spawnObj();
					positionScrollY(prevSpawnedObj, lastObject);
				}
			}
		}
		else if (transform.position.y >= nextSpawnDist)
		{
			spawnObj();
			nextSpawnDist = calcNextSpawnDist();
		}
	}

	void positionScrollY(GameObject toMove, GameObject basedOn)
	{
		Renderer basedRen = basedOn.GetComponentsInChildren<Renderer>(true)[0];
		Renderer toRen = toMove.GetComponentsInChildren<Renderer>(true)[0];
		
		float maxBasedY = basedRen.bounds.center.y + basedRen.bounds.extents.y;
		// The transform y is set to the reference top plus half the new piece's height, so with a
		// top at 10 and a half-height of 2 the target y is 12.
		float goalY = maxBasedY + toRen.bounds.extents.y;
		float moveAmt = goalY - toMove.transform.position.y;
		
		toMove.transform.Translate(0,moveAmt,0);
	}
	
	void spawnObj () {
		GameObject spawnedObj;

		if( spawnPoint.transform.position.y < unsafeSpawnStartDist || Time.time < unsafeSpawnStartTime)
		{ //don't spawn unsafe ones right at the beginning
			spawnedObj = PoolManager.Spawn (safeSpawn);
			prevSpawnUnsafe = false;
		}
		else if( useSafeSpawn && prevSpawnUnsafe)
		{
			spawnedObj = PoolManager.Spawn (safeSpawn);
			prevSpawnUnsafe = false;
		}
		else
		{
			// Random.value can return exactly 1, and Min keeps the index in range; with 4 prefabs,
			// 1.0 would give 4 and is clamped to 3.
			int randomIndex = Mathf.Min((int)(Random.value * toSpawn.Length), toSpawn.Length - 1);
			spawnedObj = PoolManager.Spawn (toSpawn[randomIndex]);
			if( spawnedObj.CompareTag("Crack") || spawnedObj.CompareTag("Gap"))
			{
				prevSpawnUnsafe = true;
			}

		}
		prevSpawnedObj = spawnedObj;

		float xMove;
		if( useXRange)
		{
			float xRange = spawnXRangeMax - spawnXRangeMin;
			// The random x is an offset from the spawn point's x, so a range of -2 to 2 lands
			// within 2 of the spawn point.
			float randomX = xRange * Random.value + spawnXRangeMin;
			xMove = spawnPoint.transform.position.x + randomX - spawnedObj.transform.position.x;
		}
		else
		{
			xMove = 0;
		}

		float yMove = spawnPoint.transform.position.y - spawnedObj.transform.position.y;

		spawnedObj.transform.Translate (xMove,yMove, 0);
	}

	float calcNextSpawnDist()
	{
		// The next trigger height is the current y plus a random gap between minSpawnDist and
		// maxSpawnDist.
		return transform.position.y + Random.value * (maxSpawnDist - minSpawnDist) + minSpawnDist;
	}


}
