/*
 * Runs a 19-point sea-exploration map page: it caches the map's transforms, draws each point's
 * state, sails a ship sprite between points and reacts to the event at the point it reaches. All
 * map data lives in the WorldExploreData singleton, and the page registers itself there as
 * UIExplore. Its public methods, such as UpdateWorldExploreData, ShowCurrentAward, DealWithQuickGo
 * and the two map-error handlers, are the entry points for outside refreshes. Each redraw first
 * recomputes the per-point flags in showStates through UpdateShowState, then applies sprites,
 * click handlers, event icons and visited flags. A click on a moveable point starts the
 * DoMoveMyShip coroutine, which ends in ProcessPointEvent; that step starts a battle, opens the
 * chest page or sends a move request. The shared isMoving flag blocks further clicks until the
 * next redraw clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIWorldExplore : UIBasePage
{
    /// <summary>
    /// Distance per second handed to Vector3.MoveTowards after scaling by Time.deltaTime. At 60 fps
    /// each frame advances 0.3 / 60 = 0.005 units, so a 1.5-unit leg takes about 5 seconds.
    /// </summary>
    const float Ship_Move_Speed = 0.3f;

    private Transform myship;

    private Transform eventWoodBox;

    private Transform eventSilverBox;

    private Transform eventGoldenBox;

    private Transform eventEnemyNormal;

    private Transform eventEnemyHero;

    private Transform eventUnknown;

    private int[] explorePointEvent = new int[19];

    private Transform throughFlag;

    private Transform efxMoveable;

    private SpriteRenderer pointBgYes;

    private SpriteRenderer pointBgNo;

    private SpriteRenderer pointBgNow;

    private Transform[] explorePoints;

    /// <summary>
    /// Maps the event-type names returned by WorldExploreData.GetEventName to template transforms
    /// under GrpEvent. ShowPointEvent clones these templates for each point. A name with no entry
    /// makes GetEventAsset return null, and no icon is created for that point.
    /// </summary>
    private Dictionary<string, Transform> eventAssets = new Dictionary<string, Transform>();

    /// <summary>
    /// Per-point display flags, rebuilt from scratch by UpdateShowState on every redraw.
    /// exploreable means reachable from the current point through the connection graph. showevent
    /// shows the event icon, moveable makes the point a sail target, and passby marks a visited
    /// point that gets a Through flag.
    /// </summary>
    private struct PointShowState
    {
        public bool exploreable;
        public bool showevent;
        public bool moveable;
        public bool passby;
        public bool current;
    }

    /// <summary>
    /// Indexed the same way as explorePoints and the point numbers used by WorldExploreData; both
    /// arrays have 19 entries.
    /// </summary>
    private PointShowState[] showStates = new PointShowState[19];

    /// <summary>
    /// Set true when a sailing animation starts and cleared only at the end of
    /// UpdateWorldExploreData. While it is true, clicks on moveable points are ignored, so clicks
    /// stay blocked until that redraw runs.
    /// </summary>
    private bool isMoving = false;

    /// <summary>
    /// Read from the open parameters. When true, InitializePage redraws from the data already held
    /// instead of requesting the map, and closing the page goes through TranscriptTool instead of
    /// Close.
    /// </summary>
    private bool openFromBattle = false;

    /// <summary>
    /// Base icon name of the active ship's item, or empty when there is no active ship or no
    /// item-table entry. The suffixes R, U and D select the right-, up- and down-facing sprites
    /// below.
    /// </summary>
    private string myShipIcon;
    private Sprite myShipR;
    private Sprite myShipU;
    private Sprite myShipD;

    private int currentOpeningChestPoint = 0;

    private int currentOpeningChestCount = 0;

    /// <summary>
    /// Single shared animation objects used by DoShowMysteryAward. Each one is reparented to the
    /// current point when played and stays there after it is hidden.
    /// </summary>
    private Transform seaAnim;

    private Transform goldAnim;

    private Transform boomAnim;

    /// <summary>
    /// Factory that adds the page component to the UI root and configures it. The asset bundle
    /// entry names the ExploreUIPage prefab, which InitializePage then looks up under PageBody.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIWorldExplore newPage = UIManager.Instance.UIRoot.AddComponent<UIWorldExplore>();
        newPage.PageID = UIPageIDs.PAGE_ID_WORLD_EXPLORE;
        newPage.PageAnimInType = 1;
        newPage.PageAnimOutType = 0;
        newPage.IsLoadFromResource = false;
        newPage.IsTop = true;
        newPage.StrAssetBundle = new string[] { "ui/explore:ExploreUIPage" };
        return newPage;
    }

    /// <summary>
    /// Only the optional boolean open_from_battle is read; when the field is absent openFromBattle
    /// stays false. InitializePage and OnClickClose both branch on the value read here.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null)
        {
            if (OpenPara.HasField("open_from_battle"))
            {
                openFromBattle = OpenPara["open_from_battle"].b;
            }
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // Resets the player's EndBattlePopPage marker to 0 only when it names this page, so
        // markers pointing at other pages are left untouched.
        if (GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage == PageID)
        {
            GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;
        }

        // Without the prefab root, initialization stops here and every cached reference stays
        // null.
        Transform pageTrans = PageBody.transform.Find("ExploreUIPage");
        if (pageTrans == null)
        {
            return;
        }

        myShipIcon = string.Empty;
        if (GameMgr.Instance.LocalPlayerInfo.Ship != null && GameMgr.Instance.LocalPlayerInfo.Ship.ActiveShip != null)
        {
            int activeShipId = GameMgr.Instance.LocalPlayerInfo.Ship.ActiveShip.ID;
            ItemTable itemTable = DataTableMgr.Instance.GetItemTable(activeShipId);
            if (itemTable != null)
            {
                myShipIcon = itemTable.Icon;
            }
        }

        SetButtonEventListener(
            UIUtility.GetComponentByPath<Button>(pageTrans, "TopMenu/BtnBack", false),
            OnClickClose);

        SetButtonEventListener(
            UIUtility.GetComponentByPath<Button>(pageTrans, "Start/ImgFrame/BtnGo", false),
            OnClickStart);

        SetButtonEventListener(
            UIUtility.GetComponentByPath<Button>(pageTrans, "Start/ImgFrame/BtnQuickGo", false),
            OnClickQuickStart);

        Transform tMenu = pageTrans.Find("TopMenu");
        if (tMenu != null)
        {
            FillMenu(tMenu.gameObject);
            InitMenu(tMenu.gameObject);
        }

        // Point i is the child named "GrpPoint/i", so array indices match the point numbers used
        // by WorldExploreData and its connection table.
        explorePoints = new Transform[19];
        for (int i = 0; i < explorePoints.Length; i++)
        {
            explorePoints[i] = pageTrans.Find("GrpPoint/" + i);
        }

        myship = pageTrans.Find("MyShip");
        eventWoodBox = pageTrans.Find("GrpEvent/WoodBox");
        eventSilverBox = pageTrans.Find("GrpEvent/SilverBox");
        eventGoldenBox = pageTrans.Find("GrpEvent/GoldenBox");
        eventEnemyNormal = pageTrans.Find("GrpEvent/EnemyNormal");
        eventEnemyHero = pageTrans.Find("GrpEvent/EnemyHero");
        eventUnknown = pageTrans.Find("GrpEvent/Unknown");
        throughFlag = pageTrans.Find("ThroughFlag");

        // Clearing first matters because Dictionary.Add throws on a duplicate key if the page is
        // initialized again on the same instance.
        eventAssets.Clear();
        eventAssets.Add("event_type_box_wooden", eventWoodBox);
        eventAssets.Add("event_type_box_silver", eventSilverBox);
        eventAssets.Add("event_type_box_gold", eventGoldenBox);
        eventAssets.Add("event_type_enemy_normal", eventEnemyNormal);
        eventAssets.Add("event_type_enemy_hero", eventEnemyHero);
        eventAssets.Add("event_type_mystery", eventUnknown);

        pointBgYes = UIUtility.GetComponentByPath<SpriteRenderer>(pageTrans.gameObject, "GrpPointBg/Explore_Yes", false);
        pointBgNo = UIUtility.GetComponentByPath<SpriteRenderer>(pageTrans.gameObject, "GrpPointBg/Explore_No", false);
        pointBgNow = UIUtility.GetComponentByPath<SpriteRenderer>(pageTrans.gameObject, "GrpPointBg/Explore_Now", false);
        efxMoveable = pageTrans.Find("GrpPointBg/EfxMoveable");

        seaAnim = pageTrans.Find("GrpAnim/SeaAnim");
        goldAnim = pageTrans.Find("GrpAnim/GoldAnim");
        boomAnim = pageTrans.Find("GrpAnim/BoomAnim");

        // When the global sound volume is zero, the bomb and coin audio sources are muted;
        // otherwise they keep the volume set in the prefab. The two log lines print the volumes
        // before and after this check.
        GameObject BoomGo = FindElementGo("ExploreUIPage/GrpAnim/BoomAnim/Audio_Bomb_02");
        GameObject CoinGo = FindElementGo("ExploreUIPage/GrpAnim/GoldAnim/Audio_Coin");
        AudioSource audioBomb = BoomGo.GetComponent<AudioSource>();
        AudioSource audioCoin = CoinGo.GetComponent<AudioSource>();

        Log.d("音量大小：" + audioBomb.volume + " " + audioCoin.volume);
        if (MusicMgr.Instance.SoundVolume == 0f)
        {
            audioBomb.volume = 0;
            audioCoin.volume = 0;
        }
        Log.d("音量大小：" + audioBomb.volume + " " + audioCoin.volume); 
        // The Finish panel's two retry buttons are cached because RefreshFinishUI and
        // DealWithQuickGo later toggle their GameObjects.
        TryMoreOnceButton = FindElement<Button>(pageTrans.gameObject, "Finish/Btn/Image/Button/BtnGo");
        if (TryMoreOnceButton != null)
        {
            AddButtonEventListener(TryMoreOnceButton, OnClickTryMoreOnceButton);
        }
        TryMoreOnceQuickButton = FindElement<Button>(pageTrans.gameObject, "Finish/Btn/Image/Button/BtnQuickGo");
        if (TryMoreOnceQuickButton != null)
        {
            AddButtonEventListener(TryMoreOnceQuickButton, OnClickTryMoreOnceQuickButton);
        }

        // Facing sprites load from the "ui/comm/ship" bundle as icon name plus suffix. The
        // right-facing one is applied at start, and DoMoveMyShip and DoStartExplore swap between
        // all three.
        if (!string.IsNullOrEmpty(myShipIcon))
        {
            myShipR = ResMgr.Instance.LoadSprite("ui/comm/ship", myShipIcon + "R");
            myShipU = ResMgr.Instance.LoadSprite("ui/comm/ship", myShipIcon + "U");
            myShipD = ResMgr.Instance.LoadSprite("ui/comm/ship", myShipIcon + "D");
        }

        if (myShipR != null)
        {
            UIUtility.FillImage(myship, "Image", myShipR);
        }

        // Registration must happen before the map request, so that data callbacks can reach this
        // instance.
        WorldExploreData.Instance.UIExplore = this;
        // 请求探索地图数据
        if (!openFromBattle)
        {
            WorldExploreData.Instance.RequestWorldExploreMap();
        }
        else
        {
            UpdateWorldExploreData();
        }

        Show();

        // 奔溃后恢复弹窗
        if (WorldExploreData.Instance.DelayShowItemAwards != null) 
        {
            // Awards left pending in WorldExploreData are shown once. The list is then cleared and
            // set to null so a later InitializePage does not show them again.
            List<VirtualItem> items = WorldExploreData.Instance.DelayShowItemAwards.ConvertAll(a => VirtualItem.Creator(a.item_id, a.item_type, a.item_num));
            UIManager.Instance.MessagePopupGet(items);
            items.Clear();
            items = null;

            WorldExploreData.Instance.DelayShowItemAwards.Clear();
            WorldExploreData.Instance.DelayShowItemAwards = null;
        }
    }

    /// <summary>
    /// Returns early when already disposed. Otherwise it drops every cached reference and only then
    /// calls base.Dispose.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        explorePointEvent = null;

        myship = null;
        eventWoodBox = null;
        eventSilverBox = null;
        eventGoldenBox = null;
        eventEnemyNormal = null;
        eventEnemyHero = null;
        eventUnknown = null;
        throughFlag = null;
        efxMoveable = null;

        pointBgYes = null;
        pointBgNo = null;
        pointBgNow = null;

        explorePoints = null;

        if (eventAssets != null)
        {
            eventAssets.Clear();
            eventAssets = null;
        }

        myShipR = null;
        myShipU = null;
        myShipD = null;

        seaAnim = null;
        goldAnim = null;
        boomAnim = null;

        TryMoreOnceButton = null;
        TryMoreOnceQuickButton = null;

        showStates = null;

        base.Dispose();
    }

    public void OnRequestWorldExploreMapError()
    {
        // On a map-request error, only the Finish panel and the remaining-count text are
        // refreshed.
        RefreshFinishUI();
    }

    public void OnRequestWorldExploreMapErrorAsNoCount()
    {
        RefreshFinishUI();
        // Same as the plain error case, but the Start panel is also hidden because no entries
        // remain for today.
        UIUtility.SetVisible(PageBody.transform, "ExploreUIPage/Start", false);
    }

    private void RefreshFinishUI()
    {
        // The Finish panel shows when the ship is on point 17, the last point, or when today's
        // count equals the maximum. At point 17 HasStart is reset to false, so the next run begins
        // from the Start panel. Example: a maximum of 3 with 1 used writes the rest-today text
        // plus "2/3" and shows both retry buttons.
        int maxCount = WorldExploreData.GetWorldExploreMaxEnterCount();
        bool isLastpoint = WorldExploreData.Instance.CurrentPoint == 17;
        bool isExploreFinish = WorldExploreData.Instance.todayExploredCount == maxCount;
        if (isLastpoint)
        {
            WorldExploreData.Instance.HasStart = false;
        }
        UIUtility.SetVisible(PageBody.transform, "ExploreUIPage/Finish", isLastpoint ? true : isExploreFinish);
        Text timesText = FindElement<Text>("ExploreUIPage/Finish/Btn/Image/Times/Text");
        if (timesText != null)
        {
            if (isExploreFinish)
            {
                FillText(timesText, KeywordsMgr.T("MSG_EXPLORE_NO_TIME"));
                DisActiveGo(TryMoreOnceButton.transform.gameObject);
                DisActiveGo(TryMoreOnceQuickButton.transform.gameObject);
            }
            else
            {
                FillText(timesText, KeywordsMgr.T("MSG_EXPLORE_REST_TODAY") + (maxCount - WorldExploreData.Instance.todayExploredCount ) + "/" + maxCount);
                ActiveGo(TryMoreOnceButton.transform.gameObject);
                ActiveGo(TryMoreOnceQuickButton.transform.gameObject);
            }
        }
    }

    public void DealWithQuickGo()
    {
        // Used after a quick exploration. It refreshes the top menu, writes the same times text as
        // RefreshFinishUI, and then forces Finish visible and Start hidden whatever point the ship
        // is on.
        GameObject go = FindElementGo("ExploreUIPage/TopMenu");
        if (go != null)
        {
            FillMenu(go);
        }

        int maxCount = WorldExploreData.GetWorldExploreMaxEnterCount();
        bool isExploreFinish = WorldExploreData.Instance.todayExploredCount == maxCount;
        Text timesText = FindElement<Text>("ExploreUIPage/Finish/Btn/Image/Times/Text");
        if (timesText != null)
        {
            if (isExploreFinish)
            {
                FillText(timesText, KeywordsMgr.T("MSG_EXPLORE_NO_TIME"));
                DisActiveGo(TryMoreOnceButton.transform.gameObject);
                DisActiveGo(TryMoreOnceQuickButton.transform.gameObject);
            }
            else
            {
                FillText(timesText,KeywordsMgr.T("MSG_EXPLORE_REST_TODAY") + (maxCount - WorldExploreData.Instance.todayExploredCount) + "/" + maxCount);
                ActiveGo(TryMoreOnceButton.transform.gameObject);
                ActiveGo(TryMoreOnceQuickButton.transform.gameObject);
            }
        }
        UIUtility.SetVisible(PageBody.transform, "ExploreUIPage/Finish" , true);
        UIUtility.SetVisible(PageBody.transform, "ExploreUIPage/Start", false);
    }

    public void UpdateWorldExploreData()
    {
        // Without map info it requests the map and draws nothing. A negative CurrentPoint also
        // leaves the map as it is.
        if (WorldExploreData.Instance.WorldExploreInfo == null)
        {
            WorldExploreData.Instance.RequestWorldExploreMap();
            return;
        }

        if (WorldExploreData.Instance.CurrentPoint < 0)
        {
            return;
        }

        // 移动到当前位置
        Transform currentPoint = explorePoints[WorldExploreData.Instance.CurrentPoint];
        // The ship is snapped to the current point only after the run has started. Before that,
        // DoStartExplore positions and reveals it.
        if (WorldExploreData.Instance.HasStart && myship != null)
        {
            myship.position = currentPoint.position;
            UIUtility.SetVisible(myship, "EfxMovetail", false);
            myship.gameObject.SetActive(true);
        }

        // The flags must be rebuilt before the loop below reads them.
        UpdateShowState();

        // 刷新地图显示状态
        for (int i = 0; i < explorePoints.Length; i++)
        {
            Transform point = explorePoints[i];
            // Sprite choice per point: moveable points take the Explore_Now sprite, other
            // reachable points take Explore_Yes, and the rest take Explore_No. Each sprite is
            // copied from a template SpriteRenderer, or set to null when that template is missing.
            if (showStates[i].moveable)
            {
                // 可移动
                EnableMove(i);
                UIUtility.FillImage(point, string.Empty, pointBgNow != null ? pointBgNow.sprite : null);
            }
            else
            {
                // 不可移动
                DisableMove(i);
                if (showStates[i].exploreable)
                {
                    UIUtility.FillImage(point, string.Empty, pointBgYes != null ? pointBgYes.sprite : null);
                }
                else
                {
                    UIUtility.FillImage(point, string.Empty, pointBgNo != null ? pointBgNo.sprite : null);
                }
            }

            if (showStates[i].showevent)
            {
                ShowPointEvent(i);
            }
            else
            {
                HidePointEvent(i);
            }

            if (showStates[i].passby)
            {
                // The Find check makes sure one Through clone exists per visited point, so
                // repeated redraws do not stack copies. A point that is no longer visited loses
                // its clone.
                if (point.Find("Through") == null)
                {
                    GameObject go = Instantiate(throughFlag.gameObject);
                    go.name = "Through";
                    go.transform.SetParent(point);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    go.SetActive(true);
                }
            }
            else
            {
                Transform through = point.Find("Through");
                if (through != null)
                {
                    UnityEngineExtends.Destroy(through.gameObject);
                }
            }
        }

        RefreshFinishUI();

        // Start is hidden at the last point or when today's count is used up. Otherwise it shows
        // only before the run has started.
        int maxCount = WorldExploreData.GetWorldExploreMaxEnterCount();
        bool isLastpoint = WorldExploreData.Instance.CurrentPoint == 17;
        bool isExploreFinish = WorldExploreData.Instance.todayExploredCount == maxCount;
        if (isLastpoint || isExploreFinish)
        {
            UIUtility.SetVisible(PageBody.transform, "ExploreUIPage/Start", false);
        }
        else
        {
            UIUtility.SetVisible(PageBody.transform, "ExploreUIPage/Start", !WorldExploreData.Instance.HasStart);
        }

        GameObject g = FindElementGo("ExploreUIPage/TopMenu");
        if (g != null)
        {
            FillMenu(g);
        }
        // This is the only place that clears isMoving after a move, which re-enables clicks on
        // moveable points.
        isMoving = false;
    }

    /// <summary>
    /// Rebinds the point's click handler. RemoveAllListeners runs first so repeated redraws never
    /// pile up handlers. The handler reads CurrentPoint at click time as the start of the move, and
    /// toPoint is a per-call copy captured by the delegate.
    /// </summary>
    private void EnableMove(int point)
    {
        Transform tPoint = explorePoints[point];

        Button button = tPoint.GetComponent<Button>();
        if (button != null)
        {
            button.interactable = true;
            button.onClick.RemoveAllListeners();
            int toPoint = point;
            button.onClick.AddListener(delegate()
            {
                if (isMoving)
                {
                    return;
                }
                MoveMyShip(WorldExploreData.Instance.CurrentPoint, toPoint);
            });
        }

        // The moveable effect is cloned once per point and made the first sibling. In UGUI the
        // first sibling draws first, so the effect sits behind the point's other children.
        Transform efxMoveT = tPoint.Find("EfxMoveable");
        if (efxMoveT == null)
        {
            efxMoveT = Instantiate(efxMoveable.gameObject).transform;
            efxMoveT.gameObject.name = "EfxMoveable";
            efxMoveT.SetParent(tPoint);
            efxMoveT.localScale = Vector3.one;
            efxMoveT.localPosition = Vector3.zero;
            efxMoveT.SetAsFirstSibling();
        }
        efxMoveT.gameObject.SetActive(true);
    }

    /// <summary>
    /// Keeps the button interactable but makes a click show a message instead of moving. Visited
    /// points show MSG_EXPLORE_BAN_AND_NO_PASS and other points MSG_EXPLORE_BAN_AND_PASS. The Now
    /// sprite is reverted to Yes, and the moveable effect clone is destroyed.
    /// </summary>
    private void DisableMove(int point)
    {
        Transform tPoint = explorePoints[point];

        Button button = tPoint.GetComponent<Button>();
        if (button != null)
        {
            if (showStates[point].passby)
            {
                button.interactable = true;
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(delegate()
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EXPLORE_BAN_AND_NO_PASS"));
                });
            }
            else
            {
                button.interactable = true;
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(delegate()
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EXPLORE_BAN_AND_PASS"));
                });
            }
        }

        if (pointBgYes != null && pointBgNow != null)
        {
            UnityEngine.UI.Image im = tPoint.GetComponent<UnityEngine.UI.Image>();
            if (im != null && im.sprite == pointBgNow.sprite)
            {
                im.sprite = pointBgYes.sprite;
            }
        }

        Transform efxMoveT = tPoint.Find("EfxMoveable");
        if (efxMoveT != null)
        {
            UnityEngineExtends.Destroy(efxMoveT.gameObject);
        }
    }

    /// <summary>
    /// Point 17 never gets an event icon. Other points get one clone, made on first show from the
    /// template for their event name and named Event. Later calls reuse that clone, so a changed
    /// event type needs the old clone destroyed first, as OnClickTryMoreOnceButton does.
    /// </summary>
    private void ShowPointEvent(int point)
    {
        if (point == 17)
        {
            return;
        }

        Transform tPoint = explorePoints[point];
        Transform tEvent = tPoint.Find("Event");
        if (tEvent == null)
        {
            string eventName = WorldExploreData.Instance.GetEventName(point);
            Transform eventAsset = GetEventAsset(eventName);
            if (eventAsset != null)
            {
                GameObject go = Instantiate(eventAsset.gameObject);
                go.name = "Event";
                go.transform.SetParent(tPoint);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
                tEvent = go.transform;

                // Hero-enemy icons also show the captain's portrait and frame, taken from
                // WorldExploreData.GetCaptain for the point.
                if (eventName.CompareTo("event_type_enemy_hero") == 0)
                {
                    PlayerActor captain = WorldExploreData.Instance.GetCaptain(point);
                    UIUtility.FillIcon(captain, UIUtility.GetComponentByPath<UnityEngine.UI.Image>(go,"Moveable/ImgFellow",false));
                    UIUtility.FillFrame(captain, UIUtility.GetComponentByPath<UnityEngine.UI.Image>(go, "Moveable/ImgFrame", false));
                }
            }
        }

        // On a passed-by point, the open image replaces the closed one, but only when the template
        // has both children.
        if (tEvent !=null &&WorldExploreData.Instance.GetStatus(point) == ExplorePointStatus.EXPLORE_MAP_POINT_STATUS_PASS_BY)
        {
            if (tEvent.Find("Moveable/Img") != null && tEvent.Find("Moveable/Img_open") != null)
            {
                tEvent.Find("Moveable/Img_open").gameObject.SetActive(true);
                tEvent.Find("Moveable/Img").gameObject.SetActive(false);
            }
        }
        
        if (tEvent != null)
        {
            // The animator runs only on moveable points. Deactivating and reactivating the icon's
            // GameObject resets its Animator, which restarts the animation from its default state.
            Animator animator = tEvent.GetComponent<Animator>();
            if (animator != null)
            {
                animator.enabled = showStates[point].moveable;
            }

            if (showStates[point].moveable)
            {
                tEvent.gameObject.SetActive(false);
                tEvent.gameObject.SetActive(true);
            }
            else
            {
                tEvent.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides the icon without destroying it, so a later ShowPointEvent reuses the same clone and
    /// its open or closed state.
    /// </summary>
    private void HidePointEvent(int point)
    {
        Transform tPoint = explorePoints[point];
        Transform tEvent = tPoint.Find("Event");

        if(explorePoints[point].Find("Event") !=null)
        {
            tEvent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the template for a known event name, or null for any other name.
    /// </summary>
    private Transform GetEventAsset(string eventName)
    {
        if (eventAssets.ContainsKey(eventName))
        {
            return eventAssets[eventName];
        }
        else
        {
            return null;
        }
    }

    private void MoveMyShip(int from, int to)
    {
        StartCoroutine(DoMoveMyShip(from, to));
    }

    /// <summary>
    /// Snaps the ship to the start point and sets isMoving. It creates the trail effect under
    /// EfxMovetail only if it is not already there, then picks a facing sprite from the travel
    /// direction.
    /// </summary>
    private IEnumerator DoMoveMyShip(int from, int to)
    {
        myship.position = explorePoints[from].position;
        isMoving = true;
        Transform efxMovetail = myship.Find("EfxMovetail");

        GameObject effectGo = FindElementGo(efxMovetail.gameObject, "EFX_ExploreUI_ship_perfab");
        if (effectGo == null && EffectCfg != null)
        {
            effectGo = EffectCfg.ShowEffect("EFX_ExploreUI_ship_perfab", efxMovetail);
        }

        // 调整起始点和终点
        Vector3 directSrc = Vector3.right;
        // Vector3.Angle gives an unsigned angle from +x between 0 and 180 degrees, so the y sign
        // picks up versus down. Example: a direction of (1,1) gives 45° with y > 0, so the up
        // sprite is used and the trail is rotated +45°. A direction of (1,-1) gives the down
        // sprite and -45°. Anything within 10° of +x keeps the right sprite.
        Vector3 directDst = (explorePoints[to] as RectTransform).anchoredPosition3D - (myship as RectTransform).anchoredPosition3D;
        float angleBetween = Vector3.Angle(directSrc, directDst);
        if (!string.IsNullOrEmpty(myShipIcon))
        {
            if (angleBetween < 10)
            {
                if(myShipR != null)
                {
                    UIUtility.FillImage(myship, "Image", myShipR);
                }
            }
            else
            {
                if (directDst.y > 0 && myShipU != null)
                {
                    UIUtility.FillImage(myship, "Image", myShipU);
                }
                
                if(directDst.y <= 0 && myShipD != null)
                {
                    UIUtility.FillImage(myship, "Image", myShipD);
                }
            }
        }

        if (efxMovetail != null)
        {
            efxMovetail.localEulerAngles = new Vector3(0, 0, directDst.y > 0 ? angleBetween : -angleBetween);
            efxMovetail.gameObject.SetActive(true);
        }

        // After one frame, the departure point's event icon is shown again; the last redraw hid it
        // because it was the current point.
        yield return null;
        ShowPointEvent(from);
        // MoveTowards never overshoots, so the loop ends once the ship is within 0.001 of the
        // target. The final assignment then snaps the ship exactly onto the target.
        while (!PocHelper.FEqual(myship.position, explorePoints[to].position, 0.001f))
        {
            myship.position = Vector3.MoveTowards(myship.position, explorePoints[to].position, Ship_Move_Speed * Time.deltaTime);
            yield return null;
        }

        if (efxMovetail != null)
        {
            efxMovetail.gameObject.SetActive(false);
        }
        myship.position = explorePoints[to].position;

        ProcessPointEvent(to);
    }

    private void ProcessPointEvent(int point)
    {
        // Enemy events start a battle only when a dungeon exists for the point. Otherwise a plain
        // redraw clears isMoving and nothing else happens.
        string eventName = WorldExploreData.Instance.GetEventName(point);
        if (eventName.CompareTo("event_type_enemy_normal") == 0  
            ||eventName.CompareTo("event_type_enemy_hero")==0 
            ||eventName.CompareTo("event_type_enemy_boss")==0)
        {
            DungeonItem dungeon = WorldExploreData.Instance.GetDungeon(point);
            if(dungeon == null)
            {
                UpdateWorldExploreData();
                return;
            }
        
            StartCoroutine(DoPointBattle(point));


        }
        else if (eventName.CompareTo("event_type_box_wooden") == 0
            || eventName.CompareTo("event_type_box_silver") == 0
            || eventName.CompareTo("event_type_box_gold") == 0)
        {
            JSONObject para = new JSONObject();
            para.AddField("point", point);
            para.AddField("overlap", true);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_WORLD_EXPLORE_OPEN_CHEST, para);
        }
        else 
        {
            WorldExploreData.Instance.RequestWorldExploreMove(point);
        }
    }


    /// <summary>
    /// Entered from a battle, the page leaves through TranscriptTool with argument 7; otherwise it
    /// simply closes. The device back key uses the same path.
    /// </summary>
    private void OnClickClose()
    {
        if (openFromBattle) 
        {
            TranscriptTool.Instance.ReturnToMainCityOrWorldMap(7, null);
        }
        else 
        {
            Close();
        }
    }

    /// <summary>
    /// Update the show state of all points
    /// </summary>
    private void UpdateShowState()
    {
        // Every flag is cleared first, so nothing carries over from the previous redraw.
        for (int i = 0; i < showStates.Length; i++)
        {
            showStates[i].exploreable = false;
            showStates[i].showevent = false;
            showStates[i].moveable = false;
            showStates[i].passby = false;
            showStates[i].current = false;
        }

        // The current point is taken as given, so it must lie within 0 to 18 to index the arrays.
        int current = WorldExploreData.Instance.CurrentPoint;
        showStates[current].current = true;

        SetExploreable(WorldExploreData.Instance.CurrentPoint);

        for (int i = 0; i < showStates.Length; i++)
        {
            // After the start, each visited point other than the current one is flagged passby and
            // shows its event. Its neighbours show their events too, except the current point.
            if (WorldExploreData.Instance.HasStart)
            {
                // 通过过
                if (WorldExploreData.Instance.HasPassBy(i) && i != current)
                {
                    showStates[i].passby = true;
                    showStates[i].showevent = true;
                    
                    for (int j = 0; j < WorldExploreData.explorePointConnectInfo[i].Length; j++)
                    {
                        int next = WorldExploreData.explorePointConnectInfo[i][j];
                        if (next != current)
                        {
                            showStates[next].showevent = true;
                        }
                    }
                }
                else
                {
                    showStates[i].passby = false;
                }
            }

            // The current point never shows an event icon, while hero-enemy points show theirs
            // everywhere else, even before the start.
            if (i == current)
            {
                showStates[i].showevent = false;
            }
            else if (WorldExploreData.Instance.GetEventName(i).CompareTo("event_type_enemy_hero") == 0)
            {
                showStates[i].showevent = true;
            }
        }

        // Before the start, only the current point is moveable. After it, every neighbour of the
        // current point shows its event, and the unvisited ones become moveable. Example: if point
        // 3 connects to 4 and 5 and 4 is visited, only 5 is moveable, but both show icons.
        if (!WorldExploreData.Instance.HasStart)
        {
            showStates[current].moveable = true;
        }
        else
        {
            for (int i = 0; i < WorldExploreData.explorePointConnectInfo[current].Length; i++)
            {
                int next = WorldExploreData.explorePointConnectInfo[current][i];
                if (!WorldExploreData.Instance.HasPassBy(next))
                {
                    showStates[next].moveable = true;
                }
                showStates[next].showevent = true;
            }
        }
    }

    /// <summary>
    /// A depth-first flood fill over explorePointConnectInfo that marks every point reachable from
    /// the start point. The exploreable check stops it from revisiting points, so cycles in the
    /// graph end and each point is entered at most once.
    /// </summary>
    private void SetExploreable(int point)
    {
        showStates[point].exploreable = true;

        for (int i = 0; i < WorldExploreData.explorePointConnectInfo[point].Length; i++)
        {
            int next = WorldExploreData.explorePointConnectInfo[point][i];
            if (!showStates[next].exploreable)
            {
                SetExploreable(next);
            }
        }
    }

    private void OnClickStart()
    {
        StartCoroutine(DoStartExplore());
    }

    /// <summary>
    /// Checks run in order: credit must be strictly greater than the cost, so a cost of 50 with
    /// exactly 50 credit is refused. Then today's count must not equal the maximum, and the
    /// quick-explore function must be unlocked. Only then does the quick-check page open with the
    /// cost. needCount is only logged.
    /// </summary>
    private void OnClickQuickStart()
    {
        // 一键事件
        int nowCount = WorldExploreData.Instance.todayExploredCount;
        int needCostCredit = GameMgr.Instance.LocalPlayerInfo.VIP.GetExploreCost(nowCount);
        #region  一键探索界面显示隐藏按钮

        if (GameMgr.Instance.LocalPlayerInfo.Credit <= needCostCredit)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
        }
        else if (WorldExploreData.GetWorldExploreMaxEnterCount() == WorldExploreData.Instance.todayExploredCount)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_ENTER_CNT_NOT_ENOUGH"));
        }
        else if(!UIManager.Instance.CheckFunction(FunctionID.QuickExplore))
        {
            UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionUnLockDes(FunctionID.QuickExplore));
        }
        else
        {
            int needCount = WorldExploreData.GetWorldExploreMaxEnterCount() - WorldExploreData.Instance.todayExploredCount;
            JSONObject json = new JSONObject();

            json.AddField("Cost", needCostCredit);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_WORLD_EXPLORE_QUICK_CHECK, json);
            Log.d("开始一键探索{0}", needCount);
        }
        #endregion
    }

    private IEnumerator DoStartExplore()
    {
        // Redraws first, while HasStart is still false, so the ship is not snapped to a point and
        // the Start panel is then hidden. Without a ship transform, the run is only marked started
        // and no further redraw follows here.
        UpdateWorldExploreData();
        UIUtility.SetVisible(PageBody.transform, "ExploreUIPage/Start", false);

        if (myship == null)
        {
            WorldExploreData.Instance.HasStart = true;
            yield break;
        }

        // The opening leg always sails to point 1, starting 0.75 units to its left. The direction
        // is therefore near +x and the right-facing sprite is normally chosen.
        int to = 1;
        myship.position = explorePoints[to].position - 0.75f * new Vector3(1, 0, 0);
        isMoving = true;

        // 调整起始点和终点
        Vector3 directSrc = Vector3.right;
        Vector3 directDst = (explorePoints[to] as RectTransform).anchoredPosition3D - (myship as RectTransform).anchoredPosition3D;
        float angleBetween = Vector3.Angle(directSrc, directDst);
        if (!string.IsNullOrEmpty(myShipIcon))
        {
            if (angleBetween < 10)
            {
                if(myShipR != null)
                {
                    UIUtility.FillImage(myship, "Image", myShipR);
                }
            }
            else
            {
                if (directDst.y > 0 && myShipU != null)
                {
                    UIUtility.FillImage(myship, "Image", myShipU);
                }
                
                if(directDst.y <= 0 && myShipD != null)
                {
                    UIUtility.FillImage(myship, "Image", myShipD);
                }
            }
        }
        
        // The ship is revealed only after a frame, once its position and sprite are set.
        yield return null;
        myship.gameObject.SetActive(true);

        Transform efxMovetail = myship.Find("EfxMovetail");
        if (efxMovetail != null)
        {
            efxMovetail.localEulerAngles = new Vector3(0, 0, directDst.y > 0 ? angleBetween : -angleBetween);
            efxMovetail.gameObject.SetActive(true);
        }

        GameObject effectGo = FindElementGo(efxMovetail.gameObject, "EFX_ExploreUI_ship_perfab");
        if (effectGo == null && EffectCfg != null)
        {
            effectGo = EffectCfg.ShowEffect("EFX_ExploreUI_ship_perfab", efxMovetail);
        }

        while (!PocHelper.FEqual(myship.position, explorePoints[to].position, 0.001f))
        {
            myship.position = Vector3.MoveTowards(myship.position, explorePoints[to].position, Ship_Move_Speed * Time.deltaTime);
            yield return null;
        }

        if (efxMovetail != null)
        {
            efxMovetail.gameObject.SetActive(false);
        }
        myship.position = explorePoints[to].position;


        // Setting HasStart and then redrawing makes the ship's neighbours moveable and clears
        // isMoving.
        yield return null;
        WorldExploreData.Instance.HasStart = true;
        UpdateWorldExploreData();
    }

    /// <summary>
    /// Shows the Battle overlay for one second, then records the battle point. It builds the
    /// current scene item from the dungeon's ScreenId and starts the battle with that dungeon.
    /// ProcessPointEvent has already checked that the dungeon is not null.
    /// </summary>
    private IEnumerator DoPointBattle(int point)
    {
        UIUtility.SetVisible(PageBody.transform, "ExploreUIPage/Battle", true);
        yield return new WaitForSeconds(1);
        UIUtility.SetVisible(PageBody.transform, "ExploreUIPage/Battle", false);
        WorldExploreData.Instance.CurrentBattlePoint = point;

        DungeonItem dungeon = WorldExploreData.Instance.GetDungeon(point);
        GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem = new SceneItem(dungeon.ScreenId);
        GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon = dungeon;

        BattleShareData.LoadAndStart(new LogicBattleStartInfo((SceneItem)null, dungeon, true));
    }

    /// <summary>
    /// Mystery events get an animated reveal. Other events show a plain popup, and only when the
    /// list is non-empty.
    /// </summary>
    public void ShowCurrentAward(List<ProtoItemInfo> itemDiffs)
    {
        string eventName = WorldExploreData.Instance.GetEventName(WorldExploreData.Instance.CurrentPoint);
        if (eventName.CompareTo("event_type_mystery") == 0)
        {
            StartCoroutine(DoShowMysteryAward(itemDiffs));
        }
        else if (itemDiffs.Count > 0)
        {
            List<VirtualItem> items = itemDiffs.ConvertAll(a => VirtualItem.Creator(a.item_id, a.item_type, a.item_num));
            UIManager.Instance.MessagePopupGet(items);
            items.Clear();
            items = null;
        }
    }

    /// <summary>
    /// The first item decides the effect. A negative amount plays the boom animation, gold plays
    /// the gold animation, and sea heart plays the sea animation. Each of these waits 0.5 s, pops
    /// up every item, waits another second, then hides the animation. Any other item pops up alone
    /// with no animation.
    /// </summary>
    private IEnumerator DoShowMysteryAward(List<ProtoItemInfo> itemDiffs)
    {
        Transform currentPoint = explorePoints[WorldExploreData.Instance.CurrentPoint];

        // An empty list plays the boom animation for 1.5 s only when the player's gold is now
        // zero. Otherwise nothing is shown.
        if (itemDiffs.Count == 0)
        {
            // 黑洞，扣除全部金币
            if (GameMgr.Instance.LocalPlayerInfo.Gold == 0)
            {
                if (boomAnim != null)
                {
                    boomAnim.SetParent(currentPoint);
                    boomAnim.localPosition = Vector3.zero;
                    boomAnim.gameObject.SetActive(true);
                }
                yield return new WaitForSeconds(1.5f);
                if (boomAnim != null)
                {
                    boomAnim.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            ProtoItemInfo itemDiff = itemDiffs[0];
            if (itemDiff.item_num < 0)
            {
                    if (boomAnim != null)
                    {
                        boomAnim.SetParent(currentPoint);
                        boomAnim.localPosition = Vector3.zero;
                        boomAnim.gameObject.SetActive(true);
                    }
                    yield return new WaitForSeconds(0.5f);
                    UIMessage.Instance.MessagePopUp(itemDiffs.ConvertAll(a => VirtualItem.Creator(a.item_id, a.item_type, a.item_num)));
                    yield return new WaitForSeconds(1);
                    if (boomAnim != null)
                    {
                        boomAnim.gameObject.SetActive(false);
                    }
            }
            else if (itemDiff.item_id == (int)EItemID.GOLD)
            {
                    if (goldAnim != null)
                    {
                        goldAnim.SetParent(currentPoint);
                        goldAnim.localPosition = Vector3.zero;
                        goldAnim.gameObject.SetActive(true);
                    }
                    yield return new WaitForSeconds(0.5f);
                    UIMessage.Instance.MessagePopUp(itemDiffs.ConvertAll(a => VirtualItem.Creator(a.item_id, a.item_type, a.item_num)));
                    yield return new WaitForSeconds(1);
                    if (goldAnim != null)
                    {
                        goldAnim.gameObject.SetActive(false);
                    }
            }
            else if (itemDiff.item_id == (int)EItemID.SEA_HEART)
            {
                    if (seaAnim != null)
                    {
                        seaAnim.SetParent(currentPoint);
                        seaAnim.localPosition = Vector3.zero;
                        seaAnim.gameObject.SetActive(true);
                    }
                    yield return new WaitForSeconds(0.5f);
                    UIMessage.Instance.MessagePopUp(itemDiffs.ConvertAll(a => VirtualItem.Creator(a.item_id, a.item_type, a.item_num)));
                    yield return new WaitForSeconds(1);
                    if (seaAnim != null)
                    {
                        seaAnim.gameObject.SetActive(false);
                    }
            }
            else
            {
                UIMessage.Instance.MessagePopUp(VirtualItem.Creator(itemDiff.item_id, itemDiff.item_type, itemDiff.item_num));
            }
        }
    }

    /// <summary>
    /// Assigned in InitializePage and shown or hidden by RefreshFinishUI and DealWithQuickGo. Both
    /// are nulled in Dispose.
    /// </summary>
    private Button TryMoreOnceButton;
    private Button TryMoreOnceQuickButton;

    /// <summary>
    /// Destroys every point's Event clone before requesting a new map. ShowPointEvent reuses an
    /// existing clone, so without this the old event types would stay visible. Object.Destroy is
    /// deferred to the end of the frame, so iterating the children while destroying them is
    /// unaffected.
    /// </summary>
    private void OnClickTryMoreOnceButton()
    {
        UIUtility.SetVisible(PageBody.transform, "ExploreUIPage/Finish", false);
        foreach (Transform tPoint in explorePoints)
        {
            foreach (Transform child in tPoint)
            {
                if (child.name == "Event")
                {
                    UnityEngine.Object.Destroy(child.gameObject);
                }
            }
        }
        WorldExploreData.Instance.RequestWorldExploreMap();
    }

    //一键探索
    private void OnClickTryMoreOnceQuickButton()
    {
        // Runs the same checks and order as OnClickQuickStart, but on success it also hides the
        // Finish panel before opening the quick-check page.
        int nowCount = WorldExploreData.Instance.todayExploredCount;
        int needCostCredit = GameMgr.Instance.LocalPlayerInfo.VIP.GetExploreCost(nowCount);
        if (GameMgr.Instance.LocalPlayerInfo.Credit <= needCostCredit)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
        }
        else if (WorldExploreData.GetWorldExploreMaxEnterCount() == WorldExploreData.Instance.todayExploredCount)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_ENTER_CNT_NOT_ENOUGH"));
        }
        else if(!UIManager.Instance.CheckFunction(FunctionID.QuickExplore))
        {
            UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionUnLockDes(FunctionID.QuickExplore));
        }
        else
        {
            UIUtility.SetVisible(PageBody.transform, "ExploreUIPage/Finish", false);
            int needCount = WorldExploreData.GetWorldExploreMaxEnterCount() - WorldExploreData.Instance.todayExploredCount;
            JSONObject json = new JSONObject();

            json.AddField("Cost", needCostCredit);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_WORLD_EXPLORE_QUICK_CHECK, json);

            Log.d("开始一键探索{0}", needCount);
        }
    }
    public override void NotifyDeviceBackClicked()
    {
        OnClickClose();
    }
		
}
