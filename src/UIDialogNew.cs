/*
 * Runs a dialog panel that plays a table of talk lines one at a time, each as a coroutine started
 * by a click, a timer or an auto-advance flag. For every line, DoTalk goes through a fixed order
 * of steps: it may clear roles, closes the old bubbles, places the speaking role, updates
 * backgrounds and side panels, slides the roles, runs the pre-talk effects, pops a bubble, reveals
 * the text and then runs the post-talk effects. talkingState is set when DoTalk starts a line and
 * cleared when it finishes or on Reset. While it is non-null, clicks only finish the typing and
 * auto-advance waits. Asset loads are queued one at a time through loadingAssetName and handed
 * back through loadedAsset, so each caller reads and nulls loadedAsset right after its load
 * coroutine returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIDialogNew : MonoBehaviour
{
    /// <summary>
    /// When true, a click after the dialog has run past its last line sets nextTalk back to 0, so
    /// the same dialog plays again from the start.
    /// </summary>
    public static bool test_mode = true;

    /// <summary>
    /// Holds the data for the one line now playing, built from one TalkData entry. It keeps the
    /// parsed extra options and the busy flags that the effect coroutines raise and lower.
    /// DoBeforeTalkEvent and DoPostTalkEvent poll those flags to know when to continue.
    /// </summary>
    private class TalkingStateData
    {
        public int talkingIdx = -1;
        public TalkData talkingData;
        /// <summary>
        /// Null when the line has no extraOption text; every option getter below then falls back to
        /// defaults.
        /// </summary>
        public JSONObject talkingOptions;

        public bool theaterMode;
        public bool storyMode;

        /// <summary>
        /// Set by DoInitRole and DoInitBubble; both stay null when the line has no role (roleid 0)
        /// or no bubble could be built, and the later steps check for that.
        /// </summary>
        public RectTransform talkingAsset;
        public RectTransform talkingBubble;
        /// <summary>
        /// Assigned in DoShowTalkContent; OnClick uses it to finish a running text reveal at once.
        /// </summary>
        public TextShowController textController = null;

        /// <summary>
        /// True only while DoShowTalkContent is revealing text; OnClick skips the typing only in
        /// that window.
        /// </summary>
        public bool isShowingTalkContent = false;
        public bool isShaking = false;
        public bool isMoving = false;
        public bool isScaling = false;
        public bool isBubbleShaking = false;
        public bool isLoadingEffect = false;

        public TalkingStateData(TalkData[] dialogData, int idx)
        {
            talkingIdx = idx;
            talkingData = dialogData[idx];
            talkingOptions = string.IsNullOrEmpty(talkingData.extraOption) ? null : new JSONObject(talkingData.extraOption);
            // The line is in theater mode only when the option "theater" is exactly 1; for example
            // {"theater":1} turns it on and {"theater":2} does not.
            theaterMode = talkingOptions != null && talkingOptions.HasField("theater") && talkingOptions["theater"].n == 1;
            // Story mode is narration: a line with no role (roleid 0) that still has text and is
            // not in theater mode. Its text goes to the story node instead of a bubble.
            storyMode = talkingData.roleid == 0 && !string.IsNullOrEmpty(talkingData.content) && !theaterMode;
        }
        
        public bool CheckOpt(string name)
        {
            // Treats an option as set only when its integer value is exactly 1; a missing key uses
            // TalkData's default for that name.
            return GetIntOpt(name) == 1;
        }

        public int GetIntOpt(string name)
        {
            // A missing key uses TalkData.DeaultOptValue; a present value is cast to int, so a
            // JSON value of 2.7 reads as 2.
            return talkingOptions == null || !talkingOptions.HasField(name) ? TalkData.DeaultOptValue(name) : (int)talkingOptions[name].n;
        }

        public string GetStrOpt(string name)
        {
            // A missing key reads as an empty string, which UpdateBackground takes to mean
            // "restore the saved background".
            return talkingOptions == null || !talkingOptions.HasField(name) ? string.Empty : talkingOptions[name].str;
        }

        public bool HasOpt(string name)
        {
            // Tests only whether the key is present, so "move_to":0 still starts a move, to x 0.
            return talkingOptions != null && talkingOptions.HasField(name);
        }
    }

    /// <summary>
    /// Supplies every timing, scale, layout position and bubble prefab name used below.
    /// </summary>
    public DialogConfig config;
    /// <summary>
    /// The lines of the current dialog, rebuilt by FetchDialogData. CheckRoleChanged compares each
    /// entry with the one before it in this array.
    /// </summary>
    public TalkData[] talkDatas;

    /// <summary>
    /// Starts at -1, so the first assignment of any other id fetches data.
    /// </summary>
    private int  dialogid = -1;
    /// <summary>
    /// Index of the next line to play; OnClick and Update post-increment it each time they call
    /// Play.
    /// </summary>
    private int  nextTalk;
    /// <summary>
    /// The visible state of a side panel. TranslateSide does nothing when a panel is already in the
    /// state it is asked to reach.
    /// </summary>
    private enum SideState
    {
        Hide,
        Talking,
        NoTalking
    }

    private SideState leftState	   = SideState.Hide;
    private SideState rightState   = SideState.Hide;
    private SideState centerState  = SideState.Hide;

    /// <summary>
    /// Role objects parented under each panel. Their order matters: a role that speaks is moved to
    /// the end, and TranslateTalkAssets gives the last entry the talking slot and scale.
    /// </summary>
    private List<RectTransform> leftAssets  = new List<RectTransform>();
    private List<RectTransform> rightAssets = new List<RectTransform>();
    private List<RectTransform> centerAssets = new List<RectTransform>();
    /// <summary>
    /// activeBubbles holds the bubbles of earlier lines that are still shown. closingBubbles holds
    /// bubbles that are shrinking, so that Play and ClearBubbles can destroy them if the shrink
    /// coroutine is stopped.
    /// </summary>
    private List<RectTransform> activeBubbles = new List<RectTransform>();
    private List<RectTransform> closingBubbles = new List<RectTransform>();

    private RectTransform leftSide;
    private RectTransform rightSide;
    private RectTransform centerSide;
    private RectTransform storyNode;
    /// <summary>
    /// A single shared name bar that DoInitRole parents onto the speaking role and RecycleNameBar
    /// moves back to the dialog root.
    /// </summary>
    private RectTransform nameBar;

    private Image bg;
    private Image leftBg;
    private Image rightBg;
    private Image centerBg;
    private Image storyBg;

    /// <summary>
    /// Sprites and alpha values captured in Start, restored when a line sets bg or side_bg to an
    /// empty string.
    /// </summary>
    private Sprite bgBackup;
    private Sprite leftBgBackup;
    private Sprite rightBgBackup;
    private Sprite centerBgBackup;
    private Sprite storyBgBackup;
    private float bgAlphaBackup;
    private float storyBgAlphaBackup;

    /// <summary>
    /// Countdown between lines; DoTalk resets it to config.autoNextTime when a line finishes, and
    /// Update decreases it only while no line is playing.
    /// </summary>
    private float autoNextTime = 0f;

    /// <summary>
    /// Non-empty while a load is in progress; LoadDialogAsset waits on it, so only one load runs at
    /// a time.
    /// </summary>
    private string loadingAssetName = string.Empty;
    /// <summary>
    /// Result of the last load. The caller must take it and set it back to null.
    /// </summary>
    private GameObject loadedAsset = null;

    private TalkingStateData talkingState = null;

    /// <summary>
    /// The mode of the previous line. None after Reset, so the first line always differs from it
    /// and clears the roles.
    /// </summary>
    private DialogMode lastMode = DialogMode.None;
    /// <summary>
    /// A request for Update to start the next line once no line is playing; set by PlayDialog, the
    /// auto_next option or the timer.
    /// </summary>
    private bool autoPlayNextOne = false;
    // Use this for initialization
    void Start ()
    {
        // Every click on the BtnNext child goes through OnClick.
        UIUtility.AddButtonListenerByPath(transform, "BtnNext", OnClick);

        // leftSide, rightSide and centerSide are used below without null checks, so those children
        // must exist; Story and NameBar are optional.
        leftSide = transform.Find("Left") as RectTransform;
        rightSide = transform.Find("Right") as RectTransform;
        centerSide = transform.Find("Center") as RectTransform;
        storyNode = transform.Find("Story") as RectTransform;
        nameBar = transform.Find("NameBar") as RectTransform;

        bg = UIUtility.GetComponentByPath<Image>(gameObject, "Background", false);
        leftBg = UIUtility.GetComponentByPath<Image>(gameObject, "Left/Background", false);
        rightBg = UIUtility.GetComponentByPath<Image>(gameObject, "Right/Background", false);
        centerBg = UIUtility.GetComponentByPath<Image>(gameObject, "Center/Background", false);
        storyBg = UIUtility.GetComponentByPath<Image>(gameObject, "Story/Background", false);

        // Saves the original sprite and alpha so that a line with an empty bg option can put them
        // back.
        if (bg != null && bg != null)
        {
            bgBackup = bg.sprite;
            bgAlphaBackup = bg.color.a;
        }
        if (leftBg != null)
        {
            leftBgBackup = leftBg.sprite;
        }
        if (rightBg != null)
        {
            rightBgBackup = rightBg.sprite;
        }
        if (centerBg != null)
        {
            centerBgBackup = centerBg.sprite;
        }
        if (storyBg != null)
        {
            storyBgBackup = storyBg.sprite;
            storyBgAlphaBackup = storyBg.color.a;
        }

        leftSide.gameObject.SetActive(false);
        rightSide.gameObject.SetActive(false);
        centerSide.gameObject.SetActive(false);
        // Moves the panels off-screen by their own width, the same spot TranslateSide uses for
        // Hide. A 400-wide left panel sits at x -400, and the right panel sits at +400.
        leftSide.anchoredPosition = leftSide.anchoredPosition.SetX(-leftSide.rect.width);
        rightSide.anchoredPosition = rightSide.anchoredPosition.SetX(rightSide.rect.width);

        if (storyNode != null)
        {
            storyNode.gameObject.SetActive(false);
        }
        if (nameBar != null)
        {
            nameBar.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // Runs only between lines: the flag is consumed and the next index is played on the first
        // frame after talkingState is cleared.
        if (autoPlayNextOne && talkingState == null)
        {
            autoPlayNextOne = false;
            Play(nextTalk++);
        }

        // With a positive config.autoNextTime, the countdown runs while no line is playing and
        // sets the auto-play flag once it goes below zero. Because autoNextTime starts at 0, this
        // also starts the first line within a frame on its own.
        if (config.autoNextTime > 0f)
        {
            if (talkingState == null)
            {
                autoNextTime -= Time.deltaTime;
                if (autoNextTime < 0f)
                {
                    autoPlayNextOne = true;
                }
            }   
        }
       
    }

    public bool IsEnd { get { return talkDatas == null || talkDatas.Length == 0 || nextTalk > talkDatas.Length; } }

    private void OnClick()
    {
        // While a line is playing, a click never advances. At most it finishes the text reveal,
        // and it does nothing when the text was filled without a TextShowController.
        if (talkingState != null)
        {
            if (talkingState.isShowingTalkContent)
            {
                if (talkingState.textController != null)
                {
                    talkingState.textController.ShowImmediately();
                    talkingState.isShowingTalkContent = false;
                }
            }
            
            return;
        }

        if(test_mode)
        {
            // For example, with 3 lines and nextTalk 4, the index wraps to 0 and this click plays
            // the first line again.
            if (talkDatas == null || nextTalk > talkDatas.Length)
            {
                nextTalk = 0; 
            }
        }

        Play(nextTalk++);
    }

    /// <summary>
    /// StopAllCoroutines cancels the previous line's DoTalk and every animation it started (shake,
    /// move, scale, side slides, bubble close). Any of those cut off mid-way stays at its partial
    /// position or scale, except closing bubbles, which are destroyed.
    /// </summary>
    private void Play(int idx)
    {
        StopAllCoroutines();
        DestroyClosingBubbles();
        StartCoroutine(DoTalk(idx));
    }

    /// <summary>
    /// Also called from ClearBubbles. Entries may already be destroyed objects, which compare equal
    /// to null in Unity, so they are skipped.
    /// </summary>
    private void DestroyClosingBubbles()
    {
        for (int i = 0; i < closingBubbles.Count; ++i)
        {
            if (closingBubbles[i] != null)
            {
                closingBubbles[i].gameObject.Destroy();
            }
        }
        closingBubbles.Clear();
    }

    private IEnumerator DoTalk(int idx)
    {
        // A missing table or an index at or past the end stops here before talkingState is
        // replaced.
        if (talkDatas == null)
        {
            yield break; 
        }
        if (talkDatas.Length <= idx)
        {
            yield break;
        }

        talkingState = new TalkingStateData(talkDatas, idx);

        // Theater wins over story, and story over normal, matching how TalkingStateData sets its
        // flags.
        DialogMode currentMode = talkingState.theaterMode ? DialogMode.Theater : (talkingState.storyMode ? DialogMode.Story : DialogMode.Normal);
        // Each mode parents roles under different panels, so a mode change, like an explicit
        // clear_roles option, destroys every role before the new line places its own.
        if (talkingState.CheckOpt("clear_roles") || currentMode != lastMode)
        {
            ClearAllRoles();
        }
        lastMode = currentMode;

        if (!talkingState.CheckOpt("keep_bubble"))
        {
            // Not awaited: old bubbles shrink at the same time as the role is loaded and placed.
            StartCoroutine(DoCloseActiveBubbles());
        }

        // DoInitRole must finish first, because DoUpdateRole, DoBeforeTalkEvent and DoInitBubble
        // all read the talkingAsset it sets.
        yield return StartCoroutine(DoInitRole());
        UpdateBackground();
        UpdateSide();
        yield return StartCoroutine(DoUpdateRole());

        yield return StartCoroutine(DoBeforeTalkEvent());

        yield return StartCoroutine(DoInitBubble());
        yield return StartCoroutine(DoShowTalkContent());

        yield return StartCoroutine(DoPostTalkEvent());

        // Clearing the state lets clicks advance again, and restarting the countdown begins the
        // auto-next timer.
        talkingState = null;
        autoNextTime = config.autoNextTime;
    }

    private void ClearAllRoles()
    {
        // The name bar may be parented under a role that is about to be destroyed; moving it back
        // first keeps it from being destroyed with that role.
        RecycleNameBar();

        for (int i = 0; i < leftAssets.Count; i++)
            leftAssets[i].gameObject.Destroy();
        for (int i = 0; i < rightAssets.Count; i++)
            rightAssets[i].gameObject.Destroy();
        for (int i = 0; i < centerAssets.Count; i++)
            centerAssets[i].gameObject.Destroy();

        leftAssets.Clear();
        rightAssets.Clear();
        centerAssets.Clear();
    }

    private void RecycleNameBar()
    {
        if (nameBar == null)
        {
            return; 
        }
        nameBar.SetParent(transform);
        nameBar.gameObject.SetActive(false);
    }

    private IEnumerator DoBeforeTalkEvent()
    {
        // Each effect starts as its own coroutine so they run together; the loop at the end waits
        // for all of them.
        if(talkingState.CheckOpt("shake"))
        {
            StartCoroutine(DoShake(talkingState.GetIntOpt("shake_value"), talkingState.GetIntOpt("shake_cycle"), talkingState.GetIntOpt("shake_count"), talkingState.CheckOpt("shake_decrease")));
        }
        if (talkingState.HasOpt("move_to"))
        {
            // move_to is a target anchored x; a move_speed of 0 or less makes DoMove use 300 units
            // per second.
            StartCoroutine(DoMove(talkingState.GetIntOpt("move_to"), talkingState.GetIntOpt("move_speed")));
        }
        if (talkingState.HasOpt("scale_to"))
        {
            // Scale options are integers scaled by 10000, so scale_to 12000 becomes 1.2 and
            // scale_speed 5000 becomes 0.5 per second.
            StartCoroutine(DoScale(talkingState.GetIntOpt("scale_to") * 0.0001f, talkingState.GetIntOpt("scale_speed") * 0.0001f));
        }
        if (talkingState.HasOpt("effect"))
        {
            StartCoroutine(DoPlayEffect(talkingState.GetStrOpt("effect")));
        }
        if (talkingState.HasOpt("music"))
        {
            MusicMgr.Instance.PlayBGMusic(talkingState.GetStrOpt("music"));
        }
        if(talkingState.HasOpt("sound"))
        {
            // A value of the form "a:b" is passed to PlaySound as two arguments, a and b; a value
            // without a colon is passed whole.
            string[] sounds = talkingState.GetStrOpt("sound").Split(':');
            if (sounds == null || sounds.Length <= 1)
            {
                MusicMgr.Instance.PlaySound(talkingState.GetStrOpt("sound"));
            }
            else
            {
                MusicMgr.Instance.PlaySound(sounds[0], sounds[1]);
            }
        }


        // Waits a frame at a time until every pre-talk effect that raised a flag has lowered it;
        // the bubble and text do not appear until then.
        while(talkingState != null && (talkingState.isShaking || talkingState.isMoving || talkingState.isScaling || talkingState.isLoadingEffect))
        {
            yield return 1;
        }
    }

    private IEnumerator DoPlayEffect(string effectName)
    {
        talkingState.isLoadingEffect = true;
        // Sets isLoadingEffect around the load, so the pre-talk wait also covers the effect
        // loading.
        yield return StartCoroutine(LoadDialogAsset(effectName, DialogAssetType.Effect));

        if (loadedAsset != null)
        {
            Transform effectTrans = loadedAsset.transform;
            // loadedAsset is taken and nulled at once, so the next load's result is not confused
            // with this one.
            loadedAsset = null;
            // The effect is placed at the dialog root's centre and is not added to any role list,
            // so ClearAllRoles does not remove it.
            effectTrans.SetParent(transform);
            effectTrans.localScale = Vector3.one;
            effectTrans.localPosition = Vector3.zero;
        }
        talkingState.isLoadingEffect = false;
    }

    /// <summary>
    /// Moves the role up and down along a sine curve. shake_cycle is in milliseconds: a cycle of
    /// 200 gives one 0.2 s period, and a value of 10 swings y by ±10 around its start.
    /// </summary>
    private IEnumerator DoShake(float shakeValue, int shakeCycle, int shakeCount, bool decreasing)
    {
        var asset = talkingState.talkingAsset;
        if (asset == null)
        {
            yield break; 
        }

        talkingState.isShaking = true;
        float initY = asset.anchoredPosition.y;
        float cycleTime = shakeCycle * 0.001f;
        for(int i = 0; i < shakeCount; ++i)
        {
            if (decreasing)
            {
                // The reduced value carries into the next loop, so the drops compound. With a
                // count of 3 and a value of 9, the swings are 9, then 9·2/3 = 6, then 6·1/3 = 2.
                shakeValue = shakeValue * (shakeCount - i) / shakeCount; 
            }
            for (float t = 0f; t < cycleTime; t += Time.deltaTime)
            {
                asset.anchoredPosition = asset.anchoredPosition.SetY(initY + Mathf.Sin(t / cycleTime * Mathf.PI * 2f) * shakeValue);
                yield return 1;
            }
        }
        // Puts y back exactly, since the last frame of the sine curve rarely lands on zero.
        asset.anchoredPosition = asset.anchoredPosition.SetY(initY);
        talkingState.isShaking = false;
    }

    private IEnumerator DoMove(float toX, float speed = 0f)
    {
        var asset = talkingState.talkingAsset;
        if(asset == null)
        {
            yield break; 
        }
        if(speed <= 0f)
        {
            speed = 300f;
        }
        talkingState.isMoving = true;
        // MoveTowards never overshoots, so the loop ends once PocHelper.FEqual reports x equal to
        // toX. At 300 units/s and 60 fps, each frame moves 5 units.
        while(!PocHelper.FEqual(asset.anchoredPosition.x, toX))
        {
            asset.anchoredPosition = asset.anchoredPosition.SetX(Mathf.MoveTowards(asset.anchoredPosition.x, toX, speed * Time.deltaTime));
            yield return 1;
        }
        talkingState.isMoving = false;
    }

    private IEnumerator DoScale(float toScale, float scaleSpeed = 0f)
    {
        var asset = talkingState.talkingAsset;
        if (asset == null)
        {
            yield break;
        }
        if (scaleSpeed <= 0f)
        {
            scaleSpeed = 3f; 
        }
        talkingState.isScaling = true;
        // A role on side 1 is mirrored with x scale -1. Only the y magnitude is animated, and the
        // sign is reapplied through scaleOne each frame.
        Vector3 scaleOne = (talkingState.talkingData.side == 0) ? Vector3.one : new Vector3(-1f, 1f, 1f);
        while (!PocHelper.FEqual(asset.localScale.y, toScale))
        {
            asset.localScale = scaleOne * Mathf.MoveTowards(asset.localScale.y, toScale, scaleSpeed * Time.deltaTime);
            yield return 1;
        }
        talkingState.isScaling = false;
    }

    /// <summary>
    /// Starts the bubble shake and the post sounds, waits for the shake, and then may request the
    /// next line. Update plays it once DoTalk has cleared talkingState.
    /// </summary>
    private IEnumerator DoPostTalkEvent()
    {
        if(talkingState.CheckOpt("bubble_shake"))
        {
            StartCoroutine(DoBubbleShake(talkingState.GetIntOpt("bubble_shake_value"), talkingState.GetIntOpt("bubble_shake_cycle"), talkingState.GetIntOpt("bubble_shake_count"), talkingState.CheckOpt("bubble_shake_decrease")));
        }
        if (talkingState.HasOpt("post_music"))
        {
            MusicMgr.Instance.PlayBGMusic(talkingState.GetStrOpt("post_music"));
        }
        if (talkingState.HasOpt("post_sound"))
        {
            MusicMgr.Instance.PlaySound(talkingState.GetStrOpt("post_sound"));
        }
        while(talkingState.isBubbleShaking)
        {
            yield return 1; 
        }

        if(talkingState.CheckOpt("auto_next"))
        {
            autoPlayNextOne = true;
        }
    }

    private IEnumerator DoBubbleShake(float shakeValue, int shakeCycle, int shakeCount, bool decreasing)
    {
        // talkingBubble is set only at the end of DoInitBubble, so a line without a bubble skips
        // the shake.
        var asset = talkingState.talkingBubble;
        if (asset == null)
        {
            yield break;
        }

        talkingState.isBubbleShaking = true;
        float initY = asset.anchoredPosition.y;
        float cycleTime = shakeCycle * 0.001f;
        for (int i = 0; i < shakeCount; ++i)
        {
            if (decreasing)
            {
                shakeValue = shakeValue * (shakeCount - i) / shakeCount;
            }
            for (float t = 0f; t < cycleTime; t += Time.deltaTime)
            {
                asset.anchoredPosition = asset.anchoredPosition.SetY(initY + Mathf.Sin(t / cycleTime * Mathf.PI * 2f) * shakeValue);
                yield return 1;
            }
        }
        asset.anchoredPosition = asset.anchoredPosition.SetY(initY);
        talkingState.isBubbleShaking = false;
    }

    private void UpdateSide()
    {
        // Story lines hide all three panels at once, with no slide, and record them as hidden.
        if (talkingState.storyMode)
        {
            if (storyNode != null)
            {
                storyNode.gameObject.SetActive(true);
            }
            if (leftSide != null)
            {
                leftSide.gameObject.SetActive(false);
            }
            if (rightSide != null)
            {
                rightSide.gameObject.SetActive(false);
            }
            if (centerSide != null)
            {
                centerSide.gameObject.SetActive(false);
            }
            leftState = SideState.Hide;
            rightState = SideState.Hide;
            centerState = SideState.Hide;
        }
        else
        {
            if (storyNode != null)
            {
                storyNode.gameObject.SetActive(false);
            }

            if (!talkingState.theaterMode)
            {
                // The speaker's panel slides to Talking; the other panel is moved to NoTalking
                // only if it is already visible, so a hidden panel stays hidden.
                if (talkingState.talkingData.side == 0)
                {
                    StartCoroutine(TranslateSide(0, SideState.Talking));
                    if (rightSide.gameObject.activeInHierarchy)
                    {
                        StartCoroutine(TranslateSide(1, SideState.NoTalking));
                    }
                }
                else
                {
                    StartCoroutine(TranslateSide(1, SideState.Talking));
                    if (leftSide.gameObject.activeInHierarchy)
                    {
                        StartCoroutine(TranslateSide(0, SideState.NoTalking));
                    }
                }
            }
            else
            {
                // Theater lines slide both side panels out, and the center panel is then shown or
                // hidden at once by the line below.
                if (rightSide.gameObject.activeInHierarchy)
                {
                    StartCoroutine(TranslateSide(1, SideState.Hide));
                }
                if (leftSide.gameObject.activeInHierarchy)
                {
                    StartCoroutine(TranslateSide(0, SideState.Hide));
                }
            }
            centerSide.gameObject.SetActive(talkingState.theaterMode);
        }
    }

    private IEnumerator DoUpdateRole()
    {
        // A line without a role has no asset, so nothing is recoloured or moved.
        if (talkingState.talkingAsset == null)
        {
            yield break;
        }

        UpdateRoleColor();
        
        if (!talkingState.theaterMode)
        {
            // Roles are moved only when the side or role differs from the previous row of
            // talkDatas, and always for row 0.
            if (CheckRoleChanged(talkingState.talkingIdx))
            {
                StartCoroutine(TranslateTalkAssets(leftAssets, 0, talkingState.talkingData.side == 0));
                StartCoroutine(TranslateTalkAssets(rightAssets, 1, talkingState.talkingData.side == 1));
                // Waits the configured time instead of waiting for the two slide coroutines; both
                // use the same RoleTranslateTime by default.
                yield return new WaitForSeconds(config.RoleTranslateTime);
            }
        }
        else if (talkingState.HasOpt("pos"))
        {
            // In theater mode, the pos option sets the role's x directly, with y set to 0 and no
            // animation.
            talkingState.talkingAsset.anchoredPosition = new Vector2(talkingState.GetIntOpt("pos"), 0f);
        }
        
    }

    /// <summary>
    /// Dims every role, then sets the speaker to white. The speaker is in one of the lists, so the
    /// white pass must come after the dimming.
    /// </summary>
    private void UpdateRoleColor()
    {
        for (int i = 0; i < leftAssets.Count; i++)
        {
            var imgs = leftAssets[i].GetComponentsInChildren<Image>();
            foreach (var img in imgs)
                img.color = config.RoleNoTalkingColor;
        }
        for (int i = 0; i < rightAssets.Count; i++)
        {
            var imgs = rightAssets[i].GetComponentsInChildren<Image>();
            foreach (var img in imgs)
                img.color = config.RoleNoTalkingColor;
        }
        for (int i = 0; i < centerAssets.Count; i++)
        {
            var imgs = centerAssets[i].GetComponentsInChildren<Image>();
            foreach (var img in imgs)
                img.color = config.RoleNoTalkingColor;
        }

        var talkingImgs = talkingState.talkingAsset.GetComponentsInChildren<Image>();
        foreach (var img in talkingImgs)
            img.color = Color.white;
    }

    private IEnumerator DoCloseActiveBubbles()
    {
        // The list is copied and cleared first, so a bubble added by the new line is not shrunk
        // along with the old ones.
        var bubbles = activeBubbles.ToArray();
        activeBubbles.Clear();
        closingBubbles.AddRange(bubbles);
        if (bubbles.Length > 0)
        {
            for(float t = 0f; t < config.BubbleCloseTime; t += Time.deltaTime)
            {
                for (int i = 0; i < bubbles.Length; ++i)
                {
                    // Scale drops in a straight line to zero: with a BubbleCloseTime of 0.2, t =
                    // 0.1 gives a scale of 0.5. If BubbleCloseTime is 0 or less, the loop is
                    // skipped and the bubbles are destroyed at once.
                    bubbles[i].localScale = (config.BubbleCloseTime - t) / config.BubbleCloseTime * Vector3.one;
                }
                yield return 1;
            }
            for (int i = 0; i < bubbles.Length; ++i)
            {
                bubbles[i].gameObject.Destroy();
                closingBubbles.Remove(bubbles[i]);
            }
        }
    }

    private IEnumerator CloseTalkBubble(RectTransform talkBubble)
    {
        if (talkBubble == null)
        {
            yield break; 
        }
        talkBubble.gameObject.SetActive(true);
        for (float t = 0f; t < 0.3f; t += Time.deltaTime)
        {
             talkBubble.localScale = (0.3f - t) / 0.3f * Vector3.one;
        }
        talkBubble.gameObject.SetActive(false);
    }

    private IEnumerator PopupTalkBubble(RectTransform talkBubble)
    {
        if(talkBubble == null)
        {
            yield break; 
        }
        talkBubble.gameObject.SetActive(true);
        for (float t = 0f; t < 0.3f; t += Time.deltaTime)
        {
            talkBubble.localScale = t / 0.3f * Vector3.one;
        }
    }

    private IEnumerator DoInitBubble()
    {
        // A bubble needs both a role to anchor to and some text; without either, talkingBubble
        // stays null.
        var asset = talkingState.talkingAsset;
        if (asset == null)
        {
            yield break;
        }

        if (string.IsNullOrEmpty(talkingState.talkingData.content))
        {
            yield break;
        }

        int expression = talkingState.talkingData.expression;
        if (talkingState.HasOpt("bubble_expression"))
        {
            // bubble_expression replaces the role's expression only when choosing the bubble
            // prefab.
            expression = talkingState.GetIntOpt("bubble_expression");
        }
        GameObject bubbleOrigin = GetTalkBubbleOrigin(talkingState.talkingData.side, expression);
        if (bubbleOrigin == null)
        {
            yield break;
        }
        GameObject bubbleGo = GameObject.Instantiate(bubbleOrigin.gameObject);
        // Parented beside the role so the copied anchors below match the role's own frame.
        bubbleGo.transform.SetParent(asset.parent);
        bubbleGo.transform.localScale = Vector3.one;
        var talkingBubble = bubbleGo.GetComponent<RectTransform>(true);

        if (talkingState.theaterMode)
        {
            // bubble_side chooses the pivot: 1 is bottom-right, 2 is bottom-centre and 3 is
            // bottom-left. Any other value keeps the prefab's pivot.
            int side = talkingState.GetIntOpt("bubble_side");
            if (side == 1)
            {
                talkingBubble.pivot = new Vector2(1f, 0f);
            }
            else if (side == 2)
            {
                talkingBubble.pivot = new Vector2(0.5f, 0f);
            }
            else if (side == 3)
            {
                talkingBubble.pivot = new Vector2(0f, 0f);
            }
        }
        else
        {
            // The left speaker's bubble pivots at bottom-left and grows to the right; the right
            // speaker's bubble grows to the left.
            if (talkingState.talkingData.side == 0)
            {
                talkingBubble.pivot = new Vector2(0f, 0f);
            }
            else
            {
                talkingBubble.pivot = new Vector2(1f, 0f);
            }
        }

        talkingBubble.anchorMin = asset.anchorMin;
        talkingBubble.anchorMax = asset.anchorMax;
        // x follows the role, and y comes from config, with a separate height for theater mode.
        talkingBubble.anchoredPosition = asset.anchoredPosition.SetY(talkingState.theaterMode ? config.TheaterBubblePositionY : config.BubblePositionY);
        talkingBubble.gameObject.SetActive(true);

        // The typing controller stays disabled until DoShowTalkContent assigns it text and enables
        // it again.
        var txtCtrl = UIUtility.GetComponentByPath<TextShowController>(talkingBubble.gameObject, "TextContent", false);
        if (txtCtrl != null)
            txtCtrl.enabled = false;
        UIUtility.FillText(talkingBubble, "TextTitle", string.Empty);
        UIUtility.FillText(talkingBubble, "TextContent", string.Empty, true);
        // Registered before the popup, so if the next Play interrupts it, the next line's close
        // step still removes this bubble.
        activeBubbles.Add(talkingBubble);
        // Both branches take BubblePopupTime; one grows the bubble from 0 to 1, the other waits
        // with the bubble at its current scale.
        if (config.enableBubbleScaleTraslate)
        {
            for (float t = 0f; t < config.BubblePopupTime; t += Time.deltaTime)
            {
                talkingBubble.localScale = t / config.BubblePopupTime * Vector3.one;
                yield return 1;
            }
        }
        else
        {
            yield return new WaitForSeconds(config.BubblePopupTime);
        }
        
        talkingBubble.localScale = Vector3.one;

        // Published only after the popup, so DoShowTalkContent and DoBubbleShake work with a
        // bubble at full size.
        talkingState.talkingBubble = talkingBubble;
    }

    private void UpdateBackground()
    {
        // An empty bg restores the saved sprite and alpha. A named bg loads that sprite and sets
        // its alpha to bg_alpha/10000, so 5000 gives 0.5.
        if (talkingState.HasOpt("bg"))
        {
            if(talkingState.storyMode)
            {
                if(storyBg != null)
                {
                    string bgName = talkingState.GetStrOpt("bg");
                    if(string.IsNullOrEmpty(bgName))
                    {
                        storyBg.sprite = storyBgBackup;
                        storyBg.color = storyBg.color.SetAlpha(storyBgAlphaBackup);
                    }
                    else
                    {
                        SetBackground(storyBg, bgName);
                        storyBg.color = storyBg.color.SetAlpha(talkingState.GetIntOpt("bg_alpha") * 0.0001f);
                    }
                }
            }
            else // normal theater mode
            {
                if (bg != null)
                {
                    string bgName = talkingState.GetStrOpt("bg");

                    if (string.IsNullOrEmpty(bgName))
                    {
                        bg.sprite = bgBackup;
                        bg.color = bg.color.SetAlpha(bgAlphaBackup);
                    }
                    else
                    {
                        SetBackground(bg, bgName);

                        bg.color = bg.color.SetAlpha(talkingState.GetIntOpt("bg_alpha") * 0.0001f);
                    }
                }
            }
        }

        // side_bg goes to the center panel in theater mode, to the left panel for side 0, and
        // otherwise to the right. If the chosen image is missing, the checks fall through to the
        // next branch.
        if (talkingState.HasOpt("side_bg"))
        {
            string sideBg = talkingState.GetStrOpt("side_bg");
            if (string.IsNullOrEmpty(sideBg))
            {
                if (talkingState.theaterMode && centerBg != null)
                {
                    centerBg.sprite = centerBgBackup;
                }
                else if (talkingState.talkingData.side == 0 && leftBg != null)
                {
                    leftBg.sprite = leftBgBackup;
                }
                else if (rightBg != null)
                {
                    rightBg.sprite = rightBgBackup;
                }
            }
            else
            {
                if (talkingState.theaterMode && centerBg != null)
                {
                    SetBackground(centerBg, sideBg);
                }
                else if (talkingState.talkingData.side == 0 && leftBg != null)
                {
                    SetBackground(leftBg, sideBg);
                }
                else if (rightBg != null)
                {
                    SetBackground(rightBg, sideBg);
                }
            }
        }
    }

    private void SetBackground(Image img, string bgName)
    {
        if (string.IsNullOrEmpty(bgName))
        {
            img.sprite = null;
        }
        else
        {
            // "bundle:sprite" picks an explicit bundle; a plain name is looked up in "ui/dialog".
            // For example, "bg/town:night" loads sprite night from bg/town.
            string[] bgSplits = bgName.Split(':');

            if (bgSplits.Length > 1)
            {
                UIUtility.SyncSetImage(img, bgSplits[0], bgSplits[1]);
            }
            else
            {
                UIUtility.SyncSetImage(img, "ui/dialog", bgSplits[0]);
            }
        }
    }

    private IEnumerator DoInitRole()
    {
        if (talkingState.talkingData.roleid == 0)
        {
            yield break; 
        }

        // The role prefab and the instance searched for are named by the role id plus "talk", so
        // role 105 uses "105talk".
        string talkAssetName = talkingState.talkingData.roleid.ToString() + "talk";
        var talkingAsset = GetTalkAsset(talkAssetName);
        if (talkingAsset == null)
        {
            // Loads on a miss; if nothing comes back, talkingAsset stays null and every later step
            // skips the role.
            yield return StartCoroutine(LoadDialogAsset(talkAssetName));
            if (loadedAsset != null)
            {

                talkingAsset = loadedAsset.transform as RectTransform;
                loadedAsset = null;
                // A new theater role sits at the bottom centre of the center panel, and is
                // mirrored when the line's side is 1.
                if (talkingState.theaterMode)
                {
                    talkingAsset.SetParent(centerSide);
                    talkingAsset.anchorMin = new Vector2(0.5f, 0f);
                    talkingAsset.anchorMax = new Vector2(0.5f, 0f);
                    talkingAsset.pivot = new Vector2(0.5f, 0f);

                    talkingAsset.localScale = (talkingState.talkingData.side == 0) ? Vector3.one : new Vector3(-1f, 1f, 1f);
                    talkingAsset.anchoredPosition = new Vector3(0f, 0);
                    centerAssets.Add(talkingAsset);
                }
                else
                {
                    if (talkingState.talkingData.side == 0)
                    {
                        talkingAsset.SetParent(leftSide);
                        talkingAsset.anchorMin = new Vector2(0.5f, 0f);
                        talkingAsset.anchorMax = new Vector2(0.5f, 0f);
                        talkingAsset.pivot = new Vector2(0.5f, 0f);

                        talkingAsset.localScale = new Vector3(1f, 1f, 1f);
                        // A new side role starts at x -500 on the left, or +500 on the right, and
                        // DoUpdateRole then slides it into its layout slot.
                        talkingAsset.anchoredPosition = new Vector3(-500f, 0);
                        leftAssets.Add(talkingAsset);
                    }
                    else
                    {
                        talkingAsset.SetParent(rightSide);
                        talkingAsset.anchorMin = new Vector2(0.5f, 0f);
                        talkingAsset.anchorMax = new Vector2(0.5f, 0f);
                        talkingAsset.pivot = new Vector2(0.5f, 0f);
                        talkingAsset.localScale = new Vector3(-1f, 1f, 1f);
                        talkingAsset.anchoredPosition = new Vector3(500f, 0);
                        rightAssets.Add(talkingAsset);
                    }
                }
            }
        }
        else
        {
            if (talkingState.theaterMode)
            {
                // A role that already exists on a side panel is moved to the centre at x 0, with
                // its facing set from the line's side.
                if(leftAssets.Contains(talkingAsset))
                {
                    talkingAsset.SetParent(centerSide);
                    talkingAsset.localScale = (talkingState.talkingData.side == 0) ? Vector3.one : new Vector3(-1f, 1f, 1f);
                    talkingAsset.anchoredPosition = new Vector3(0f, 0);
                    leftAssets.Remove(talkingAsset);
                    centerAssets.Add(talkingAsset);
                }
                else if (rightAssets.Contains(talkingAsset))
                {
                    talkingAsset.SetParent(centerSide);
                    talkingAsset.localScale = (talkingState.talkingData.side == 0) ? Vector3.one : new Vector3(-1f, 1f, 1f);
                    talkingAsset.anchoredPosition = new Vector3(0f, 0);
                    rightAssets.Remove(talkingAsset);
                    centerAssets.Add(talkingAsset);
                }
                else
                {
                    // A role already in the centre is only flipped when it faces the wrong way for
                    // this line's side.
                    if((talkingState.talkingData.side == 0 && talkingAsset.localScale.x < 0f) || (talkingState.talkingData.side == 1 && talkingAsset.localScale.x > 0f))
                    {
                        talkingAsset.localScale = talkingAsset.localScale.SetX(-talkingAsset.localScale.x);
                    }
                    // Removing and re-adding moves the role to the end of its list, which marks it
                    // as the latest speaker.
                    centerAssets.Remove(talkingAsset);
                    centerAssets.Add(talkingAsset);
                }
            }
            else
            {
                if (talkingState.talkingData.side == 0)
                {
                    // A role coming from the centre is reset to the side panel's start position,
                    // -500 here. A role coming from the other side keeps its x, so the slide
                    // starts from where it stood.
                    if(centerAssets.Contains(talkingAsset))
                    {
                        talkingAsset.SetParent(leftSide);
                        talkingAsset.localScale = new Vector3(1f, 1f, 1f);
                        talkingAsset.anchoredPosition = new Vector3(-500f, 0);
                        centerAssets.Remove(talkingAsset);
                        leftAssets.Add(talkingAsset);
                    }
                    else if(rightAssets.Contains(talkingAsset))
                    {
                        talkingAsset.SetParent(leftSide);
                        talkingAsset.localScale = new Vector3(1f, 1f, 1f);
                        rightAssets.Remove(talkingAsset);
                        leftAssets.Add(talkingAsset);
                    }
                    else
                    {
                        leftAssets.Remove(talkingAsset);
                        leftAssets.Add(talkingAsset);
                    }
                }
                else
                {
                    if (centerAssets.Contains(talkingAsset))
                    {
                        talkingAsset.SetParent(rightSide);
                        talkingAsset.localScale = new Vector3(-1f, 1f, 1f);
                        talkingAsset.anchoredPosition = new Vector3(500f, 0);
                        centerAssets.Remove(talkingAsset);
                        rightAssets.Add(talkingAsset);
                    }
                    else if(leftAssets.Contains(talkingAsset))
                    {
                        talkingAsset.SetParent(rightSide);
                        talkingAsset.localScale = new Vector3(-1f, 1f, 1f);
                        leftAssets.Remove(talkingAsset);
                        rightAssets.Add(talkingAsset);
                    }
                    else
                    {
                        rightAssets.Remove(talkingAsset);
                        rightAssets.Add(talkingAsset);
                    }
                }
            }
        }



        if (talkingAsset != null)
        {
            // Drawn last so the speaker appears on top of the other roles on its panel.
            talkingAsset.SetAsLastSibling();
            var expressions = talkingAsset.Find("imgHalfBody/expressions");
            if (expressions != null)
            {
                // Expression 0 hides the whole expressions group. Any other value shows only the
                // child whose name equals that number: expression 2 shows "2".
                expressions.gameObject.SetActive(talkingState.talkingData.expression > 0);
                if (talkingState.talkingData.expression > 0)
                {
                    for (int i = 0; i < expressions.childCount; i++)
                    {
                        var ex = expressions.GetChild(i);
                        if (ex.name.CompareTo(talkingState.talkingData.expression.ToString()) == 0)
                        {
                            ex.gameObject.SetActive(true);
                        }
                        else
                        {
                            ex.gameObject.SetActive(false);
                        }
                    }
                }
            }
            // The talk indicator stays hidden here; DoShowTalkContent shows it during typing.
            UIUtility.SetVisible(talkingAsset, "imgHalfBody/talk", false);
            if(!string.IsNullOrEmpty(talkingState.talkingData.content) && nameBar != null)
            {
                // If no role-table name is found, the line's title is used instead; the bar
                // appears only when the line has text and some name.
                var roleName = GetRoleName(talkingState.talkingData.roleid);
                if(string.IsNullOrEmpty(roleName))
                {
                    roleName = talkingState.talkingData.title;
                }
                if(!string.IsNullOrEmpty(roleName))
                {
                    nameBar.SetParent(talkingAsset);
                    // On a mirrored role (x scale -1), the bar is mirrored again, so the two flips
                    // cancel and the text reads the right way.
                    nameBar.localScale = talkingState.talkingData.side == 0 ? Vector3.one : new Vector3(-1f, 1f, 1f);

                    nameBar.anchorMin = new Vector2(0.5f, 0f);
                    nameBar.anchorMax = new Vector2(0.5f, 0f);
                    nameBar.pivot = new Vector2(0.5f, 0f);
                    nameBar.anchoredPosition = Vector2.zero;

                    nameBar.gameObject.SetActive(true);
                    UIUtility.FillText(nameBar, "Text", roleName, true);
                }
            }
        }

        talkingState.talkingAsset = talkingAsset;
    }

    private string GetRoleName(int roleid)
    {
        // Returns an empty string when the table manager or the role row is missing, which sends
        // the caller to the title fallback.
        if(DataTableMgr.Instance == null)
        {
            return string.Empty;
        }
        var roleData = DataTableMgr.Instance.GetRoleTable(talkingState.talkingData.roleid);
        if (roleData != null)
        {
            return roleData.Name;
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// True for row 0, or when the side, role or expression differs from the previous row.
    /// </summary>
    private bool CheckTalkBubbleChanged(int idx)
    {
        if (idx > 0)
        {
            if(talkDatas[idx].side != talkDatas[idx - 1].side)
            {
                return true;
            }
            else if(talkDatas[idx].roleid != talkDatas[idx - 1].roleid)
            {
                return true; 
            }
            else if(talkDatas[idx].expression != talkDatas[idx - 1].expression)
            {
                return true; 
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same as CheckTalkBubbleChanged, without the expression check; DoUpdateRole uses it to decide
    /// whether to move roles again.
    /// </summary>
    private bool CheckRoleChanged(int idx)
    {
        if (idx > 0)
        {
            if (talkDatas[idx].side != talkDatas[idx - 1].side)
            {
                return true;
            }
            else if (talkDatas[idx].roleid != talkDatas[idx - 1].roleid)
            {
                return true;
            }
            return false;
        }
        return true;
    }



    private IEnumerator DoShowTalkContent()
    {
        // Story text goes into the story node. If there is no such node, nothing is shown and the
        // line ends at once.
        if (talkingState.storyMode)
        {
            if (storyNode != null)
            {
                talkingState.isShowingTalkContent = true;
                UIUtility.FillText(storyNode, "Title", talkingState.talkingData.title);
                talkingState.textController = UIUtility.GetComponentByPath<TextShowController>(storyNode.gameObject, "Content", false);
                // Without a TextShowController, the text is filled in one go and the line waits
                // only one frame.
                if (talkingState.textController == null)
                {
                    UIUtility.FillText(storyNode, "Content", ReplaceContentVar(talkingState.talkingData.content), true);
                    yield return 1;
                }
                else
                {
                    talkingState.textController.enabled = false;
                    talkingState.textController.content = ReplaceContentVar(talkingState.talkingData.content);
                    talkingState.textController.enabled = true;
                    // Waits until the controller reports IsEnd; OnClick's ShowImmediately is the
                    // way to cut this wait short.
                    while(!talkingState.textController.IsEnd)
                    {
                        yield return 1; 
                    }
                }

                talkingState.isShowingTalkContent = false;
            }
        }
        else
        {
            var talkingBubble = talkingState.talkingBubble;
            if (talkingBubble == null)
            {
                yield break;
            }
            talkingState.isShowingTalkContent = true;
            UIUtility.FillText(talkingBubble, "TextTitle", talkingState.talkingData.title);
            // The talk indicator is shown during typing only for expression 0, and hidden again
            // afterwards.
            if (talkingState.talkingData.expression == 0)
            {
                UIUtility.SetVisible(talkingState.talkingAsset, "imgHalfBody/talk", true);
            }

            talkingState.textController = UIUtility.GetComponentByPath<TextShowController>(talkingBubble.gameObject, "TextContent", false);
            if(talkingState.textController == null)
            {
                UIUtility.FillText(talkingBubble, "TextContent", ReplaceContentVar(talkingState.talkingData.content), true);
                yield return 1;
            }
            else
            {
                talkingState.textController.enabled = false;
                talkingState.textController.content = ReplaceContentVar(talkingState.talkingData.content);
                talkingState.textController.enabled = true;
                while (!talkingState.textController.IsEnd)
                {
                    yield return 1;
                }
            }

            if (talkingState.talkingData.expression == 0)
            {
                UIUtility.SetVisible(talkingState.talkingAsset, "imgHalfBody/talk", false);
            }

            talkingState.isShowingTalkContent = false;

        }
    }

    /// <summary>
    /// Theater lines pick a prefab by the theater_bubble option, and other lines by the expression.
    /// An index outside the side's array returns null and no bubble is made: expression 3 with
    /// three left prefabs gives null.
    /// </summary>
    GameObject GetTalkBubbleOrigin(int side, int expression)
    {
        if(talkingState.theaterMode)
        {
            int theaterBubble = talkingState.GetIntOpt("theater_bubble");

            if (side == 0 && config.TheaterLeftTalkBubbles != null && theaterBubble >= 0 && theaterBubble < config.TheaterLeftTalkBubbles.Length)
            {
                return ResMgr.Instance.LoadGameObject("ui/talkbubble", config.TheaterLeftTalkBubbles[theaterBubble]);
            }
            else if (side == 1 && config.TheaterRightTalkBubbles != null && theaterBubble >= 0 && theaterBubble < config.TheaterRightTalkBubbles.Length)
            {
                return ResMgr.Instance.LoadGameObject("ui/talkbubble", config.TheaterRightTalkBubbles[theaterBubble]);
            }
        }
        else
        {
            if (side == 0)
            {
                if (config.LeftTalkBubbles != null && expression < config.LeftTalkBubbles.Length && expression >= 0)
                {
                    return ResMgr.Instance.LoadGameObject("ui/talkbubble", config.LeftTalkBubbles[expression]);
                }
            }
            else if (side == 1)
            {
                if (config.RightTalkBubbles != null && expression < config.RightTalkBubbles.Length && expression >= 0)
                {
                    return ResMgr.Instance.LoadGameObject("ui/talkbubble", config.RightTalkBubbles[expression]);
                }
            }
        }
        return null;
    }

    IEnumerator TranslateSide(int side, SideState toState, float duration = 0f)
    {
        // A duration of 0 means the configured side slide time.
        if (duration == 0f)
        {
            duration = config.SideTranslateTime;
        }
        var currentState = side == 0 ? leftState : rightState;
        if (currentState == toState)
        {
            yield break;
        }

        // Only the left and right panels slide. Any side other than 0 moves the right panel, but
        // only 0 and 1 update a stored state.
        var rt = side == 0 ? leftSide : rightSide;

        // The panel is shown before it slides in, and hidden only after it has slid out.
        if (toState != SideState.Hide)
        {
            rt.gameObject.SetActive(true);
        }

        float toScale = (toState == SideState.NoTalking) ? config.SideNoTalkingScale : config.SideTalkingScale;

        // Hide targets x = ∓ the panel's width, the off-screen spot set in Start, and the visible
        // states target 0. A 400-wide left panel hides at -400.
        float toX = (toState == SideState.Hide) ? (side == 0 ? -rt.rect.width : rt.rect.width) : 0f;

        for (float time = 0f; time < duration; time += Time.deltaTime)
        {
            StepMoveAsset(rt, toX, toScale, duration - time);
            yield return 1;
        }
        StepMoveAsset(rt, toX, toScale, 0f);

        if (toState == SideState.Hide)
        {
            rt.gameObject.SetActive(false);
        }

        // The state is written only when the slide finishes. A slide stopped by Play leaves the
        // old state, so the same request runs again later.
        if (side == 0)
        {
            leftState = toState;
        }
        else if (side == 1)
        {
            rightState = toState;
        }
    }

    /// <summary>
    /// Places up to three roles in the config slots for their count, mirrored to negative x on the
    /// right side. With more than three roles nothing moves.
    /// </summary>
    IEnumerator TranslateTalkAssets(List<RectTransform> assets, int side, bool isTalkingSide, float duration = 0f)
    {
        if (duration == 0f)
        {
            duration = config.RoleTranslateTime;
        }

        if (assets.Count == 0)
        {
            yield break;
        }

        var initScale = side == 0 ? Vector3.one : new Vector3(-1f, 1f, 1f);
        if (assets.Count == 1)
        {
            for (float time = 0f; time < duration; time += Time.deltaTime)
            {
                // Earlier roles always get the no-talking scale. Only the last role, the latest
                // speaker, gets the talking scale, and only on the talking side.
                StepMoveAsset(assets[0], side == 0 ? config.OneX : -config.OneX, isTalkingSide ? config.RoleTalkingScale : config.RoleNoTalkingScale, duration - time);
                yield return 1;
            }
            StepMoveAsset(assets[0], side == 0 ? config.OneX : -config.OneX, isTalkingSide ? config.RoleTalkingScale : config.RoleNoTalkingScale, 0f);
        }
        else if (assets.Count == 2)
        {
            for (float time = 0f; time < duration; time += Time.deltaTime)
            {
                // For two roles on the right, assets[0] goes to -TwoX1 and assets[1] to -TwoX2.
                StepMoveAsset(assets[0], side == 0 ? config.TwoX1 : -config.TwoX1, config.RoleNoTalkingScale, duration - time);
                StepMoveAsset(assets[1], side == 0 ? config.TwoX2 : -config.TwoX2, isTalkingSide ? config.RoleTalkingScale : config.RoleNoTalkingScale, duration - time);

                yield return 1;
            }
            StepMoveAsset(assets[0], side == 0 ? config.TwoX1 : -config.TwoX1, config.RoleNoTalkingScale, 0f);
            StepMoveAsset(assets[1], side == 0 ? config.TwoX2 : -config.TwoX2, isTalkingSide ? config.RoleTalkingScale : config.RoleNoTalkingScale, 0f);
        }
        else if (assets.Count == 3)
        {
            for (float time = 0f; time < duration; time += Time.deltaTime)
            {
                StepMoveAsset(assets[0], side == 0 ? config.ThreeX1 : -config.ThreeX1, config.RoleNoTalkingScale, duration - time);

                StepMoveAsset(assets[1], side == 0 ? config.ThreeX2 : -config.ThreeX2, config.RoleNoTalkingScale, duration - time);

                StepMoveAsset(assets[2], side == 0 ? config.ThreeX3 : -config.ThreeX3, isTalkingSide ? config.RoleTalkingScale : config.RoleNoTalkingScale, duration - time);

                yield return 1;
            }
            StepMoveAsset(assets[0], side == 0 ? config.ThreeX1 : -config.ThreeX1, config.RoleNoTalkingScale, 0f);

            StepMoveAsset(assets[1], side == 0 ? config.ThreeX2 : -config.ThreeX2, config.RoleNoTalkingScale, 0f);

            StepMoveAsset(assets[2], side == 0 ? config.ThreeX3 : -config.ThreeX3, isTalkingSide ? config.RoleTalkingScale : config.RoleNoTalkingScale, 0f);
        }
    }

    /// <summary>
    /// Each frame covers the remaining distance times deltaTime/leftTime, which brings the object
    /// close to the target as time runs out. For example, x 0 to 100 with leftTime 0.5 and
    /// deltaTime 0.1 moves 20, to x 20.
    /// </summary>
    private void StepMoveAsset(RectTransform asset, float toX, float toScale, float leftTime)
    {
        var oldPos = asset.anchoredPosition;
        var oldScale = asset.localScale;
        // The current x sign is kept, so mirrored right-side roles stay mirrored while their size
        // changes.
        var scaleOne = (asset.localScale.x < 0f) ? new Vector3(-1f, 1f, 1f) : Vector3.one;
        if (leftTime > 0.001f)
        {
            asset.anchoredPosition = asset.anchoredPosition.SetX(Mathf.MoveTowards(oldPos.x, toX, Mathf.Abs(Time.deltaTime * (toX - asset.anchoredPosition.x) / leftTime)));
            asset.localScale = (scaleOne) * Mathf.MoveTowards(oldScale.y, toScale, Mathf.Abs(Time.deltaTime * (toScale - oldScale.y) / leftTime));
        }
        else
        {
            asset.anchoredPosition = asset.anchoredPosition.SetX(toX);
            asset.localScale = (scaleOne) * toScale;
        }
    }

    /// <summary>
    /// Searches left, then right, then centre, and returns the first object whose name matches
    /// exactly.
    /// </summary>
    private RectTransform GetTalkAsset(string assetname)
    {
        for (int i = 0; i < leftAssets.Count; i++)
        {
            if (leftAssets[i].name.CompareTo(assetname) == 0)
            {
                return leftAssets[i];
            }
        }
        for (int i = 0; i < rightAssets.Count; i++)
        {
            if (rightAssets[i].name.CompareTo(assetname) == 0)
            {
                return rightAssets[i];
            }
        }
        for (int i = 0; i < centerAssets.Count; i++)
        {
            if (centerAssets[i].name.CompareTo(assetname) == 0)
            {
                return centerAssets[i];
            }
        }
        return null;
    }

    private IEnumerator LoadDialogAsset(string assetName, DialogAssetType assetType = DialogAssetType.Role)
    {
        // Waits for any earlier load, so loadedAsset always belongs to the most recent request.
        while(!string.IsNullOrEmpty(loadingAssetName))
        {
            yield return 1;
        }

        loadingAssetName = assetName;
        var splits = assetName.Split(':');
        // "bundle:name" gives the bundle directly. Otherwise roles load from "ui/dialog/<name>"
        // (for example "105talk" from "ui/dialog/105talk"), effects from "effect-ui", and anything
        // else from "ui/dialog".
        if (splits.Length > 1)
        {
            ResMgr.Instance.LoadPriorGameObjectAsset(splits[0], splits[1], OnDialogAssetLoaded); 
        }
        else if (assetType == DialogAssetType.Role)
        {
            ResMgr.Instance.LoadPriorGameObjectAsset("ui/dialog/" + assetName, assetName, OnDialogAssetLoaded);
        }
        else if(assetType == DialogAssetType.Effect)
        {
            ResMgr.Instance.LoadPriorGameObjectAsset("effect-ui", assetName, OnDialogAssetLoaded);
        }
        else
        {
            ResMgr.Instance.LoadPriorGameObjectAsset("ui/dialog", assetName, OnDialogAssetLoaded);
        }
        // This wait ends only when OnDialogAssetLoaded clears the name. If the coroutine is
        // stopped first, the name stays set until the callback runs, and later loads wait for it.
        while (!string.IsNullOrEmpty(loadingAssetName))
        {
            yield return 1;
        }
    }

    private void OnDialogAssetLoaded(GameObject go)
    {
        // Clearing the name releases this load's wait and any queued load; loadedAsset is replaced
        // on every callback.
        loadingAssetName = string.Empty;
        loadedAsset = go;
    }

    public int DialogID
    {
        get
        {
            return dialogid;
        }
        set
        {
            // A new id fetches its table, which also resets; setting the same id again only
            // resets, without fetching again.
            if (dialogid != value)
            {
                dialogid = value;
                FetchDialogData();
            }
            else
            {
                Reset();
            }
        }
    }

    private void FetchDialogData()
    {
        try
        {
            // Any failure while reading the table is logged and leaves an empty array, so IsEnd
            // reports true and DoTalk plays nothing.
            var tableDialog = DataTableMgr.Instance.GetDialogTable(dialogid);
            talkDatas = new TalkData[tableDialog.Items.Count];
            for (int i = 0; i < talkDatas.Length; i++)
            {
                talkDatas[i] = new TalkData();
                talkDatas[i].GetData(dialogid, i, tableDialog.Items[i]);
            }
        }
        catch (Exception e)
        {
            Log.E("dialog id {0}, {1}, {2}", dialogid, e.StackTrace, e.Message);
            talkDatas = new TalkData[0];
        }

        Reset();
    }

    public void PlayDialog(int id)
    {
        DialogID = id;
        autoPlayNextOne = true;
    }

    private void ClearBubbles()
    {
        for (int idx = 0; idx < activeBubbles.Count; idx++)
        {
            if (activeBubbles[idx] != null)
            {
                activeBubbles[idx].gameObject.Destroy();
            }
        }
        activeBubbles.Clear();
        DestroyClosingBubbles();
    }

    public void Reset()
    {
        // Coroutines are stopped before anything is destroyed, so no running animation touches a
        // role or bubble after it is gone.
        StopAllCoroutines();
        ClearTalking();

        ClearAllRoles();
        ClearBubbles();
        nextTalk = 0;

        if (leftSide != null)
        {
            leftSide.gameObject.SetActive(false);
        }
        if (rightSide != null)
        {
            rightSide.gameObject.SetActive(false);
        }
        if (centerSide != null)
        {
            centerSide.gameObject.SetActive(false);
        }
        if (storyNode != null)
        {
            storyNode.gameObject.SetActive(false);
        }

        leftState = SideState.Hide;
        rightState = SideState.Hide;
        centerState = SideState.Hide;

        // None ensures the first line after a reset clears roles whatever its mode.
        lastMode = DialogMode.None;
    }

    private void ClearTalking()
    {
        StopAllCoroutines();
        talkingState = null;
    }

    /// <summary>
    /// Replaces each "&lt;name&gt;" token listed in TalkData.VarNames. "Hi &lt;nickname&gt;"
    /// becomes "Hi " plus the local player's nickname.
    /// </summary>
    string ReplaceContentVar(string content)
    {
        string res = content;
        for(int i = 0; i < TalkData.VarNames.Length; ++i)
        {
            res = res.Replace("<" + TalkData.VarNames[i] + ">", GetVarName(TalkData.VarNames[i]));
        }
        return res;
    }

    /// <summary>
    /// Only "nickname" has a value; any other name returns an empty string. An exception while
    /// reading it is logged, and the word "error" is placed in the text instead.
    /// </summary>
    string GetVarName(string var)
    {
        try
        {
            if (var.CompareTo("nickname") == 0)
            {
                return GameMgr.Instance.LocalPlayerInfo.NickName;
            }
        }
        catch (Exception e)
        {
            Log.E("{0}, {1}", e.StackTrace, e.Message);
            return "error";
        }
        return string.Empty;
    }
}
