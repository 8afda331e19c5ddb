/*
 * Plays a dialog as a sequence of lines on a singleton overlay parented to the UI root.
 * StartDialog loads the TalkInfo array and calls NextTalk. NextTalk plays the post sounds of the
 * line being left, then starts the PerformTalk coroutine for the next line. OnClick either
 * finishes the current line's text or advances. Lines with a role id show in the Bottom panel with
 * a role prefab that slides in by side and is highlighted, while other lines show in the Story
 * panel with an optional fading background.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIDialogController : MonoBehaviour
{
    /// <summary>
    /// Set in Start and cleared in OnDestroy, so Instance is null until Start has run.
    /// </summary>
    private static UIDialogController instance;

    private TalkInfo[] talkInfos;
    /// <summary>
    /// nextTalk is the index of the line to play next. After NextTalk it is one past currentTalk,
    /// which is why nextTalk - 1 names the line just shown.
    /// </summary>
    private int nextTalk = 0;
    private int currentTalk = -1;

    /// <summary>
    /// Seconds each slide takes whatever the distance; MoveAsset derives its speed from this.
    /// </summary>
    public float halfBodyMoveTime = 0.2f;
    /// <summary>
    /// The first role on a side sits halfBodyGridStart from its edge, and each further one sits
    /// halfBodyGridInterval further in. With the defaults, the third left role targets x = 200 +
    /// 100 * 2 = 400.
    /// </summary>
    public float halfBodyGridInterval = 100;
    public float halfBodyGridStart = 200;

    /// <summary>
    /// Seconds taken by the story background fade-in.
    /// </summary>
    public float defaultFadeBgTime = 0.4f;

    /// <summary>
    /// When true, passing the last line destroys the role prefabs and hides the overlay; Hide sets
    /// it back to true.
    /// </summary>
    public bool autoHide = true;

    /// <summary>
    /// Default text positions captured in Start. storyContentOffset is restored on story lines that
    /// lack contentx and contenty.
    /// </summary>
    private Vector3 storyContentOffset;
    private Vector3 talkContentOffset;

    /// <summary>
    /// Role prefabs on screen for each side, in arrival order; the order sets each role's slot in
    /// DoHalfBodyTranslate.
    /// </summary>
    private List<Transform> leftRoles = new List<Transform>();
    private List<Transform> rightRoles = new List<Transform>();

    /// <summary>
    /// Handles from CustomMatMgr, handed back in OnDestroy.
    /// </summary>
    private UseCustomMat[] mUseCustomMatList = null;

    public static UIDialogController Instance
    {
        get { return instance; }
    }

    void Start()
    {
        instance = this;

        // Reparents the overlay under the UI root and stretches it to fill the root, wherever it
        // was created.
        transform.SetParent(UIManager.Instance.UIRoot.transform);
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;

        RectTransform rect = transform as RectTransform;
        if (rect != null)
        {
            rect.anchorMin = Vector2.zero;
            rect.anchorMax = Vector2.one;
            rect.offsetMin = Vector2.zero;
            rect.offsetMax = Vector2.zero;
        }

        // Takes the UI root's layer and starts hidden; StartDialog activates it.
        gameObject.layer = UIManager.Instance.UIRoot.layer;
        gameObject.SetActive(false);

        Transform storyContent = transform.Find("Story/txtContent");
        Transform talkContent = transform.Find("Bottom/txtContent");
        if (storyContent != null)
        {
            storyContentOffset = storyContent.localPosition;
        }

        if (talkContent != null)
        {
            talkContentOffset = talkContent.localPosition;
        }

        // Marks that no dialog is running, so the first StartDialog skips ResetDialog.
        IsDialogEnd = true;

        mUseCustomMatList = CustomMatMgr.FetchCustomMat(gameObject);
    }

    void OnDestroy()
    {
        if (mUseCustomMatList != null)
        {
            CustomMatMgr.RemoveCustomMat(mUseCustomMatList);
            mUseCustomMatList = null;
        }

        instance = null;
    }

    void OnDisable()
    {
        // Disabling the overlay, including through autoHide in NextTalk and through Hide, stops
        // the coroutines and removes the role prefabs, so no slide or typing outlives the hidden
        // overlay.
        ResetDialog();
    }

    private void ResetDialog()
    {
        // moveCount is reset by hand because stopped MoveAsset coroutines never reach their
        // decrement. Without this reset, the next DoHalfBodyTranslate would wait forever.
        StopAllCoroutines();
        moveCount = 0;
        ClearTalkAssets();

        talkInfos = null;
    }

    /// <summary>
    /// 开始对话
    /// </summary>
    /// <param name="dialogId">对话ID</param>
    public bool StartDialog(int dialogId)
    {
        // Refuses to start while the network warning popup is up, returning false just as for a
        // dialog id without a table.
        if (UIManager.Instance.IsNetworkWarningPopup)
        {
            return false;
        }

        // A dialog that is still running is cut off: its coroutines stop and its role prefabs go
        // before the new lines load.
        if (!IsDialogEnd)
        {
            ResetDialog();
        }

        talkInfos = TalkInfo.GetDialog(dialogId);
        if (talkInfos == null)
        {
            return false;
        }

        // Drawn above sibling UI. Both panels start hidden, and PerformTalk shows the one each
        // line needs.
        transform.SetAsLastSibling();

        Transform story = transform.Find("Story");
        Transform talk = transform.Find("Bottom");
        story.gameObject.SetActive(false);
        talk.gameObject.SetActive(false);
        gameObject.SetActive(true);

        // Reset before NextTalk so it does not try to stop the previous dialog's coroutine handle.
        IsDoingCurrentTalk = false;
        IsDialogEnd = false;

        nextTalk = 0;
        NextTalk();

        return true;
    }

    public void NextTalk()
    {
        // Clicks after the last line do nothing until a new StartDialog.
        if (IsDialogEnd)
        {
            return;
        }

        // post_music and post_sound belong to the line being left, so they play when the user
        // advances past it, including past the last line.
        if (nextTalk > 0)
        {
            TalkInfo talkInfo = talkInfos[nextTalk - 1];
            if (talkInfo.talkEvent.HasField("post_music") && !string.IsNullOrEmpty(talkInfo.talkEvent["post_music"].str))
            {
                MusicMgr.Instance.PlayBGMusic(talkInfo.talkEvent["post_music"].str);
            }
            if (talkInfo.talkEvent.HasField("post_sound") && !string.IsNullOrEmpty(talkInfo.talkEvent["post_sound"].str))
            {
                MusicMgr.Instance.PlaySound(talkInfo.talkEvent["post_sound"].str);
            }
        }

        // With 3 lines, the fourth call finds nextTalk at 3 and ends the dialog. Without autoHide,
        // the overlay stays up showing the last line.
        if (nextTalk >= talkInfos.Length)
        {
            IsDialogEnd = true;
            if (autoHide)
            {
                ClearTalkAssets();
                gameObject.SetActive(false);
            }
            return;
        }

        // NextTalk can be called directly while a line is still running; the old coroutine is
        // stopped so two lines never play at once.
        if (IsDoingCurrentTalk)
        {
            StopCoroutine(currentTalkCoroutine);
            IsDoingCurrentTalk = false;
        }

        currentTalk = nextTalk;
        nextTalk++;
        // The handle is kept so a later NextTalk can stop this line.
        currentTalkCoroutine = StartCoroutine(PerformTalk(talkInfos[currentTalk]));
    }

    private Coroutine currentTalkCoroutine;
    /// <summary>
    /// Role prefab for the current line, either found under Body or set by OnAssetLoaded.
    /// </summary>
    private Transform currentTalkAsset;
    /// <summary>
    /// True between LoadRoleAsset and OnAssetLoaded; PerformTalk polls it to wait for the load.
    /// </summary>
    private bool isLoadingTalkAsset = false;
    private IEnumerator PerformTalk(TalkInfo talkInfo)
    {
        // Cleared when this coroutine ends. OnClick reads it to choose between finishing the text
        // and advancing.
        IsDoingCurrentTalk = true;

        // Looked up on the UI root, outside this overlay.
        Transform blackLine = UIManager.Instance.UIRoot.transform.Find("StoryBlackLine");
        if (blackLine != null && blackLine.gameObject.activeInHierarchy)
        {
            blackLine.gameObject.SetActive(false); //过场剧情上下黑条隐藏
        }
        Transform story = transform.Find("Story");
        Transform talk = transform.Find("Bottom");
        // Only Story is hidden here. The role branch hides Bottom's icon, title and text itself
        // before showing the panel again.
        story.gameObject.SetActive(false);

        {
            // music and sound play when the line starts, unlike the post keys that NextTalk plays
            // when leaving it.
            if (talkInfo.talkEvent.HasField("music") && !string.IsNullOrEmpty(talkInfo.talkEvent["music"].str))
            {
                MusicMgr.Instance.PlayBGMusic(talkInfo.talkEvent["music"].str);
            }
            if (talkInfo.talkEvent.HasField("sound") && !string.IsNullOrEmpty(talkInfo.talkEvent["sound"].str))
            {
                MusicMgr.Instance.PlaySound(talkInfo.talkEvent["sound"].str);
            }
            // A positive role id selects the Bottom panel with a role prefab; 0 or a negative id
            // selects the Story panel.
            if (talkInfo.roleid > 0)
            {
                Image icon = talk.Find("talkingRoleIcon").GetComponent<Image>();
                Text title = talk.Find("txtTitle").GetComponent<Text>();
                TextShowController content = talk.Find("txtContent").GetComponent<TextShowController>();

                icon.gameObject.SetActive(false);
                title.gameObject.SetActive(false);
                content.gameObject.SetActive(false);

                // The prefab name is the role id followed by talk, so role 12 gives 12talk. An
                // instance already under Body is reused, so a role keeps its place across lines.
                string assetName = talkInfo.roleid.ToString() + "talk";

                currentTalkAsset = transform.Find("Body/" + assetName);
                if (currentTalkAsset == null)
                {
                    currentTalkAsset = null;
                    LoadRoleAsset(assetName);
                    // Waits a frame at a time until OnAssetLoaded clears the flag. A failed load
                    // leaves currentTalkAsset null, and the line shows without a role prefab.
                    while (isLoadingTalkAsset)
                    {
                        yield return 1;
                    }
                }

                talk.gameObject.SetActive(true);
                title.text = talkInfo.talkTitle;
                content.content = talkInfo.talkContent;

                title.gameObject.SetActive(true);

                TalkRole talkRole = null;

                if (currentTalkAsset != null)
                {
                    // The prefab's TalkRole supplies the default portrait for the panel icon.
                    talkRole = currentTalkAsset.GetComponent<TalkRole>();

                    icon.sprite = talkRole.icon;
                    // Prefabs with imgHalfBody are shown as a half body that slides into place,
                    // and the line waits for the slide. Other prefabs only swap the icon:
                    // expression n picks multiIcon[n - 1], so expression 2 uses multiIcon[1],
                    // provided the array is long enough and that slot is set.
                    if (currentTalkAsset.Find("imgHalfBody") != null)
                    {
                        yield return StartCoroutine(DoHalfBodyTranslate(currentTalkAsset, talkInfo.talkSide));
                    }
                    else if (talkInfo.expression > 0 
                             && talkRole.multiIcon != null 
                             && talkRole.multiIcon.Length >= talkInfo.expression
                             && talkRole.multiIcon[talkInfo.expression - 1] != null)
                    {
                        icon.sprite = talkRole.multiIcon[talkInfo.expression - 1];
                    }

                    // Dims every other role on screen and draws the speaker at full color.
                    SetHighlight(currentTalkAsset);
                }

                if (talkRole != null)
                {
                    // Set before DoTalk, because DoTalk hides the talk child when an expression is
                    // set.
                    talkRole.Expression = talkInfo.expression;
                    talkRole.DoTalk();
                }

                content.gameObject.SetActive(true);

                // The line then waits until the TextShowController reports IsEnd. EndCurrentTalk
                // calls ShowImmediately to get there sooner.
                content.enabled = true;
                while (!content.IsEnd)
                {
                    yield return 1;
                }

                if (talkRole != null)
                {
                    // The talk child is turned off once the text is done, and the role stays on
                    // screen for later lines.
                    talkRole.StopTalk();
                }
            }
            else
            {
                Text title = story.Find("txtTitle").GetComponent<Text>();
                TextShowController content = story.Find("txtContent").GetComponent<TextShowController>();
                // bg is hidden on every story line and shown again only when the line names a bg
                // and its sprite loads.
                Transform bg = story.Find("bg");
                if (bg != null)
                {
                    bg.gameObject.SetActive(false);
                }

                story.gameObject.SetActive(true);

                title.gameObject.SetActive(false);
                content.gameObject.SetActive(false);

                if (talkInfo.talkEvent != null
                    && talkInfo.talkEvent.HasField("bg")
                    && bg != null)
                {
                    // Defaults apply when the event omits a key: fade type 0, an inset of 93 at
                    // top and bottom, and none at the sides. JSON numbers are truncated to int.
                    int fadetype = 0;
                    int bgup = 93;
                    int bgdown = 93;
                    int bgleft = 0;
                    int bgright = 0;

                    if (talkInfo.talkEvent.HasField("bgfadetype"))
                    {
                        fadetype = (int)talkInfo.talkEvent["bgfadetype"].n;
                    }
                    if (talkInfo.talkEvent.HasField("bgup"))
                    {
                        bgup = (int)talkInfo.talkEvent["bgup"].n;
                    }
                    if (talkInfo.talkEvent.HasField("bgdown"))
                    {
                        bgdown = (int)talkInfo.talkEvent["bgdown"].n;
                    }
                    if (talkInfo.talkEvent.HasField("bgleft"))
                    {
                        bgleft = (int)talkInfo.talkEvent["bgleft"].n;
                    }
                    if (talkInfo.talkEvent.HasField("bgright"))
                    {
                        bgright = (int)talkInfo.talkEvent["bgright"].n;
                    }
                    // The text waits until the background fade has finished.
                    yield return StartCoroutine(DoFadeinStoryBg(talkInfo.talkEvent["bg"].str, fadetype,
                        bgup, bgdown, bgleft, bgright));
                }

                // Both contentx and contenty are needed to place the text; if either is missing,
                // the text goes back to the position saved in Start.
                if (talkInfo.talkEvent.HasField("contentx") && talkInfo.talkEvent.HasField("contenty"))
                {
                    Vector3 localPosition = new Vector3((int)talkInfo.talkEvent["contentx"].n, (int)talkInfo.talkEvent["contenty"].n);
                    content.transform.localPosition = localPosition;
                }
                else
                {
                    content.transform.localPosition = storyContentOffset;
                }

                title.text = talkInfo.talkTitle;
                content.content = talkInfo.talkContent;

                content.enabled = true;
                title.gameObject.SetActive(true);
                content.gameObject.SetActive(true);

                while (!content.IsEnd)
                {
                    yield return 1;
                }
            }
        }

        // Reached only when the coroutine runs to its end; if the coroutine is stopped early,
        // NextTalk or StartDialog clears the flag instead.
        IsDoingCurrentTalk = false;
    }

    public void EndCurrentTalk()
    {
        // Finishes whichever panel's text is visible. Inactive text objects are left untouched.
        TextShowController content = transform.Find("Bottom/txtContent").GetComponent<TextShowController>();
        if (content != null && content.gameObject.activeInHierarchy)
        {
            content.ShowImmediately();
        }

        content = transform.Find("Story/txtContent").GetComponent<TextShowController>();
        if (content != null && content.gameObject.activeInHierarchy)
        {
            content.ShowImmediately();
        }
    }

    /// <summary>
    /// True from Start until StartDialog, and again once NextTalk passes the last line.
    /// </summary>
    public bool IsDialogEnd
    {
        get;
        set;
    }

    public bool IsDoingCurrentTalk
    {
        get;
        set;
    }

    /// <summary>
    /// The first click during a line completes its text, and the next click advances. During a
    /// slide or a background fade the text objects are still inactive, so a click then has no
    /// effect.
    /// </summary>
    public void OnClick()
    {
        if (IsDoingCurrentTalk)
        {
            EndCurrentTalk();
        }
        else
        {
            NextTalk();
        }
    }

    private void OnAssetLoaded(GameObject go)
    {
        // Cleared first so PerformTalk stops waiting even when the load returns null.
        isLoadingTalkAsset = false;

        if (go == null)
        {
            return;
        }
        
        // Parented under Body at unit scale and the origin, where PerformTalk looks up role
        // prefabs on later lines.
        Transform assets = transform.Find("Body");
        go.transform.SetParent(assets);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        // 非宽屏模式下需要父节点的中心已经下移
        if (!DeviceInfo.bWideScreen)
        {
            // With Bottom at y = 200 and a half body 500 tall, fTop is -300 and the half body's y
            // becomes -100.
            Transform talk = transform.Find("Bottom");
            if (talk != null && go.transform.Find("imgHalfBody") != null)
            {
                RectTransform bottomRect = talk.GetComponent<RectTransform>();
                float bottomPosY = bottomRect.anchoredPosition.y;
                Transform halfBofy = go.transform.Find("imgHalfBody");
                RectTransform halfBodyRect = halfBofy.GetComponent<RectTransform>();
                float offsetY = halfBodyRect.sizeDelta.y;

                float fTop = bottomPosY - offsetY;
                Vector2 vPos = halfBodyRect.anchoredPosition;
                vPos.y = fTop / 3;
                halfBodyRect.anchoredPosition = vPos;
            }
        }

        // Kept inactive so DoHalfBodyTranslate treats it as a first show and slides it in.
        go.SetActive(false);
        currentTalkAsset = go.transform;
    }

    /// <summary>
    /// Every child Image of a non-speaking role is tinted 0.5 gray, and the speaker's images are
    /// tinted white. An asset found in neither list, such as a prefab without imgHalfBody, leaves
    /// every listed role dimmed.
    /// </summary>
    private void SetHighlight(Transform highlightAsset)
    {
        for (int i = 0; i < leftRoles.Count; i++)
        {
            if (leftRoles[i] != highlightAsset)
            {
                Transform dialogAsset = leftRoles[i];
                Image[] changeImages = dialogAsset.GetComponentsInChildren<Image>();
                foreach (Image image in changeImages)
                {
                    image.color = new Color(0.5f, 0.5f, 0.5f, 1);
                }
            }
            else
            {
                Image[] changeImages = leftRoles[i].GetComponentsInChildren<Image>();
                foreach (Image image in changeImages)
                {
                    image.color = Color.white;
                }
            }
        }

        for (int i = 0; i < rightRoles.Count; i++)
        {
            if (rightRoles[i] != highlightAsset)
            {
                Transform dialogAsset = rightRoles[i];
                Image[] changeImages = dialogAsset.GetComponentsInChildren<Image>();
                foreach (Image image in changeImages)
                {
                    image.color = new Color(0.5f, 0.5f, 0.5f, 1);
                }
            }
            else
            {
                Image[] changeImages = rightRoles[i].GetComponentsInChildren<Image>();
                foreach (Image image in changeImages)
                {
                    image.color = Color.white;
                }
            }
        }
    }

    private IEnumerator DoHalfBodyTranslate(Transform talkAsset, int side)
    {
        // Uses a fixed 1280-wide layout: positions below treat x = 0 as the left edge and x = 640
        // as the centre.
        float screenWidth = 1280, screenHeight = 720;

        RectTransform rtHalfBofy = talkAsset.Find("imgHalfBody") as RectTransform;
        if (rtHalfBofy != null)
        {
            // A half body whose bottom offset is not zero is rebuilt as a box of its own size,
            // standing on y 0 and centred on its anchor. A 400 by 600 body gets offsetMin (-200,
            // 0) and offsetMax (200, 600).
            if(rtHalfBofy.offsetMin.y != 0)
            {
                float width = rtHalfBofy.rect.width;
                float height = rtHalfBofy.rect.height;
                rtHalfBofy.offsetMin = new Vector2(-width* 0.5f, 0);
                rtHalfBofy.offsetMax = new Vector2(width* 0.5f, height);
            }
        }

        // An inactive asset is new to the stage and slides in from off screen; an active asset
        // only moves to its new slot.
        bool firstShow = !talkAsset.gameObject.activeInHierarchy;
        // Removing the role first lets a role that speaks again, or changes side, go to the end of
        // its side's list.
        if (leftRoles.Contains(talkAsset))
        {
            leftRoles.Remove(talkAsset);
        }
        if (rightRoles.Contains(talkAsset))
        {
            rightRoles.Remove(talkAsset);
        }

        if (side == 0)
        {
            leftRoles.Add(talkAsset);
            // Left roles keep x scale 1, and right roles are mirrored with -1. With the defaults,
            // new left roles start at x -200 and new right roles at 1480.
            talkAsset.localScale = talkAsset.localScale.SetX(1);
            if (firstShow)
            {
                talkAsset.localPosition = new Vector3(-halfBodyGridStart, 0, 0);
            }
        }
        else
        {
            rightRoles.Add(talkAsset);
            talkAsset.localScale = talkAsset.localScale.SetX(-1);
            if (firstShow)
            {
                talkAsset.localPosition = new Vector3(screenWidth + halfBodyGridStart, 0, 0);
            }
        }

        if (firstShow)
        {
            talkAsset.gameObject.SetActive(true);
        }

        // Drawn last so the speaker overlaps the other roles.
        talkAsset.SetAsLastSibling();

        // When it is the only role on stage, a new role rises from y -400 to the centre at x 640
        // instead of sliding in from the side; a lone role that was already shown stays put.
        if (leftRoles.Count + rightRoles.Count == 1)
        {
            if (firstShow)
            {
                StartCoroutine(MoveAsset(talkAsset, new Vector3(screenWidth * 0.5f, -400, 0), new Vector3(screenWidth * 0.5f, 0, 0)));
            }
        }
        else
        {
            // Left slot i is at 200 + 100 * i and right slot i is at 1280 - 200 - 100 * i, so with
            // the defaults the second right role targets 980. Only roles away from their slot
            // move.
            for (int i = 0; i < leftRoles.Count; i++)
            {
                Vector3 topos = new Vector3(halfBodyGridStart + halfBodyGridInterval * i, 0, 0);
                if (!leftRoles[i].localPosition.CloseTo(topos))
                {
                    StartCoroutine(MoveAsset(leftRoles[i], leftRoles[i].localPosition, topos));
                }
            }

            for (int i = 0; i < rightRoles.Count; i++)
            {
                Vector3 topos = new Vector3(screenWidth - halfBodyGridStart - halfBodyGridInterval * i, 0, 0);
                if (!rightRoles[i].localPosition.CloseTo(topos))
                {
                    StartCoroutine(MoveAsset(rightRoles[i], rightRoles[i].localPosition, topos));
                }
            }
        }

        // Waits for every running MoveAsset, including ones started on earlier lines, before the
        // text shows.
        while (moveCount > 0)
        {
            yield return 1;
        }
    }

    private void LoadRoleAsset(string assetName)
    {
        // Set before the request, so a loader that calls back at once still leaves the flag false
        // afterwards.
        isLoadingTalkAsset = true;

        if (ResMgr.Instance != null)
        {
            ResMgr.Instance.LoadPriorGameObjectAsset("ui/dialog/" + assetName, assetName, OnAssetLoaded);
        }
        else
        {
            // Without ResMgr, the prefab comes synchronously from Resources at this path and goes
            // straight to OnAssetLoaded.
            OnAssetLoaded(Resources.Load<GameObject>("Assets/GameAssets/UI/Prefab/Dialog/" + assetName));
        }
    }

    /// <summary>
    /// Count of MoveAsset coroutines in flight; DoHalfBodyTranslate waits on it and ResetDialog
    /// zeroes it.
    /// </summary>
    private int moveCount = 0;
    private IEnumerator MoveAsset(Transform asset, Vector3 from, Vector3 to)
    {
        moveCount++;

        asset.localPosition = from;

        // The speed makes each move last about halfBodyMoveTime whatever the distance: 400 units
        // over 0.2 s gives 2000 units per second. Unscaled time keeps the move independent of
        // Time.timeScale.
        float speed = Vector3.Distance(to, from) / halfBodyMoveTime;

        // The first step comes after a yield, so the asset sits at from for one frame.
        while (!asset.localPosition.CloseTo(to))
        {
            yield return 1;
            asset.localPosition = Vector3.MoveTowards(asset.localPosition, to, speed * Time.unscaledDeltaTime);
        }

        moveCount--;
    }

    private void PrintAssetTransform(Transform asset)
    {
        Log.E("-----------------------------");
        Log.E("asset {2}: local position:{0}, position: {1}", asset.localPosition, asset.position, asset.name);
        Log.E("asset parent {2}: local position:{0}, position: {1}", asset.parent.localPosition, asset.parent.position, asset.parent.name);
        RectTransform rect = asset.transform as RectTransform;
        Log.E("anchoredPosition:" + rect.anchoredPosition.ToString());
        Log.E("offsetMin:" + rect.offsetMin.ToString());
        Log.E("offsetMax:" + rect.offsetMax.ToString());
        Log.E("anchorMin:" + rect.anchorMin.ToString());
        Log.E("anchorMax:" + rect.anchorMax.ToString());
        Log.E("pivot:" + rect.pivot.ToString());
        Log.E("sizeDelta:" + rect.sizeDelta.ToString());
        Transform halfbody = asset.Find("imgHalfBody");
        if (halfbody != null)
        {
            RectTransform rectHalfBody = halfbody as RectTransform;
            Log.E("anchoredPosition:" + rectHalfBody.anchoredPosition.ToString());
            Log.E("offsetMin:" + rectHalfBody.offsetMin.ToString());
            Log.E("offsetMax:" + rectHalfBody.offsetMax.ToString());
            Log.E("anchorMin:" + rectHalfBody.anchorMin.ToString());
            Log.E("anchorMax:" + rectHalfBody.anchorMax.ToString());
            Log.E("pivot:" + rectHalfBody.pivot.ToString());
            Log.E("sizeDelta:" + rectHalfBody.sizeDelta.ToString());
        }
    }

    /// <summary>
    /// Calls Destroy on every on-stage role's GameObject and empties both lists, so later lines
    /// load fresh instances.
    /// </summary>
    private void ClearTalkAssets()
    {
        for (int i = 0; i < leftRoles.Count; i++)
        {
            leftRoles[i].gameObject.Destroy();
        }

        for (int i = 0; i < rightRoles.Count; i++)
        {
            rightRoles[i].gameObject.Destroy();
        }

        leftRoles.Clear();
        rightRoles.Clear();
    }

    /// <summary>
    /// Filled by OnBgSpriteLoad and polled by DoFadeinStoryBg.
    /// </summary>
    private Sprite currentLoadingBgSprite = null;
    private IEnumerator DoFadeinStoryBg(string bgName, int fadeinType,
        int bgup, int bgdown, int bgleft, int bgright)
    {
        // 设置故事剧情bg
        //背景图\选择背景图:startpage_bg04(图片名)
        string[] splitStr = bgName.Split(':');
        // bg must be package:image with exactly one colon. Any other form skips the background,
        // and the text shows at once.
        if (splitStr.Length != 2)
        {
            yield break;
        }

        string packageName = splitStr[0];
        string imgName = splitStr[1];
        // Cleared before loading so a sprite from an earlier line cannot end the wait.
        currentLoadingBgSprite = null;
        // ResMgr may remap the package name for this image before loading.
        packageName = ResMgr.Instance.GetAssetRemappingPackage(packageName, imgName);
        ResMgr.Instance.LoadMultiSpriteAsset(packageName, new string[] { imgName}, OnBgSpriteLoad);
        // Waits up to about 2 seconds of unscaled time; if no sprite arrives, the background stays
        // hidden.
        for (float waitTime = 0; currentLoadingBgSprite == null && waitTime < 2; waitTime += Time.unscaledDeltaTime)
        {
            yield return 1;
        }

        if (currentLoadingBgSprite == null)
        {
            yield break;
        }

        // Only fade type 0 shows the image; any other value leaves bg hidden.
        if (fadeinType == 0)   // 渐显
        {
            Image img = transform.Find("Story/bg").GetComponent<Image>();

            RectTransform rt = img.GetComponent<RectTransform>();
            // Edge insets: left and bottom are used as given, right and top are negated. The
            // defaults place the image 93 units in from top and bottom at full width.
            rt.offsetMin = new Vector2(bgleft, bgdown);
            rt.offsetMax = new Vector2(-bgright, -bgup);

            img.color = img.color.SetAlpha(0);
            img.sprite = currentLoadingBgSprite;
            img.gameObject.SetActive(true);

            // Alpha rises by 1 / defaultFadeBgTime per second, so it reaches 1 after about 0.4 s
            // with the default; the final set covers frame rounding.
            for (float time = 0, speed = 1 / defaultFadeBgTime; time < defaultFadeBgTime; time += Time.unscaledDeltaTime)
            {
                yield return 1;
                img.color = img.color.SetAlpha(Mathf.MoveTowards(img.color.a, 1, speed * Time.unscaledDeltaTime));
            }
            img.color = img.color.SetAlpha(1);
        }

        yield break;
    }

    private void OnBgSpriteLoad(Sprite[] sps)
    {
        // Only the first sprite is used. A null or empty result leaves the field null, so the wait
        // times out.
        if (sps != null && sps.Length > 0)
        {
            currentLoadingBgSprite = sps[0];
        }
    }

    /// <summary>
    /// Hiding triggers OnDisable, which resets the dialog, and autoHide returns to true for the
    /// next dialog.
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
        autoHide = true;
    }

    public delegate void DialogCallback();
}
