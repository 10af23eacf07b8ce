using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Recycles child sprites, moving the lowest one above the highest when the highest drops below
/// spawnThreshold.
/// </summary>
public class SpriteScroller : MonoBehaviour {

	List<Transform> spriteList;
	public GameObject spawnThreshold;

	private void Awake()
	{
		spriteList = new List<Transform>();
		for (int i=0; i<transform.childCount; i++)
		{
			spriteList.Add(transform.GetChild(i));
		}
		//sprites are supposed to be stacked up on the y axis going into the scroll direction
		spriteList= spriteList.OrderBy ( t => t.position.y).ToList();
	}
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		Transform lastSprite = spriteList.LastOrDefault();
		if( lastSprite.renderer.bounds.max.y < spawnThreshold.transform.position.y)
		{
			bringFirstToLast();
		}
	}

	void bringFirstToLast()
	{
		Transform firstSprite = spriteList.FirstOrDefault();
		Transform lastSprite = spriteList.LastOrDefault();

		// This assumes equal height sprites. Example: last at y 20, height 10 puts first at 30.
		float moveAmt = lastSprite.position.y + firstSprite.renderer.bounds.size.y - firstSprite.position.y;
		firstSprite.Translate(0,moveAmt,0);
		// Moving it to the end keeps the list sorted by y.
		spriteList.Remove(firstSprite);
		spriteList.Add(firstSprite);

	}
}
