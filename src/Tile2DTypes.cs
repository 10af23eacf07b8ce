/*
 * Bit flags for flipping a tile and rotating it a quarter turn, plus two parameterless delegates
 * for level loading and the pause menu.
 */
using UnityEngine;

//------------------------------------------------------------------------------------------------------------------
#region SpriteCollection Tile Flags

[System.Flags]
public enum tk2dTileFlags : int
{
	None = 0,
	/// <summary>
	/// The flags use bits 24 to 26, which leaves the lower bits free.
	/// </summary>
	FlipX = 1 << 24,
	FlipY = 1 << 25,
	Rot90 = 1 << 26
}
#endregion // SpriteCollection Tile Flags


  
public delegate void LoadingLevelDelegate();
public delegate void PauseMenuDelegate();
