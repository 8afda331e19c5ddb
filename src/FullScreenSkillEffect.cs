/*
 * Plays a named full-screen skill effect on a fighter for a fixed time and undoes its side effects
 * afterwards. Play places the effect, may hide the avatar or undo its mirroring, and disables the
 * battle camera. Update counts time and picks the effect camera that renders the Fighter layer.
 * OnDisable restores everything, guarded by isPlaying. The static ActiveInstance points to the
 * component that started playing most recently.
 */
using UnityEngine;

public class FullScreenSkillEffect : MonoBehaviour
{
    /// <summary>
    /// Set by Play and cleared in OnDisable only when it still points to this component.
    /// </summary>
    private static FullScreenSkillEffect mActiveInstance;

    private float time = 0;
    private float playTime = 0;
    private GameObject go;
    private bool restoreAvatarMirror = false;
    private bool isPlaying = false;

    private FighterGoCtrl mFighterGoCtrl;
    /// <summary>
    /// A value of -1 means the fighter's layer was not changed and must not be restored.
    /// </summary>
    private int avatarLayerBackup = -1;

    private Camera mCurrentFighterCamera;
    /// <summary>
    /// Once set, later Play calls on this component skip the background scaling.
    /// </summary>
    private bool mHaveScaleBeijing;
    /// <summary>
    /// Set when playTime reaches time. The next Update acts on it by disabling the component.
    /// </summary>
    private bool mEnd;
    public static FullScreenSkillEffect ActiveInstance
    {
        get
        {
            return mActiveInstance;
        }
    }
    public Camera ActiveFighterCamera
    {
        get
        {
            return mCurrentFighterCamera;
        }
    }
    public void Play(string name, float time, bool follow, bool hideSelf, bool mirrorCamera)
    {
        // Ends an earlier playback that is still active so OnDisable restores its state first.
        if (isPlaying)
            enabled = false;

        go = BattlePrecacheManager.Instance.GetMonsterPrefabGo(name);
        // Disabling here runs OnDisable, but isPlaying is already false by this point.
        if (go == null)
        {
            enabled = false;
            return;
        }

        mFighterGoCtrl = gameObject.GetComponent<FighterGoCtrl>();
        // Returns early with isPlaying still false, so nothing set up below needs restoring.
        if (mFighterGoCtrl == null)
            return;

        this.time = time;
        // The mirror resolution follows the graphic level: 0 gives 1024, 1 gives 1280, and any
        // other level gives 1920.
        PocHelper.SetObjectCameraMirror(go.transform, mirrorCamera, GameSettings.Instance.GraphicLevel == 0 ? 1024 : (GameSettings.Instance.GraphicLevel == 1 ? 1280 : 1920));
        // Following parents the effect to this fighter. Otherwise the effect only copies the
        // fighter's world pose once.
        if ( follow )
        {
            go.transform.SetParent(transform);
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;
        }
        else
        {
            go.transform.position = transform.position;
            go.transform.eulerAngles = transform.eulerAngles;
        }
        AutoScaleBeijing(go);
        avatarLayerBackup = -1;

        ////将自己的显示使用hideSelf替换
        restoreAvatarMirror = false;
        Transform avatar = transform.Find("avatar");
        if (avatar != null)
        {
            if (hideSelf)
            {
                // Stores the layer so OnDisable can put the fighter back on it after the "Disable"
                // layer hides it.
                avatarLayerBackup = mFighterGoCtrl.Fighter.Layer;
                mFighterGoCtrl.Fighter.LayerName = "Disable";
            }

            // A negative x scale means the avatar is mirrored. It is flipped to positive and
            // flagged so OnDisable can mirror it again.
            if (avatar.localScale.x < 0f)
            {
                avatar.localScale = avatar.localScale.SetX(-avatar.localScale.x);
                restoreAvatarMirror = true;
            }

            SkinnedMeshRenderer renderer = avatar.GetComponent<SkinnedMeshRenderer>();
            if (renderer != null)
            {
                // Widens the bounds to 100 by 200 by 100 around (0, 1, 0), so bounds-based culling
                // keeps the avatar drawn. OnDisable sets them back to 1 by 2 by 1.
                renderer.localBounds = new Bounds(new Vector3(0, 1f, 0), new Vector3(100, 200, 100));
            }
        }

        BattleSystemNew.Instance.DisableBattleCamera(true);

        BattleCamera.CurrentEffectLayerName = "Fighter";

        EffectManager.Instance.OnFullScreenEffectStart();

        go.SetActive(true);
        playTime = 0;
        // isPlaying is set only after all setup, so OnDisable restores state only for a playback
        // that fully started.
        isPlaying = true;
        enabled = true;
        mActiveInstance = this;
        mCurrentFighterCamera = GetActiveFighterCamera();
        mEnd = false;
    }

