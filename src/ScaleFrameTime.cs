using UnityEngine;

public class ScaleFrameTime : MonoBehaviour
{
}
