using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves its object along its agent's path one point a step, on the smoothed path when
/// smoothPath is set. The gizmo settings say how the editor draws the path.
/// </summary>
public class AgentComponent : MonoBehaviour
{
    public Agent agent;
    public bool smoothPath;
    public bool showGizmo;
    public bool showPath;
    public Color gizmoColorPath = Color.green;

    /// <summary>
    /// Puts the object on the agent's next path point; does nothing at the path's end.
    /// </summary>
    public void GotoNextStep()
    {
        if (agent == null || agent.path == null)
        {
            return;
        }
        List<Vector3> path = smoothPath ? MakeSmooth(agent.path) : agent.path;
        if (agent.step < 0 || agent.step >= path.Count)
        {
            return;
        }
        transform.position = path[agent.step];
        agent.step++;
    }

    /// <summary>
    /// The heading in degrees, about the up axis, from (x1, z1) to (x2, z2): 0 along +z, 90 along +x.
    /// </summary>
    public float HorizontalAngle(float x1, float z1, float x2, float z2)
    {
        return Mathf.Atan2(x2 - x1, z2 - z1) * Mathf.Rad2Deg;
    }

    /// <summary>
    /// The path with each corner cut once (a quarter of the way into each side), ends kept.
    /// </summary>
    public List<Vector3> MakeSmooth(List<Vector3> path)
    {
        List<Vector3> smoothed = new List<Vector3>();
        if (path == null || path.Count < 3)
        {
            if (path != null)
            {
                smoothed.AddRange(path);
            }
            return smoothed;
        }
        smoothed.Add(path[0]);
        for (int i = 0; i < path.Count - 1; i++)
        {
            smoothed.Add(Vector3.Lerp(path[i], path[i + 1], 0.25f));
            smoothed.Add(Vector3.Lerp(path[i], path[i + 1], 0.75f));
        }
        smoothed.Add(path[path.Count - 1]);
        return smoothed;
    }
}
