using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A walker on a found path: the path's points and the index of the next one to go to.
/// </summary>
public class Agent
{
    public List<Vector3> path = new List<Vector3>();
    public int step;
}
