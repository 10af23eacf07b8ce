// Stands in for the pooling plug-in: an instance deactivated since it was spawned is reused.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PoolManager
{
	static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

	public static GameObject Spawn(GameObject prefab)
	{
		if (!pools.TryGetValue(prefab, out List<GameObject> pool))
			pools[prefab] = pool = new List<GameObject>();
		GameObject spawned = pool.FirstOrDefault(o => !o.activeSelf);
		if (spawned == null)
		{
			spawned = Object.Instantiate(prefab);
			pool.Add(spawned);
		}
		spawned.SetActive(true);
		return spawned;
	}
}
