/*
 * Inspector data for a map node: the ID sent in click events, a type value, and entry transforms.
 */
using UnityEngine;

public class MapElement : MonoBehaviour 
{
    public int ElementID;
    public int ElementType;
    public Transform[] PathsEnter;

	void Start () 
    {
	}
	
	void Update () 
    {
	
	}


}
