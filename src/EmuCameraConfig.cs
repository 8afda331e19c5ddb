/*
 * Serializable bundle of camera tuning values with inline defaults, covering offset, field-of-view
 * range, speeds, axis lock and screen-edge margins.
 */
using System;
using UnityEngine;

[Serializable]
public class EmuCameraConfig
{
    public Vector3 cameraOffset = new Vector3(12, 3, 0);
    /// <summary>
    /// The default of 30 lies inside the 18 to 50 range.
    /// </summary>
    public Single minFov = 18;
    public Single maxFov = 50;
    public Single defaultFov = 30;
    public Single rotSpeed = 30;
    public Single moveSpeed = 30;
    public Single fovSpeed = 30;
    public CameraLockMode lockMode = CameraLockMode.Y;
    public Single leftMargin = 0.05f;
    public Single rightMargin = 0.05f;
    public Single upMargin = 0.05f;
    public Single downMargin = 0.05f;
}
