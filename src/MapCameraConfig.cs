using System;
using UnityEngine;

/// <summary>
/// One battle field's camera, read from the map data or exported from a scene: framing, fov
/// range, speeds, margins, the forced field box and the start shots. The defaults are
/// CameraConfig's.
/// </summary>
[Serializable]
public class MapCameraConfig
{
    public int id;
    public int groupID;

    public Vector3 defautPosition = Vector3.zero;
    public bool hasDefaultPosition;
    public Vector3 offset = new Vector3(12f, 3f, 0f);

    public float fov = 35f;
    public float minFov = 23f;
    public float maxFov = 50f;
    public float maxFocusHeight = 10f;
    public float maxFocusWidth = 16f;

    public float rotSpeed = 150f;
    public float moveSpeed = 30f;
    public float fovSpeed = 30f;
    public int lockMode = 1;

    public float leftMargin;
    public float rightMargin;
    public float upMargin;
    public float downMargin = 0.2f;

    public bool enableShake = true;
    public bool enableSkillCamera = true;

    public bool forceField;
    public Vector3 fieldCenter;
    public Vector3 fieldSize;
    public Vector3 fieldForward;
    public Vector3 fieldUp;

    public bool hasStartCamera;
    public Vector3[] startPositions;
    public Vector3[] startAngles;
    public float[] startFovs;
    public float startSpeed = 1f;
    public bool syncStartSpeed;
}
