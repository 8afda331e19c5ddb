/*
 * Drives one player avatar along Bezier paths picked from PathUtils path managers; the local
 * player's avatar and other players' avatars each follow their own per-frame state machine through
 * NONE, HAVEPATH, MOVING and END. Start does all setup, including the pooled name tag, renderer
 * lists and the three mine points, and places the avatar at the matching manager's born point. The
 * local avatar picks a new path whenever currentScreen changes, and idles or plays Victory between
 * moves. Other avatars loop: walk one path with an optional short pause, fade to transparent, stay
 * hidden for a random wait, fade back and walk again. Progress along a path is a 0..1 percentage
 * advanced by frame time and remapped per curve segment before a position is sampled.
 */
using UnityEngine;
using System;
using UnityEngine.UI;


public class Patrol : MonoBehaviour
{
    /// <summary>
    /// Per-path lifecycle shared by both update methods: NONE picks a path, HAVEPATH starts it,
    /// MOVING advances it, and END waits or resets.
    /// </summary>
    private enum PatrolPathState
    {
        NONE,
        HAVEPATH,
        MOVING,
        END
    }

    public string str_RoleName = "";
    public bool isMine = false;
    [HideInInspector]
    public bool ShowName = true;
    
    private Animator anim;

    /// <summary>
    /// True until an other-player avatar finishes its first path; while set, UpdateOtherPath skips
    /// the fade-out and never picks a reversed path.
    /// </summary>
    private bool b_first = true;
    /// <summary>
    /// Set while an other-player avatar is fading out or hidden; UpdateOtherPath returns at once
    /// until UpdateFadeout clears it.
    /// </summary>
    private bool b_inRoom;

    /// <summary>
    /// Set after a fade-in and cleared when a path ends; once the first path is done, a cleared
    /// flag is what starts the next fade-out.
    /// </summary>
    private bool b_isFadeIn;

    /// <summary>
    /// Renderers that fades and visibility act on; with combined meshes enabled only the root's own
    /// ones are taken, otherwise all those in children.
    /// </summary>
    private SkinnedMeshRenderer[] avatarSMR;
    private MeshRenderer[] avatarMR;
    private Transform mainCamera;

    private Transform leftArm;
    private Transform rightArm;
    private bool isWait = false;

    private GameObject cameraGo;
    private CombineSkinnedMeshes mCSM;
    private LookForCamera lookCam;
    /// <summary>
    /// Shader saved by Fadeout and restored by FadeIn.
    /// </summary>
    private Shader curShader;
    /// <summary>
    /// Mirrors the last SetVisibleState call, so SetOtherPosAndROT re-enables renderers only when
    /// they are hidden.
    /// </summary>
    private bool bSMRVis;
    /// <summary>
    /// Accumulates frame time in the local avatar's END state; the Victory alternation starts only
    /// once it passes 5 seconds.
    /// </summary>
    private float deltime;

    //path
    [NoToLua]
    public Vector3[] minePoints = new Vector3[3];
    /// <summary>
    /// Animator state snapshot taken in Start; the IsName checks made before replaying Run or Idle
    /// read this value.
    /// </summary>
    private AnimatorStateInfo stateinfo;
    private GameObject MyNameGo;
    private bool mPathDirty;
    private int mCurrentScreen;
    /// <summary>
    /// -1 means no path has been chosen yet, so the first local path starts from the current
    /// position rather than from a mine point.
    /// </summary>
    private int previousScreen = -1;
    private const int myPoints = 3;

    private PathBezier mBezierPath;
    /// <summary>
    /// Raw progress along mBezierPath in 0..1; it runs from 1 down to 0 when mReverse is set.
    /// </summary>
    private float mPercentage;
    private bool mReverse;

    public long playerId;
    private PatrolPathState mPatrolPathState;

    /// <summary>
    /// Only the setter's change check marks the path dirty.
    /// </summary>
    public int currentScreen
    {
        get
        {
            return mCurrentScreen;
        }
        set
        {
            if (mCurrentScreen != value)
            {
                mCurrentScreen = value;
                mPathDirty = true;
            }
        }
    }


