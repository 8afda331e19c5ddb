/*
 * Holds the AR camera tuning used by BattleCamera's automatic mode: offsets in field space and a
 * FOV. Also defines a helper for a timed camera lock on one fighter. The caller fills the helper's
 * properties, then Start stamps the start time. While IsActive, GetFocus and GetCameraPosition
 * either track the fighter live (IsFollow) or return the values captured at Start.
 */
using UnityEngine;

public class BattleCameraArRunningData
{
    public Vector3 focusOffset = Vector3.zero;
    /// <summary>
    /// This default is the offset ArHelper.UpdateAr starts zooming and orbiting from; its length is
    /// about 15.3.
    /// </summary>
    public Vector3 cameraOffset = new Vector3(15f, 3f, 0f);
    public float cameraFov = 45f;
}

public class CameraFollowFighterHelper
{
    public Fighter FollowFighter { get; set; }
    public Vector3 TargetOffset { get; set; }
    public Vector3 CameraOffset { get; set; }
    public float Fov { get; set; }
    public float FollowSpeedRate { get; set; }
    public float ContinueTime { get; set; }
    public CameraMoveMode MoveMode { get; set; }

    private float mStartTime = 0f;
    private bool mHasStart = false;
    private Vector3 mStartFocus;
    private Vector3 mStartCameraPosition;

    public bool IsFollow { get; set; }
    public bool IsUnscaleTime { get; set; }
    public bool IsActive
    {
        // Stays active for ContinueTime seconds after Start, on unscaled or scaled time as chosen.
        // For example, a Start at 10 with ContinueTime 2 is active until 12. Stop ends it at once.
        get { return mHasStart && (IsUnscaleTime ? Time.unscaledTime : Time.time) < mStartTime + ContinueTime; }
    }

    public bool UseAutoCameraPosition { get; set; }

    public void Start()
    {
        mStartTime = IsUnscaleTime ? Time.unscaledTime : Time.time;
        mHasStart = true;

        if (!IsFollow)
        {
            mStartFocus = FollowFighter != null ? FollowFighter.Position + TargetOffset : Vector3.zero;
            // The camera offset is added in the fighter's battle-field local space when the
            // fighter has a field, and in world space otherwise; with no fighter the focus is the
            // world origin.
            mStartCameraPosition = FollowFighter == null || FollowFighter.CurrentBattleField == null ? mStartFocus + CameraOffset : FollowFighter.CurrentBattleField.TransformPoint(FollowFighter.CurrentBattleField.InverseTransformPoint(mStartFocus) + CameraOffset);
        }
    }

    public void Stop()
    {
        FollowFighter = null;
        mHasStart = false;
    }

    public Vector3 GetFocus()
    {
        return !IsFollow ? mStartFocus : (FollowFighter != null ? FollowFighter.Position + TargetOffset : Vector3.zero);
    }

    public Vector3 GetCameraPosition()
    {
        return !IsFollow ? mStartCameraPosition : (FollowFighter == null || FollowFighter.CurrentBattleField == null ? GetFocus() + CameraOffset : FollowFighter.CurrentBattleField.TransformPoint(FollowFighter.CurrentBattleField.InverseTransformPoint(GetFocus()) + CameraOffset));
    }
}
