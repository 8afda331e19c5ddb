using UnityEngine;

public class SceneCameraConfig : MonoBehaviour
{
}