    /// <summary>
    /// Setup only runs when "CameraContainer/Camera" exists. Without it anim stays null, and
    /// both path updates return at once.
    /// </summary>
    void Start()
    {
        mCSM = GetComponent<CombineSkinnedMeshes>();
        cameraGo = GameObject.Find("CameraContainer/Camera");
        if (cameraGo != null)
        {
            mainCamera = cameraGo.transform;
            // The name tag comes from a shared pool and goes back to it in OnDestroy.
            MyNameGo = UIGameObjectPool.FetchPlayerName();
            MyNameGo.transform.SetParent(transform);
            MyNameGo.transform.position = Vector3.zero;
            lookCam = MyNameGo.GetComponentInChildren<LookForCamera>();
            if (lookCam != null)
            {
                lookCam.ResetCam(cameraGo);
                lookCam.SetRoleName(str_RoleName);
            }
            MyNameGo.SetActive(ShowName);

            leftArm = transform.Find("Bip001 Prop1");
            rightArm = transform.Find("Bip001 Prop2");
           
            foreach (Transform t in gameObject.GetComponentsInChildren<Transform>())
            {
                // Every transform in the hierarchy, the root included, is moved to layer 8.
                t.gameObject.layer = 8;
            }

            if (mCSM != null && mCSM.EnableCombined)
            {
                avatarSMR = transform.GetComponents<SkinnedMeshRenderer>();
            }
            else
            {
                avatarSMR = transform.GetComponentsInChildren<SkinnedMeshRenderer>();
            }

            avatarMR = transform.GetComponentsInChildren<MeshRenderer>();
            anim = transform.GetComponent<Animator>();

            // Only the local player's avatar follows name changes; OnDestroy removes this listener
            // under the same ID check.
            if (GameMgr.Instance.LocalPlayerInfo.ID == playerId)
            {
                isMine = true;
                EventMgr.Instance.AddEventListener((int)CoreEvent.GameEvent.PlayerNameChg, OnNameChange);
            }

            // The scene points point_0 to point_2 must exist; the local path code indexes this
            // array by screen number, so screen values must stay within 0..2.
            for (int i = 0; i < myPoints; i++)
                minePoints[i] = GameObject.Find("terrain/MinePoint/point_" + i.ToString()).transform.position;

            anim.Play("Run");
            stateinfo = anim.GetCurrentAnimatorStateInfo(0);

            if (!isMine)
            {
                // Other avatars start hidden with the name tag off; SetOtherPosAndROT turns both
                // back on once they begin moving.
                transform.position = PathUtils.s_OtherPathMgr.born;
                if (lookCam != null)
                {
                    lookCam.gameObject.SetActive(false);
                }
                SetVisibleState(false);
            }
            else
            {
                transform.position = PathUtils.s_MinePathMgr.born;
            }
        }
    }

    /// <summary>
    /// Shows or hides the skinned meshes and the two prop bones, and records the result in bSMRVis;
    /// the mesh renderers in avatarMR are not touched.
    /// </summary>
    private void SetVisibleState(bool bVis)
    {
        for (int i = 0; i < avatarSMR.Length; i++)
        {
            SkinnedMeshRenderer smr = avatarSMR[i];
            smr.enabled = bVis;
        }
        bSMRVis = bVis;

        if (leftArm != null)
        {
            leftArm.gameObject.SetActive(bVis);
        }
        if (rightArm != null)
        {
            rightArm.gameObject.SetActive(bVis);
        }
    }

    void OnNameChange(CoreEvent evt)
    {
        if (lookCam != null)
        {
            // The nickname is read from the local player info, not from the event.
            lookCam.SetRoleName(GameMgr.Instance.LocalPlayerInfo.NickName);
        }
    }

    void OnDestroy()
    {
        avatarSMR = null;
        avatarMR = null;
        anim = null;
        UIGameObjectPool.GarbagePlayerName(MyNameGo);

        // The null checks keep this from throwing when GameMgr or its player info is absent at
        // teardown.
        if (GameMgr.Instance != null && GameMgr.Instance.LocalPlayerInfo != null && GameMgr.Instance.LocalPlayerInfo.ID == playerId)
        {
            EventMgr.Instance.RemoveEventListener((int)CoreEvent.GameEvent.PlayerNameChg, OnNameChange);
        }
    }

