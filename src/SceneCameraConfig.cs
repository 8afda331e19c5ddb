using UnityEngine;

/// <summary>
/// Sits on a scene's root object "SceneCameraConfig" and holds the cameras ExportCamera wrote
/// for it; these replace the map data's cameras when the scene loads.
/// </summary>
public class SceneCameraConfig : MonoBehaviour
{
    public MapCameraConfig[] cameraConfigs = new MapCameraConfig[0];
    public int maxGroupId;

    public void AddCameraConfig(MapCameraConfig cfg)
    {
        MapCameraConfig[] list = new MapCameraConfig[cameraConfigs.Length + 1];
        cameraConfigs.CopyTo(list, 0);
        list[cameraConfigs.Length] = cfg;
        cameraConfigs = list;
        maxGroupId = Mathf.Max(maxGroupId, cfg.groupID);
    }
}
