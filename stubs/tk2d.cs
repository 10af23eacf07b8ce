// Stands in for 2D Toolkit: the text mesh keeps its text; nothing is drawn.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
}

public class tk2dSpriteCollectionData
{
}