    void OnEnable()
    {
        // anim is set only by Start, so on the first enable, which comes before Start, this does
        // nothing; later re-enables restart Run.
        if (anim != null)
        {
            anim.Play("Run");
        }
    }

    void Update()
    {
        // The local avatar never fades; other avatars run the fade timer before their path step,
        // so a fade-in finished this frame is seen by the same frame's path update.
        if (isMine)
        {
            UpdateSelfPath();
        }
        else
        {
            UpdateFadeout();
            UpdateOtherPath();
        }
    }

    //Fade  ----------------------------------------------------------
    private void UpdateFadeout()
    {
        // Two phases: while bFadeOut is set, each renderer's colour blends toward toClr over
        // fFadeDuration seconds; after that, once bNeedFadeIn is set, the avatar waits
        // fWaitFadeinInternal seconds before fading back in.
        if (bFadeOut)
        {
            float bt = Time.time - fBeginFadeoutTime;

            // When the fade ends the avatar is hidden and a whole-second wait from 5 to 19 is
            // drawn, since Random.Range with ints excludes its upper bound.
            if (bt >= fFadeDuration)
            {
                bFadeOut = false;
                fEndFadeoutTime = Time.time;

                SetVisibleState(false);

                fWaitFadeinInternal = UnityEngine.Random.Range(5 ,20);
                bNeedFadeIn = true;
            }
            else
            {
                for (int i = 0; i < avatarSMR.Length; i++)
                {
                    SkinnedMeshRenderer smr = avatarSMR[i];
                    // Example: 0.25 s into a 1 s fade, the colour is a quarter of the way from the
                    // saved colour to transparent black.
                    SetMaterialColor(smr.material, "_Color", fadeFromClr, toClr, bt, fFadeDuration);
                }
            }
        }
        else
        {
            if (bNeedFadeIn)
            {
                if (Time.time - fEndFadeoutTime > fWaitFadeinInternal)
                {
                    // Clearing b_inRoom and setting b_isFadeIn lets UpdateOtherPath pick a new
                    // path on its next call instead of fading out again.
                    b_inRoom = false;
                    FadeIn();
                    b_isFadeIn = true;
                    bNeedFadeIn = false;
                }
            }
        }
    }

    private void FadeIn()
    {
        // Restores the saved shader and start colour and fades the name in, but leaves the meshes
        // hidden; SetOtherPosAndROT shows them once the next path starts moving.
        if (avatarSMR == null)
            return;
        for (int i = 0; i < avatarSMR.Length; i++)
        {
            SkinnedMeshRenderer smr = avatarSMR[i];
            smr.material.shader = curShader;
            smr.material.SetFloat("_BeDead", 0f);
            smr.material.SetColor("_Color", fadeFromClr);
        }

        if (lookCam != null)
        {
            lookCam.FadeName(true);
        }
        SetVisibleState(false);
    }

    private void Fadeout()
    {
        if (avatarSMR == null)
            return;
        for (int i = 0; i < avatarSMR.Length; i++)
        {
            SkinnedMeshRenderer smr = avatarSMR[i];

            // curShader and fadeFromClr are single fields, so after the loop they hold the last
            // renderer's values, and FadeIn applies those to every renderer.
            curShader = smr.material.shader;
            // The shader is swapped and _BeDead set to 1 for the fade; FadeIn sets _BeDead back to
            // 0.
            smr.material.shader = Common.shaderDoubleRimRedEx;
            smr.material.SetFloat("_BeDead", 1f);

            fadeFromClr = smr.material.GetColor("_Color");
            toClr = new Color(0f, 0f, 0f, 0f);
            SetMaterialColor(smr.material, "_Color", fadeFromClr, toClr, 0f, fFadeDuration);
            
        }

        if (lookCam != null)
        {
            lookCam.FadeName(false);
        }

        bFadeOut = true;
        // UpdateFadeout measures elapsed fade time from this timestamp.
        fBeginFadeoutTime = Time.time;
    }

    private void SetMaterialColor(Material material, string argName, Color from, Color to, float changeTime, float duration)
    {
        // Color.Lerp clamps the fraction to 0..1, so a changeTime past duration still gives the
        // target colour.
        Color clr = Color.Lerp(from, to, changeTime / duration);
        material.SetColor(argName, clr);
    }

