/*
 * Holds the scroll speed that the scene and Walker share through one object.
 */
using UnityEngine;

public class GameVars : MonoBehaviour
{
	public float scrollSpeed;
}
