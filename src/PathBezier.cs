using UnityEngine;

public class PathBezier : MonoBehaviour
{
}