    //-------------------Quick Fadein & Fadeout ------------------
    private bool bFadeOut = false;
    private bool bNeedFadeIn = false;
    private float fBeginFadeoutTime;
    private float fEndFadeoutTime;
    private float fFadeDuration = 1f;
    /// <summary>
    /// Overwritten with a random wait each time a fade-out ends; 5 holds only until the first one.
    /// </summary>
    private float fWaitFadeinInternal = 5f;

    private Color fadeFromClr = Color.white;
    private Color toClr = Color.white;
    
    private void UpdateSelfPath()
    {
        // anim is null when Start found no camera, so the local avatar then stays still.
        if (anim == null) return;

        // With no local paths loaded the avatar idles and the state machine does not advance.
        if (PathUtils.s_MinePathMgr == null || PathUtils.s_MinePathMgr.PathNum == 0)
        {
            anim.Play("Idle");
            return;
        }

        if (mPatrolPathState == PatrolPathState.NONE)
        {
            // The first path has no previous screen, so it is chosen from the current position;
            // later paths run between the mine points of the previous and the current screen.
            if (previousScreen == -1)
            {
                mBezierPath = PathUtils.s_MinePathMgr.RandPath(transform.position, out mReverse);
            }
            else
            {
                mBezierPath = PathUtils.s_MinePathMgr.RandPath(minePoints[previousScreen], minePoints[mCurrentScreen], out mReverse);
            }

            if (mBezierPath != null)
            {
                mBezierPath.SpeedFactor = 10f;
                // A reversed path is walked from its end, so progress starts at 1 and counts down
                // to 0.
                mPercentage = mReverse ? 1 : 0;
                mPatrolPathState = PatrolPathState.HAVEPATH;
            }
            else
            {
                // With no path found the machine goes straight to END and waits there until
                // currentScreen changes again.
                mPatrolPathState = PatrolPathState.END;
            }

            // END compares against this recorded screen to detect a later screen change.
            previousScreen = mCurrentScreen;
        }
        else if (mPatrolPathState == PatrolPathState.HAVEPATH)
        {
            // The first movement step runs in the same frame as the switch to Run.
            anim.Play("Run");
            mPatrolPathState = PatrolPathState.MOVING;

            SetSelfPosAndROT();
        }
        else if (mPatrolPathState == PatrolPathState.MOVING)
        {   
            if (mPathDirty)
            {
                mPathDirty = false;
            }

            if (!stateinfo.IsName("Run"))
            {
                anim.Play("Run");
            }

            // 判断是否到达终点
            if (mReverse)
            {
                if (mPercentage <= 0f)
                {
                    mPatrolPathState = PatrolPathState.END;
                    return;
                }
            }
            else
            {
                if (mPercentage >= 1f)
                {
                    mPatrolPathState = PatrolPathState.END;
                    return;
                }
            }

            SetSelfPosAndROT();
        }
        else if (mPatrolPathState == PatrolPathState.END)
        {
            // A new screen sends the machine back to NONE, so a path toward that screen's mine
            // point is picked on the next frame.
            if (previousScreen != mCurrentScreen)
            {   
                mPatrolPathState = PatrolPathState.NONE;
            }
            else
            {
                deltime += Time.deltaTime;

                // After 5 seconds in END, Victory and Idle alternate: Victory starts once more
                // than 4 seconds have passed since the last switch, and Idle returns 2 seconds
                // after Victory began. Example: Idle at t=10, Victory just after t=14, Idle again
                // 2 seconds later.
                if (deltime > 5f)
                {
                    if (!playVictory)
                    {
                        if (Time.time - fSwitchAnimTime > 4f)
                        {
                            fSwitchAnimTime = Time.time;
                            anim.CrossFade("Victory", 0.5f);
                            playVictory = true;
                        }
                    }
                    else
                    {
                        if (Time.time - fSwitchAnimTime >= 2f)
                        {
                            fSwitchAnimTime = Time.time;
                            anim.CrossFade("Idle", 0.1f);
                            playVictory = false;
                        }
                    }
                }
                else    //待机
                {
                    anim.Play("Idle");
                }

                // 可以调整朝向
                if (mainCamera != null && mCurrentScreen < 2)
                {
                    Vector3 dir = mainCamera.position - transform.position;
                    dir.y = 0f;
                    transform.LookAt(transform.position + dir);
                }
            }
        }
    }

