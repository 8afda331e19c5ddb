/*
 * Drives the battle camera rig, a singleton component found lazily on the battle scene's camera
 * container. Each LateUpdate computes a target focus, position and field of view (UpdateTo,
 * CalculateFov), eases the current values toward them (UpdateCurrent), and writes the rig
 * transform and child Camera. CurrentCameraMode decides which stages run. Special moves (tweens,
 * jumps, FBX camera animations, the opening sequence) run as coroutines that back up the mode and
 * restore it when done. A CameraFollowFighterHelper can temporarily override targets, speed, move
 * mode and auto FOV, and ArHelper's data switches automatic mode to direct placement.
 * SetCurrentField must run first, since it supplies the config and default pose.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleCamera : MonoBehaviour
{
    public const string SceneLayerName = "3D";
    public const string FighterLayerName = "Fighter";
    public const string EnableFighterLayerName = "EnableFighter";
    public const string SceneEffectLayerName = "FX";
    public const string DisableLayerName = "Disable";
    public const string BackGroudLayerName = "Background";
    public const string BattleShowLayerName = "BattleShow";
    public const string WaterLayerName = "Water";
    public const string GroundLayerName = "Ground";
    public const string ReflectionLayerName = "Reflection";
    public const string InvalidLayerName = "InvalidLayer";
    public const string BackScreenLayerName = "BackScreenEffect";

    /// <summary>
    /// Viewport margins used by CalculateFov: 5% on the sides and top, 20% at the bottom. The
    /// border value is also reused as a factor in UpdateCurrent's dynamic speed.
    /// </summary>
    public const float camera_view_border_blank = 0.05f;
    public const float camera_view_bottom_blank = 0.2f;

    /// <summary>
    /// Filled in both Awake and Initialize; ArHelper.DisableArkit also restores FullLayerMask onto
    /// the real camera.
    /// </summary>
    public int FighterLayerMask = 0;
    public int FullLayerMask = 0;

    static BattleCamera mInstance;

    public static bool HasInstance
    {
        get { return mInstance != null; }
    }

    /// <summary>
    /// While true, Instance returns null and LateUpdate does nothing.
    /// </summary>
    public static bool DisableBattleCamera = false;

    /// <summary>
    /// Returns null when there is no battle, when the battle renders to a texture, or when the
    /// scene has no camera container. Otherwise it activates the container, reuses or adds the
    /// component, and initializes it. Reading this property can therefore activate objects and add
    /// components.
    /// </summary>
    public static BattleCamera Instance
    {
        get
        {
            if (DisableBattleCamera)
                return null;

            if (mInstance == null)
            {
                if (BattleSystemNew.Instance == null || BattleSystemNew.Instance.Battle == null || BattleSystemNew.Instance.Battle.IsShowToRenderTexture)
                {
                    return null;
                }
                var battle_camera_prefab = BattleSystemNew.Instance.Battle.BattleScene.CameraContainer;
                if (battle_camera_prefab == null)
                    return null;

                if (battle_camera_prefab == null)
                    return null;


                if (!battle_camera_prefab.activeInHierarchy)
                {
                    battle_camera_prefab.SetActive(true);
                }

                mInstance = battle_camera_prefab.GetComponent<BattleCamera>();
                if (mInstance == null)
                {
                    mInstance = battle_camera_prefab.AddComponent<BattleCamera>();
                }

                mInstance.Initialize();
            }

            return mInstance;
        }
    }

    /// <summary>
    /// Deactivates the old rig and forgets it. With a container, the rig is rebuilt there and given
    /// the current field, if one exists. With no argument, the next Instance access looks the rig
    /// up again from the scene.
    /// </summary>
    public static void ResetInstance(GameObject containerGo = null)
    {
        if (mInstance != null)
        {
            mInstance.gameObject.SetActive(false);
        }
        mInstance = null;
        if (containerGo != null)
        {
            containerGo.SetActive(true);
            mInstance = containerGo.GetComponent<BattleCamera>();
            if (mInstance == null)
            {
                mInstance = containerGo.AddComponent<BattleCamera>();
            }
            mInstance.Initialize();
            if (BattleSystemNew.Instance.Battle != null && BattleSystemNew.Instance.Battle.CurrentBattleField != null)
            {
                mInstance.SetCurrentField(BattleSystemNew.Instance.Battle.CurrentBattleField);
            }
        }
    }
    /// <summary>
    /// Adds an Animation component when none exists, so every read, including through
    /// IsPlayingAnimation, can change the object.
    /// </summary>
    Animation AnimationCom
    {
        get
        {
            Animation anim = GetComponent<Animation>();
            if (anim == null)
            {
                anim = this.gameObject.AddComponent<Animation>();
            }
            return anim;
        }
    }

    /// <summary>
    /// Adds an Animator when none exists. Initialize disables it so it does not count as playing by
    /// default.
    /// </summary>
    Animator AnimatorCom
    {
        get
        {
            Animator anim = GetComponent<Animator>();
            if (anim == null)
            {
                anim = this.gameObject.AddComponent<Animator>();
            }
            return anim;
        }
    }

    public CameraConfig Config
    {
        get
        {
            return mConfig;
        }
    }

    /// <summary>
    /// Any enabled Animator counts as playing, whatever its state. An Animation counts only while
    /// isPlaying, and the FBX animation only while enabled and IsPlaying. While this is true,
    /// UpdateTo and most of UpdateCurrent are skipped.
    /// </summary>
    public bool IsPlayingAnimation
    {
        get
        {
            if (AnimatorCom != null && AnimatorCom.isActiveAndEnabled)
            {
                return true;
            }
            if (AnimationCom != null && AnimationCom.isActiveAndEnabled && AnimationCom.isPlaying)
            {
                return true;
            }
            if (playingFbxAnim != null && playingFbxAnim.enabled && playingFbxAnim.IsPlaying)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Config speeds scaled by SpeedRate, which is the follow helper's rate while it is active. For
    /// example, a moveSpeed of 10 at rate 2 gives 20.
    /// </summary>
    public float MoveSpeed
    {
        get
        {
            return Config.moveSpeed * SpeedRate;
        }
    }

    public float RotSpeed
    {
        get
        {
            return Config.rotSpeed * SpeedRate;
        }
    }

    public float FovSpeed
    {
        get
        {
            return Config.fovSpeed * SpeedRate;
        }
    }
    public Vector3 Forward
    {
        get
        {
            return realCamera.transform.forward;
        }
    }

    public Vector3 Right
    {
        get
        {
            return realCamera.transform.right;
        }
    }

    /// <summary>
    /// Tween coroutines poll this every frame. The FOV must be within 0.0001 as well as both points
    /// being close.
    /// </summary>
    bool IsCurrentCloseToTarget
    {
        get
        {
            return currentPosition.CloseTo(toPosition) &&
                    currentFocus.CloseTo(toFocus) &&
                    Mathf.Abs(currentFov - toFov) < 0.0001f;
        }
    }

    [SerializeField]
    CameraMode currentCameraMode = CameraMode.Camera_BattleAuto;
    /// <summary>
    /// Each mode sets which stages run. Camera_None freezes the rig where it was last placed.
    /// BattleAuto and FollowLeftFighters both compute and ease targets. The tween, skill, lock and
    /// FBX modes only ease toward targets set elsewhere, and TweeningJump eases nothing because
    /// DoJump writes the camera itself. Modes not listed leave all flags as they were.
    /// </summary>
    CameraMode CurrentCameraMode
    {
        get
        {
            return currentCameraMode;
        }
        set
        {
            currentCameraMode = value;
            if (currentCameraMode == CameraMode.Camera_None)
            {
                enableUpdateTo = false;
                enableUpdateCurrent = false;
                isDoingSpecialCamera = false;
            }
            else if (currentCameraMode == CameraMode.Camera_BattleAuto)
            {
                enableUpdateTo = true;
                enableUpdateCurrent = true;
                speedRate = 1f;
                moveMode = CameraMoveMode.Camera_SyncFocusPosition;
                enableAutoFov = true;
                isDoingSpecialCamera = false;
                syncSpeed = true;
                enableDynamicSpeed = true;
            }
            else if (currentCameraMode == CameraMode.Camera_FollowLeftFighters)
            {
                enableUpdateTo = true;
                enableUpdateCurrent = true;
                speedRate = 1f;
                moveMode = CameraMoveMode.Camera_SyncFocusPosition;
                enableAutoFov = false;
                isDoingSpecialCamera = false;
                syncSpeed = true;
                // Entering FollowLeftFighters drops custom follow arguments, so
                // SetCustomFollowCameraArgs must be called after switching to this mode, as
                // SetCurrentField does.
                hasCustomFollowCamera = false;
                enableDynamicSpeed = false;
            }
            else if (currentCameraMode == CameraMode.Camera_TweeningMove)
            {
                enableUpdateTo = false;
                enableUpdateCurrent = true;
                enableAutoFov = false;
                isDoingSpecialCamera = true;
                enableDynamicSpeed = false;
            }
            else if (currentCameraMode == CameraMode.Camera_TweeningJump)
            {
                enableUpdateTo = false;
                enableUpdateCurrent = false;
                enableAutoFov = false;
                isDoingSpecialCamera = true;
                enableDynamicSpeed = false;
            }
            else if (currentCameraMode == CameraMode.Camera_Skill)
            {
                enableUpdateTo = false;
                enableUpdateCurrent = true;
                enableAutoFov = false;
                isDoingSpecialCamera = true;
                enableDynamicSpeed = true;
            }
            else if (currentCameraMode == CameraMode.Camera_LockFighter)
            {
                enableUpdateTo = false;
                enableUpdateCurrent = true;
                enableAutoFov = false;
                isDoingSpecialCamera = true;
                enableDynamicSpeed = true;
            }
            else if (currentCameraMode == CameraMode.Camera_FbxAnimSmoothIn)
            {
                enableUpdateTo = false;
                // Easing runs only for a smooth-in animation. An immediateChange animation drives
                // the camera by itself.
                enableUpdateCurrent = playingFbxAnim != null && !playingFbxAnim.immediateChange;
                enableAutoFov = false;
                isDoingSpecialCamera = true;
                enableDynamicSpeed = true;
            }
        }
    }

    [SerializeField]
    float speedRate = 1f;

    /// <summary>
    /// Targets computed by UpdateTo or set by special moves; current values are eased toward them
    /// and written to the rig.
    /// </summary>
    Vector3 toFocus = Vector3.zero;
    Vector3 toPosition = Vector3.zero;

    [SerializeField]
    bool enableAutoFov = true;

    Vector3 currentFocus = Vector3.zero;
    Vector3 currentPosition = Vector3.zero;

    HashSet<GameObject> disableObjects = new HashSet<GameObject>();

    public bool tracePosition = false;

    void Awake()
    {
        FighterLayerMask = LayerMask.GetMask(FighterLayerName);
        FullLayerMask = LayerMask.GetMask(SceneLayerName, FighterLayerName, SceneEffectLayerName, WaterLayerName, ReflectionLayerName, GroundLayerName,BackGroudLayerName);
    }
    /// <summary>
    /// Runs once per component. It requires a child named "Camera" and tags it MainCamera when no
    /// main camera exists. It backs up the child's culling mask and clear flags for UpdateLayer,
    /// then sets up the back screen camera, the transition effect and shake.
    /// </summary>
    void Initialize()
    {
        if (initialized)
        {
            return;
        }

        FighterLayerMask = LayerMask.GetMask(FighterLayerName);
        FullLayerMask = LayerMask.GetMask(SceneLayerName, FighterLayerName, SceneEffectLayerName, WaterLayerName, ReflectionLayerName, GroundLayerName,BackGroudLayerName);
        if (AnimatorCom != null)
            AnimatorCom.enabled = false;
        realCamera = transform.Find("Camera").gameObject.GetComponent<Camera>();
        if (Camera.main == null)
        {
            realCamera.tag = "MainCamera";
        }
        // These backups are what UpdateLayer restores when the scene is shown again.
        cullingMask = realCamera.cullingMask;
        clearFlag = realCamera.clearFlags;

        InitBackScreenCamera();
        InitBattleTransitionEffect();
        InitComponents();

        initialized = true;
    }

    /// <summary>
    /// A newly added Shake starts disabled. When a shake stops, ResetChildTransform folds the child
    /// camera's final pose into the rig.
    /// </summary>
    void InitComponents()
    {
        shake = realCamera.GetComponent<Shake>();
        if (shake == null)
        {
            shake = realCamera.gameObject.AddComponent<Shake>();
            shake.enabled = false;
        }
        shake.onShakeStopCb = OnShakeStop;

        mFollowFighterHelper = new CameraFollowFighterHelper();
    }

    void OnShakeStop(Shake shakeCom)
    {
        ResetChildTransform();
    }

    public Camera realCamera;
    public Camera backScreenCamera;
    [SerializeField]
    CameraMoveMode moveMode = CameraMoveMode.Camera_SyncFocusPosition;

    int cullingMask;
    CameraClearFlags clearFlag;
    CameraClearFlags realCameraClearFlags;

    CameraFollowFighterHelper mFollowFighterHelper;
    /// <summary>
    /// Reuses or creates a child orthographic camera that clears to black and sees only the
    /// BackScreenEffect layer. Its depth is one below the real camera, so it draws first.
    /// LateUpdate enables it only while there is a solo fighter.
    /// </summary>
    void InitBackScreenCamera()
    {
        Transform bg = transform.Find("BackScreenCamera");
        if (bg == null)
        {
            GameObject bgo = new GameObject();
            bgo.name = "BackScreenCamera";
            bg = bgo.transform;
            bg.SetParent(transform);
            bg.localEulerAngles = Vector3.zero;
            bg.localPosition = Vector3.zero;
            bg.localScale = Vector3.one;
            backScreenCamera = bgo.AddComponent<Camera>();
        }
        else
        {
            backScreenCamera = bg.GetComponent<Camera>();
        }
        backScreenCamera.orthographic = true;
        backScreenCamera.orthographicSize = 20;
        backScreenCamera.clearFlags = CameraClearFlags.SolidColor;
        backScreenCamera.backgroundColor = Color.black;
        backScreenCamera.cullingMask =  LayerMask.GetMask(BackScreenLayerName);
        backScreenCamera.depth = realCamera.depth - 1;
    }
    void OnDestroy()
    {
        mInstance = null;
    }

    [SerializeField]
    bool enableUpdateTo = false;

    [SerializeField]
    bool enableUpdateCurrent = false;

    public bool syncSpeed = true;
    float toFov = 0f;
    float currentFov = 0f;

    /// <summary>
    /// Ratio of the synced FOV speed to the config FOV speed, computed in UpdateCurrent and used by
    /// SetCurrentCamera.
    /// </summary>
    float syncFovSpeedRate = 1f;

    /// <summary>
    /// Does nothing without a config or field, or while CurrentSSkillCamera is set. Order each
    /// frame: AR update, targets, FOV target, easing, then back screen camera toggle.
    /// </summary>
    void LateUpdate()
    {
        if (DisableBattleCamera)
            return;

        if (!initialized || mConfig == null || currentSSkillCamera!=null)
        {
            return;
        }
        ArHelper.Instance.UpdateAr(Time.deltaTime);
        if (CurrentCameraMode == CameraMode.Camera_BattleAuto)
        {
            // In automatic mode, targets are recomputed at most every 0.1 seconds of unscaled
            // time, about every 6 frames at 60 fps. With AR data the timer is not reset, so it
            // stays at or below zero and UpdateTo runs every frame.
            if (currentUpdateToInterval <= 0f)
            {
                UpdateTo();
                if (mArRunningData == null)
                {
                    currentUpdateToInterval = updateToInterval;
                }
            }
            currentUpdateToInterval -= Time.unscaledDeltaTime;
        }
        else
        {
            UpdateTo();
        }
        // The auto FOV target is also refreshed only every 0.1 seconds, and only while
        // EnableAutoFov holds, which is false during a follow lock.
        if (EnableAutoFov)
        {
            if (currentUpdateFovInterval <= 0f)
            {
                toFov = CalculateFov();
                currentUpdateFovInterval = updateFovInterval;
            }
            currentUpdateFovInterval -= Time.unscaledDeltaTime;
        }
        UpdateCurrent();
        SyncFov();
        // The black back screen is shown only while the battle has a solo fighter.
        if (mCurrentField != null && backScreenCamera != null)
        {
            if (mCurrentField.Battle.FighterMgr.SoloFighter != null)
            {
                if (!backScreenCamera.enabled)
                {
                    backScreenCamera.enabled = true;
                }
            }
            else if (backScreenCamera.enabled)
            {
                backScreenCamera.enabled = false;
            }
        }
    }
    const float updateToInterval = 0.1f;
    float currentUpdateToInterval = 0f;
    const float updateFovInterval = 0.1f;
    float currentUpdateFovInterval = 0f;
    public bool enableDynamicSpeed = true;
    Quaternion tempQuaternion = new Quaternion();
    /// <summary>
    /// Focus and FOV come from the helper. With UseAutoCameraPosition, the position follows
    /// Config.lockMode: 2 uses the default field position; 1 adds Config.offset in field space and
    /// then forces the default height; any other value just adds the offset. Otherwise the helper's
    /// own camera position is used.
    /// </summary>
    private void UpdateFollowFighter()
    {
        toFocus = mFollowFighterHelper.GetFocus();
        toFov = mFollowFighterHelper.Fov;
        if (mFollowFighterHelper.UseAutoCameraPosition)
        {
            if (Config.lockMode == 2)
            {
                toPosition = mDefaultFieldCameraPosition;
            }
            else if (Config.lockMode == 1)
            {
                var localFocus = mCurrentField.InverseTransformPoint(toFocus);
                toPosition = mCurrentField.TransformPoint(localFocus + Config.offset).SetY(mDefaultFieldCameraPosition.y);
            }
            else
            {
                var localFocus = mCurrentField.InverseTransformPoint(toFocus);
                toPosition = mCurrentField.TransformPoint(localFocus + Config.offset);
            }
        }
        else
        {
            toPosition = mFollowFighterHelper.GetCameraPosition();
        }
    }
    /// <summary>
    /// Checked in order: the stage flag, a playing animation, an active follow helper, then
    /// per-mode rules. Modes other than FollowLeftFighters and BattleAuto keep their current
    /// targets.
    /// </summary>
    private void UpdateTo()
    {
        if (!enableUpdateTo)
        {
            return;
        }

        if (IsPlayingAnimation)
        {
            return;
        }

        if (mFollowFighterHelper != null && mFollowFighterHelper.IsActive)
        {
            UpdateFollowFighter();
            return;
        }


        if (CurrentCameraMode == CameraMode.Camera_FollowLeftFighters)
        {
            // reset follow focus
            var fm = mCurrentField.Battle.FighterMgr;
            // The left group's focus and forward define the frame. right is up × forward, the
            // rightward direction in Unity's left-handed space.
            toFocus = fm.LeftFighterFocus;

            var forward = mCurrentField.Battle.FighterMgr.LeftFighterForward;
            var up = Vector3.up;
            var right = Vector3.Cross(up, forward);
            var offset = FollowCameraOffset;
            // For example, an offset of (0, 5, -10) puts the camera 5 units above and 10 units
            // behind the focus along the group's forward.
            toPosition = toFocus + right * offset.x + up * offset.y + forward * offset.z;
            toFov = FollowCameraFov;
        }
        else if (CurrentCameraMode == CameraMode.Camera_BattleAuto)
        {
            // AR placement: the fighters' auto focus, in field-local space, is confined to a box.
            // The box spans the whole field in x, runs from the floor to maxFocusHeight above it
            // in y, and spans maxFocusWidth in z. The AR offsets are then added, also in field
            // space. For example, Size (20, 4, ·) with maxFocusHeight 3 and maxFocusWidth 10 gives
            // x ±10, y -2 to 1, z ±5.
            if (mArRunningData != null)
            {
                var focusLocal = mCurrentField.GetFightersAutoFocusLocal();
                var minX = -0.5f * mCurrentField.Size.x;
                var minY = -0.5f * mCurrentField.Size.y;
                var minZ = -0.5f * mConfig.maxFocusWidth;
                var minLocal = new Vector3(minX, minY, minZ);
                var maxX = 0.5f * mCurrentField.Size.x;
                var maxY = -0.5f * mCurrentField.Size.y + mConfig.maxFocusHeight;
                var maxZ = 0.5f * mConfig.maxFocusWidth;
                var maxLocal = new Vector3(maxX, maxY, maxZ);
                focusLocal = PocHelper.ClampPosition(focusLocal, minLocal, maxLocal);
                toFocus =
                    mCurrentField.TransformPoint(focusLocal + mArRunningData.focusOffset);
                toPosition = mCurrentField.TransformPoint(
                    focusLocal + mArRunningData.focusOffset + mArRunningData.cameraOffset);
                toFov = mArRunningData.cameraFov;
                {
                    MirrorSwapPosition();
                }
            }
            else
            {

                // lockMode 3 holds the default field pose; CalculateFov also returns defaultFov
                // for this mode.
                if (Config.lockMode == 3)
                {
                    toFocus = mDefaultFieldCameraFocus;
                    toPosition = mDefaultFieldCameraPosition;
                    MirrorSwapPosition();
                    return;
                }
                // lockMode 2 lets the focus track fighters inside the same box while the position
                // stays at the default.
                if (Config.lockMode == 2)
                {
                    var focusLocal = mCurrentField.GetFightersAutoFocusLocal();
                    var minLocal = new Vector3(-0.5f * mCurrentField.Size.x, -0.5f * mCurrentField.Size.y, -0.5f * mConfig.maxFocusWidth);
                    var maxLocal = new Vector3(0.5f * mCurrentField.Size.x, -0.5f * mCurrentField.Size.y + mConfig.maxFocusHeight, 0.5f * mConfig.maxFocusWidth);
                    focusLocal = PocHelper.ClampPosition(focusLocal, minLocal, maxLocal);
                    toFocus = mCurrentField.TransformPoint(focusLocal);
                    toPosition = mDefaultFieldCameraPosition;
                    MirrorSwapPosition();
                    return;
                }
                else if (Config.lockMode == 1)
                {
                    // lockMode 1 moves the position with the focus by Config.offset but pins its
                    // height to the default position's height.
                    var focusLocal = mCurrentField.GetFightersAutoFocusLocal();
                    var minLocal = new Vector3(-0.5f * mCurrentField.Size.x, -0.5f * mCurrentField.Size.y, -0.5f * mConfig.maxFocusWidth);
                    var maxLocal = new Vector3(0.5f * mCurrentField.Size.x, -0.5f * mCurrentField.Size.y + mConfig.maxFocusHeight, 0.5f * mConfig.maxFocusWidth);
                    focusLocal = PocHelper.ClampPosition(focusLocal, minLocal, maxLocal);
                    toFocus = mCurrentField.TransformPoint(focusLocal);
                    var targetPosLocal = focusLocal + Config.offset;
                    toPosition = mCurrentField.TransformPoint(targetPosLocal);
                    toPosition = toPosition.SetY(mDefaultFieldCameraPosition.y);
                    MirrorSwapPosition();
                    return;
                }

                {
                    // Any other lockMode moves the position rigidly with the bounded focus by
                    // Config.offset in field space.
                    var focusLocal = mCurrentField.GetFightersAutoFocusLocal();
                    var minLocal = new Vector3(-0.5f * mCurrentField.Size.x, -0.5f * mCurrentField.Size.y, -0.5f * mConfig.maxFocusWidth);
                    var maxLocal = new Vector3(0.5f * mCurrentField.Size.x, -0.5f * mCurrentField.Size.y + mConfig.maxFocusHeight, 0.5f * mConfig.maxFocusWidth);
                    focusLocal = PocHelper.ClampPosition(focusLocal, minLocal, maxLocal);

                    toFocus = mCurrentField.TransformPoint(focusLocal);
                    var targetPosLocal = focusLocal + Config.offset;
                    toPosition = mCurrentField.TransformPoint(targetPosLocal);
                    MirrorSwapPosition();
                }
            }
        }
    }

    /// <summary>
    /// In a swapped replay, toPosition's field-local x is negated, for example local (15, 3, 2)
    /// becomes (-15, 3, 2). Only the position is mirrored; the focus stays put.
    /// </summary>
    void MirrorSwapPosition()
    {
        if (mCurrentField!= null && mCurrentField.Battle.IsPlayRecord && mCurrentField.Battle.Recorder.SwapReplay)
        {
            var local = mCurrentField.InverseTransformPoint(toPosition);
            local = local.SetX(-local.x);
            toPosition = mCurrentField.TransformPoint(local);
        }
    }

    Vector3 MirrorSwapPosition(Vector3 position)
    {
        if (mCurrentField != null && mCurrentField.Battle.IsPlayRecord && mCurrentField.Battle.Recorder.SwapReplay)
        {
            var local = mCurrentField.InverseTransformPoint(position);
            local = local.SetX(-local.x);
            return mCurrentField.TransformPoint(local);
        }
        return position;
    }

    /// <summary>
    /// Eases current toward target. FbxAnimSmoothIn keeps easing while its animation plays. AR data
    /// in automatic mode, or a SpeedRate of at least 100, snaps straight to the targets.
    /// </summary>
    void UpdateCurrent()
    {
        if (!enableUpdateCurrent)
        {
            return;
        }

        if (IsPlayingAnimation && CurrentCameraMode != CameraMode.Camera_FbxAnimSmoothIn)
        {
            return;
        }

        if (tracePosition)
        {
            Log.D("before update, to: [{0}], [{1}], {2}, current: [{3}], [{4}], {5}", toPosition, toFocus, toFov, currentPosition, currentFocus, currentFov);
        }
        if (mArRunningData != null && CurrentCameraMode == CameraMode.Camera_BattleAuto)
        {
            SetCurrentCamera(EnableAutoFov, true);
            return;
        }

        if (SpeedRate >= 100f)
        {
            SetCurrentCamera(EnableAutoFov, true);
            return;
        }

        // Camera_SyncFocusPosition moves one point linearly and hangs the other off it through a
        // direction vector that rotates and stretches toward the target direction. The point that
        // is closer to its target is the one moved. With syncSpeed, movement, rotation and FOV are
        // all rescaled to finish in the same time.
        switch (MoveMode)
        {
            case CameraMoveMode.Camera_SyncFocusPosition:
                {
                    float moveSpeed = MoveSpeed;
                    float rotSpeed = RotSpeed;
                    float fovSpeed = FovSpeed;

                    Vector3 targetDir = toFocus - toPosition;
                    // set by current values for sync
                    currentPosition = transform.position;
                    // Current values are re-read from the rig each frame, keeping the target
                    // distance, so outside changes such as ResetChildTransform after a shake are
                    // picked up.
                    currentFocus = currentPosition + transform.forward * targetDir.magnitude;
                    Vector3 currentDir = currentFocus - currentPosition;

                    float angleDiff = Vector3.Angle(targetDir, currentDir);
                    float radiusDiff = Mathf.Abs(targetDir.magnitude - currentDir.magnitude);

                    // Distances are compared squared, and moveSpeed is divided into these squared
                    // values when the times are computed.
                    float sqrPositionDiff = Vector3.SqrMagnitude(toPosition - currentPosition);
                    float sqrFocusDiff = Vector3.SqrMagnitude(toFocus - currentFocus);

                    float updateMoveSpeed = MoveSpeed;
                    if (syncSpeed)
                    {
                        if (sqrFocusDiff < sqrPositionDiff)
                        {
                            if (enableDynamicSpeed)
                            {
                                // Dynamic speed slows the approach near the target. With MoveSpeed
                                // 10: a squared gap of 0.2 gives max(0.1, 0.05·10·0.2·2) = 0.2,
                                // and a gap of 5 gives 10·5·0.1 = 5. Gaps of 10 or more keep the
                                // full speed.
                                if (sqrFocusDiff < 0.5f)
                                {
                                    moveSpeed = Mathf.Max(0.1f, camera_view_border_blank * MoveSpeed * sqrFocusDiff * 2);
                                }
                                else if (sqrFocusDiff < 10)
                                    moveSpeed = (MoveSpeed) * sqrFocusDiff * 0.1f;
                            }
                            // The slowest of move, rotate and FOV sets t. For example, gap 5 at
                            // speed 5 gives t1 1; 20 degrees at 40 degrees per second gives t2
                            // 0.5; so t is 1 and rotSpeed becomes 20 to finish together.
                            float t1 = sqrFocusDiff / moveSpeed;
                            float t2 = angleDiff / rotSpeed;
                            float t3 = Mathf.Abs(toFov - currentFov) / fovSpeed;
                            float t = Mathf.Max(Mathf.Max(t1, t2), t3);
                            if (t > 0f)
                            {
                                moveSpeed = sqrFocusDiff / t;
                                rotSpeed = angleDiff / t;
                                fovSpeed = Mathf.Abs(toFov - currentFov) / t;
                                updateMoveSpeed = radiusDiff / t;
                            }
                        }
                        else
                        {
                            if (enableDynamicSpeed)
                            {
                                if (sqrPositionDiff < 0.5f)
                                {   
                                    moveSpeed = Mathf.Max(0.1f, camera_view_border_blank * MoveSpeed * sqrPositionDiff *2);
                                }
                                else if (sqrPositionDiff < 10)
                                    moveSpeed = (MoveSpeed) * sqrPositionDiff * 0.1f;
                            }
                            float t1 = sqrPositionDiff / moveSpeed;
                            float t2 = angleDiff / rotSpeed;
                            float t3 = Mathf.Abs(toFov - currentFov) / fovSpeed;
                            float t = Mathf.Max(Mathf.Max(t1, t2), t3);
                            if (t > 0f)
                            {
                                moveSpeed = sqrFocusDiff / t;
                                rotSpeed = angleDiff / t;
                                fovSpeed = Mathf.Abs(toFov - currentFov) / t;
                                updateMoveSpeed = radiusDiff / t;
                            }
                        }

                        // When t was 0, fovSpeed keeps its config value and the ratio is 1.
                        syncFovSpeedRate = fovSpeed / FovSpeed;
                    }
                    else if (angleDiff > 0f && rotSpeed > 0f)
                    {
                        // Without syncing, the radius change is paced to finish when the rotation
                        // does.
                        updateMoveSpeed = radiusDiff / (angleDiff / rotSpeed);
                    }

                    // The radius always changes by at least 0.5 units per second, so small length
                    // differences still close.
                    if (updateMoveSpeed < 0.5f)
                    {
                        updateMoveSpeed = 0.5f;
                    }

                    // RotateTowards turns by the allowed angle and changes length by the allowed
                    // amount in one step, both scaled by unscaled frame time.
                    Vector3 newDir = Vector3.RotateTowards(currentDir, targetDir, Time.unscaledDeltaTime * rotSpeed * Mathf.Deg2Rad, Time.unscaledDeltaTime * updateMoveSpeed);
                    if (sqrFocusDiff < sqrPositionDiff)
                    {
                        currentFocus = Vector3.MoveTowards(currentFocus, toFocus, Time.unscaledDeltaTime * moveSpeed);
                        currentPosition = currentFocus - newDir;
                    }
                    else
                    {
                        currentPosition = Vector3.MoveTowards(currentPosition, toPosition, Time.unscaledDeltaTime * moveSpeed);
                        currentFocus = currentPosition + newDir;
                    }
                }
                break;
            // Moves both points straight toward their targets at the same speed.
            case CameraMoveMode.Camera_MoveFocusPosition:
                currentFocus = Vector3.MoveTowards(currentFocus, toFocus, Time.unscaledDeltaTime * MoveSpeed);
                currentPosition = Vector3.MoveTowards(currentPosition, toPosition, Time.unscaledDeltaTime * MoveSpeed);
                break;
            // The position waits until the focus is close to its target.
            case CameraMoveMode.Camera_MoveFocusFirst:
                currentFocus = Vector3.MoveTowards(currentFocus, toFocus, Time.unscaledDeltaTime * MoveSpeed);
                if (currentFocus.CloseTo(toFocus))
                {
                    currentPosition = Vector3.MoveTowards(currentPosition, toPosition, Time.unscaledDeltaTime * MoveSpeed);
                }
                break;
            // The focus waits until the position is close to its target.
            case CameraMoveMode.Camera_MovePositionFirst:
                currentPosition = Vector3.MoveTowards(currentPosition, toPosition, Time.unscaledDeltaTime * MoveSpeed);
                if (currentPosition.CloseTo(toPosition))
                {
                    currentFocus = Vector3.MoveTowards(currentFocus, toFocus, Time.unscaledDeltaTime * MoveSpeed);
                }
                break;
            default:
                break;
        }
        if (tracePosition)
        {
            Log.D("post update, to: [{0}], [{1}], {2}, current: [{3}], [{4}], {5}", toPosition, toFocus, toFov, currentPosition, currentFocus, currentFov);
        }
        // hasSetCamera is false only until the first immediate write, so the very first update
        // snaps instead of easing from an uninitialized pose.
        SetCurrentCamera(EnableAutoFov, !hasSetCamera);
    }

    /// <summary>
    /// Rebuilds current values from the rig, with the focus Config.offset.magnitude ahead, and
    /// copies them into the targets so easing has nothing left to move.
    /// </summary>
    void GetCurrentCameraValues()
    {
        currentPosition = transform.position;
        currentFocus = transform.position + transform.forward * Config.offset.magnitude;
        currentFov = realCamera.fieldOfView;
        toPosition = currentPosition;
        toFocus = currentFocus;
        toFov = currentFov;
    }

    bool hasSetCamera = false;

    /// <summary>
    /// Writes the rig pose looking at the focus with world up. When immediate, the FOV snaps to
    /// toFov, or to CalculateFov when autoFov is set. Otherwise it moves toward toFov at the synced
    /// or config rate. The FOV written is never below 0.1 degrees.
    /// </summary>
    void SetCurrentCamera(bool autoFov, bool immediate)
    {
        if (immediate)
        {
            currentPosition = toPosition;
            currentFocus = toFocus;
        }

        transform.position = currentPosition;
        tempQuaternion.SetLookRotation(currentFocus - currentPosition, Vector3.up);
        transform.eulerAngles = tempQuaternion.eulerAngles;
        if (immediate)
        {
            currentFov = !autoFov ? toFov : CalculateFov();
        }
        else if (syncSpeed && MoveMode == CameraMoveMode.Camera_SyncFocusPosition)
        {
            currentFov = Mathf.MoveTowards(currentFov, toFov, syncFovSpeedRate * FovSpeed * Time.unscaledDeltaTime);
        }
        else
        {
            currentFov = Mathf.MoveTowards(currentFov, toFov, FovSpeed * Time.unscaledDeltaTime);
        }

        realCamera.fieldOfView = Mathf.Max(currentFov, 0.1f);
        hasSetCamera |= immediate;
    }

    /// <summary>
    /// Builds a box around qualifying fighters in the rig's local space: each fighter adds
    /// HitRadius on x and z and HitHeight upward. Both corners are projected to the viewport,
    /// margins are added, and the widest reach from the viewport centre rescales the tangent of
    /// half the current FOV. For example, FOV 40 with a reach of 1.2 gives 2·atan(tan 20°·1.2) ≈
    /// 47.2°. It returns the current FOV unchanged for other modes or when no fighter qualifies.
    /// </summary>
    float CalculateFov()
    {
        if (Config.lockMode == 3)
        {
            return Config.defaultFov;
        }
        var focusLocal = 0.5f * Vector3.one;
        var marginLocal = focusLocal;
        bool hasFighter = false;
        if (CurrentCameraMode == CameraMode.Camera_FollowLeftFighters)
        {
            var fm = mCurrentField.Battle.FighterMgr;

            var fighters = fm.LeftGroup;
            foreach (var fighter in fighters)
            {
                // ignore dead fighter
                if (!fighter.IsSpawned || fighter.IsDisposed || !fighter.IsVisible || !fighter.IsAlive)
                {
                    continue;
                }
                // In follow mode, only spawned, undisposed, visible, living fighters of the left
                // group count.
                var fighterLocalPos = transform.InverseTransformPoint(fighter.Position);
                var minLocal = fighterLocalPos - new Vector3(fighter.HitRadius, 0f, fighter.HitRadius);
                var maxLocal = fighterLocalPos + new Vector3(fighter.HitRadius, fighter.HitHeight, fighter.HitRadius);
                if (!hasFighter)
                {
                    focusLocal = minLocal;
                    marginLocal = maxLocal;
                    hasFighter = true;
                }
                else
                {
                    focusLocal = Vector3.Min(minLocal, focusLocal);
                    marginLocal = Vector3.Max(maxLocal, marginLocal);
                }
            }
        }
        else if (CurrentCameraMode == CameraMode.Camera_BattleAuto)
        {
            var fm = mCurrentField.Battle.FighterMgr;

            var fighters = fm.Fighters;
            foreach (var fighter in fighters)
            {
                // ignore out field fighter
                var localFighterPos = transform.InverseTransformPoint(fighter.Position);
                // Fighters outside the field's half size plus 0.1% are skipped, for example beyond
                // ±10.01 on an axis of size 20. The check uses the position in the rig's local
                // space.
                var fieldMinLocal = mCurrentField.Size * (-0.5f - 0.001f);
                var fieldMaxLocal = mCurrentField.Size * (0.5f + 0.001f);
                if (!PocHelper.IsInRange(localFighterPos, fieldMinLocal, fieldMaxLocal))
                {
                    continue;
                }
                // Fighters that have been dying for over a second, or are in DieFly, are skipped,
                // so bodies flying off do not widen the view.
                if (!fighter.IsSpawned || fighter.IsDisposed || !fighter.IsVisible || fighter.DyingTime > 1f
                    || fighter.CurrentStateId == FighterStateType.DieFly)
                {
                    continue;
                }
                var minLocal = localFighterPos - new Vector3(fighter.HitRadius, 0f, fighter.HitRadius);
                var maxLocal = localFighterPos + new Vector3(fighter.HitRadius, fighter.HitHeight, fighter.HitRadius);
                if (!hasFighter)
                {
                    focusLocal = minLocal;
                    marginLocal = maxLocal;
                    hasFighter = true;
                }
                else
                {
                    focusLocal = Vector3.Min(minLocal, focusLocal);
                    marginLocal = Vector3.Max(maxLocal, marginLocal);
                }
            }
        }
        else
        {
            return currentFov;
        }
        if (!hasFighter)
        {
            return currentFov;
        }
        var min = realCamera.WorldToViewportPoint(transform.TransformPoint(focusLocal));
        var max = realCamera.WorldToViewportPoint(transform.TransformPoint(marginLocal));

        // The bottom margin is 0.2 and the other edges 0.05, so fighters keep more room below
        // them.
        focusLocal = Vector3.Min(min, max) - new Vector3(camera_view_border_blank, camera_view_bottom_blank, 0);
        marginLocal = Vector3.Max(min, max) + new Vector3(camera_view_border_blank, camera_view_border_blank, 0);

        // value is the largest distance from the viewport centre divided by half the viewport. A
        // value of 1 keeps the FOV, above 1 widens it, and below 1 narrows it.
        var value = Mathf.Max(Mathf.Abs(0.5f - focusLocal.x) / 0.5f, Mathf.Abs(0.5f - focusLocal.y) / 0.5f);
        value = Mathf.Max(value, (Mathf.Abs(marginLocal.x - 0.5f)) / 0.5f);
        value = Mathf.Max(value, (Mathf.Abs(marginLocal.y - 0.5f)) / 0.5f);

        float newFov = Mathf.Atan(Mathf.Tan(0.5f * realCamera.fieldOfView * Mathf.Deg2Rad) * value) * 2 * Mathf.Rad2Deg;

        // A solo fighter may widen the view up to 120 degrees instead of Config.maxFov.
        if (mCurrentField.Battle.FighterMgr.SoloFighter != null)
        {
            // 独斗只受config调整限制
            return Mathf.Clamp(newFov, Config.minFov, 120);
        }
        else
        {
            return Mathf.Clamp(newFov, Config.minFov, Config.maxFov);
        }
    }

    /// <summary>
    /// Sets only the current FOV; realCamera.fieldOfView picks it up on the next SetCurrentCamera.
    /// </summary>
    public void ResetCameraFovToDefault()
    {
        if (realCamera != null)
        {
            currentFov = Config.defaultFov;
        }
    }

    /// <summary>
    /// Moves the rig to the child camera's world pose and zeroes the child's local transform, so
    /// offsets left by shakes or animations become the rig's own pose.
    /// </summary>
    public void ResetChildTransform()
    {
        transform.position = realCamera.transform.position;
        transform.eulerAngles = realCamera.transform.eulerAngles;
        realCamera.transform.localPosition = Vector3.zero;
        realCamera.transform.localEulerAngles = Vector3.zero;
    }
    Shake shake;
    public bool isShaking = false;
    public bool isContinuingShaking = false;
    public bool isDoingSpecialCamera = false;
    /// <summary>
    /// Does nothing when Config.enableShake is off. A cycle of 0 takes BattleConfig's shake cycle.
    /// The cycle count is time/cycle, for example 0.6 / 0.1 gives 6. The shake runs on unscaled
    /// time, touches position only and disables itself afterwards.
    /// </summary>
    public void Shake(float leftRight, float upDown, float forwardBackward, float time, float cycle = 0f)
    {
        if (!Config.enableShake)
        {
            return;
        }
        shake.positionShake = new Vector3(leftRight, upDown, forwardBackward);
        shake.angleShake = Vector3.zero;
        if (Math.Abs(cycle) < Mathf.Epsilon)
        {
            cycle = BattleConfig.Instance.shakeCycleTime;
        }
        shake.cycleTime = cycle;
        shake.fCycleCount = time / cycle;
        shake.unscaleTime = true;
        shake.autoDisable = true;
        shake.Restart();
    }

    Coroutine specialCameraCoroutine = null;

    /// <summary>
    /// The mode to return to once the current special move finishes.
    /// </summary>
    CameraMode modeBackupBeforeSpecialCamera;
    void BackupModeBeforeSpecialCamera()
    {
        modeBackupBeforeSpecialCamera = CurrentCameraMode;
    }
    void RestoreModeAfterSpecialCamera()
    {
        CurrentCameraMode = modeBackupBeforeSpecialCamera;
    }

    /// <summary>
    /// When a special move is still running, its coroutine is stopped, a smooth-in FBX animation is
    /// destroyed, and the earlier mode is restored. The current mode is backed up only after that.
    /// Chained special moves therefore return to the mode from before the first one, not to an
    /// intermediate special mode.
    /// </summary>
    void ReadyForSpecailCamera()
    {
        if (specialCameraCoroutine != null)
        {
            if (isDoingSpecialCamera)
            {
                StopCoroutine(specialCameraCoroutine);
                if (playingFbxAnim != null && !playingFbxAnim.immediateChange)
                {
                    StopFbxAnim();
                }
                RestoreModeAfterSpecialCamera();
            }
        }
        BackupModeBeforeSpecialCamera();
    }

    RadialBlurEffectMgr blurEffect;

    #region Skill Camera
    /// <summary>
    /// Does nothing when skill cameras are off or there is no skill fighter. Zero values fall back:
    /// FOV to minFov, distance to Config.offset.x, offset to Config.offset, speed to 1. The helper
    /// then tracks the fighter live. The mode is left as it is, and UpdateTo only consults the
    /// helper when enableUpdateTo is set, which holds in BattleAuto and FollowLeftFighters.
    /// </summary>
    public void PerformSkillCamera(Fighter skillFighter, Fighter targetFighter, SkillActionCameraInfo cameraInfo)
    {
        if (!Config.enableSkillCamera)
        {
            return;
        }

        if (skillFighter == null)
        {
            return;
        }

        // prepare variables in follow helper
        mFollowFighterHelper.Fov = !PocHelper.FEqual(cameraInfo.fov, 0, 1e-05f) ? cameraInfo.fov : Config.minFov;
        // looktype 0 follows the skill user; any other value follows the target, which may be
        // null, in which case the focus is the world origin.
        mFollowFighterHelper.FollowFighter = cameraInfo.looktype == 0 ? skillFighter : targetFighter;
        mFollowFighterHelper.TargetOffset = new Vector3(0, cameraInfo.lookoffsety, cameraInfo.lookoffsetx);
        // The fallback distance is written back into the cameraInfo passed in.
        if (Math.Abs(cameraInfo.distance) < Mathf.Epsilon)
        {
            cameraInfo.distance = Config.offset.x;
        }
        mFollowFighterHelper.CameraOffset = new Vector3(cameraInfo.distance, cameraInfo.offsety, cameraInfo.offsetx);
        mFollowFighterHelper.FollowSpeedRate = cameraInfo.followSpeedRate;
        mFollowFighterHelper.ContinueTime = cameraInfo.time;
        mFollowFighterHelper.MoveMode = (CameraMoveMode)cameraInfo.moveMode;

        if (Math.Abs(mFollowFighterHelper.FollowSpeedRate) < Mathf.Epsilon)
        {
            mFollowFighterHelper.FollowSpeedRate = 1f;
        }
        // This check sees the distance fallback above, so it only matches when offsets are zero
        // and Config.offset.x is also zero.
        if (PocHelper.FEqual(mFollowFighterHelper.CameraOffset, Vector3.zero, 1e-05f))
        {
            mFollowFighterHelper.CameraOffset = Config.offset;
        }

        mFollowFighterHelper.IsFollow = true;
        mFollowFighterHelper.UseAutoCameraPosition = false;

        // Start stamps the time on the helper's IsUnscaleTime setting, which this method does not
        // change.
        mFollowFighterHelper.Start();
    }

    /// <summary>
    /// Locks onto a fighter and lets UpdateFollowFighter place the camera by Config.lockMode. A
    /// zero time becomes 100 seconds. With follow false, the focus is frozen where the fighter
    /// stood at Start.
    /// </summary>
    public void LockFighter(Fighter fighter, float fov, float time = 0f, bool follow = true, bool unscalTime = true)
    {
        mFollowFighterHelper.Fov = !PocHelper.FEqual(fov, 0, 1e-05f) ? fov : Config.minFov;
        mFollowFighterHelper.FollowFighter = fighter;
        mFollowFighterHelper.TargetOffset = Vector3.zero;
        mFollowFighterHelper.FollowSpeedRate = 2f;
        mFollowFighterHelper.ContinueTime = PocHelper.FEqual(time, 0f, 1e-05f) ? 100f : time;
        mFollowFighterHelper.MoveMode = CameraMoveMode.Camera_SyncFocusPosition;

        mFollowFighterHelper.IsFollow = follow;
        mFollowFighterHelper.IsUnscaleTime = true;
        mFollowFighterHelper.UseAutoCameraPosition = true;

        mFollowFighterHelper.Start();
    }

    public void StopLockFighter()
    {
        mFollowFighterHelper.Stop();
    }
    #endregion

    #region Dynamic move and jump camera

    /// <summary>
    /// Stops any running special move, backs up the mode, and keeps the coroutine handle so a later
    /// special move or SetCameraMode can stop it.
    /// </summary>
    public void TweenTo(Vector3 targetPosition, Vector3 targetFocus, float targetFov, float tweenSpeedRate, CameraMoveMode tweenMoveMode)
    {
        ReadyForSpecailCamera();
        specialCameraCoroutine = StartCoroutine(DoTween(targetPosition, targetFocus, targetFov, tweenSpeedRate, tweenMoveMode));
    }

    public void TweenToWithAngle(Vector3 targetPosition, Vector3 targetAngles, float targetFov, float tweenSpeedRate, CameraMoveMode tweenMoveMode)
    {
        tempQuaternion.eulerAngles = targetAngles;
        Vector3 targetForward = (tempQuaternion * Vector3.forward).normalized;
        // The focus is placed Config.offset.magnitude ahead along the given angles. For example,
        // angles (30, 0, 0) with an offset length of 20 put it 20 units forward, pitched 30
        // degrees down.
        var targetFocus = targetPosition + targetForward * Config.offset.magnitude;
        TweenTo(targetPosition, targetFocus, targetFov, tweenSpeedRate, tweenMoveMode);
    }

    /// <summary>
    /// Sets the targets once and relies on Camera_TweeningMove easing without recomputing them. It
    /// keeps waiting frame by frame until current is close to target, then restores the backed-up
    /// mode. A zero speed rate becomes 1.
    /// </summary>
    IEnumerator DoTween(Vector3 targetPosition, Vector3 targetFocus, float targetFov, float tweenSpeedRate, CameraMoveMode tweenMoveMode)
    {
        if (PocHelper.FEqual(tweenSpeedRate, 0, 1e-05f))
        {
            tweenSpeedRate = 1;
        }
        CurrentCameraMode = CameraMode.Camera_TweeningMove;
        moveMode = tweenMoveMode;
        speedRate = tweenSpeedRate;

        toPosition = targetPosition;
        toFocus = targetFocus;
        toFov = targetFov;

        Log.D("tween from {0}, {1}, {2} to {3}, {4}, {5}, has set : {6}", currentPosition, currentFocus, currentFov,
            toPosition, toFocus, toFov, hasSetCamera);
        while (!IsCurrentCloseToTarget)
        {
            yield return 1;
        }

        RestoreModeAfterSpecialCamera();
    }

    public void JumpTo(Vector3 targetPosition, Vector3 targetFocus, float targetFov, float accY, float jumpSpeedRate)
    {
        ReadyForSpecailCamera();
        specialCameraCoroutine = StartCoroutine(DoJump(targetPosition, targetFocus, targetFov, accY, jumpSpeedRate));
    }

    public void JumpToWithAngle(Vector3 targetPosition, Vector3 targetAngles, float targetFov, float accY, float jumpSpeedRate)
    {
        tempQuaternion.eulerAngles = targetAngles;
        Vector3 targetForward = (tempQuaternion * Vector3.forward).normalized;
        var targetFocus = targetPosition + targetForward * Config.offset.magnitude;
        JumpTo(targetPosition, targetFocus, targetFov, accY, jumpSpeedRate);
    }

    /// <summary>
    /// Flies the position along a gravity arc while the focus moves straight. Flight time is the
    /// horizontal distance over MoveSpeed. vy = accy·T/2 + dy/T, so with gravity accy the height
    /// gained after T equals dy. For example, 10 units at speed 5 gives T 2; with dy 0 and accy 10,
    /// vy is 10 and the peak is 5 units up at 1 second.
    /// </summary>
    IEnumerator DoJump(Vector3 targetPosition, Vector3 targetFocus, float targetFov, float accy, float jumpSpeedRate)
    {
        speedRate = !PocHelper.FEqual(jumpSpeedRate, 0, 1e-05f) ? jumpSpeedRate : 1f;
        // Camera_TweeningJump turns off both stages, so only this coroutine moves the rig during
        // the flight.
        CurrentCameraMode = CameraMode.Camera_TweeningJump;

        toPosition = targetPosition;
        toFocus = targetFocus;
        toFov = targetFov;

        Vector3 offset = targetPosition - currentPosition;
        Vector3 xOffset = Vector3.ProjectOnPlane(offset, Vector3.up);

        float xdistance = xOffset.magnitude;
        float ydistance = Vector3.Dot(offset, Vector3.up);
        float flyTime = xdistance / MoveSpeed;
        float vx = xdistance / flyTime;
        float vy = accy * flyTime / 2 + ydistance / flyTime;

        Vector3 dirx = offset.SetY(0).normalized;
        Vector3 diry = Vector3.up;
        Vector3 speed = vx * dirx + vy * diry;
        while (flyTime > 0f)
        {
            yield return 1;
            flyTime -= Time.unscaledDeltaTime;

            // focus still move normally
            currentFocus = Vector3.MoveTowards(currentFocus, targetFocus, MoveSpeed * Time.unscaledDeltaTime);
            // Integrated once per frame; frame-time variation leaves a small end error that the
            // easing after the loop removes.
            currentPosition = currentPosition + speed * Time.unscaledDeltaTime;
            speed = speed - accy * Vector3.up * Time.unscaledDeltaTime;
            SetCurrentCamera(false, false);
        }

        // After the arc, easing is re-enabled to close any remaining gap before the mode is
        // restored.
        enableUpdateCurrent = true;
        while (!IsCurrentCloseToTarget)
        {
            yield return 1;
        }
        RestoreModeAfterSpecialCamera();
    }

    #endregion

    #region custom camera from ts

    /// <summary>
    /// Places the rig directly from angles and freezes it in Camera_None. Syncing the current and
    /// target values afterwards keeps a later mode switch from easing back to a stale pose.
    /// </summary>
    public void SetCamera(Vector3 targetPosition, Vector3 targetAngles, float targetFov)
    {
        ResetChildTransform();
        transform.position = targetPosition;
        transform.eulerAngles = targetAngles;

        realCamera.fieldOfView = Mathf.Max(targetFov, 0.1f);

        SetCameraMode(CameraMode.Camera_None);
        GetCurrentCameraValues();
    }

    /// <summary>
    /// Snaps to the pose and freezes it. The position is mirrored first in swapped replays, and the
    /// FOV is set directly rather than from auto FOV.
    /// </summary>
    public void SetCameraWithFocus(Vector3 targetPosition, Vector3 targetFocus, float targetFov)
    {
        toFocus = targetFocus;
        toPosition = targetPosition;
        toFov = targetFov;
        MirrorSwapPosition();
        SetCameraMode(CameraMode.Camera_None);
        SetCurrentCamera(false, true);
    }

    public void SetCameraLookAt(Vector3 focus, Vector3 focusForward, float distance, float rightOffset, float upOffset, float fov)
    {
        Vector3 focusPos = focus;
        // Cross(up, forward) is the rightward direction, so the camera sits distance units to the
        // side of the focus, lifted by upOffset and shifted along focusForward by rightOffset. For
        // example, forward +z, distance 10, up 2 and rightOffset 1 give focus + (10, 2, 1).
        Vector3 targetForward = Vector3.Cross(Vector3.up, focusForward);
        Vector3 position = focus + targetForward * distance + Vector3.up * upOffset + focusForward * rightOffset;
        float targetFov = fov;
        SetCameraMode(CameraMode.Camera_None);
        SetCameraWithFocus(position, focusPos, targetFov);
    }

    /// <summary>
    /// Same placement as SetCameraLookAt, but tweened in the current MoveMode.
    /// </summary>
    public void TweenToLookAt(Vector3 focus, Vector3 focusForward, float distance, float rightOffset, float upOffset, float fov, float tweenSpeedRate)
    {
        Vector3 focusPos = focus;
        Vector3 targetForward = Vector3.Cross(Vector3.up, focusForward);
        Vector3 position = focus + targetForward * distance + Vector3.up * upOffset + focusForward * rightOffset;
        float targetFov = fov;
        TweenTo(position, focusPos, targetFov, tweenSpeedRate, MoveMode);
    }

    /// <summary>
    /// Computed in SetCurrentField and reused by the field tween and jump helpers and by lockModes
    /// 1 to 3.
    /// </summary>
    Vector3 mDefaultFieldCameraFocus;
    Vector3 mDefaultFieldCameraPosition;
    public void TweenToCurrentField(float fov, float tweenSpeedRate, CameraMoveMode tweenMoveMode)
    {
        TweenTo(mDefaultFieldCameraPosition, mDefaultFieldCameraFocus, fov, tweenSpeedRate, tweenMoveMode);
    }

    public void JumpToCurrentField(float fov, float accY, float jumpSpeedRate)
    {
        JumpTo(mDefaultFieldCameraPosition, mDefaultFieldCameraFocus, fov, accY, jumpSpeedRate);
    }

    CameraFbxAnim playingFbxAnim;

    public void StopFbxAnim()
    {
        if (playingFbxAnim != null)
        {
            UnityEngineExtends.Destroy(playingFbxAnim.gameObject);
            playingFbxAnim = null;
        }
    }

    // only play once
    public void PlayFbxAnim(GameObject followGo, string name, float fov, string cameraNodeName, string targetNodeName, bool smoothIn)
    {
        // Takes the named prefab from BattlePrecacheManager and attaches a CameraFbxAnim
        // configured to drive this rig. It is parented under followGo at zero local pose, and the
        // FOV is used only when above 0. The object is activated only after configuration. With
        // smoothIn, a coroutine first eases the rig onto the animation; otherwise the animation
        // takes over at once.
        if (followGo == null)
        {
            return;
        }
        GameObject go = BattlePrecacheManager.Instance.GetMonsterPrefabGo(name);
        if (go != null)
        {
            go.SetActive(false);
            CameraFbxAnim anim = go.GetComponent<CameraFbxAnim>();
            if (anim == null)
            {
                anim = go.AddComponent<CameraFbxAnim>();
            }
            anim.controlCamera = this.transform;
            anim.autoDestroy = true;
            if (fov > 0)
            {
                anim.fov = fov;
            }
            if (followGo != null)
            {
                go.transform.SetParent(followGo.transform);
            }
            go.transform.localPosition = Vector3.zero;

            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localScale = Vector3.one;
            if (!string.IsNullOrEmpty(cameraNodeName))
            {
                anim.cameraNode = go.transform.Find(cameraNodeName);
            }
            if (!string.IsNullOrEmpty(targetNodeName))
            {
                anim.targetNode = go.transform.Find(targetNodeName);
            }
            anim.immediateChange = !smoothIn;
            // Activated only after every field is set, so the component starts with its final
            // configuration.
            go.SetActive(true);

            playingFbxAnim = anim;

            if (smoothIn)
            {
                ReadyForSpecailCamera();
                specialCameraCoroutine = StartCoroutine(DoCameraFbxAnimSmoothIn());
            }
        }
    }

    /// <summary>
    /// Runs at speed rate 3. Each frame it aims at the animation's camera position, with the focus
    /// Config.offset.magnitude along its look direction. Once within 0.5 units on both points and 1
    /// degree of FOV, it sets immediateChange to hand control to the animation and then restores
    /// the mode. It also ends when the animation stops.
    /// </summary>
    IEnumerator DoCameraFbxAnimSmoothIn()
    {
        if (playingFbxAnim == null)
        {
            yield break;
        }
        CurrentCameraMode = CameraMode.Camera_FbxAnimSmoothIn;
        speedRate = 3;
        while (true)
        {
            yield return 1;
            if (playingFbxAnim == null || !playingFbxAnim.IsPlaying || playingFbxAnim.immediateChange)
            {
                break;
            }
            toPosition = playingFbxAnim.CameraPosition;
            toFocus = playingFbxAnim.CameraPosition + (playingFbxAnim.TargetPosition - playingFbxAnim.CameraPosition).normalized * Config.offset.magnitude;
            toFov = playingFbxAnim.fov;
            if ((currentPosition - toPosition).sqrMagnitude < 0.25f && (currentFocus - toFocus).sqrMagnitude < 0.25f && Mathf.Abs(currentFov - toFov) < 1f)
            {
                playingFbxAnim.immediateChange = true;
                break;
            }
        }
        RestoreModeAfterSpecialCamera();
    }

    #endregion

    /// <summary>
    /// Disables the Animation and Animator, adding them if missing, and destroys any FBX camera
    /// animation.
    /// </summary>
    public void StopAllAnimation()
    {
        AnimationCom.enabled = false;
        AnimatorCom.enabled = false;
        StopFbxAnim();
    }

    void SyncFov()
    {
    }

    /// <summary>
    /// Stops a running special move without restoring the backed-up mode, so the given mode
    /// replaces it outright.
    /// </summary>
    public void SetCameraMode(CameraMode mode)
    {
        if (isDoingSpecialCamera)
        {
            StopCoroutine(specialCameraCoroutine);
        }
        CurrentCameraMode = mode;
    }
    /// <summary>
    /// Reading Instance here may look the rig up again if the static reference was cleared.
    /// </summary>
    public void ResetBattleCamera()
    {
        StopAllAnimation();
        ResetChildTransform();
        if (Instance != null)
        {
            Instance.enabled = true;
        }
        this.realCamera.gameObject.SetActive(true);
    }

    #region camera cull mask
    public bool IsDoingStartCamera
    {
        get;
        set;
    }


    /// <summary>
    /// do 漫镜头
    /// </summary>
    public void PerformStartCamera(MapCameraConfig cfg, bool tweenTo)
    {
        // Plays the map's opening camera path. Each waypoint is a position, angles and FOV at the
        // same index, and index 0 must exist.
        StartCoroutine(DoStartCamera(cfg, tweenTo));
    }

    /// <summary>
    /// IsDoingStartCamera stays true for the whole sequence. The config's syncSpeed is used during
    /// it and reset to true at the end.
    /// </summary>
    IEnumerator DoStartCamera(MapCameraConfig cfg, bool tweenTo)
    {
        IsDoingStartCamera = true;
        syncSpeed = cfg.syncStartSpeed;
        Log.D("start camera start");
        // The first waypoint is either tweened to or set directly.
        if (tweenTo)
        {
            tempQuaternion.eulerAngles = cfg.startAngles[0];
            var targetForward = (tempQuaternion * Vector3.forward).normalized;
            var targetFocus = cfg.startPositions[0] + targetForward * Config.offset.magnitude;
            ReadyForSpecailCamera();
            specialCameraCoroutine = StartCoroutine(DoTween(cfg.startPositions[0], targetFocus, cfg.startFovs[0], cfg.startSpeed,
                CameraMoveMode.Camera_SyncFocusPosition));
            while (isDoingSpecialCamera)
            {
                yield return 1;
            }
        }
        else
        {
            SetCamera(cfg.startPositions[0], cfg.startAngles[0], cfg.startFovs[0]);
        }

        // Each later waypoint starts only once the previous tween has restored a mode that clears
        // isDoingSpecialCamera.
        for (int i = 1; i < cfg.startPositions.Length; i++)
        {
            tempQuaternion.eulerAngles = cfg.startAngles[i];
            var targetForward = (tempQuaternion * Vector3.forward).normalized;
            var targetFocus = cfg.startPositions[i] + targetForward * Config.offset.magnitude;
            ReadyForSpecailCamera();
            specialCameraCoroutine = StartCoroutine(DoTween(cfg.startPositions[i], targetFocus, cfg.startFovs[i], cfg.startSpeed,
                CameraMoveMode.Camera_SyncFocusPosition));
            while (isDoingSpecialCamera)
            {
                yield return 1;
            }
        }
        Log.D("start camera end");
        syncSpeed = true;
        IsDoingStartCamera = false;
    }

    /// <summary>
    /// No blur at graphic level 0, nor at level 1 on screens wider than 1290 pixels. The blur
    /// component is added once and then only re-enabled.
    /// </summary>
    public void StartBlur()
    {
        if (GameSettings.Instance.GraphicLevel == 0)
            return;

        if (GameSettings.Instance.GraphicLevel == 1 && Screen.width > 1290)
            return;

        if (blurEffect == null)
            blurEffect = realCamera.gameObject.AddComponent<RadialBlurEffectMgr>();
        blurEffect.enabled = true;
    }
    public void StopBlur()
    {
        if (blurEffect != null)
            blurEffect.enabled = false;
    }

    bool showScene = true;
    bool enableScene = true;

    public void HideScene()
    {
        showScene = false;
        UpdateLayer();
    }

    public void ShowScene()
    {
        showScene = true;
        UpdateLayer();
    }

    public void EnableScene()
    {
        enableScene = true;
        UpdateLayer();
    }

    public void DisableScene()
    {
        enableScene = false;
        UpdateLayer();
    }

    public void OnFighterDisable()
    {
        UpdateLayer();
    }

    public void OnFighterEnable()
    {
        UpdateLayer();
    }

    /// <summary>
    /// Outside a battle this is always the FX layer name, and setting it has no effect. The static
    /// value carries over between battles.
    /// </summary>
    public static string CurrentEffectLayerName
    {
        get { return BattleSystemNew.Instance == null ? SceneEffectLayerName : mEffectLayerNameInBattle; }
        set
        {
            if (BattleSystemNew.Instance != null)
            {
                mEffectLayerNameInBattle = value;
            }
        }
    }
    static string mEffectLayerNameInBattle = SceneEffectLayerName;

    /// <summary>
    /// Showing the scene restores the mask and clear flags backed up in Initialize. Hiding it draws
    /// only fighters over a depth-only clear.
    /// </summary>
    void UpdateLayer()
    {
        if (showScene)
        {
            realCamera.cullingMask = cullingMask;
            realCamera.clearFlags = clearFlag;
        }
        else
        {
            realCamera.cullingMask = FighterLayerMask;
            realCamera.clearFlags = CameraClearFlags.Depth;
        }
    }

    /// <summary>
    /// Returns a mask of the named layers that exist but are missing from currentLayerMask. For
    /// example, if both layers exist and only the second is already set, the result holds just the
    /// first.
    /// </summary>
    int CheckLayer(int currentLayerMask, string[] layerNames)
    {
        int allMask = 0;
        for (int i = 0; i < layerNames.Length; i++)
        {
            int index = LayerMask.NameToLayer(layerNames[i]);
            if (index == -1)
            {
                continue;
            }
            int mask = LayerMask.GetMask(layerNames[i]);
            if ((mask & currentLayerMask) == 0)
            {
                // not exist
                allMask = allMask | mask;
            }
        }
        return allMask;
    }
    #endregion

    public void DisableDynamicCamera()
    {
        SetCameraMode(CameraMode.Camera_None);
    }

    public bool IsDoingSpecialCamera
    {
        get { return isDoingSpecialCamera; }
    }


    /// <summary>
    /// Uses an EFX_TransitionBattle child of the real camera when present, otherwise loads it
    /// asynchronously. IsLoadingTransitionEffect stays true until the callback runs.
    /// </summary>
    void InitBattleTransitionEffect()
    {
        IsLoadingTransitionEffect = false;
        if (efxBattleTransition == null)
        {
            efxBattleTransition = realCamera.transform.Find("EFX_TransitionBattle");
        }
        if (efxBattleTransition == null)
        {
            IsLoadingTransitionEffect = true;
            ResMgr.Instance.LoadGameObjectAsset("fight-effect", "EFX_TransitionBattle", OnBattleTransitionLoad);
        }
    }
    public bool IsLoadingTransitionEffect
    {
        get;
        private set;
    }
    Transform efxBattleTransition = null;
    /// <summary>
    /// The loaded effect is kept inactive under the real camera at zero local pose until a
    /// transition plays.
    /// </summary>
    void OnBattleTransitionLoad(GameObject go)
    {
        IsLoadingTransitionEffect = false;
        if (go != null)
        {
            go.SetActive(false);
            efxBattleTransition = go.transform;
            efxBattleTransition.SetParent(realCamera.transform);
            efxBattleTransition.localPosition = Vector3.zero;
            efxBattleTransition.localEulerAngles = Vector3.zero;
        }
    }
    /// <summary>
    /// Without the effect, the camera just turns black. Otherwise the effect is restarted by
    /// deactivating and reactivating it, then triggered Out. With blackCamera, the screen goes
    /// black once the state reaches BTS_Black.
    /// </summary>
    public void PlayBattleTransitionOut(bool blackCamera = false)
    {
        if (efxBattleTransition == null)
        {
            BlackCamera();
            return;
        }
        UnBlackCamera();
        efxBattleTransition.gameObject.SetActive(false);
        efxBattleTransition.gameObject.SetActive(true);
        var anim = efxBattleTransition.Find("TransitionBattle").GetComponent<Animator>();
        anim.SetTrigger("Out");

        if (blackCamera)
        {
            StartCoroutine(WaitCameraBlack());
        }
    }

    /// <summary>
    /// Triggers In and hides the effect once the state returns to BTS_None.
    /// </summary>
    public void PlayBattleTransitionIn()
    {
        UnBlackCamera();
        if (efxBattleTransition == null)
        {
            return;
        }
        efxBattleTransition.gameObject.SetActive(false);
        efxBattleTransition.gameObject.SetActive(true);
        var anim = efxBattleTransition.Find("TransitionBattle").GetComponent<Animator>();
        anim.SetTrigger("In");

        StartCoroutine(WaitBattleTransitionEndAndHide());
    }

    public void HideBattleTransition()
    {
        if (efxBattleTransition == null)
        {
            return;
        }
        UnBlackCamera();
        efxBattleTransition.gameObject.SetActive(false);
    }

    public void PlayBattleTransition()
    {
        UnBlackCamera();
        if (efxBattleTransition == null)
        {
            return;
        }
        efxBattleTransition.gameObject.SetActive(false);
        efxBattleTransition.gameObject.SetActive(true);

        StartCoroutine(WaitBattleTransitionEndAndHide());
    }

    IEnumerator WaitBattleTransitionEndAndHide()
    {
        while (CurrentBattleTransionState != BattleTransitionState.BTS_None)
        {
            yield return 1;
        }
        HideBattleTransition();
    }

    IEnumerator WaitCameraBlack()
    {
        while (CurrentBattleTransionState != BattleTransitionState.BTS_Black)
        {
            yield return 1;
        }
        BlackCamera();
    }

    /// <summary>
    /// Derived from the effect's animator layer 0. The In clip reads In until it finishes, then
    /// None. The Out clip reads Out, then Black, which persists after it ends. Any other state
    /// reads Out before its halfway point, In until its end, then None. An inactive or missing
    /// effect is None.
    /// </summary>
    public BattleTransitionState CurrentBattleTransionState
    {
        get
        {
            if (efxBattleTransition == null || !efxBattleTransition.gameObject.activeInHierarchy)
            {
                return BattleTransitionState.BTS_None;
            }
            var anim = efxBattleTransition.Find("TransitionBattle").GetComponent<Animator>();
            AnimatorStateInfo currentInfo = anim.GetCurrentAnimatorStateInfo(0);

            if (currentInfo.IsName("TransitionBattle_In"))
            {
                return currentInfo.normalizedTime < 1f ? BattleTransitionState.BTS_In : BattleTransitionState.BTS_None;
            }
            else if (currentInfo.IsName("TransitionBattle_Out"))
            {
                return currentInfo.normalizedTime < 1f ? BattleTransitionState.BTS_Out : BattleTransitionState.BTS_Black;
            }
            else
            {
                if (currentInfo.normalizedTime < 0.5f)
                {
                    return BattleTransitionState.BTS_Out;
                }
                else if (currentInfo.normalizedTime < 1f)
                {
                    return BattleTransitionState.BTS_In;
                }
                return BattleTransitionState.BTS_None;
            }
        }
    }

    /// <summary>
    /// Custom arguments from an interlude take priority; otherwise BattleConfig's defaults apply.
    /// </summary>
    public Vector3 FollowCameraOffset
    {
        get
        {
            return hasCustomFollowCamera ? followCameraOffset : BattleConfig.Instance.followCameraOffset;
        }
    }

    public float FollowCameraFov
    {
        get
        {
            return hasCustomFollowCamera ? followCameraFov : BattleConfig.Instance.followCameraFov;
        }
    }

    bool hasCustomFollowCamera = false;
    Vector3 followCameraOffset;
    float followCameraFov;

    bool isBlack = false;

    public bool IsBlack
    {
        get { return isBlack; }
    }

    /// <summary>
    /// Must follow the switch to Camera_FollowLeftFighters, because that switch clears the custom
    /// flag.
    /// </summary>
    public void SetCustomFollowCameraArgs(Vector3 offset, float fov)
    {
        followCameraOffset = offset;
        followCameraFov = fov;
        hasCustomFollowCamera = true;
    }

    public void ClearFollowCameraArgs()
    {
        hasCustomFollowCamera = false;
    }

    /// <summary>
    /// While the follow helper is active, its speed rate, move mode and disabled auto FOV replace
    /// the camera's own settings.
    /// </summary>
    public float SpeedRate
    {
        get
        {
            return mFollowFighterHelper != null && mFollowFighterHelper.IsActive ? mFollowFighterHelper.FollowSpeedRate : speedRate;
        }
    }

    public bool EnableAutoFov
    {
        get
        {
            return mFollowFighterHelper != null && mFollowFighterHelper.IsActive ? false : enableAutoFov;
        }
    }

    public CameraMoveMode MoveMode
    {
        get
        {
            return mFollowFighterHelper != null && mFollowFighterHelper.IsActive ? mFollowFighterHelper.MoveMode : moveMode;
        }
    }

    /// <summary>
    /// While set, the real camera is disabled and LateUpdate skips all updates.
    /// </summary>
    public Camera CurrentSSkillCamera
    {
        get
        {
            return currentSSkillCamera;
        }
        set
        {
            currentSSkillCamera = value;
            realCamera.enabled = currentSSkillCamera == null;
        }
    }
    Camera currentSSkillCamera;

    public void DisableAllCameras()
    {
        var cams = GetComponentsInChildren<Camera>();
        foreach (var cam in cams)
        {
            cam.enabled = false;
        }
    }

    int cullingMaskBackup;
    CameraClearFlags clearFlagsBackup;
    Color bgColorBackup;
    /// <summary>
    /// Idempotent. The first call backs up the mask, clear flags and background colour, then draws
    /// nothing over a solid black clear until UnBlackCamera restores them.
    /// </summary>
    public void BlackCamera()
    {
        if (isBlack)
        {
            return;
        }

        isBlack = true;
        cullingMaskBackup = realCamera.cullingMask;
        clearFlagsBackup = realCamera.clearFlags;
        bgColorBackup = realCamera.backgroundColor;

        realCamera.cullingMask = 0;
        realCamera.clearFlags = CameraClearFlags.SolidColor;
        realCamera.backgroundColor = Color.black;
    }

    public void UnBlackCamera()
    {
        if (!isBlack)
        {
            return;
        }
        isBlack = false;
        realCamera.cullingMask = cullingMaskBackup;
        realCamera.clearFlags = clearFlagsBackup;
        realCamera.backgroundColor = bgColorBackup;
    }

    public BattleCameraArRunningData mArRunningData;
    bool initialized;
    LogicBattleField mCurrentField;

    /// <summary>
    /// A null field clears the config so LateUpdate idles. Otherwise it loads the field's camera
    /// config, derives the default pose, syncs the current values and picks an initial pose and
    /// mode. It enables AR for arena battles when ArHelper allows it.
    /// </summary>
    public void SetCurrentField(LogicBattleField field)
    {
        mCurrentField = field;
        if (field == null)
        {
            mConfig = null;
            return;
        }
        mConfig = field.Scene.CurrentCameraConfig;
        // The default focus is 1.5 units above the floor centre along the field's up.
        mDefaultFieldCameraFocus = field.FloorCenter + field.Up * 1.5f;
        // The default position is the field-local point (0, 0, 1.5 - half of Size.y) plus
        // Config.offset. For example, Size.y 4 and offset (15, 3, 0) give local (15, 3, -0.5).
        mDefaultFieldCameraPosition = field.TransformPoint(new Vector3(0f, 0f, 1.5f - 0.5f * field.Size.y) + Config.offset);
        // Runs after mConfig is set, because it reads Config.offset.
        GetCurrentCameraValues();
        ResetChildTransform();
        // Only the first battle of a sequence uses the map's start camera; swapped replays use the
        // default pose instead.
        if (mCurrentField.BattleIdx == 0)
        {
            if (mCurrentField.Scene.MapData.hasStartCamera)
            {
                if(mCurrentField.Battle.IsPlayRecord && mCurrentField.Battle.Recorder.SwapReplay)
                {
                    SetCameraWithFocus(mDefaultFieldCameraPosition, mDefaultFieldCameraFocus, Config.defaultFov);
                }
                else
                    SetCamera(mCurrentField.Scene.MapData.startCameraPosition, mCurrentField.Scene.MapData.startCameraAngles, mCurrentField.Scene.MapData.startCameraFov);
            }
            else
            {
                SetCameraWithFocus(mDefaultFieldCameraPosition, mDefaultFieldCameraFocus, Config.defaultFov);
            }
        }
        var interludeInfo = mCurrentField.BattleInfo.interlude;


        if (interludeInfo != null)
        {
            // A run-to-next-field interlude follows the left group. Custom arguments are used only
            // when both the FOV and the offset are non-zero.
            if (interludeInfo.type == AutoInterludeType.AutoInterlude_RunToNextField)
            {
                SetCameraMode(CameraMode.Camera_FollowLeftFighters);

                var offset = interludeInfo.GetVector3("offset");
                var fov = interludeInfo.GetFloat("fov");
                if (Math.Abs(fov) > Mathf.Epsilon && offset != Vector3.zero)
                {
                    SetCustomFollowCameraArgs(offset, fov);
                }
            }
            else
            {
                SetCameraMode(CameraMode.Camera_None);
                SetCameraWithFocus(mDefaultFieldCameraPosition, mDefaultFieldCameraFocus, Config.defaultFov);
            }
        }
        else
        {
            SetCameraMode(CameraMode.Camera_None);
            SetCameraWithFocus(mDefaultFieldCameraPosition, mDefaultFieldCameraFocus, Config.defaultFov);
        }
        if (mCurrentField.Battle.DungeonType == DungeonType.Arena
            && ArHelper.Instance.EnableAr && ArHelper.Instance.IsSupport)
        {
            ArHelper.Instance.EnableArkit(mCurrentField.Battle);
        }
    }

    CameraConfig mConfig;

    // battle UI canvas camera, only in battle
    public static Camera CurrentFighterCamera
    {
        // Prefers the active full-screen skill effect's fighter camera, then the real camera if
        // active and enabled. Reading Instance here may create the rig.
        get
        {
            if (FullScreenSkillEffect.ActiveInstance != null && FullScreenSkillEffect.ActiveInstance.ActiveFighterCamera != null)
            {
                return FullScreenSkillEffect.ActiveInstance.ActiveFighterCamera;
            }
            if (Instance != null && Instance.realCamera != null && Instance.realCamera.isActiveAndEnabled)
            {
                return Instance.realCamera;
            }
            return null;
        }
    }
}