    /// <summary>
    /// Stretches the x scale of the child "beijing" by 1.5 under each camera named
    /// "Camera_beijing". Example: an x scale of 2 becomes 3.
    /// </summary>
    private void AutoScaleBeijing(GameObject go)
    {
        if (go == null || mHaveScaleBeijing)
            return;
        Camera[] cameras = go.GetComponentsInChildren<Camera>();
        foreach (var cam in cameras)
        {
            if (cam.name == "Camera_beijing")
            {
                Transform beijing = cam.transform.Find("beijing");
                if (beijing != null)
                {
                    beijing.localScale = beijing.localScale.SetX(beijing.localScale.x * 1.5f);
                }
            }
        }
        mHaveScaleBeijing = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (mEnd)
        {
            enabled = false;
            return;
        }
        // The effect can switch which camera is live, so the cached camera is picked again
        // whenever it is gone, disabled or inactive.
        if ( mCurrentFighterCamera == null ||
            !mCurrentFighterCamera.enabled || 
            !mCurrentFighterCamera.gameObject.activeInHierarchy)
        {
            mCurrentFighterCamera = GetActiveFighterCamera();
        }
        playTime += Time.deltaTime;
        // Example: with time 1.5 and frames of 0.5 s, the third Update reaches 1.5 and sets mEnd,
        // and the fourth Update disables the component.
        mEnd = mEnd || playTime >= time;
    }

    private void OnDisable()
    {
        if (isPlaying)
        {
            if (go != null)
            {
                // Unparented before deactivation so the effect no longer follows the fighter.
                go.transform.SetParent(null);
                go.SetActive(false);
            }
            Transform avatar = transform.Find("avatar");
            if (avatar != null)
            {
                if (avatarLayerBackup >= 0 && mFighterGoCtrl != null)
                {
                    mFighterGoCtrl.Fighter.Layer = avatarLayerBackup;
                }

                if (restoreAvatarMirror)
                {
                    // Flips only when the scale is positive, so the avatar cannot be mirrored
                    // twice.
                    if (avatar.transform.localScale.x > 0.0f)
                        avatar.transform.localScale = avatar.transform.localScale.SetX(-avatar.transform.localScale.x);
                }

                SkinnedMeshRenderer renderer = avatar.GetComponent<SkinnedMeshRenderer>();
                if (renderer != null)
                {
                    renderer.localBounds = new Bounds(new Vector3(0, 1f, 0), new Vector3(1f, 2, 1f));
                }
            }

            if (BattleSystemNew.Instance != null && BattleSystemNew.Instance.Battle != null)
            {
                BattleSystemNew.Instance.EnableBattleCamera();
                // Puts the effect layer back to "BattleShow" when the battle renders to a texture,
                // and to "FX" otherwise.
                BattleCamera.CurrentEffectLayerName = BattleSystemNew.Instance.Battle.IsShowToRenderTexture ? "BattleShow" : "FX";
            }

            isPlaying = false;
            mEnd = false;
            EffectManager.Instance.OnFullScreenEffectEnd();
        }

        if (mActiveInstance == this)
        {
            mActiveInstance = null;
        }
    }

    private Camera GetActiveFighterCamera()
    {
        if (go == null)
            return null;
        foreach (Camera cam in go.GetComponentsInChildren<Camera>())
        {
            // Returns the first active camera whose culling mask includes the Fighter layer, or
            // null when none matches.
            if (cam.gameObject.activeInHierarchy && (cam.cullingMask & LayerMask.GetMask("Fighter")) != 0)
            {
                return cam;
            }
        }
        return null;
    }
}