    private float fSwitchAnimTime;
    private bool playVictory;
    /// <summary>
    /// Whole percentage, 30 to 69, of remapped progress at which an other-player avatar pauses.
    /// </summary>
    private int fPauseNodePer;
    private float fBeginPauseTime;
    /// <summary>
    /// While set, SetOtherPosAndROT freezes progress and only checks whether 2 seconds have passed.
    /// </summary>
    private bool bPause;
    /// <summary>
    /// Starts at 0 and is set to 2 when a pause ends; nothing in this class lowers it again, so the
    /// pause check passes only until the first pause ends.
    /// </summary>
    private float passPassedTime;

    private void UpdateOtherPath()
    {
        if (anim == null) return;

        if (PathUtils.s_OtherPathMgr == null || PathUtils.s_OtherPathMgr.PathNum == 0)
        {
            return;
        }

        
        // Nothing moves while the avatar is fading out or waiting hidden; UpdateFadeout ends that
        // phase.
        if (b_inRoom)
            return;

        // Once the first path is done, a finished path leaves b_isFadeIn cleared, so this call
        // starts a fade-out instead of picking a path.
        if (!b_isFadeIn && !b_first)
        {
            anim.Play("Idle");
            b_inRoom = true;
            Fadeout();
            return;
        }

        // A new path is picked only when PathUtils.CanRandomPath allows it; otherwise the avatar
        // stays in NONE and retries on the next frame.
        if ((mPatrolPathState == PatrolPathState.NONE) && PathUtils.CanRandomPath())
        {
            if (!stateinfo.IsName("Idle"))
            {
                anim.Play("Idle");
                
            }
            mBezierPath = PathUtils.s_OtherPathMgr.RandPath();
            if (mBezierPath != null)
            {
                int rate = UnityEngine.Random.Range(0, 2);      // 有1/2概率单行
                // The first path is never reversed, whatever the draw gives.
                mReverse = (rate > 0) && !b_first;
                mBezierPath.SpeedFactor = 4f;
                mPercentage = mReverse ? 1 : 0;
                Vector3 nextPos = mBezierPath.GetPathPosition(mPercentage);
                // 随机选择停顿点 
                mPatrolPathState = PatrolPathState.HAVEPATH;

                // Random.Range with ints gives 30 to 69, which is later compared against whole
                // percentages of progress.
                fPauseNodePer = UnityEngine.Random.Range(30, 70);
            }
            else
            {
                mPatrolPathState = PatrolPathState.END;
            }
        }
        else if (mPatrolPathState == PatrolPathState.HAVEPATH)
        {
            // A paused avatar keeps Idle instead of being forced back to Run.
            if (!stateinfo.IsName("Run") && !bPause)
            {
                anim.Play("Run");
            }
            mPatrolPathState = PatrolPathState.MOVING;

            SetOtherPosAndROT();
        }
        else if (mPatrolPathState == PatrolPathState.MOVING)
        {
            if (!stateinfo.IsName("Run") && !bPause)
            {
                anim.Play("Run");
            }


            if (mReverse)
            {
                if (mPercentage <= 0f)
                {
                    mPatrolPathState = PatrolPathState.END;
                    return;
                }
            }
            else
            {
                if (mPercentage >= 1f)
                {
                    mPatrolPathState = PatrolPathState.END;
                    return;
                }
            }

            SetOtherPosAndROT();
        }
        else if (mPatrolPathState == PatrolPathState.END)
        {
            // Resetting to NONE with b_isFadeIn cleared makes the next call fade the avatar out.
            if (!stateinfo.IsName("Idle"))
                anim.Play("Idle");
            b_first = false;
            b_isFadeIn = false;
            mPatrolPathState = PatrolPathState.NONE;
            mBezierPath = null;
        }
    }

