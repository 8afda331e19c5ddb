/*
 * Runs the guild battlefield screen: a horizontally scrolling map with a ship for each living
 * member, the local player's own ship, guild score panels, a countdown and a final result list.
 * InitializePage reads the shared GuildBattleData, registers four battle events and builds the
 * ships. Update then polls that data on timers: it sends move requests, adds newly arrived ships,
 * updates the clock and switches to the result panel when the field ends. Taps on the map set the
 * local ship's target position, and taps on enemy ships request a fight once the start time has
 * passed. Event handlers start battles, drop dead ships and close the page, and Dispose clears the
 * ships and unregisters the events.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIGuildBattleFightPage : UIBasePage {
    /// <summary>
    /// Controllers keyed by member ID; used to find ships for clicks and death events, and to reuse
    /// them in FreshShips.
    /// </summary>
    private Dictionary<int, ShipCtrl> mAllShipCtrl = new Dictionary<int, ShipCtrl>();
    /// <summary>
    /// Points at the template "Ship" object itself, which serves as the local player's ship.
    /// </summary>
    private GameObject mMyShipGo = null;
    private GameObject GrpShip;
    /// <summary>
    /// Template cloned for every other member's ship; it is the same object as mMyShipGo.
    /// </summary>
    private GameObject OrigeShip;
    private GuildBattleData mGuildBattleData;
    private Texture2D BackGround;
    private Image BackImg;
    private GameObject GrpMiddle = null;

    /// <summary>
    /// Holds the same controllers as mAllShipCtrl, as a list so that SetShipLayer can sort them for
    /// draw order.
    /// </summary>
    private List<ShipCtrl> ShipList = new List<ShipCtrl>();
    /// <summary>
    /// Set when the page is opened with any open parameter, such as the one sent from the result
    /// page; leaving the field then also quits to the main scene.
    /// </summary>
    private bool mFromBattle = false;
    private float mRate = 0;
    private bool Filled = false;

    private GameObject GrpResultPart;
    /// <summary>
    /// Set once ShowBattleEnd runs. It stops Update from showing the result again, keeps the map's
    /// leave button hidden and lets the leave button skip its confirmation.
    /// </summary>
    private bool BattleEned = false;
    /// <summary>
    /// Seconds gathered toward the once-per-second work in Update; sortTime does the same for the
    /// half-second ship re-sort.
    /// </summary>
    private float mTimeTick = 0;
    private float sortTime = 0;
    private Text timeText = null;
    private GameObject LeaveBtn = null;
    private bool CanLeave = false;
    private Text timeDes = null;
    /// <summary>
    /// True once the start time has passed, as worked out in FillTime; OnClickShip refuses
    /// challenges while it is false.
    /// </summary>
    private bool mBattleStart = false;
    public static UIBasePage Creator() {
        UIGuildBattleFightPage uiPage = UIManager.Instance.UIRoot.AddComponent<UIGuildBattleFightPage>();
        uiPage.PageID = UIPageIDs.PAGE_GUILD_BATTLE_FIGHT;
        uiPage.PageAnimInType = UIBasePage.ANIM_FADEIN;
        uiPage.PageAnimOutType = UIBasePage.ANIM_FADEOUT;
        uiPage.IsLoadFromResource = false;
        uiPage.IsAutoDispose = true;
        uiPage.IsTop = true;
        uiPage.IsShow3DBackground = false;
        uiPage.StrAssetBundle = new string[] { "ui/guild:GuildFightBattleUIPage" };
        return uiPage;
    }
    public override void InitOpenParam() {
        base.InitOpenParam();
        if(OpenPara != null) {
            mFromBattle = true;
        }
    }
    public override void InitializePage() {
        base.InitializePage();
        // Shared battle data that Update polls and the event handlers read; Dispose drops this
        // reference.
        mGuildBattleData = GameMgr.Instance.LocalPlayerInfo.GuildBattleData;
        // These four listeners are removed again in Dispose.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_BATTLE_START, OnMemberBattleStartEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_BATTLE_END, OnMemberBattleEndEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_BATTLE_MEMBER_DIE, OnMemberDieEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_BATTLE_LEAVE_FIELD, OnLeaveFieldEvt);

        GrpMiddle = FindElementGo("GuildFightBattleUIPage/GrpMiddle");
        GrpShip = FindElementGo(GrpMiddle, "GrpShip");
        OrigeShip = FindElementGo(GrpShip, "Ship");
        BackImg = FindElement<Image>("GuildFightBattleUIPage/GrpMiddle/GrpShip/ImgBackground");
        if(BackImg != null) {
            BackImg.enabled = true;
            // Get reuses an existing component, and assigning onClick replaces any earlier handler
            // instead of adding one.
            GuildBattleMapEvent listener = GuildBattleMapEvent.Get(BackImg.gameObject);
            listener.onClick = OnClickMap;
        }

        Button part = FindElement<Button>(GrpMiddle, "BtnLeft");
        AddButtonEventListener(part, OnClickLeaveBattle);
        mMyShipGo = OrigeShip;
        // The local ship is registered first, so when FreshShips walks a guild, any member whose
        // ID is already in mAllShipCtrl gets no new clone.
        InitShip();

        if(BackGround == null) {
            // Loaded only once; OnBackAlphaLoad stores the texture when it arrives.
            ResMgr.Instance.LoadTextureAsset("res/bigimage", "Background_Ship_Alpha", OnBackAlphaLoad);
        }
        GameObject report = FindElementGo(GrpMiddle, "Report");
        DisActiveGo(report);
    }

    void InitShip()
    {
        InitMyShip();
        FreshShips(mGuildBattleData.EnemyGuildItem);
        FreshShips(mGuildBattleData.MyGuildData);
    }

    void InitMyShip()
    {
        var mMyName = FindElement<Text>(mMyShipGo, "Name");
        UIBasePage.FillText(mMyName, GameMgr.Instance.LocalPlayerInfo.NickName);
        var sc = ShipCtrl.Get(mMyShipGo);
        // The ship starts at the member's last known position; InitPos then snaps the map to an
        // edge when that position lies outside the scrollable range.
        mMyShipGo.transform.localPosition = mGuildBattleData.MySelf.OldPos;
        InitPos();
        sc.SetMember(mGuildBattleData.MySelf);
        sc.onMove = OnMyShipMove;
        sc.canMove = CanMove;
        sc.SetShipImage();
        // One call up front scrolls the map to the starting position; later calls come through the
        // ship's onMove callback.
        OnMyShipMove();
        AddShip(sc);
    }

    /// <summary>
    /// Movement gate handed to the local ship; it never blocks.
    /// </summary>
    bool CanMove() {
        return true;
    }

    void OnBackAlphaLoad(Texture map) {
        if(map != null) {
            BackGround = map as Texture2D;
        } else {
            Log.e("load map fialed");
        }
    }

    void AddShip(ShipCtrl sc) {
        // A duplicate ID is logged and ignored, so both collections hold at most one controller
        // per ID.
        if(!mAllShipCtrl.ContainsKey(sc.ID)) {
            mAllShipCtrl.Add(sc.ID, sc);
            ShipList.Add(sc);
        } else {
            Log.e(" shipctrl  already exist");
        }
    }

    void OnClickMap(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (mMyShipGo == null || GrpShip == null)
        { 
            return;
        }

        float x;
        Vector2 pos = eventData.position;
        // Converts the screen point to GrpShip-local coordinates by shifting the origin to the
        // screen centre and then undoing the map's horizontal scroll. With a 1280-wide screen, a
        // tap at x 900 and the map scrolled to -500 gives (900 - 640) - (-500) = 760.
        x = (pos.x - (Screen.width / 2)) - GrpShip.transform.localPosition.x;
        // No vertical scroll is applied, so y only shifts by half the screen height: a tap at y
        // 200 on a 720-high screen gives -160.
        float y = eventData.position.y - (Screen.height / 2);
        mGuildBattleData.MySelf.SetPos(x, y);
    }

    void InitPos() {
        if(GrpShip != null) {
            // backWGap is how much wider the background is than the screen, which is the largest
            // scroll. With a 2560-wide background on a 1280 screen it is 1280, so an own x of 1500
            // pins the map at -1280 and a negative x pins it at 0.
            float backWGap = BackImg.GetComponent<RectTransform>().rect.width - Screen.width;
            RectTransform tran = GrpShip.GetComponent<RectTransform>();

            if(mGuildBattleData.MySelf.OldPos.x < 0) {
                tran.localPosition = Vector3.zero;
            }
            if(mGuildBattleData.MySelf.OldPos.x >= backWGap) {
                tran.localPosition = new Vector3(-backWGap, 0, 0);
            }
        }
    }

    void OnMyShipMove() {
        float backW = BackImg.GetComponent<RectTransform>().rect.width;
        float backWGap = backW - Screen.width;
        // Between the edges (0 < x < backWGap) the map is offset by minus the ship's x; at or
        // beyond either edge the offset is left as it was.
        if(mGuildBattleData.MySelf.OldPos.x > 0 ) {
            if(GrpShip != null && mGuildBattleData.MySelf.OldPos.x < backWGap) {

                SinWaveWater ripple = FindElement<SinWaveWater>(GrpShip, "ImgBackground");

                GrpShip.transform.localPosition = new Vector3(-mGuildBattleData.MySelf.OldPos.x, 0, 0);
                // The ripple offset is the scrolled fraction of the background width: x 640 on a
                // 2560-wide background gives 0.25.
                ripple.PosOffset = new Vector2(-GrpShip.transform.localPosition.x / backW, 0);

            }
        }
    }

    public override void FillContent() {
        base.FillContent();
        FillInfo();
        Show();
    }
    void FillInfo() {
        // Update calls this every frame while Filled is false and enemy data exists, and
        // OnMemberDieEvt calls it after each death, so the panels are rebuilt from current data.
        if(Filled) {
            return;
        }
        GameObject view = FindElementGo("GuildFightBattleUIPage/GrpMiddle");
        GameObject enemy = FindElementGo(view, "Enemy");
        // Each panel is filled with its own guild plus the opposing guild, whose deaths become
        // this panel's kill count.
        FillGuildData(mGuildBattleData.EnemyGuildItem, enemy, mGuildBattleData.MyGuildData);
        GameObject own = FindElementGo(view, "Own");
        FillGuildData(mGuildBattleData.MyGuildData, own, mGuildBattleData.EnemyGuildItem);

        Image titleImg = FindElement<Image>(view, "TopMenu/Image/Image");
        FillTitleImg(titleImg);
    }

    void FillTitleImg(Image img) {
        if(img != null) {
            Sprite title = null;
            // Thursday to Sunday each pick their own title sprite; other days, or a sprite that
            // fails to load, leave the prefab's image as it is.
            if(mGuildBattleData.Date == DayOfWeek.Thursday) {
                title = ResMgr.Instance.LoadSprite("res/guildatlas", "Guildwar_title_8");
            } else if(mGuildBattleData.Date == DayOfWeek.Friday) {
                title = ResMgr.Instance.LoadSprite("res/guildatlas", "Guildwar_title_4");
            } else if(mGuildBattleData.Date == DayOfWeek.Saturday) {
                title = ResMgr.Instance.LoadSprite("res/guildatlas", "Guildwar_title_2");
            } else if(mGuildBattleData.Date == DayOfWeek.Sunday) {
                title = ResMgr.Instance.LoadSprite("res/guildatlas", "Guildwar_title_final");
            }
            if(title != null) {
                img.sprite = title;
            }

        }
    }

    void FillGuildData(GuildBattleItem self, GameObject itemGo, GuildBattleItem enemy) {
        if(self == null || itemGo == null || enemy == null) {
            return;
        }
        Text lbl;
        lbl = FindElement<Text>(itemGo, "Info/Level");
        FillText(lbl, "LV:" + self.Level);
        lbl = FindElement<Text>(itemGo, "Info/Name");
        FillText(lbl, self.Name);
        lbl = FindElement<Text>(itemGo, "Score/Left/Amount");
        FillText(lbl, self.PeopleAlive);
        lbl = FindElement<Text>(itemGo, "Score/Kill/Amount");
        // A guild's kill count is the number of people in the other guild who died.
        FillText(lbl, enemy.PeopleDie);
        Image img = FindElement<Image>(itemGo, "Flag");
        UIUtility.FillGuildIcon(self.IconID, img);
        GameObject lead = FindElementGo(itemGo, "Lead");
        // The lead marker shows only on a strictly higher alive count, so on a tie neither panel
        // shows it.
        if(self.PeopleAlive > enemy.PeopleAlive) {
            ActiveGo(lead);
        } else {
            DisActiveGo(lead);
        }
    }

    void FreshShips(GuildBattleItem guild) {
        if(guild == null) {
            return;
        }
        var gbmd = guild.Members;
        if(OrigeShip == null) {
            Log.e("null orige go");
            return;
        }
        // Dead members are skipped. A member with a controller is only touched when its ship is
        // hidden, and a member without one gets a new clone.
        for(int i = 0; i < gbmd.Length; i++) {
            ShipCtrl sc = null;
            if(!gbmd[i].Alive) {
                continue;
            }
            if(mAllShipCtrl.TryGetValue(gbmd[i].ID, out sc)) {
                if(!sc.StateShow) {
                    // Rebinds the hidden ship to the current member data before showing it again.
                    sc.SetMember(gbmd[i]);
                    sc.Show();
                }
            } else {
                GameObject tempGo = GameObject.Instantiate(OrigeShip) as GameObject;
                Log.d("new ships come here,ID:{0}", gbmd[i].ID);
                tempGo.name = "ship" + gbmd[i].ID;
                // Clones sit under GrpShip so they scroll with the map.
                tempGo.transform.SetParent(GrpShip.transform);
                tempGo.transform.localScale = Vector3.one;
                sc = ShipCtrl.Get(tempGo);
                tempGo.transform.localPosition = new Vector3(gbmd[i].OldPos.x, gbmd[i].OldPos.y, 0);
                sc.SetMember(gbmd[i]);
                sc.SetShipImage();
                AddShip(sc);
                Text name = FindElement<Text>(tempGo, "Name");
                // Ships of the local player's guild get blue names; all others get red.
                if(guild.ID == GameMgr.Instance.LocalPlayerInfo.GuildID) {
                    FillText(name, string.Format("<color={0}>{1}</color>",(object)ColorInfo.blue,(object)gbmd[i].Name));

                } else {
                    FillText(name, string.Format("<color={0}>{1}</color>", (object)ColorInfo.red, (object)gbmd[i].Name));
                    
                }
                GameObject kill = FindElementGo(tempGo, "Kill");
                // The kill badge is shown from 3 kills up and hidden below that; OnMemberDieEvt
                // later calls FreshKillNum on the killer.
                if(gbmd[i].Killed >= 3) {
                    ActiveGo(kill);
                    Text lbl = FindElement<Text>(kill, "Text");
                    FillText(lbl, gbmd[i].Killed);
                } else {
                    DisActiveGo(kill);
                }
                Button part = tempGo.GetComponent<Button>();
                // The click parameter is {GuildID, ID}, which OnClickShip reads as indexes 0 and
                // 1.
                AddButtonEventListener(part, OnClickShip, new object[] { gbmd[i].GuildID, gbmd[i].ID });
            }
        }
    }

    void OnClickShip(object param) {
        // A dead local player cannot challenge anyone.
        if(!mGuildBattleData.MySelf.Alive) {
            return;
        }
        object[] objArr = (object[])param;
        int enemyID = (int)objArr[1];
        ShipCtrl sc;
        if(mAllShipCtrl.TryGetValue(enemyID, out sc)) {
            // A target already in a fight, as leader or not, cannot be challenged.
            if((sc.Member.State == (int)PlayerState.FIGHTING || sc.Member.State == (int)PlayerState.LEADER_FIGHTING)) {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_BATTLE_CAN_NOT_CHALLENGE_FIGHTING_PLAYER"));
                return;
            }
        }
        // Only ships whose guild ID differs from the battle data's ID lead to a fight request;
        // clicks on other ships end here.
        if(objArr.Length >= 2 && mGuildBattleData.ID != (int)objArr[0]) {
            // Before the start time passes, a popup says the battle has not begun.
            if(!mBattleStart) {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_BATTLE_NOT_START"));
                return;
            }
            mGuildBattleData.MySelf.RequestStartFight(enemyID);
        }
    }

    void OnMemberBattleStartEvt(CoreEvent evt) {
        // A zero result means the start was accepted; any other value is a server error code
        // handed to the UI manager.
        if((int)evt.Data == 0) {
            StartCoroutine(DelayEnterBattle());

        } else {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    IEnumerator DelayEnterBattle() {
        // Resumes after the next physics step, then sends the battle message and enters the
        // battle.
        yield return new WaitForFixedUpdate();
        mGuildBattleData.MySelf.RequestSendBattleMsg();
        GameMgr.Instance.LocalPlayerInfo.BattleStartEndMgr.EnterBattle();
    }

    void OnMemberBattleEndEvt(CoreEvent evt) {

    }

    void OnMemberDieEvt(CoreEvent evt) {
        // Data holds the killer's ID at index 0 and the dead member's ID at index 1.
        object[] objArr = (object[])evt.Data;
        if(mAllShipCtrl.ContainsKey((int)objArr[1])) {
            // Only the lookup entry is removed here; if the member later shows up alive,
            // FreshShips finds no controller and makes a new clone.
            mAllShipCtrl.Remove((int)objArr[1]);
        }
        ShipCtrl killer;
        if(mAllShipCtrl.TryGetValue((int)objArr[0], out killer)) {
            killer.FreshKillNum();
        }
        FillInfo();
    }
    void OnLeaveFieldEvt(CoreEvent evt) {
        // When the page was opened as a return from battle, it quits to the main scene before
        // closing.
        if(mFromBattle) {
            BattleSystem.Instance.QuitToMainScene();
        }
        Close(null);
    }

    void ShowBattleEnd() {
        BattleEned = true;
        // The result panel is loaded once; later calls only refill it.
        if(GrpResultPart == null) {
            ResMgr.Instance.LoadGameObjectAsset("ui/guild", "GuildFightResultUIPage", OnResultPartLoad);
        } else {
            FillResultPart();
        }
    }

    void OnResultPartLoad(GameObject go) {
        if(go != null) {
            GrpResultPart = go;
            // Placed under the page body with its position and scale reset.
            go.transform.SetParent(PageBody.transform);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            Button part = FindElement<Button>(GrpResultPart, "GrpFrame/BtnLeft");
            // Because BattleEned is already true, this button sends the leave request without a
            // confirmation dialog.
            AddButtonEventListener(part, OnClickLeaveBattle);
            FillResultPart();
        }
    }
    void FillResultPart() {
        var data = mGuildBattleData.PrepareResultData();
        GameObject grid = FindElementGo(GrpResultPart, "GrpFrame/GrpResult/Mask/List");
        GameObject tempGo = FindElementGo(grid, "Item");
        GameObject victory = FindElementGo(GrpResultPart, "GrpFrame/Image");
        GameObject defeat = FindElementGo(GrpResultPart, "GrpFrame/Defeat");
        // Defeat is shown while the enemy guild is still active; victory is shown otherwise.
        if(mGuildBattleData.EnemyGuildItem.ActiveNow) {
            ActiveGo(defeat);
        } else {
            ActiveGo(victory);
        }
        if(tempGo == null) {
            return;
        }
        for(int i = 0; i < data.Count; i++) {
            GameObject go;
            // Row 0 reuses the template "Item". Row i looks for "item" + i and clones the template
            // only when that row is missing, so rows from an earlier fill are reused.
            if(i == 0) {
                go = tempGo;
            } else {
                go = FindElementGo(grid, "item" + i);
            }
            if(go == null) {
                go = GameObject.Instantiate(tempGo) as GameObject;
                go.transform.SetParent(grid.transform);
                go.transform.localScale = Vector3.one;
                go.name = "item" + i;
            }
            ActiveGo(go);
            // Rank follows the order from PrepareResultData: the third entry fills row "item2"
            // with rank 3.
            data[i].BattleRank = i + 1;
            FillResultLine(go, data[i]);
        }
        GameObject ownResult = FindElementGo(GrpResultPart, "GrpFrame/OwnResult");
        Text lbl;
        lbl = FindElement<Text>(ownResult, "Rank/Amount");
        FillText(lbl, mGuildBattleData.MySelf.BattleRank);
        lbl = FindElement<Text>(ownResult, "Kill");
        FillText(lbl, mGuildBattleData.MySelf.Killed);
        lbl = FindElement<Text>(ownResult, "Combo");
        FillText(lbl, mGuildBattleData.MySelf.Killed);
        lbl = FindElement<Text>(ownResult, "Contribute");
        FillText(lbl, mGuildBattleData.MySelf.Contribute);
    }

    void FillResultLine(GameObject itemGo, GuildBattleMemberData member) {
        if(itemGo != null && member != null) {
            Text lbl;
            lbl = FindElement<Text>(itemGo, "Rank");
            FillResultText(lbl, member.Name, member.GuildID, member.ID);
            lbl = FindElement<Text>(itemGo, "Kill");
            FillResultText(lbl, member.Killed, member.GuildID, member.ID);
            lbl = FindElement<Text>(itemGo, "Combo");
            FillResultText(lbl, member.Killed, member.GuildID, member.ID);
            lbl = FindElement<Text>(itemGo, "Contribute");
            FillResultText(lbl, member.Contribute, member.GuildID, member.ID);
        } else {
            DisActiveGo(itemGo);
        }
    }

    void FillResultText(Text lbl, object str, int guildID, int memberID) {
        // For the own guild, values are orange for the local player and a fixed pale colour for
        // teammates; the other guild's values are red.
        if(guildID == mGuildBattleData.ID) {
            if(memberID == mGuildBattleData.MySelf.ID) {
                FillText(lbl, string.Format("<color={0}>{1}</color>",ColorInfo.orange, str.ToString()));
            } else {
                FillText(lbl, string.Format("<color={0}>{1}</color>","#e2dfb9", str.ToString()));
            }
        } else {
            FillText(lbl, string.Format("<color={0}>{1}</color>", ColorInfo.red, str.ToString()));
        }
    }

    public override void Dispose() {
        // A second call returns at once.
        if(IsDisposed) {
            return;
        }
        if(mAllShipCtrl != null) {
            foreach(var iter in mAllShipCtrl) {
                // Each controller is cleared before the references are dropped.
                iter.Value.Clear();
            }
        }
        mMyShipGo = null;
        GrpShip = null;
        OrigeShip = null;
        mGuildBattleData = null;

        BackGround = null;
        BackImg = null;
        GrpMiddle = null;

        if(ShipList != null) {
            for(int i = 0; i < ShipList.Count; i++) {
                ShipList[i] = null;
            }
            ShipList.Clear();
            ShipList = null;
        }

        GrpResultPart = null;

        timeText = null;
        LeaveBtn = null;
        timeDes = null;

        // Removing the listeners stops battle events from reaching this page after disposal.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_BATTLE_START, OnMemberBattleStartEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_BATTLE_END, OnMemberBattleEndEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_BATTLE_MEMBER_DIE, OnMemberDieEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_BATTLE_LEAVE_FIELD, OnLeaveFieldEvt);
        base.Dispose();
    }
    void OnClickLeaveBattle() {
        // Before the field ends, leaving asks for confirmation; afterwards the request goes
        // straight out.
        if(!BattleEned) {
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_GUILD_LEVEL_BATTLE_FIELD"), KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"), OnMakeChoice);
        } else {
            mGuildBattleData.RequestQuiteBattleField();
        }
    }

    void OnMakeChoice(int btn) {
        // Only the OK button sends the leave request.
        if(btn == (int)UIDialogPage.BUTTON_OK) {
            mGuildBattleData.RequestQuiteBattleField();
        }
    }

    void Update() {
        if(mGuildBattleData == null) {
            return;
        }
        mTimeTick += Time.deltaTime;
        // The clock, the move request, the new-ship check and the end check run once per second.
        if(mTimeTick >= 1.0f) {
            FillTime();
            // Resetting to 0 drops the overshoot, so each interval runs up to a frame longer than
            // a second.
            mTimeTick = 0;
            if(mGuildBattleData.MySelf.Alive) {
                // Only a living local player sends its position each second.
                mGuildBattleData.MySelf.RequestMove();
            }

            if(mGuildBattleData.HaveNewPlayer) {
                Log.d("new member");
                if(mGuildBattleData.EnemyGuildItem != null) {
                    FreshShips(mGuildBattleData.EnemyGuildItem);
                }

                if(mGuildBattleData.MyGuildData != null) {
                    FreshShips(mGuildBattleData.MyGuildData);
                }
                // The flag is cleared after both guilds are refreshed, so the data has to raise it
                // again before the next refresh.
                mGuildBattleData.HaveNewPlayer = false;
            }

            if(mGuildBattleData.BattleFieldEnd && !BattleEned) {
                ShowBattleEnd();
                // Returning skips the re-sort and the fill check for this frame only.
                return;
            }
        }
        sortTime += Time.deltaTime;
        // Ships are re-sorted for draw order every half second.
        if(sortTime >= 0.5f) {
            SetShipLayer();
            sortTime = 0;
        }

        // FillInfo is retried each frame until the enemy guild data has arrived.
        if(!Filled && mGuildBattleData.EnemyGuildItem != null) {
            FillInfo();
        }
    }

    void SetShipLayer()
    {
        // Walks backwards so that RemoveAt does not skip the entry after a removed one.
        for (int i = ShipList.Count - 1; i >= 0; i--)
        {
            if (ShipList[i] == null)
            {
                ShipList.RemoveAt(i);
            }
        }

        // Uses the ordering that ShipCtrl defines for itself.
        ShipList.Sort();
        // Calling SetAsLast from the end backwards means the first sorted ship gets the call last:
        // for [A, B, C] the calls go C, B, A.
        for (int i = ShipList.Count - 1; i >= 0; i--)
        {
            ShipList[i].SetAsLast();
        }
    }

    void FillLeaveButton(bool b) {
        // A dead local player always gets the button, except after the field ends, when the button
        // stays hidden.
        b = b || !mGuildBattleData.MySelf.Alive;
        if(BattleEned) {
            b = false;
        }
        if(LeaveBtn == null) {
            LeaveBtn = FindElementGo(GrpMiddle, "BtnLeft");
        }
        // SetActive is only called when the visibility actually changes.
        if(b != LeaveBtn.activeInHierarchy) {
            LeaveBtn.SetActive(b);
        }
    }
    void FillTime() {
        if(mGuildBattleData == null) {
            return;
        }
        if(timeText == null) {
            timeText = FindElement<Text>("GuildFightBattleUIPage/GrpMiddle/Time/Amount");
        }
        if(timeDes == null) {
            timeDes = FindElement<Text>("GuildFightBattleUIPage/GrpMiddle/Time/Text");
        }

        if(timeText == null) {
            return;
        }
        // Gives the seconds until StartTimeData, at 10,000,000 ticks per second. The division
        // truncates toward zero, so a start less than a second away, or less than a second past,
        // counts as 0, which is still treated as preparation.
        long dif = (mGuildBattleData.StartTimeData.Ticks - TimeSync.LocalDateTime.Ticks) / 10000000;
        int minute = (int)dif / 60;
        int second = (int)dif % 60;
        // Zero or more seconds left is the preparation phase. The leave button shows and the clock
        // counts down to the start, so 125 seconds is shown as 02:05.
        if(dif >= 0) {
            FillLeaveButton(true);
            if(timeText.transform.parent.gameObject.activeInHierarchy == false) {
                ActiveGo(timeText.transform.parent.gameObject);
            }
            // The last two minutes of either phase turn red.
            if(dif <= 120) {
                FillText(timeText, string.Format("<color={0}>{1:D2}:{2:D2}</color>",ColorInfo.red,minute, second));
                FillText(timeDes, string.Format("<color={0}>{1}</color>", ColorInfo.red, KeywordsMgr.T("MSG_PREPARA_TIME")));

            } else {
                FillText(timeText, string.Format("<color={0}>{1:D2}:{2:D2}</color>",ColorInfo.white,minute, second));
                FillText(timeDes, string.Format("<color={0}>{1}</color>", ColorInfo.white, KeywordsMgr.T("MSG_PREPARA_TIME")));

            }
            if(mBattleStart) {
                mBattleStart = false;
            }
        } else {
            if(!mBattleStart) {
                mBattleStart = true;
            }
            // After the start, the fight lasts 1800 seconds: 100 seconds past the start gives dif
            // -100 and 1700 left, shown as 28:20.
            int leftTime = 1800 + (int)dif;
            if(leftTime >= 0) {
                // During the fight, the leave button appears only for a dead local player.
                FillLeaveButton(false);
                if(leftTime <= 120) {
                    FillText(timeText, string.Format("<color={0}>{1:D2}:{2:D2}</color>",ColorInfo.red,leftTime / 60, leftTime % 60));
                    FillText(timeDes, string.Format("<color={0}>{1}</color>", ColorInfo.red, KeywordsMgr.T("MSG_FIGHT_TIME")));
                  
                } else {
                    FillText(timeText, string.Format("<color={0}>{1:D2}:{2:D2}</color>",ColorInfo.white,leftTime / 60, leftTime % 60));
                    FillText(timeDes, string.Format("<color={0}>{1}</color>", ColorInfo.white, KeywordsMgr.T("MSG_FIGHT_TIME")));
                  
                }
            } else {
                // Once the fight time has run out, the whole clock group is hidden.
                DisActiveGo(timeText.transform.parent.gameObject);

            }

        }

    }
}
