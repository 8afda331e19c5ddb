using UnityEngine;

public class MapCameraConfig
{
}