    private void SetSelfPosAndROT()
    {
        // Progress advances by frame time over PathTime, so a path with a PathTime of 8 takes
        // about 8 seconds; at 60 fps each frame adds about 0.0021.
        if (mReverse)
            mPercentage -= (Time.deltaTime) * (1f / mBezierPath.PathTime);
        else
            mPercentage += (Time.deltaTime) * (1f / mBezierPath.PathTime);
            // Only the increment belongs to the else; the clamp and the remap run in both
            // directions, and the clamp is what lets MOVING's exact 0 or 1 end checks trigger.
            mPercentage = Mathf.Clamp01(mPercentage);
            float dTime = RecalculatePercentage(mPercentage);

        // The direction is taken before the move, from the old position to the new one, and is
        // flattened so the avatar only turns about the vertical axis.
        Vector3 checkDir = mBezierPath.GetPathPosition(dTime) - transform.position;
        Vector3 currentPos = mBezierPath.GetPathPosition(dTime);
        transform.position = currentPos;

        if (checkDir != Vector3.zero)
        {
            checkDir.y = 0f;
            // A Slerp by 15 times frame time turns the avatar gradually rather than snapping it.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(checkDir), Time.deltaTime * 15);
        }
    }

    private void SetOtherPosAndROT()
    {
        // The first moving step after a hidden phase turns the name tag and the meshes back on.
        if(lookCam != null && !lookCam.gameObject.activeSelf)
        {
            lookCam.gameObject.SetActive(true);
            lookCam.FadeName(true);
        }

        if (!bSMRVis)
            SetVisibleState(true);

        // dTime stays 0 while paused; it is used only inside the moving branch.
        float dTime = 0;
        if (!bPause)
        {
            if (mReverse)
                mPercentage -= (Time.deltaTime) * (1f / mBezierPath.PathTime);
            else
                mPercentage += (Time.deltaTime) * (1f / mBezierPath.PathTime);
                mPercentage = Mathf.Clamp01(mPercentage);
                dTime = RecalculatePercentage(mPercentage);

            Vector3 checkDir = mBezierPath.GetPathPosition(dTime) - transform.position;
            Vector3 currentPos = mBezierPath.GetPathPosition(dTime);
            transform.position = currentPos;

            if (checkDir != Vector3.zero)
            {
                checkDir.y = 0f;
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(checkDir), Time.deltaTime * 15);
            }

            // Pausing needs an exact match of the whole percentage, so a frame step that skips
            // that value misses the pause. Example: dTime 0.456 gives 45, which pauses when
            // fPauseNodePer is 45.
            int currPer = (int)(dTime * 100);
            if (fPauseNodePer == currPer)
            {
                if (passPassedTime < 0.1f)
                {
                    fBeginPauseTime = Time.time;
                    bPause = true;
                    anim.Play("Idle");
                }
            }
        }
        else
        {
            // After 2 seconds the pause ends, and UpdateOtherPath's MOVING check restores Run on
            // the next frame.
            if ((Time.time - fBeginPauseTime) >= 2f)
            {
                bPause = false;

                passPassedTime = 2f;
            }
        }
    }

    /// <summary>
    /// Remaps linear progress through each curve segment's own Curve, keeping the result inside
    /// that segment's share of the path.
    /// </summary>
    private float RecalculatePercentage(float percentage)
    {
        // A path with no control points is sampled with the raw percentage.
        if (mBezierPath.numberOfControlPoints == 0)
        {
            return percentage;
        }

        float normalisedTime = mBezierPath.GetNormalisedT(percentage);
        int numberOfCurves = mBezierPath.numberOfCurves;
        float percentPerCurve = 1.0f / (float)numberOfCurves;
        // Example with 4 curves and a normalised time of 0.6: each curve spans 0.25, the segment
        // index is 2 and the local time is (0.6 - 0.5) * 4 = 0.4; if that segment's Curve gives
        // 0.3, the result is 0.3 / 4 + 0.5 = 0.575.
        int currentNode = Mathf.FloorToInt(normalisedTime / percentPerCurve);
        float time = Mathf.Clamp01((normalisedTime - currentNode * percentPerCurve) * numberOfCurves);

        if (mBezierPath.controlPoints[currentNode].Curve != null)
        {
            return mBezierPath.controlPoints[currentNode].Curve.Evaluate(time) / (float)numberOfCurves + currentNode * percentPerCurve;
        }

        // A segment without a Curve falls back to the input percentage, not to the normalised
        // time.
        return percentage;
    }
}
