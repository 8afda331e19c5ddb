/*
 * Holds a grid's tile counts, tile size and height along with a Node array, and can return every
 * node in it to a clear state with no parent link.
 */
using System;
using UnityEngine;

[Serializable]
public class Area
{
	[HideInInspector]
	public Node[,] map;

	public int tilesInX;

	public int tilesInZ;

	public int tileSize;

	public float height;

	public Area(int _tilesInX, int _tilesInZ, int _tileSize, float _height)
	{
		this.tilesInX = _tilesInX;
		this.tilesInZ = _tilesInZ;
		this.tileSize = _tileSize;
		this.height = _height;
	}

	public void ResetMap()
	{
		if (this.map == null)
		{
			return;
		}
		for (int i = 0; i < this.tilesInX; i++)
		{
			for (int j = 0; j < this.tilesInZ; j++)
			{
				this.map[i, j].state = State.Clear;
				this.map[i, j].parent = null;
			}
		}
	}
}
