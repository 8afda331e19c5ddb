/*
 * Holds one graph vertex: its position, cost, neighbour links, walkability flags and the parent,
 * G, H and F fields.
 */
using UnityEngine;

[HideInInspector()]
public class Node
{
	public Vector3 pos;

	public float cost;
	public Node[] neighbour = new Node[0];
	
	public Node parent; 
	public float G; 
	public float H; 
	public float F; 
	public State state;
	public bool walkable = true;
	public bool walkableInitial = true;

	public Node()
	{
		
	}
	
	public Node(Vector3 _pos)
	{
		pos = _pos;
	}
}


