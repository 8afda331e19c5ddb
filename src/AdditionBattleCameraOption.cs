/*
 * Serializable set of camera settings (field-of-view range 25 to 50 by default, focus extent, lock
 * mode, start speed) plus a CameraNode property that Unity does not serialize.
 */
using UnityEngine;

[System.Serializable]
public class AdditionBattleCameraOption
{
    public Transform CameraNode { get; set; }

    public string name;
    public int id;
    public float maxFov = 50f;
    public float minFov = 25f;
    public float maxFocusHeight = 10f;
    public float maxFocusWidth = 16f;
    public CameraLockMode lockMode = CameraLockMode.Y;
    public bool forceField = true;
    public float startCameraSpeed = 0.5f;
    public bool syncStartCameraSpeed = true;
}
