/*
 * Unity UI page that shows a five-slot fight team: either the local player's active team or
 * another player's team passed in the open parameters. For the selected member it shows a 3D
 * model, equipment, gem, badge, skills, relations and crew cabins. Opening reads the parameters,
 * picks the team and the selected member, snapshots fight power and registers EventMgr listeners;
 * InitializePage wires the buttons, and Update calls LoadMidPart once per showing, which loads the
 * middle panel if it is missing and then starts the model load coroutine. Clicks either open other
 * pages or send requests through the player data objects; the results return as events whose
 * handlers refill the panels and show the change against a combat power baseline taken before the
 * request. mCurMember is the shared selection that the fill methods read, and mMidType decides
 * whether the equipment or the crew middle panel is visible.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Overrides the UIBasePage hooks InitOpenParam, InitializePage, FillContent, Show, Hide, Close and
/// Dispose, plus the DoTouchFunction touch callback.
/// </summary>
public class UITeamChoosePage : UIBasePage
{
    /// <summary>
    /// Local player data. It is used even when viewing another player, for inventory lookups, fight
    /// power snapshots and request flags.
    /// </summary>
    private LocalPlayerInfoData mLocal;
    /// <summary>
    /// Set only for the local player in InitData; OnTeamChangeEvt reads it to pick the new active
    /// team.
    /// </summary>
    private FightTeamData mTeamData;
    /// <summary>
    /// Selected team member whose model, equipment, gem, badge, skills and crew the page shows.
    /// Slot clicks and team events change it. It can be null, or hold a null Actor when its slot is
    /// empty.
    /// </summary>
    private TeamMember mCurMember;
    /// <summary>
    /// Slot array taken from mTeamPrefab.TeamActors. Slot i maps to button BtnFellow{i}, and an
    /// entry or its Actor is null for an empty slot.
    /// </summary>
    private TeamMember[] mMembers;

    /// <summary>
    /// Model currently on the platform. It is one of the mLoadedAvatars values, so hiding it also
    /// hides the cached object.
    /// </summary>
    private GameObject mFellowInstance;

    /// <summary>
    /// Model cache keyed by hero show prefab name and filled by OnAvatarLoaded. Close destroys
    /// every value and clears it, so models are reused only while the page stays open.
    /// </summary>
    private Dictionary<string, GameObject> mLoadedAvatars = new Dictionary<string, GameObject>();

    /// <summary>
    /// Holds the BtnFellow0..4 slot buttons that FillFellowList, FillRedPoint and
    /// OnTeamMemberChangeEvt look up by name.
    /// </summary>
    private GameObject Grid;
    private GameObject GrpDetail;
    private GameObject GrpMiddle;
    private GameObject GrpMiddlePart;
    private GameObject mGrpAdjutantMiddlePart;

    /// <summary>
    /// Attribute change panel of the equipment middle part; ShowCommonAttrChange uses it in
    /// equipment mode, and the crew mode looks up its own copy.
    /// </summary>
    private GameObject GrpProperty;
    private GameObject GrpLine;
    /// <summary>
    /// GrpSuitGo holds the group, exclusive and forge master message rows that the SetXxxAttrChange
    /// methods turn on or off.
    /// </summary>
    private GameObject GrpSuitGo;
    private GameObject GrpGroupGo;
    private GameObject GrpExclusiveGo;
    private GameObject GrpMasterGo;
    /// <summary>
    /// Combat power rise/fall animation under the bottom bar, with a green and a red child chosen
    /// by the sign of deltaFighForce.
    /// </summary>
    private GameObject GrpIncreaseFightAnimGo;
    /// <summary>
    /// Highlight image of the selected slot, switched off by OnClickFellow before the new slot's
    /// image is lit.
    /// </summary>
    private GameObject HighlightGo;

    /// <summary>
    /// One red point clone per team slot, made lazily by FillRedPoint from mRedPoint and destroyed
    /// in Dispose.
    /// </summary>
    private GameObject[] mMemberRedPointGos;
    private GameObject mFellowGrewRedPointGos;
    /// <summary>
    /// Red point template under GameUIRoot/PointUIPage; this class only clones it and does not show
    /// it itself.
    /// </summary>
    private GameObject mRedPoint;
    List<GameObject> mExclusiveEffectAddParentList;

    /// <summary>
    /// Handles returned by PopupAnimLoading for the team data, actor and equipment data requests.
    /// Handlers clean a handle only when it is above 0, so the initial -1 means no popup to clean.
    /// </summary>
    private int mIndexFightTeamData = -1;
    private int mIndexPlayerActor = -1;
    private int mIndexEquipDataNew = -1;

    /// <summary>
    /// Cabin buttons in cabin index order, built on the first FillAdjutant; the empty array marks
    /// them as not built yet.
    /// </summary>
    private GameObject[] mBtnCabinItems = new GameObject[0];
    /// <summary>
    /// Current member's equipment sorted by EquipSeq, cleared and refilled by every FillEquip.
    /// </summary>
    private List<EquipItemNew> mEquips = new List<EquipItemNew>(6);
    /// <summary>
    /// The six equipment slot buttons, cached on the first FillEquip: indices 0-2 from the left
    /// group and 3-5 from the right group.
    /// </summary>
    private List<GameObject> mBtnEquipItems = new List<GameObject>(6);
    /// <summary>
    /// Child names of the six badge stars under GrpHave/GrpStar.
    /// </summary>
    private string[] starNames = new string[6]{"Star0", "Star1","Star2","Star3","Star4","Star5"};

    /// <summary>
    /// List filled and returned by GetPowerulEquips; the same object is returned each time, so a
    /// later call changes a list an earlier caller holds.
    /// </summary>
    private List<EquipItemNew> mEquipsForDress = new List<EquipItemNew>();

    /// <summary>
    /// Candidate crew pool built by SelectCabin; each cabin's pick is removed from it so no fellow
    /// is picked twice.
    /// </summary>
    List<PlayerActor> mSwitchAdjutantFellows;

    /// <summary>
    /// Slot index from the openIndex parameter. Slot 0 is used when it is 0 or the requested slot
    /// is empty.
    /// </summary>
    private int mOpenMember;

    /// <summary>
    /// Fellow ids per cabin from SelectCabin, in cabin order 0..3, consumed by
    /// RequestQuickAdjutant; 0 means no fellow for that cabin.
    /// </summary>
    private List<int> CabinNum;

    private bool Initialized;
    private GameObject GrpBottom;

    /// <summary>
    /// Fight power snapshot from InitOpenParam; Close sends an update only when the current value
    /// differs from it.
    /// </summary>
    private int mOldFightPower = 0;
    List<int[]> mOldFellowFightPowers;

    /// <summary>
    /// Compared with 0 in DoTouchFunction to choose between setting the captain directly and
    /// opening the captain change page.
    /// </summary>
    private int mCaptainID=0;

    /// <summary>
    /// Parameter values for OnClickUpButton: UP_STAR opens the fellow detail page with opentype 1,
    /// UP_LEVEL and UP_QUALITY with 0.
    /// </summary>
    private const int UP_STAR = 1;
    private const int UP_LEVEL = 2;
    private const int UP_QUALITY = 3;
    /// <summary>
    /// When true, FillContent dispatches CLEAR_NEW_TAG.
    /// </summary>
    private bool mFromDungeon = false;
    /// <summary>
    /// When true, OnClickClose dispatches FROM_TEAMPAGE_OPEN_RELIQUARY_PANEL before closing.
    /// </summary>
    private bool mFromRelicWarPage = false;
    /// <summary>
    /// True while the equipment panel, the crew panel or a model is loading. OnClickUpButton and
    /// OnClickStrengthenHero do nothing while it is true, and Close skips its hide-and-report
    /// block.
    /// </summary>
    private bool mbLoading
    {
        get
        {
            return mbLoadMiddlePart || IsLoadingAvatar||mbLoadAdjutantMiddlePart;
        }
    }
    private bool mbLoadAdjutantMiddlePart = false;
    /// <summary>
    /// Visible middle panel: MID_TYPE_EQUIP or MID_TYPE_ADJUTANT. Show, OnClickFellow, the event
    /// handlers and ShowCommonAttrChange branch on it, and Close and Dispose reset it to equipment.
    /// </summary>
    private int mMidType = MID_TYPE_EQUIP;
    private const int MID_TYPE_EQUIP = 0;
    private const int MID_TYPE_ADJUTANT = 1;
    /// <summary>
    /// Set by OnRefreshAdjutantInfo after a crew add or remove; OnCLoseCabinPage then computes and
    /// shows the attribute change and clears it.
    /// </summary>
    private bool mNeedShowPropertyChange = false;
    /// <summary>
    /// Free fellow count taken in FillAdjutant; 0 hides the plus icon on empty cabins.
    /// </summary>
    private int mFreeFellowNum;
    /// <summary>
    /// Slot of mCurMember within the team prefab, found in RequestQuickAdjutant and sent with each
    /// cabin edit.
    /// </summary>
    private int mTeamMemberIndex;
    /// <summary>
    /// Effect settings from the equipment middle part, passed to every ShowEffectNewSync call on
    /// this page.
    /// </summary>
    private UIEffectCfg mEffectCfg;
    private UIEffectCfg mMidUIEffectCfg;
    private Button GrpClickModelBtn;
    private bool MiddleInitialized;
    /// <summary>
    /// True from the middle panel asset request in LoadMidPart until OnMiddlePartLoad finishes.
    /// </summary>
    private bool mbLoadMiddlePart = false;
    /// <summary>
    /// Rich text colour for the names of activated relations and active masters.
    /// </summary>
    private string lightColor = "#f8ac18";

    /// <summary>
    /// Factory that adds the page as a component on the UIManager object and configures it: the
    /// team page id, the two asset bundle entries it uses, auto disposal unless the page is
    /// resident, drawing on top, no 3D background, and in/out animation types 1 and 2.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UITeamChoosePage>();
        page.PageID = UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = !page.IsResidentPage;
        page.IsTop = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new string[] { "ui/dungeon:DungeonTeamUIPage", "ui/dungeon:DungeonTeamMidUIPage" };
        page.IsShow3DBackground = false;
        return page;
    }

    /// <summary>
    /// Clears the pending-request flags on the equipment data, the selected actor and the team data
    /// after a lost connection. The checks that skip the loading popup while a request is pending
    /// therefore start from a clear state. mCurMember must be non-null when this runs.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // The actor flag below is cleared only when the selected member has an actor.
        mLocal.Equip.IsRequesting = false;
        if (mCurMember.Actor != null)
        {
            mCurMember.Actor.IsRequesting = false;
        }
        mLocal.FightTeamData.Requesting = false;
    }

    /// <summary>
    /// Reads the open parameters, then runs InitData, InitButton, the fight power snapshots and
    /// event registration in that order. InitData must follow the parameter reads because
    /// mIsOtherPlayer and mTeamPrefab decide which team it reads. Missing flags reset mFromDungeon
    /// and mFromRelicWarPage to false, but mIsOtherPlayer is only ever set to true here; Close sets
    /// it back to false.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("openIndex"))
        {
            // The number field is truncated to an int slot index, for example 2.0 gives slot 2.
            mOpenMember = (int)OpenPara["openIndex"].n;
        }

        if (OpenPara != null && OpenPara.HasField("fromDungeonChoosePage"))
        {
            mFromDungeon = OpenPara.GetField("fromDungeonChoosePage").b;
        }
        else
        {
            mFromDungeon = false;
        }

        if (OpenPara != null && OpenPara.HasField("OtherPlayerTeam"))
        {
            mIsOtherPlayer = true;
            // The team prefab object travels in the parameter's obj field and is cast directly;
            // because mIsOtherPlayer is now true, InitData keeps it instead of reading the local
            // team.
            mTeamPrefab = (FightTeamPrefab)(OpenPara.GetField("OtherPlayerTeam").obj);
        }

        if (OpenPara != null && OpenPara.HasField("OtherPlayerName"))
        {
            mOtherPlayerName = OpenPara.GetField("OtherPlayerName").str;
        }

        if (OpenPara != null && OpenPara.HasField("OtherPlayerActiveShip"))
        {
            // Other player's active ship and captain ids; the default 0 makes FillFellowList show
            // no ship and GetCaptainSkill return null.
            mOtherPlayerActiveShipId = OpenPara.GetField("OtherPlayerActiveShip").i;
        }

        if (OpenPara != null && OpenPara.HasField("OtherPlayerActiveShipCaptain"))
        {
            mOtherPlayerActiveShipCaptainId = OpenPara.GetField("OtherPlayerActiveShipCaptain").i;
        }

        if (OpenPara != null && OpenPara.HasField("openFromRelicPage"))
        {
            mFromRelicWarPage = OpenPara.GetField("openFromRelicPage").b;
        }
        else
        {
            mFromRelicWarPage = false;
        }

        InitData();
        // 按钮状态调整
        InitButton();

        // Baselines for Close: if the player's fight power or any fellow's entry differs at close
        // time, the matching update requests are sent.
        mOldFightPower = mLocal.FightPower;
        mOldFellowFightPowers = mLocal.FetchFellowFightPowers();
        // Each listener added here has a matching removal in RemoveEvent, which Close and Dispose
        // call.
        RegisteEvent();
    }

    /// <summary>
    /// Finds the page parts and wires the bottom bar. The equipment middle panel is searched for in
    /// the page body; InitMiddle runs here, and LoadMidPart later loads the panel only if it was
    /// not found. Each slot button gets a click listener and a TouchPointerEvent whose mParam is
    /// its slot index, which reaches DoTouchFunction as param.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();
        mExclusiveEffectAddParentList = new List<GameObject>();
        GrpMiddlePart = FindElementGo("DungeonTeamMidUIPage");
        InitMiddle();
        // GameObject.Find only returns active objects, so GameUIRoot must be active when the page
        // initialises.
        mRedPoint = GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;
        // One entry per BtnFellow button; FillRedPoint fills them on its first run.
        mMemberRedPointGos = new GameObject[5];

        GrpBottom = FindElementGo("DungeonTeamUIPage/GrpBottom");
        Grid = FindElementGo(GrpBottom, "GridContent");
        Animator mAniShipCap = FindElement<Animator>(GrpBottom, "AnimeAoYi");
        // Both bottom bar animators start disabled; Show enables the AnimeAoYi one only after a
        // captain change.
        if (mAniShipCap != null)
        {
            mAniShipCap.enabled = false;
        }
        mAniShipCap = FindElement<Animator>(GrpBottom, "Ship");
        if (mAniShipCap != null)
        {
            mAniShipCap.enabled = false;
        }

        //关闭按钮
        Button ret = FindElement<Button>("DungeonTeamUIPage/TopMenu/BtnBack");
        AddButtonEventListener(ret, OnClickClose);

        for (int i = 0; i < 5; i++)
        {
            Button btn = FindElement<Button>(Grid, "BtnFellow" + i);
            AddButtonEventListener(btn, OnClickFellow);
            int slotIndex = i;
            TouchPointerEvent tpe = btn.GetComponent<TouchPointerEvent>();
            if (tpe == null)
                tpe = btn.gameObject.AddComponent<TouchPointerEvent>();
            tpe.mUIPage = this;
            tpe.mParam = slotIndex;
            tpe.Initialize();
        }

        ret = FindElement<Button>(GrpBottom, "BtnCaptain");
        if (ret != null)
        {
            // The captain button stays hidden; a captain is set by touching a slot, handled in
            // DoTouchFunction.
            ret.gameObject.SetActive(false);
        }

        ret = FindElement<Button>(GrpBottom, "BtnChange");
        AddButtonEventListener(ret, OnClickChangeHero);
        if (ret != null)
        {
            ret.gameObject.SetActive(!mIsOtherPlayer);
        }

        ret = FindElement<Button>(GrpBottom, "Ship/BtnSSkill");
        AddButtonEventListener(ret, OnClickShip);

        ret = FindElement<Button>(GrpBottom, "AnimeAoYi/BtnSSkill");
        // Parameter 4 makes ShowSkillInfo show the ship captain's skill from GetCaptainSkill at
        // this button's position.
        AddButtonEventListener(ret, OnClickSkill, 4);
        GameObject topmenu = FindElementGo("DungeonTeamUIPage/TopMenu");
        InitMenu(topmenu);
        Initialized = true;

        GrpIncreaseFightAnimGo = FindElementGo("DungeonTeamUIPage/GrpBottom/GrpAnim");
    }

    /// <summary>
    /// Touch callback from a slot's TouchPointerEvent, with param holding the slot index. Empty
    /// members, the current captain and members whose RoleMark is below 2 are ignored. Otherwise
    /// the captain is set straight away when mCaptainID is 0, or the captain change page opens with
    /// the previous and new ids.
    /// </summary>
    public override void DoTouchFunction(object param, int index)
    {
        base.DoTouchFunction(param, index);
        TeamMember member = mMembers[(int)param];

        PlayerActor actor = member.Actor;
        if(actor == null)
        {
            return;
        }
        if(actor.IsCaptain || actor.RoleMark<2)
        {
            return;
        }
        if (mCaptainID == 0)
        {
            GameMgr.Instance.LocalPlayerInfo.FightTeamData.SetCaptain(actor.ID);
        }
        else
        {
            JSONObject parameter = new JSONObject();
            parameter.AddField("previd", mCaptainID);
            parameter.AddField("curid", actor.ID);
            parameter.AddField("setcaptain", mCaptainID);
            UIManager.Instance.OpenPage(UIPageIDs.PAG_ID_CHANGE_CAPTAIN, parameter);
        }
    }
    /// <summary>
    /// Subscribes the page's handlers to EventMgr. OnGemChangeEvt serves both TEAM_GEM_CHANGED and
    /// ACTOR_GEM_CHANGED, and OnFellowRefreshInfo serves both ACTOR_DATA_UPDATE and
    /// ACTOR_QUALITY_UP. RemoveEvent must name the same event id and delegate pairs to undo each
    /// one.
    /// </summary>
    private void RegisteEvent()
    {
        EventMgr.Instance.AddEventListener(EventID.UI_QUALITY_UP, OnQualityEvt);
        EventMgr.Instance.AddEventListener(EventID.TEAM_MEMBER_CHANGE, OnTeamMemberChangeEvt);
        EventMgr.Instance.AddEventListener(EventID.TEAM_CHANGE, OnTeamChangeEvt);
        EventMgr.Instance.AddEventListener(EventID.TEAM_CAPTAIN_CHANGE, OnCaptainChangeEvt);
        EventMgr.Instance.AddEventListener(EventID.TEAM_EQUIP_CHANGE, OnEquipChangedEvt);
        EventMgr.Instance.AddEventListener(EventID.UI_FELLOW_DETAIL_HIDE, OnFellowDetailCloseEvt);
        EventMgr.Instance.AddEventListener(EventID.UI_FELLOW_DETAIL_SHOWED, OnFellowDetailOpenEvt);
        EventMgr.Instance.AddEventListener(EventID.UI_VISUAL_FRESH, OnUIFreshEvt);
        EventMgr.Instance.AddEventListener(EventID.EQUIP_LEVEL_UP, OnEquipLevelUp);
        EventMgr.Instance.AddEventListener(EventID.EQUIP_REFINE_UP, OnEquipRefine);
        EventMgr.Instance.AddEventListener(EventID.TEAM_GEM_CHANGED, OnGemChangeEvt);
        EventMgr.Instance.AddEventListener(EventID.NETWORK_RECONNECTION_EVT, OnConnectionEvt);
        EventMgr.Instance.AddEventListener(EventID.EQUIP_ALL_LEVELUP, OnAllEquipUp);
        EventMgr.Instance.AddEventListener(EventID.ACTOR_GEM_CHANGED, OnGemChangeEvt);
        EventMgr.Instance.AddEventListener(EventID.ACTOR_DATA_UPDATE, OnFellowRefreshInfo);
        EventMgr.Instance.AddEventListener(EventID.ACTOR_QUALITY_UP, OnFellowRefreshInfo);
        EventMgr.Instance.AddEventListener(EventID.BADGE_ITEM_EQUIP, OnBadgeEquip);
        EventMgr.Instance.AddEventListener(EventID.ADJUTANT_INFO_CHANGE, OnAdjutantInfoChange);
        EventMgr.Instance.AddEventListener(EventID.ADJUTANT_ADD_REMOVE, OnRefreshAdjutantInfo);
        EventMgr.Instance.AddEventListener(EventID.CLOSE_ADJUTANT_CABIN_PAGE, OnCLoseCabinPage);
        EventMgr.Instance.AddEventListener(EventID.EQUIP_UPGRADE, OnEquipUpgrade);
    }
    /// <summary>
    /// Looks up the equipment middle panel's groups under GrpMiddlePart and wires its buttons,
    /// hiding those that change data when viewing another player. Then it fills the member's
    /// attributes and equipment and schedules FillRedPoint. It runs once per panel instance, from
    /// InitializePage or OnMiddlePartLoad; MiddleInitialized then lets FillContent refill straight
    /// away.
    /// </summary>
    private void InitMiddle()
    {
        GrpMiddle = FindElementGo(GrpMiddlePart, "GrpMiddle");
        GrpDetail = FindElementGo(GrpMiddle, "GrpDetail");
        GrpProperty = FindElementGo(GrpMiddle, "GrpPropertyChange");
        GrpLine = FindElementGo(GrpProperty, "GrpLine");

        GrpSuitGo = FindElementGo(GrpProperty, "GrpSuit");
        GrpGroupGo = FindElementGo(GrpSuitGo, "GroupItem");
        GrpExclusiveGo = FindElementGo(GrpSuitGo, "ExclusiveItem");
        GrpMasterGo = FindElementGo(GrpSuitGo, "Master");

        GrpClickModelBtn = FindElement<Button>(GrpMiddle, "ClickModelBtn");
        if (GrpClickModelBtn != null)
            AddButtonEventListener(GrpClickModelBtn, OnClickModel);

        // 技能初始化
        GameObject skillgo = FindElementGo(GrpDetail, "Mask/List/GrpSkill");
        Button btn = FindElement<Button>(GrpMiddle, "BtnMaster");
        AddButtonEventListener(btn, OnClickStrengthenEquip);
        if (btn != null)
        {
            btn.gameObject.SetActive(!mIsOtherPlayer);
        }
        btn = FindElement<Button>(GrpDetail, "BtnHero");
        AddButtonEventListener(btn, OnClickStrengthenHero);
        if (btn != null)
        {
            btn.gameObject.SetActive(!mIsOtherPlayer);
        }
        //宝石
        btn = FindElement<Button>(GrpMiddle, "Treasure");
        AddButtonEventListener(btn, OnClickGem);
        //一键更换装备
        btn = FindElement<Button>(GrpMiddle, "BtnReplace");
        AddButtonEventListener(btn, OnClickChangeAllEquip);
        if (btn != null)
        {
            btn.gameObject.SetActive(!mIsOtherPlayer);
        }
        //一键强化装备
        btn = FindElement<Button>(GrpMiddle, "BtnUp");
        AddButtonEventListener(btn, OnClickEquipUp);
        if (btn != null)
        {
            btn.gameObject.SetActive(!mIsOtherPlayer);
        }

        btn = FindElement<Button>(GrpMiddle, "BtnAdjutant");
        AddButtonEventListener(btn, OnClickAdjutant);
        // The crew panel button is shown for both local and other players; OnClickAdjutant checks
        // the function unlock when it is clicked.
        ActiveGo(btn.gameObject);

        // Read before the skill and equipment wiring so that FillEquip, called at the end, can
        // show its effects.
        mEffectCfg = GrpMiddlePart.GetComponent<UIEffectCfg>();
        for (int i = 0; i < 4; i++)
        {
            // Button 0 is the special skill with parameter 3 under SSkill/Skill0; buttons 1 to 3
            // are List/Skill1..3 with parameters 0 to 2. ShowSkillInfo reverses this mapping to
            // find the button again and reads SkillInSeq[param].
            int param = 0;
            if (i == 0)
            {
                param = 3;
                btn = FindElement<Button>(skillgo,string.Format("SSkill/Skill{0}/GrpSkill",i));
            }
            else
            {
                param = i - 1;
                btn = FindElement<Button>(skillgo, string.Format("List/Skill{0}/GrpSkill", i));
            }

            AddButtonEventListener(btn, OnClickSkill, param);
        }

        //装备
        for(int i=0;i<6;i++)
        {
            GameObject mGrpEquipment;
            // Slots 0-2 are BtnEquip0..2 in the left group and slots 3-5 are BtnEquip0..2 in the
            // right group; slot 4, for example, is GrpEquipmentRight/BtnEquip1. The slot index
            // becomes the OnClickEquip parameter and indexes EquipmentNew directly.
            if(i<3)
            {
                mGrpEquipment = FindElementGo(GrpMiddle,"GrpEquipmentLeft");
            } else
            {
                mGrpEquipment = FindElementGo(GrpMiddle, "GrpEquipmentRight");
            }
            if(mGrpEquipment==null)
            {
                continue;
            }
            btn = FindElement<Button>(mGrpEquipment,"BtnEquip"+i%3);
            int equipIndex = i;
            AddButtonEventListener(btn, OnClickEquip, equipIndex);
        }
        InitGemInfo();
        FillFellowAttr();
        FillEquip();
        MiddleInitialized = true;
        
        // Unity's Invoke calls FillRedPoint by name 0.1 s later; the refresh handlers schedule it
        // the same way, and each call queues another run.
        Invoke("FillRedPoint", 0.1f);
    }

    /// <summary>
    /// Applies the same local/other player visibility as InitializePage and InitMiddle, but from
    /// InitOpenParam, so it follows the parameters of the current opening. It reads GrpMiddle and
    /// GrpDetail, which InitMiddle sets.
    /// </summary>
    private void InitButton()
    {
        GrpBottom = FindElementGo("DungeonTeamUIPage/GrpBottom");
        GameObject BtnCaptain = FindElementGo(GrpBottom, "BtnCaptain");
        if (BtnCaptain != null)
        {
            BtnCaptain.SetActive(false);
        }

        GameObject BtnChange = FindElementGo(GrpBottom, "BtnChange");
        if (BtnChange != null)
        {
            BtnChange.SetActive(!mIsOtherPlayer);
        }

        GameObject BtnMaster = FindElementGo(GrpMiddle, "BtnMaster");
        if (BtnMaster != null)
        {
            BtnMaster.SetActive(!mIsOtherPlayer);
        }

        GameObject BtnHero = FindElementGo(GrpDetail, "BtnHero");
        if (BtnHero != null)
        {
            BtnHero.SetActive(!mIsOtherPlayer);
        }

        GameObject BtnReplace = FindElementGo(GrpMiddle, "BtnReplace");
        if (BtnReplace != null)
        {
            BtnReplace.SetActive(!mIsOtherPlayer);
        }

        GameObject BtnUp = FindElementGo(GrpMiddle, "BtnUp");
        if (BtnUp != null)
        {
            BtnUp.SetActive(!mIsOtherPlayer);
        }

    }

    /// <summary>
    /// Team shown: from the OtherPlayerTeam parameter, or the local player's active team, or the
    /// first team when none is active.
    /// </summary>
    private FightTeamPrefab mTeamPrefab;
    /// <summary>
    /// Read-only view of another player's team. It hides editing buttons, red points and plus
    /// icons, and makes several click handlers return early.
    /// </summary>
    private bool mIsOtherPlayer;

    /// <summary>
    /// Chooses the team and the selected member. For example, openIndex 2 with an actor in slot 2
    /// selects slot 2, while openIndex 2 on an empty slot, or openIndex 0, falls back to slot 0. If
    /// slot 0 is null too, mCurMember keeps its previous value. mLastClickModelTime is set to now,
    /// so tapping the model plays the voice only from 5 s after opening.
    /// </summary>
    private void InitData()
    {
        mLocal = GameMgr.Instance.LocalPlayerInfo;
        if (!mIsOtherPlayer)
        {
            mTeamData = mLocal.FightTeamData;
            mTeamPrefab = mTeamData.CurrentActiveTeamPrefab;
            if (mTeamPrefab == null)
            {
                mTeamPrefab = mTeamData.FightTeamPrefabs[0];
            }
        }

        mMembers = mTeamPrefab.TeamActors;
        // mOpenMember is used as an index into the five slots, so openIndex must be 0..4.
        if (mOpenMember > 0 && mMembers[mOpenMember].Actor != null)
        {
            mCurMember = mMembers[mOpenMember];
        }
        else if (mMembers[0] != null)
        {
            mCurMember = mMembers[0];
        }

        mLastClickModelTime = Time.time;
    }

    /// <summary>
    /// Hero_platform under SceneParent that holds the model; SetFellowPos finds it on first use and
    /// OnDragFellow rotates it.
    /// </summary>
    private GameObject mPlatForm;
    /// <summary>
    /// Shows the shared hero show scene and prepares its platform, lights and drag input; it does
    /// nothing when UIGameObjectPool.HeroShow is null, which leaves SceneParent unset.
    /// </summary>
    private void InitPlatForm()
    {
        if (UIGameObjectPool.HeroShow != null)
        {
            UIGameObjectPool.VisibleHeroShow = true;
            SceneParent = FindElementGo(UIGameObjectPool.HeroShow, "Show");
            ActiveGo(SceneParent);
            InitScene();
        }
    }

    /// <summary>
    /// Wires the gem popup under GrpTreasureInfo: strengthen opens gem details, change opens the
    /// gem list, disembark removes the gem, close hides the popup.
    /// </summary>
    private void InitGemInfo()
    {
        GameObject go = FindElementGo(GrpMiddlePart, "GrpTreasureInfo/AnimePopRect");
        GameObject functionButtonsGo = FindElementGo(go, "GrpFunctionButton");

        Button btn = FindElement<Button>(functionButtonsGo, "BtnStrengthening");
        AddButtonEventListener(btn, OnClickStrngthGem);
        btn = FindElement<Button>(functionButtonsGo, "BtnChange");
        AddButtonEventListener(btn, OnClickChangeGem);

        btn = FindElement<Button>(functionButtonsGo, "BtnDisembarking");
        AddButtonEventListener(btn, OnClickUnEquipGem);

        btn = FindElement<Button>(go, "BtnClose");
        AddButtonEventListener(btn, OnClickCloseGenInfo);
    }

    private bool mbIsLoadPlatForm = false;
    /// <summary>
    /// True while a model asset load is pending; OnAvatarLoaded clears it, which ends the wait loop
    /// in LoadAvatar.
    /// </summary>
    private bool IsLoadingAvatar = false;
    /// <summary>
    /// Handle of the running LoadAvatar coroutine, or null when none runs; StartLoadAvatar tests it
    /// so two loads never overlap.
    /// </summary>
    Coroutine mLoadAvartar;
    /// <summary>
    /// Coroutine that puts the selected member's model on the platform. It hides the previous
    /// model, then takes the new one from mLoadedAvatars if it was loaded before. Otherwise it asks
    /// the actor to load it and waits a frame at a time until OnAvatarLoaded has stored it.
    /// SetFellowPos places the model, and at graphic level 2 a ground shadow is added.
    /// </summary>
    IEnumerator LoadAvatar()
    {
        // The hero show type is set only for a member with an actor; the null check further down
        // ends the load otherwise.
        if (mCurMember != null && mCurMember.Actor != null)
        {
            UIGameObjectPool.SetHeroShowType(mCurMember.Actor.RoleMarkStr, PlayerActorUtil.GetQualityRank(mCurMember.Actor.Quality));
        }

        // The old model is only hidden, not destroyed, so switching back to that member reuses it
        // from the cache.
        if (mFellowInstance != null)
        {
            mFellowInstance.SetActive(false);
        }

        if (mCurMember == null || mCurMember.Actor == null)
        {
            mLoadAvartar = null;
            yield break;
        }

        // Cache key. OnAvatarLoaded stores the object under its own name, so the lookup after the
        // wait expects that name to equal this prefab name.
        string prefabName = mCurMember.Actor.GetHeroShowPrefabName();
        bool hasEffect = false;
        GameObject heroshowGo;
        if (mLoadedAvatars.TryGetValue(prefabName, out heroshowGo))
        {
            hasEffect = true;
            IsLoadingAvatar = false;
            mFellowInstance = heroshowGo;
        }
        else
        {
            IsLoadingAvatar = true;
            // The callback OnAvatarLoaded clears IsLoadingAvatar and caches the object.
            mCurMember.Actor.LoadHeroShowAssets(PageID, OnAvatarLoaded);
            while (IsLoadingAvatar)
            {
                // Yields one frame per check; the coroutine, and with it mbLoading, only ends
                // after the load callback has run.
                yield return 0;
            }
            mFellowInstance = mLoadedAvatars[prefabName];
        }


        // SetFellowPos parents the model to the platform and applies the per-page offset and
        // rotation before it is made visible.
        SetFellowPos();
        if (mFellowInstance != null)
        {
            if (GameSettings.Instance.GraphicLevel == 2)
            {
                SetObjectFighterShadow(mFellowInstance);
            }
        }

        // Clearing the handle lets callers start a new load; they all go through StartLoadAvatar,
        // which tests mLoadAvartar == null before calling StartCoroutine.
        mLoadAvartar = null;
    }

    /// <summary>
    /// Starts LoadAvatar unless one is running. A load that ends without yielding (a cached model
    /// or an empty slot) has cleared the handle before StartCoroutine returns, so that handle is
    /// dropped too.
    /// </summary>
    void StartLoadAvatar()
    {
        if (mLoadAvartar == null)
        {
            mLoadAvartar = StartCoroutine(LoadAvatar());
            if (!IsLoadingAvatar)
                mLoadAvartar = null;
        }
    }

    /// <summary>
    /// Parents the current model to the platform, applies the page's size data and shows it;
    /// returns at once when no model is set.
    /// </summary>
    void SetFellowPos()
    {
        if (mFellowInstance == null)
        {
            return;
        }

        if (mPlatForm == null)
        {
            // Found on first use and kept, for later models and for OnDragFellow.
            mPlatForm = FindElementGo(SceneParent, "Hero_platform");
        }

        if (mPlatForm != null)
        {
            mFellowInstance.transform.SetParent(mPlatForm.transform);
        }

        // Offset and rotation come from AvatarSizeData, keyed by page id and the model object's
        // name.
        AvatarSizeData.Instance.SetAvatarOffsetPosition(PageID, mFellowInstance.name, mFellowInstance);
        AvatarSizeData.Instance.SetAvatarRotation(mFellowInstance.name, mFellowInstance);
        ActiveGo(mFellowInstance);
    }

    /// <summary>
    /// Adds or reuses the FS_ShadowSimple component, sets its material from Resources when that
    /// asset exists, and limits the shadow to the Ground layer; the shadow manager object is moved
    /// to that layer too.
    /// </summary>
    public void SetObjectFighterShadow(GameObject go)
    {
        FS_ShadowSimple shadow = go.GetComponent<FS_ShadowSimple>();
        if (shadow == null)
        {
            shadow = go.AddComponent<FS_ShadowSimple>();
        }
        Material shadowmat = Resources.Load<Material>("FS_ShadowMaterial");
        if (shadowmat != null)
        {
            shadow.shadowMaterial = shadowmat;
        }
        shadow.layerMask = LayerMask.GetMask("Ground");
        FS_ShadowManager.Manager().gameObject.layer = LayerMask.NameToLayer("Ground");
    }

    /// <summary>
    /// Positions the platform for the screen type, turns on either the full or the low light, then
    /// adds the drag handler to the model click area.
    /// </summary>
    private void InitScene()
    {
        if (UIGameObjectPool.HeroShow != null)
        {
            var platform = UIGameObjectPool.HeroShow.transform.Find("Show/Hero_platform");
            SetPlatFormPos(platform);
            GameObject light = FindElementGo(UIGameObjectPool.HeroShow, "Show/Light");
            GameObject lowlight = FindElementGo(UIGameObjectPool.HeroShow, "Show/LowLight");
            // Only graphic level 2 uses the full light; every other level uses the low light.
            if (GameSettings.Instance.GraphicLevel != 2)
            {
                DisActiveGo(light);
                ActiveGo(lowlight);
            }
            else
            {
                DisActiveGo(lowlight);
                ActiveGo(light);
            }
        }
        InitCamera();
    }

    /// <summary>
    /// Called from Update once per showing. If the equipment panel was not found in the page body,
    /// it is loaded asynchronously, and OnMiddlePartLoad builds it and then starts the model load;
    /// otherwise the model load starts now.
    /// </summary>
    private void LoadMidPart()
    {
        if (GrpMiddlePart == null)
        {
            mbLoadMiddlePart = true;
            // The callback receives the loaded asset and instantiates it in the string overload of
            // OnMiddlePartLoad.
            ResMgr.Instance.LoadGameObjectRefAsset("ui/dungeon", "DungeonTeamMidUIPage", OnMiddlePartLoad);
        }
        else
        {
            StartLoadAvatar();
        }
    }

    private GameObject GrpAdjutantDetail;
    /// <summary>
    /// Callback for the crew panel asset. It parents the object under DungeonTeamUIPage with zero
    /// local position and unit scale, and wires it. GrpBottom then moves to the last sibling, so
    /// the bottom bar draws over the new panel, because UGUI draws later siblings on top. The
    /// loading flag is cleared on failure too, so mbLoading does not stay true.
    /// </summary>
    private void OnAdjutantMiddlePartLoad(GameObject go)
    {
        GameObject canvas = FindElementGo("DungeonTeamUIPage");
        if (go != null && canvas != null)
        {
            mGrpAdjutantMiddlePart = go;
            mGrpAdjutantMiddlePart.transform.SetParent(canvas.transform);
            mGrpAdjutantMiddlePart.transform.localPosition = Vector3.zero;
            mGrpAdjutantMiddlePart.transform.localScale = Vector3.one;
            InitAdjutantMiddle();
            if (GrpBottom != null)
            {
                GrpBottom.transform.SetAsLastSibling();
            }
        }
        else
        {
            Log.e("load gameobject failed name:{0}", "DungeonTeamAdjutantMidUIPage");
        }
        mbLoadAdjutantMiddlePart = false;
    }

    /// <summary>
    /// Wires the crew panel: its buttons, the title and one button per cabin, cloning BtnCabin0
    /// when a cabin button is missing. It then switches the visible panel to crew, fills it and
    /// adds the drag handler.
    /// </summary>
    void InitAdjutantMiddle()
    {
        GameObject GrpMidAdjutantPage = FindElementGo(mGrpAdjutantMiddlePart, "GrpMiddle");
        Button btn = FindElement<Button>(GrpMidAdjutantPage, "BtnEquip");
        AddButtonEventListener(btn, OnClickEquipPart);

        btn = FindElement<Button>(GrpMidAdjutantPage, "BtnQuickReplace");
        AddButtonEventListener(btn, OnClickQuickReplace);

        btn = FindElement<Button>(GrpMidAdjutantPage, "BtnStarMaster");
        AddButtonEventListener(btn, OnClickStarMaster);

        btn = FindElement<Button>(GrpMidAdjutantPage, "BtnTrainMaster");
        AddButtonEventListener(btn, OnClickTrainMaster);

        btn = FindElement<Button>(GrpMidAdjutantPage, "ClickModelBtn");
        AddButtonEventListener(btn, OnClickModel);

        Text title = FindElement<Text>(GrpMidAdjutantPage, "GrpDetail/Mask/List/GrpCabin/GrpTitle/Text");
        FillText(title, KeywordsMgr.T("MSG_ADJUTANT_TITLE"));

        GameObject mCabinLeft, mCabinBtn0, mBtn;
        for (int i = 0; i < EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount; i++)
        {
            // Cabins alternate sides: even index i goes to the left group and odd to the right,
            // both named BtnCabin{i/2}; cabin 3, for example, is GrpCabinRight/BtnCabin1 and cabin
            // 4 is GrpCabinLeft/BtnCabin2.
            if (i % 2 == 0)
            {
                mCabinLeft = FindElementGo(mGrpAdjutantMiddlePart, "GrpMiddle/GrpCabinLeft");
            }
            else
            {
                mCabinLeft = FindElementGo(mGrpAdjutantMiddlePart, "GrpMiddle/GrpCabinRight");
            }
            mCabinBtn0 = FindElementGo(mCabinLeft, "BtnCabin0");
            mBtn = FindElementGo(mCabinLeft, "BtnCabin" + i / 2);
            if (mBtn == null)
            {
                mBtn = GameObject.Instantiate(mCabinBtn0);
                mBtn.transform.SetParent(mCabinLeft.transform);
                mBtn.transform.localScale = Vector3.one;
                mBtn.name = "BtnCabin" + i / 2;
            }
            if (mBtn != null)
            {
                Button BtnCabin = mBtn.GetComponent<Button>();
                int cabinIndex = i;
                AddButtonEventListener(BtnCabin, OnClickCabin, cabinIndex);
            }
        }
        // The mode is set here as well as in OnClickAdjutant, because this runs after the
        // asynchronous load.
        mMidType = MID_TYPE_ADJUTANT;
        DisActiveGo(GrpMiddlePart);
        ActiveGo(mGrpAdjutantMiddlePart);
        FillAdjutantMidPart();
        // 摄像机设置
        InitAdjutantCamera();
    }

    /// <summary>
    /// Fills mark, camp, position and name of mCurMember into the GrpInfo of whichever middle panel
    /// mMidType selects; mCurMember must be non-null.
    /// </summary>
    void FillInfo()
    {
        GameObject GrpMidAdjutantInfoPage = null;
        if (mMidType == MID_TYPE_EQUIP)
        {
            GrpMidAdjutantInfoPage = FindElementGo(GrpMiddlePart, "GrpMiddle/GrpInfo");
        }
        else
        {
            GrpMidAdjutantInfoPage = FindElementGo(mGrpAdjutantMiddlePart, "GrpMiddle/GrpInfo");
        }

        Image imgFellowMark = FindElement<Image>(GrpMidAdjutantInfoPage, "GrpKind0/Image");
        UIUtility.FillFellowMark(mCurMember.Actor, imgFellowMark);

        //阵营
        Image imgFellowMainCamp = FindElement<Image>(GrpMidAdjutantInfoPage, "GrpCamp");
        UIUtility.FillFellowMainCamp(mCurMember.Actor, imgFellowMainCamp);
        //定位
        Image imgFellowPosition = FindElement<Image>(GrpMidAdjutantInfoPage, "GrpPosition/Image_position");
        UIUtility.FillFellowPosition(mCurMember.Actor, imgFellowPosition);

        Text txtName = FindElement<Text>(GrpMidAdjutantInfoPage, "GrpName/Text");
        UIUtility.FillFellowName(mCurMember.Actor, txtName);
    }

    /// <summary>
    /// Fills the whole crew panel: header, cabin buttons, then the detail list.
    /// </summary>
    void FillAdjutantMidPart()
    {
        FillInfo();
        //船员
        FillAdjutant();
        //船长室信息
        FillAdjutantInfo();
    }

    /// <summary>
    /// Fills the crew detail list: a row per cabin with position, bonus name, level, assigned
    /// fellow and attribute, then a row per training and star master level, lit when active.
    /// Missing rows are cloned from Item0 of each list. Finally the outer grid cell height is set
    /// so the longer master list fits.
    /// </summary>
    void FillAdjutantInfo()
    {
        GameObject attr = FindElementGo(mGrpAdjutantMiddlePart, "GrpMiddle/GrpDetail/Mask/List");
        //船员信息
        GameObject GrpCabin = FindElementGo(attr, "GrpCabin");
        GameObject Content = FindElementGo(GrpCabin, "CabinList");
        GameObject mCabinItem = FindElementGo(Content, "Item0");
        //船长室信息
        GameObject GrpMaster = FindElementGo(attr, "GrpMaster");
        GameObject Content1 = FindElementGo(GrpMaster, "GrpMaster/TrainMasterList");
        GameObject mTrainMaster = FindElementGo(Content1, "Item0");
        GameObject Content2 = FindElementGo(GrpMaster, "GrpMaster/StarMasterList");
        GameObject mStarMaster = FindElementGo(Content2, "Item0");

        AdjutantCabinItem[] mCurAdjutantItems = new AdjutantCabinItem[] { };
        AdjutantMaster[] mTrainMasterItems = new AdjutantMaster[] { };
        AdjutantMaster[] mStarMasterItems = new AdjutantMaster[] { };
        FellowAdjutant mAdjutantData = mCurMember.Actor.AdjutantData;
        if (mCurMember != null && mCurMember.Actor != null)
        {
            mCurAdjutantItems = mAdjutantData.CurAdjutantCabinItems;
            mTrainMasterItems = mAdjutantData.TrainMasterList;
            mStarMasterItems = mAdjutantData.StarMasterList;

            Text TrainLevel = FindElement<Text>(mGrpAdjutantMiddlePart, "GrpMiddle/BtnTrainMaster/LV");
            FillText(TrainLevel, "Lv." + mAdjutantData.CurrentTrainMasterLevel);

            Text StarLevel = FindElement<Text>(mGrpAdjutantMiddlePart, "GrpMiddle/BtnStarMaster/LV");
            FillText(StarLevel, "Lv." + mAdjutantData.CurrentStarMasterLevel);
        }
        else
        {
            return;
        }

        // Reads CurAdjutantCabinItems[i] for every index below MaxCabinItemCount, so the array
        // needs at least that many entries; a null entry leaves its row active but unfilled.
        for (int i = 0; i < EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount; i++)
        {
            AdjutantCabinItem tmpCabin = mCurAdjutantItems[i];
            GameObject go = FindElementGo(Content, "Item" + i);
            if (go == null)
            {
                go = GameObject.Instantiate(mCabinItem);
                go.transform.SetParent(Content.transform);
                go.transform.localScale = Vector3.one;
                go.name = "Item" + i;
            }
            // Each row is made active even when its cabin entry is null.
            ActiveGo(go);
            if (tmpCabin != null && go != null)
            {
                Image BgImage = FindElement<Image>(go, "BgImage");
                Text PositionName = FindElement<Text>(go, "PositionName");
                Text CabinName = FindElement<Text>(go, "FellowName");
                Text Attribute = FindElement<Text>(go, "AttributeText/Attribute");
                Text Name = FindElement<Text>(go, "NameText");
                Text Level = FindElement<Text>(go, "NameText/Level");
                Text Attr = FindElement<Text>(go, "AttributeText");
                FillText(Attr, KeywordsMgr.T("MSG_ADJUTANT_ATTRIBUTE"));
                PlayerActor adjutant = null;
                adjutant = tmpCabin.AdjutantFellow;
                // Position label key is MSG_CABIN_POSITION followed by the cabin id, the same key
                // FillAdjutant uses.
                FillText(PositionName, KeywordsMgr.T("MSG_CABIN_POSITION" + tmpCabin.CabinID));
                FillText(Name, tmpCabin.Name + "：");
                FillText(Level, tmpCabin.LevelName);

                if (adjutant == null)
                {
                    FillImage(BgImage, "res/atlas_relation", "fellow_relation_off");
                    FillText(CabinName, string.Format("<color={0}>{1}</color>", ColorInfo.red, KeywordsMgr.T("MSG_ADJUTANT_PALYER_IS_NULL")));
                    FillText(Attribute, KeywordsMgr.T("MSG_ADJUTANT_PALYER_IS_NULL"));
                }
                else
                {
                    FillImage(BgImage, "res/atlas_relation", "fellow_relation_on");
                    // The colour index is quality rank minus 1, so rank 1 uses the first entry of
                    // ColorQualitiy.
                    FillText(CabinName, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[PlayerActorUtil.GetQualityRank(adjutant.Quality) - 1], adjutant.Name));
                    // AttributeValue is divided by 100 and shown with one decimal and a percent
                    // sign: 1250 shows as 12.5%.
                    FillText(Attribute, EquipAttributeDate.GetAttrName(tmpCabin.CurrentAttribute.AttributeType) + "+" + string.Format("{0:F1}%", tmpCabin.CurrentAttribute.AttributeValue / 100f));
                }

            }
        }

        // MaxTrainMasterLevel entries are read from TrainMasterList, one row each; the star master
        // loop below works the same way.
        for (int i = 0; i < EnumInfo.PlayerActorAdjutantInfo.MaxTrainMasterLevel; i++)
        {
            AdjutantMaster tmpMaster = mTrainMasterItems[i];
            GameObject go = FindElementGo(Content1, "Item" + i);
            if (go == null)
            {
                go = GameObject.Instantiate(mTrainMaster);
                go.transform.SetParent(Content1.transform);
                go.transform.localScale = Vector3.one;
                go.name = "Item" + i;
            }
            ActiveGo(go);
            if (tmpMaster != null && go != null)
            {
                Image BgImage = FindElement<Image>(go, "BgImage");
                Text Name = FindElement<Text>(go, "Name");
                Text Attribute = FindElement<Text>(go, "Attribute");
                FillText(Attribute, tmpMaster.GetAddAttributeDes());
                if (tmpMaster.IsActivate)
                {
                    FillImage(BgImage, "res/atlas_relation", "fellow_relation_on");
                    FillText(Name, string.Format("<color={0}>{1}</color>", lightColor, tmpMaster.Name));
                }
                else
                {
                    FillText(Name, tmpMaster.Name); FillImage(BgImage, "res/atlas_relation", "fellow_relation_off");
                }

            }
        }

        for (int i = 0; i < EnumInfo.PlayerActorAdjutantInfo.MaxStarMasterLevel; i++)
        {
            AdjutantMaster tmpMaster = mStarMasterItems[i];
            GameObject go = FindElementGo(Content2, "Item" + i);
            if (go == null)
            {
                go = GameObject.Instantiate(mStarMaster);
                go.transform.SetParent(Content2.transform);
                go.transform.localScale = Vector3.one;
                go.name = "Item" + i;
            }
            ActiveGo(go);
            if (tmpMaster != null && go != null)
            {
                Image BgImage = FindElement<Image>(go, "BgImage");
                Text Nametext = FindElement<Text>(go, "Name");
                Text Attributetext = FindElement<Text>(go, "Attribute");
                FillText(Attributetext, tmpMaster.GetAddAttributeDes());
                if (tmpMaster.IsActivate)
                {
                    FillImage(BgImage, "res/atlas_relation", "fellow_relation_on");
                    FillText(Nametext, string.Format("<color={0}>{1}</color>", lightColor, tmpMaster.Name));
                }
                else
                {
                    FillText(Nametext, tmpMaster.Name); FillImage(BgImage, "res/atlas_relation", "fellow_relation_off");
                }
            }
        }
        GridLayoutGroup GrpMaster1 = FindElement<GridLayoutGroup>(GrpMaster, "GrpMaster");
        if (GrpMaster1 != null)
        {
            float spacing = 18;
            // Vertical spacing of the GrpMaster layout, or 18 when that component is missing.
            VerticalLayoutGroup img = GrpMaster.GetComponent<VerticalLayoutGroup>();
            if (img != null)
            {
                spacing = img.spacing;
            }
            float cellSize = 85;
            GridLayoutGroup starMasterGrid = FindElement<GridLayoutGroup>(GrpMaster, "GrpMaster/StarMasterList");
            if (starMasterGrid != null)
            {
                cellSize = starMasterGrid.cellSize.y;
            }
            // Cell height is the spacing plus the longer master list's row count times the row
            // height; with the defaults, 5 rows give 18 + 5 × 85 = 443, at a fixed width of 170.
            GrpMaster1.cellSize = new Vector2(170, spacing + Mathf.Max(EnumInfo.PlayerActorAdjutantInfo.MaxTrainMasterLevel, EnumInfo.PlayerActorAdjutantInfo.MaxStarMasterLevel) * cellSize);
        }
    }

    //船员库信息
    void FillAdjutant()
    {
        // Fills the cabin buttons of the crew panel. Empty cabins show the empty image, with a
        // plus icon only for the local player when free fellows exist; occupied cabins show the
        // fellow's skin. Returns without changes when no member or actor is selected.
        AdjutantCabinItem[] mCurAdjutantItems = new AdjutantCabinItem[] { };
        if (mCurMember != null && mCurMember.Actor != null)
        {
            mCurAdjutantItems = mCurMember.Actor.AdjutantData.CurAdjutantCabinItems;
        }
        else
        {
            return;
        }
        // Cabin buttons are collected once with the same left/right layout as InitAdjutantMiddle
        // and kept in mBtnCabinItems.
        if (mBtnCabinItems.Length == 0)
        {
            mBtnCabinItems = new GameObject[EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount];
            GameObject mCabinLeft, mCabinBtn0, mbtn;
            for (int i = 0; i < EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount; i++)
            {
                if (i % 2 == 0)
                {
                    mCabinLeft = FindElementGo(mGrpAdjutantMiddlePart, "GrpMiddle/GrpCabinLeft");
                }
                else
                {
                    mCabinLeft = FindElementGo(mGrpAdjutantMiddlePart, "GrpMiddle/GrpCabinRight");
                }
                mCabinBtn0 = FindElementGo(mCabinLeft, "BtnCabin0");
                mbtn = FindElementGo(mCabinLeft, "BtnCabin" + i / 2);
                if (mbtn == null)
                {
                    mbtn = GameObject.Instantiate(mCabinBtn0);
                    mbtn.transform.SetParent(mCabinLeft.transform);
                    mbtn.transform.localScale = Vector3.one;
                    mbtn.name = "BtnCabin" + i / 2;
                }
                mBtnCabinItems[i] = mbtn;
                ActiveGo(mbtn);
            }
        }


        // Taken on each fill; it decides the plus icon for every empty cabin below.
        mFreeFellowNum = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFreeFellowNum();

        for (int i = 0; i < EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount; i++)
        {
            GameObject go = mBtnCabinItems[i];
            AdjutantCabinItem cabinItem = mCurAdjutantItems[i];
            if (go != null && cabinItem != null)
            {
                Text PartName = FindElement<Text>(go, "Name");
                FillText(PartName, KeywordsMgr.T("MSG_CABIN_POSITION" + cabinItem.CabinID));

                Image imgFrame = FindElement<Image>(go, "ImgFrame");
                UIUtility.FillCabinFrame(cabinItem, imgFrame);
                Image imgNo = FindElement<Image>(go, "ImgNo");
                UIUtility.FillCabinBg(cabinItem, imgNo);

                GameObject BtnCabin = FindElementGo(go, "ImgCabinItem");
                GameObject ImgNo = FindElementGo(go, "ImgNo");
                GameObject ImgNoPlus = FindElementGo(ImgNo, "ImgNo");

                PlayerActor tmpFellow = null;
                tmpFellow = cabinItem.AdjutantFellow;
                //未开启或未拥有船员
                if (tmpFellow == null)
                {
                    DisActiveGo(BtnCabin);
                    ActiveGo(ImgNo);
                    // The plus icon is hidden when no free fellow exists or the view is another
                    // player's.
                    if (mFreeFellowNum == 0 || mIsOtherPlayer)
                    {
                        DisActiveGo(ImgNoPlus);
                    }
                    else
                    {
                        ActiveGo(ImgNoPlus);
                    }

                }
                else
                {
                    ActiveGo(BtnCabin);
                    DisActiveGo(ImgNo);

                    GameObject GrpFellow = FindElementGo(BtnCabin, "GrpFellow");
                    // The skin is drawn into the first child of GrpFellow.
                    UIUtility.FillFellowSkin(tmpFellow, GrpFellow.transform.GetChild(0).gameObject, true);

                }
            }
        }
    }

    /// <summary>
    /// Switches the visible middle panel back to equipment and refills only the GrpInfo header of
    /// that panel.
    /// </summary>
    void OnClickEquipPart()
    {
        mMidType = MID_TYPE_EQUIP;
        ActiveGo(GrpMiddlePart);
        DisActiveGo(mGrpAdjutantMiddlePart);
        FillInfo();
    }
    /// <summary>
    /// Places the platform and background plane for one of two screen layouts. The NEED_ADAPTER
    /// type uses platform (0.85, 0.45, 1.12) and plane scale 0.905; the default uses (2.2, 0.06,
    /// 1.71) and scale 1.1309. A null platform leaves both unchanged.
    /// </summary>
    private void SetPlatFormPos(Transform platform)
    {
        if (platform != null)
        {
            GameObject Bgplane = FindElementGo(UIGameObjectPool.HeroShow, "Show/BGCamera/Plane");
            if (GameSettings.Instance.ScreenType == GameConst.ScreenType.NEED_ADAPTER)
            {
                platform.localPosition = new Vector3(0.85f, 0.45f, 1.12f);
                if (Bgplane)
                {
                    Bgplane.transform.localPosition = new Vector3(0, 0.38f, 29.74f);
                    Bgplane.transform.localScale = new Vector3(0.905f, 0.905f, 0.905f);
                }
            }
            else
            {
                platform.localPosition = new Vector3(2.2f, 0.06f, 1.71f);
                if (Bgplane)
                {
                    Bgplane.transform.localPosition = new Vector3(0, 0.45f, 29.74f);
                    Bgplane.transform.localScale = new Vector3(1.1309f, 1.1309f, 1.1309f);
                }
            }
        }
    }

    /// <summary>
    /// Asset load callback: instantiates the loaded prefab and builds the panel from the copy.
    /// </summary>
    private void OnMiddlePartLoad(string pkg, string assetName, GameObject param)
    {
        GameObject go = GameObject.Instantiate(param);
        OnMiddlePartLoad(go);
    }

    /// <summary>
    /// Parents the panel under DungeonTeamUIPage, resets its local position and scale, and wires it
    /// through InitMiddle. The UI_FUNC_RETURN_DEF event and the model load happen whether or not
    /// the load worked. mbLoadMiddlePart is cleared last, so mbLoading stays true until this
    /// returns.
    /// </summary>
    private void OnMiddlePartLoad(GameObject go)
    {
        GameObject canvas = FindElementGo("DungeonTeamUIPage");
        if (go != null && canvas != null)
        {
            GrpMiddlePart = go;
            GrpMiddlePart.transform.SetParent(canvas.transform);
            GrpMiddlePart.transform.localPosition = Vector3.zero;
            GrpMiddlePart.transform.localScale = Vector3.one;
            InitMiddle();
        }
        else
        {
            Log.e("load gameobject failed name:{0}", "DungeonTeamMidUIPage");
        }

        // The model load starts here rather than in LoadMidPart when the panel had to be loaded
        // first.
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UI_FUNC_RETURN_DEF, 0));
        StartLoadAvatar();
        mbLoadMiddlePart = false;
    }

    /// <summary>
    /// Adds a UIEventTriggerListener to the equipment panel's model click area so that dragging
    /// rotates the platform through OnDragFellow.
    /// </summary>
    private void InitCamera()
    {
        GameObject Mask = FindElementGo("DungeonTeamMidUIPage/GrpMiddle/ClickModelBtn");
        if (Mask != null)
        {
            UIEventTriggerListener triggerListener = Mask.AddComponent<UIEventTriggerListener>();
            triggerListener.onDrag = OnDragFellow;
        }
    }
    /// <summary>
    /// Same drag hook as InitCamera, on the crew panel's model click area.
    /// </summary>
    private void InitAdjutantCamera()
    {
        GameObject Mask = FindElementGo(mGrpAdjutantMiddlePart, "GrpMiddle/ClickModelBtn");
        if (Mask != null)
        {
            UIEventTriggerListener triggerListener = Mask.AddComponent<UIEventTriggerListener>();
            triggerListener.onDrag = OnDragFellow;
        }
    }

    /// <summary>
    /// Load callback: clears IsLoadingAvatar so LoadAvatar's wait ends, and caches the model under
    /// its object name; Dictionary.Add throws if that name is already cached, so each name must be
    /// loaded only once per page opening.
    /// </summary>
    private void OnAvatarLoaded(GameObject avatar)
    {
        IsLoadingAvatar = false;
        mLoadedAvatars.Add(avatar.name, avatar);
    }

    /// <summary>
    /// Refills the page: shows the hero scene, refreshes the top menu and runs Show. If the
    /// equipment panel is already built, it also refills attributes and equipment, scrolls the
    /// details to the top and schedules the red points. If the panel is not built yet, InitMiddle
    /// fills it when it arrives.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        if (mFromDungeon)
        {
            // Sent only when the page was opened from the dungeon choose page.
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.CLEAR_NEW_TAG, 0));
        }
        InitPlatForm();
        FillTopMenu();
        Show();
        if (MiddleInitialized)
        {
            FillFellowAttr();
            // Jumps, not animates, to the top of the detail list.
            SetFellowAttrScrollToOrige();
            FillEquip();

            EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UI_FUNC_RETURN_DEF, 0));
            Invoke("FillRedPoint", 0.1f);
        }

        // Sent on every fill, after the page content is in place.
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.CLOSE_ALL_EQUIP_INFOTIP_POINT_EFFECT, 0));

    }

    /// <summary>
    /// Refills top menu, bottom bar, equipment and details, with the red points scheduled 0.1 s
    /// later.
    /// </summary>
    private void ReFresh()
    {
        FillTopMenu();
        FillFellowList();
        FillEquip();
        Invoke("FillRedPoint", 0.1f);
        FillFellowAttr();
    }

    void FillTopMenu()
    {
        GameObject topmenu = FindElementGo("DungeonTeamUIPage/TopMenu");
        FillMenu(topmenu);
    }

    /// <summary>
    /// Updates red points and markers: one per team slot, a plus icon on the first eligible empty
    /// slot, the markers on the selected member's six equipment slots, and the red point on the
    /// hero button. It usually runs through Invoke 0.1 s after a refresh, and directly from
    /// OnEquipUpgrade.
    /// </summary>
    void FillRedPoint()
    {
        bool plusShown = false;
        for (int i = 0; i < 5; i++)
        {
            GameObject go = FindElementGo(Grid, "BtnFellow" + i);

            // Each slot's clone is created once and then only toggled. It sits at half the slot
            // rect's width and height, plus the offset that RedPointMgr gives for team fellow
            // points.
            if (mRedPoint != null && mMemberRedPointGos[i] == null)
            {
                GameObject prefab = GameObject.Instantiate(mRedPoint) as GameObject;
                prefab.transform.SetParent(go.transform);
                mMemberRedPointGos[i] = prefab;
                RectTransform rt = prefab.transform.GetComponent<RectTransform>();
                RectTransform RectTransformComponent = go.GetComponent<RectTransform>();
                rt.localPosition = new Vector3(RectTransformComponent.rect.width / 2, RectTransformComponent.rect.height / 2)
                    + RedPointMgr.Instance.GetRedPointPositon(ERedPointIDs.ERD_TEAM_FELLOW);
                rt.localScale = Vector3.one;
            }

            GameObject PlusGo = FindElementGo(go, "ImgNo/ImgPlus");
            //other player
            if (mIsOtherPlayer)
            {
                // Another player's team shows no slot red points and no plus icons.
                DisActiveGo(mMemberRedPointGos[i]);
                DisActiveGo(PlusGo);
                continue;
            }

            // Among the empty slots, only the first one whose team red point is on gets the plus
            // marker; plusShown stops it appearing on later empty slots.
            if (mMembers[i] == null || mMembers[i].Actor == null)
            {
                DisActiveGo(mMemberRedPointGos[i]);
                if (!plusShown && RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TEAM_BATTLE_TEAM, i))
                {
                    ActiveGo(PlusGo);
                    plusShown = true;
                }
                else
                {
                    DisActiveGo(PlusGo);
                }
            }
            else
            {
                // A filled slot shows its red point when either the team fellow check or the
                // fellow item check is on for that actor id.
                if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TEAM_FELLOW, mMembers[i].ActorId) || RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_ITEM_IN_TEAM, mMembers[i].ActorId))
                {
                    ActiveGo(mMemberRedPointGos[i]);
                }
                else
                {
                    DisActiveGo(mMemberRedPointGos[i]);
                }

            }
        }

        GameObject tmepFindGo;
        // Copy of the selected member's six equipment entries. It stays all null when no member,
        // actor or equipment is present, so every slot then takes the empty path.
        EquipItemNew[] ClickFellowEquips = new EquipItemNew[6];
        if (mCurMember != null && mCurMember.Actor != null && mCurMember.Actor.EquipmentNew != null)
        {
            for (int i = 0; i < 6; i++)
            {
                ClickFellowEquips[i] = mCurMember.Actor.EquipmentNew[i];
            }
        }

        for (int i = 0; i < 6; i++)
        {

            // Same slot mapping as InitMiddle: 0-2 left, 3-5 right, button BtnEquip{i % 3}.
            if (i < 3)
            {
                tmepFindGo = FindElementGo(GrpMiddle, "GrpEquipmentLeft");
            }
            else
            {
                tmepFindGo = FindElementGo(GrpMiddle, "GrpEquipmentRight");
            }
            GameObject tmpGo = FindElementGo(tmepFindGo, "BtnEquip" + i % 3);
            if (tmpGo != null)
            {
                // The empty-slot hint uses the 1-based slot number i + 1 for
                // ERD_TEAM_FELLOW_EQUIP.
                if (ClickFellowEquips[i] == null)//没有装备
                {
                    if (mIsOtherPlayer)
                    {
                        DisActiveGo(FindElementGo(tmpGo, "ImgNo/Image"));
                    }
                    else if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TEAM_FELLOW_EQUIP, i + 1))
                    {
                        ActiveGo(FindElementGo(tmpGo, "ImgNo/Image"));
                    }
                    else
                    {
                        DisActiveGo(FindElementGo(tmpGo, "ImgNo/Image"));
                    }
                }
                else//有装备
                {
                    GameObject RedPointGo = FindElementGo(tmpGo, "ImgEquipment/ImgTip");
                    GameObject ImgUpMark = FindElementGo(tmpGo, "ImgEquipment/ImgUpMark");
                    GameObject ImgBreakthough = FindElementGo(tmpGo, "ImgEquipment/ImgBreakthough");
                    GameObject ImgStrength = FindElementGo(tmpGo, "ImgEquipment/ImgStrength");
                    GameObject redpoint = FindElementGo(tmpGo, "ImgEquipment/redpoint");
                    //装备按钮升级标志
                    GameObject ImgUpgrade = FindElementGo(tmpGo, "ImgEquipment/ImgUpgrade");

                    //other player
                    if (mIsOtherPlayer)
                    {
                        DisActiveGo(RedPointGo);
                        DisActiveGo(ImgUpMark);
                        DisActiveGo(ImgStrength);
                        ActiveGo(ImgBreakthough);
                        DisActiveGo(redpoint);
                        DisActiveGo(ImgBreakthough);
                        DisActiveGo(ImgUpgrade);//装备可升级
                    }
                    else
                    {

                        // All markers are cleared first and each is turned on by its own check, so
                        // several can show at once.
                        DisActiveGo(RedPointGo);
                        DisActiveGo(ImgUpMark);
                        DisActiveGo(ImgStrength);
                        DisActiveGo(ImgBreakthough);
                        DisActiveGo(redpoint);
                        DisActiveGo(ImgUpgrade);
                        //装备可提升品阶红点逻辑
                        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TEAM_FELLOW_EQUIP, i + 1, ClickFellowEquips[i].EquipQuality))
                        {
                            ActiveGo(RedPointGo);
                        }
                        //装备可升级红点逻辑
                        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_EQUIP_UPGRADE, ClickFellowEquips[i].EquipID))
                        {
                            ActiveGo(ImgUpgrade);
                        }
                        //装备可强化红点逻辑
                        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_EQUIP_STRENGTH, ClickFellowEquips[i].EquipID))
                        {
                            ActiveGo(ImgStrength);
                        }

                        //装备可精炼红点逻辑
                        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_EQUIP_REFINE, ClickFellowEquips[i].EquipID))
                        {
                            ActiveGo(ImgUpMark);
                        }

                        //装备可突破红点逻辑
                        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_EQUIP_BREAKTHROUGH, ClickFellowEquips[i].EquipID))
                        {
                            ActiveGo(ImgBreakthough);
                        }

                        // An enchant red point replaces the quality, refine, strengthen and
                        // breakthrough markers; the upgrade marker keeps whatever its own check
                        // set above.
                        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_EQUIP_ENCHANT, ClickFellowEquips[i].EquipID))
                        {
                            DisActiveGo(RedPointGo);
                            DisActiveGo(ImgUpMark);
                            DisActiveGo(ImgStrength);
                            DisActiveGo(ImgBreakthough);

                            GameObject RedPointParentGo = FindElementGo(tmpGo, "ImgEquipment");
                            RedPointMgr.Instance.AddRedPoint(RedPointParentGo, RedPointParentGo.GetComponent<RectTransform>(), ERedPointIDs.ERD_EQUIP_ENCHANT, ClickFellowEquips[i].EquipID);
                        }
                    }
                }
            }
        }
        GameObject activeparent = FindElementGo(GrpDetail, "BtnHero");
        if (activeparent != null && !mIsOtherPlayer)
        {
            // The hero button red point is keyed by the selected member's actor id and is only
            // added for the local player.
            RedPointMgr.Instance.AddRedPoint(activeparent, activeparent.GetComponent<RectTransform>(), ERedPointIDs.ERD_FELLOW_ITEM_IN_TEAM, mCurMember.ActorId);
        }
    }

    /// <summary>
    /// Fills the bottom bar: team combat power, the ship skill button, the five slots with lock,
    /// empty or member state and the selection highlight, and the captain skill icon.
    /// </summary>
    void FillFellowList()
    {
        GameObject go;
        Text lbl;
        GameObject GrpFellow;
        GameObject GrpFellowSkin = null;
        GameObject ImgNo;
        GameObject GrpFellowStar;
        GameObject Lock;
        GameObject ImgCaptain;
        // Local lookup with the same path as the GrpBottom field, which it shadows inside this
        // method.
        GameObject GrpBottom = FindElementGo("DungeonTeamUIPage/GrpBottom");
        lbl = FindElement<Text>(GrpBottom, "ImgFight/LblFight");
        int curValue = 0;
        // The count animation restarts only when the label parses as an integer below the new
        // power. For example, 9800 shown and 10200 new re-enables the animator and toggles the
        // label off and on. A drop, or a label that does not parse, just sets the text.
        if (lbl != null && int.TryParse(lbl.text, out curValue))
        {
            if (curValue < (int)mTeamPrefab.CombatPower)
            {
                var anim = lbl.GetComponent<Animator>();
                if (anim != null)
                {
                    anim.enabled = true;
                }
                DisActiveGo(lbl.gameObject);
                ActiveGo(lbl.gameObject);
            }
        }
        FillText(lbl, mTeamPrefab.CombatPower.ToString());

        ShipItem activeShip = null;
        if (!mIsOtherPlayer)
        {
            // For the local player the ship is the first unlocked ship with IsAction set, taken
            // from the selected member's ShipAdd; mCurMember must have an actor here.
            List<ShipItem> unlockShips = mCurMember.Actor.ShipAdd.UnlockShips;
            for (int index = 0; index < unlockShips.Count; index++)
            {
                if (unlockShips[index].IsAction)
                {
                    activeShip = unlockShips[index];
                    break;
                }
            }
        }
        else if (mOtherPlayerActiveShipId != 0)
        {
            // The other player's ship is rebuilt from its id only to show its icon and level.
            activeShip = new ShipItem(mOtherPlayerActiveShipId);
        }

        GameObject UnlockItem = FindElementGo(GrpBottom, "Ship/BtnSSkill/ImageLock");
        GameObject SkillItem = FindElementGo(GrpBottom, "Ship/BtnSSkill/ImgSkill");
        GameObject StarItem = FindElementGo(GrpBottom, "Ship/BtnSSkill/GrpStar");

        // When the ship function is locked for the local player, only the lock image shows.
        if (!mIsOtherPlayer && !UIManager.Instance.CheckFunction(FunctionID.Ship))
        {
            DisActiveGo(SkillItem);
            DisActiveGo(StarItem);
            ActiveGo(UnlockItem);
        }
        else
        {
            if (activeShip != null)
            {
                ActiveGo(SkillItem);
                ActiveGo(StarItem);
                DisActiveGo(UnlockItem);

                if (SkillItem != null)
                {
                    UIUtility.FillIcon(activeShip, SkillItem.GetComponent<Image>());
                    // The ship level is drawn on a row of six stars.
                    UIUtility.FillStarLevel(StarItem, activeShip.ShipLevel, 6);
                }
                if (!mIsOtherPlayer)
                {
                    GameObject go_shipskill = FindElementGo(GrpBottom, "Ship/BtnSSkill");
                    RedPointMgr.Instance.AddRedPoint(go_shipskill, FindElement<RectTransform>(go_shipskill, "ImgSkill"), ERedPointIDs.ERD_SHIP_ITEM, ERedPointIDs.ERD_TEAM_SHIP, activeShip.ShipID);
                }

            }
            else
            {
                DisActiveGo(SkillItem);
                DisActiveGo(UnlockItem);
                DisActiveGo(StarItem);
            }
        }

        Image imgTmp = FindElement<Image>(GrpBottom, "AnimeAoYi/BtnSSkill/Mask/ImgSkill");
        for (int i = 0; i < 5; i++)
        {
            go = FindElementGo(Grid, "BtnFellow" + i);
            ImgNo = FindElementGo(go, "ImgNo");
            GrpFellow = FindElementGo(go, "Hero0");
            if (GrpFellow)
            {
                GrpFellowSkin = FindElementGo(GrpFellow, "GrpFellow");
            }
            Lock = FindElementGo(go, "Lock");
            ImgCaptain = FindElementGo(GrpFellow, "ImgCaptain");
            GrpFellowStar = FindElementGo(go, "Hero0/GrpFellowStar");
            // Slots 1 to 4 are gated by the TeamPos2..TeamPos5 functions. Slot 0 has no gate,
            // because tempid stays 0 and the i > 0 test fails. Other players' teams skip the gate.
            int tempid = 0;
            if (i == 1)
            {
                tempid = FunctionID.TeamPos2;
            }
            else if (i == 2)
            {
                tempid = FunctionID.TeamPos3;
            }
            else if (i == 3)
            {
                tempid = FunctionID.TeamPos4;
            }
            else if (i == 4)
            {
                tempid = FunctionID.TeamPos5;
            }
            if (i > 0 && !mIsOtherPlayer && !UIManager.Instance.CheckFunction(tempid))
            {
                ActiveGo(Lock);
                DisActiveGo(GrpFellow);
                DisActiveGo(ImgNo);
                lbl = FindElement<Text>(Lock, "Way");
                string des = mLocal.FunctionOpen.FunctionSpecUnLockDes(tempid);
                // The unlock text is split on spaces. With more than one part, only the first part
                // plus the NOTICE_LOCK text is shown; otherwise the whole text is.
                string[] desDivide = des.Split(' ');
                if (desDivide.Length > 1)
                {
                    FillText(lbl, desDivide[0] + KeywordsMgr.T("NOTICE_LOCK"));
                }
                else
                {
                    FillText(lbl, des);
                }
            }
            else
            {
                if (mMembers[i] == null || mMembers[i].Actor == null)
                {
                    DisActiveGo(Lock);
                    ActiveGo(ImgNo);
                    DisActiveGo(GrpFellow);
                }
                else
                {
                    DisActiveGo(Lock);
                    ActiveGo(GrpFellow);
                    DisActiveGo(ImgNo);
                    // The skin is drawn into the first child of GrpFellow; a GrpFellow with no
                    // children keeps its previous image.
                    if (GrpFellowSkin != null && GrpFellowSkin.transform.childCount > 0)
                    {
                        UIUtility.FillFellowSkin(mMembers[i].Actor, GrpFellowSkin.transform.GetChild(0).gameObject, true);
                    }
                    DisActiveGo(ImgCaptain);
                    GameObject HighLight = FindElementGo(GrpFellow, "ImgHighLight");
                    // The highlight follows mCurMember by actor id, and HighlightGo keeps the lit
                    // image so OnClickFellow can turn it off later.
                    if (mCurMember.ActorId == mMembers[i].ActorId)
                    {
                        HighlightGo = HighLight;
                        ActiveGo(HighLight);
                    }
                    else
                    {
                        DisActiveGo(HighLight);
                    }
                }
            }
        }

        // The captain skill icon under AnimeAoYi is hidden when GetCaptainSkill returns null.
        BaseSkill tmpSkill = GetCaptainSkill();
        if (tmpSkill != null)
        {
            ActiveGo(imgTmp.gameObject);
            UIUtility.FillSkill(tmpSkill, imgTmp);
        }
        else if (imgTmp != null)
        {
            DisActiveGo(imgTmp.gameObject);
        }
    }

    /// <summary>
    /// Fills the six equipment slots of the selected member, the effect shown when all six are worn
    /// by their owner, the badge button and the gem button.
    /// </summary>
    void FillEquip()
    {
        mEquips.Clear();
        SetEquipMasterLevelText();
        if (mCurMember != null && mCurMember.Actor != null && mCurMember.Actor.EquipmentNew != null)
        {

                // Sorting by EquipSeq lines the items up with the slot buttons, because entry i
                // below is shown on button i.
                mEquips.AddRange(mCurMember.Actor.EquipmentNew.CurEquipItem);
            // 根据装备位置从小到大排序
            mEquips.Sort(delegate (EquipItemNew a, EquipItemNew b)
                {
                    return a == null || b == null ? 0 : a.EquipSeq - b.EquipSeq;
                });
        }
        else
        {
            // Six nulls give every slot the empty look when no member, actor or equipment is
            // present.
            mEquips = new List<EquipItemNew>() { null, null, null, null, null, null };
        }

        GameObject go;
        // Slot buttons are looked up on the first call only, in the same left/right order as
        // InitMiddle.
        if (mBtnEquipItems.Count == 0)
        {
            for (int i = 0; i < 6; i++)
            {
                if (i < 3)
                {
                    go = FindElementGo(GrpMiddle, "GrpEquipmentLeft");
                }
                else
                {
                    go = FindElementGo(GrpMiddle, "GrpEquipmentRight");
                }
                mBtnEquipItems.Add(FindElementGo(go, "BtnEquip" + i % 3));
            }
        }
        //寻找一键装备状态
        int AllOnBody = 0;
        for (int i = 0; i < 6; i++)
        {
            go = mBtnEquipItems[i];
            if (go != null)
            {
                GameObject file = FindElementGo(go, "ImgEquipment");
                GameObject temps = FindElementGo(go, "ImgNo");
                EquipItemNew equip = null;
                if (mEquips[i] != null)
                {
                    equip = mEquips[i];
                }


                if (equip == null)
                {
                    DisActiveGo(file);
                    ActiveGo(temps);
                }
                else
                {
                    // Counts items whose ExclusiveFellowID equals WearFellow; only when all six
                    // match does the yellow effect show on every slot.
                    if (equip.ExclusiveFellowID == equip.WearFellow)
                    {
                        AllOnBody++;
                    }

                    ActiveGo(file);
                    DisActiveGo(temps);
                    Image img = FindElement<Image>(go, "ImgEquipment");
                    UIUtility.FillIcon(equip, img);
                    img = FindElement<Image>(file, "ImgFrame");
                    UIUtility.FillFrame(equip, img, true);
                    Text Leveltxt = FindElement<Text>(file, "LblNumberLevel");
                    FillText(Leveltxt, equip.EquipLevel.ToString());
                    // Four enchant stars: EnchantStar 2 lights Star0 and Star1 and hides Star2 and
                    // Star3.
                    for (int index = 0; index < 4; ++index)
                    {
                        GameObject star = FindElementGo(file, "GrpStar/Star" + index);
                        if (index < equip.EnchantData.EnchantStar)
                        {
                            ActiveGo(star);
                        }
                        else
                        {
                            DisActiveGo(star);
                        }
                    }
                }
            }

        }
        //刷新一键装备按钮状态
        for (int i = 0; i < 6; ++i)
        {
            go = mBtnEquipItems[i];
            if (go != null)
            {
                // ShowEffectNewSync is called for every slot to get its effect object, which is
                // then shown or hidden by the all-six test.
                GameObject tempEffect = EffectUtility.Instance.ShowEffectNewSync(go, mEffectCfg, "EFX_dungeonteammid_yellow_prefab", SortingOrder, true);
                if (AllOnBody == 6)
                {
                    ActiveGo(tempEffect);
                }
                else
                {
                    DisActiveGo(tempEffect);
                }
            }
        }

        //  魂印
        DealBadgeButton();

        //宝石，当宝石未开启时隐藏
        GameObject treasure = FindElementGo(GrpMiddle, "Treasure");
        // With the gem function locked, the gem button is hidden and the method ends; the badge
        // button has already been handled above.
        if (!UIManager.Instance.CheckFunction(FunctionID.Gem))
        {
            DisActiveGo(treasure);
            return;
        }
        ActiveGo(treasure);

        GameObject GrpHave = FindElementGo(treasure, "GrpHave");
        GameObject GrpNoHave = FindElementGo(treasure, "GrpNoHave");
        if (mCurMember != null && mCurMember.Actor != null && mCurMember.Actor.Gem != null)
        {
            ActiveGo(GrpHave);
            DisActiveGo(GrpNoHave);
            Image imgSkill = FindElement<Image>(GrpHave, "ImgMask/ImgSkill");
            UIUtility.FillIcon(mCurMember.Actor.Gem, imgSkill);
            imgSkill = FindElement<Image>(GrpHave, "ImgFrame");
            UIUtility.FillFrame(mCurMember.Actor.Gem, imgSkill);
            if (!mIsOtherPlayer)
            {
                GameObject ActivateGo = FindElementGo(treasure, "GrpHave");
                RedPointMgr.Instance.AddRedPoint(ActivateGo, FindElement<RectTransform>(ActivateGo, "Image"), ERedPointIDs.ERD_TEAM_GEM, mCurMember.Actor.Gem.GemID);
            }
        }
        else
        {
            DisActiveGo(GrpHave);
            ActiveGo(GrpNoHave);
            GameObject go_plus = FindElementGo(GrpNoHave, "Plus");
            // The plus icon shows only for the local player when at least one gem is not equipped.
            if (mIsOtherPlayer)
            {
                DisActiveGo(go_plus);
            }
            else if (mLocal.GemMgr.HaveUnEquipedGem)
            {
                ActiveGo(go_plus);
            }
            else
            {
                DisActiveGo(go_plus);
            }
        }
    }

    /// <summary>
    /// Hides the badge button while the badge function is locked; otherwise shows it and fills it.
    /// Returns quietly when the panel has no Badge object.
    /// </summary>
    void DealBadgeButton()
    {
        GameObject GrpHun = FindElementGo(GrpMiddle, "Badge");
        if (GrpHun == null) return;

        if (!UIManager.Instance.CheckFunction(FunctionID.BadgeSystem))
        {
            DisActiveGo(GrpHun);
            return;
        }

        ActiveGo(GrpHun);
        FillBadgeButton();
    }

    /// <summary>
    /// Fills the badge button. Another player's badge comes from the actor itself, the local
    /// player's from BadgeManager by fellow id, and no selected actor counts as no badge. The click
    /// listener is swapped each time: an empty slot opens OnClickBadgeAdd for the local player, a
    /// filled slot opens OpenBadgePart.
    /// </summary>
    public void FillBadgeButton()
    {
        GameObject GrpHun = FindElementGo(GrpMiddle, "Badge");
        Button GrpHunBtn = FindElement<Button>(GrpMiddle, "Badge");
        BadgeItem badgeItem = null;
        if (mIsOtherPlayer)
        {
            // The other player's badge item travels with the actor object.
            badgeItem = mCurMember.Actor == null ? null :
                        mCurMember.Actor.BadgeItem;
        }
        else
        {
            badgeItem = mCurMember.Actor == null ? null :
                        BadgeManager.Instance.GetEquipBadgeItemByFellowID(mCurMember.Actor.ID);
        }

        if (badgeItem == null)
        {
            //没装备魂印
            UIUtility.SetVisible(GrpHun.transform, "GrpHave", false);
            UIUtility.SetVisible(GrpHun.transform, "GrpNoHave", true);

            if (mIsOtherPlayer)
            {
                UIUtility.SetVisible(GrpHun.transform, "GrpNoHave/Plus", false);
            }
            else
            {
                // The plus icon shows when the player owns at least one badge item.
                if (BadgeManager.Instance.BadgeItems.Count > 0)
                {
                    UIUtility.SetVisible(GrpHun.transform, "GrpNoHave/Plus", true);
                }
                else
                {
                    UIUtility.SetVisible(GrpHun.transform, "GrpNoHave/Plus", false);
                }


                if (GrpHunBtn != null)
                {
                    // Listeners are removed first because this runs on every refill and the
                    // button's action depends on whether a badge is worn.
                    RemoveAllButtonListeners(GrpHunBtn);
                    AddButtonEventListener(GrpHunBtn, OnClickBadgeAdd);
                }
            }
        }
        else
        {
            //装备了魂印
            UIUtility.SetVisible(GrpHun.transform, "GrpHave", true);
            UIUtility.SetVisible(GrpHun.transform, "GrpNoHave", false);
            UIUtility.FillIcon(badgeItem, FindElement<Image>(GrpHun, "GrpHave/ImgMask/ImgSkill"));
            UIUtility.FillFrame(badgeItem, FindElement<Image>(GrpHun, "GrpHave/ImgFrame"));

            GameObject GrpStar = FindElementGo(GrpHun, "GrpHave/GrpStar");
            for (int idx = 0; idx < 6; idx++)
            {
                // Six star children: a badge with Star 3 shows Star0 to Star2 and hides the rest.
                UIUtility.SetVisible(GrpStar.transform, starNames[idx], idx < badgeItem.Star);
            }

            if (GrpHunBtn != null)
            {
                RemoveAllButtonListeners(GrpHunBtn);
                AddButtonEventListener(GrpHunBtn, OpenBadgePart);
            }

            if (!mIsOtherPlayer)
            {
                GameObject GrpHave = FindElementGo(GrpHun, "GrpHave");
                RedPointMgr.Instance.AddRedPoint(GrpHave, FindElement<RectTransform>(GrpHave, "Image"), ERedPointIDs.ERD_TEAM_BADGE_LEVEL_UP, ERedPointIDs.ERD_TEAM_BADGE, badgeItem.InstanceId);
            }
        }
    }

    // 添加魂印
    private void OnClickBadgeAdd()
    {
        // Opens the badge list for the selected fellow when an unequipped badge exists. Otherwise
        // it opens the item source page for the first key enumerated from the badge table. Nothing
        // opens if the table is missing or that key is 0.
        if (mIsOtherPlayer) return;

        if (BadgeManager.Instance.HaveNotEquipBadge())
        {
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BADGE_LIST, new JSONObject(delegate (JSONObject a)
            {
                a.AddField("current_fellow", mCurMember.Actor.ID);
            }));
        }
        else
        {
            // Only the first key the dictionary enumeration yields is used.
            Dictionary<int, TableBase> dic = DataTableMgr.Instance.GetTableByName("badge");
            int id = 0;
            if (dic != null)
            {
                foreach (KeyValuePair<int, TableBase> kvps in dic)
                {
                    id = kvps.Key;
                    break;
                }
            }
            if (id != 0)
            {
                JSONObject param = new JSONObject();
                param.AddField("ID", id);  // 表的 id
                param.AddField("NotHave", 1);
                param.AddField("overlap", true);
                UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, param);
            }
        }
    }

    // 点击魂印
    private void OpenBadgePart()
    {
        // Opens badge info with the actor's BadgeItem, the other-player flag and overlap set.
        JSONObject param = new JSONObject();
        param.AddField("item", mCurMember.Actor.BadgeItem);
        param.AddField("isOtherPlayer", mIsOtherPlayer);
        param.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BADGE_INFO, param);
    }

    /// <summary>
    /// Attaches a loaded effect under its parent at zero local position and unit scale and sets its
    /// sorting order from the page's; does nothing if either object is null.
    /// </summary>
    void OnEffectLoad(GameObject effect, GameObject parent)
    {
        if (parent != null && effect != null)
        {
            effect.transform.SetParent(parent.transform);
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localScale = Vector3.one;
            EffectUtility.Instance.SetEffectSortingOrder(effect, SortingOrder, 1);
        }
    }

    /// <summary>
    /// Fills the detail list for the selected member: type, ability levels, attribute summary and
    /// detail, skills, story, relations and the upgrade shortcut. When no member or actor is
    /// selected, GrpDetail is hidden and nothing else changes.
    /// </summary>
    void FillFellowAttr()
    {
        if (mCurMember == null || mCurMember.Actor == null)
        {
            DisActiveGo(GrpDetail);
            return;
        }
        ActiveGo(GrpDetail);
        FillInfo();

        Image img;
        Text lbl;
        GameObject go;

        GameObject detailList = FindElementGo(GrpDetail, "Mask/List");
        img = FindElement<Image>(detailList, "GrpTrait/GrpKind/GrpKind/Image");
        UIUtility.FillFellowMainType(mCurMember.Actor, img);
        lbl = FindElement<Text>(detailList, "GrpTrait/GrpKind/GrpName/Text");
        FillText(lbl, mCurMember.Actor.SpesialDes);

        GameObject attrParent = FindElementGo(detailList, "GrpAttribute/GrpStyle");
        img = FindElement<Image>(attrParent, "Item0/Level");
        UIUtility.FillFellowAbilityLevelIcon(mCurMember.Actor.PowerLevel, img);
        img = FindElement<Image>(attrParent, "Item1/Level");
        UIUtility.FillFellowAbilityLevelIcon(mCurMember.Actor.ViabilityLevel, img);
        img = FindElement<Image>(attrParent, "Item2/Level");
        UIUtility.FillFellowAbilityLevelIcon(mCurMember.Actor.ControlLevel, img);
        img = FindElement<Image>(attrParent, "Item3/Level");
        UIUtility.FillFellowAbilityLevelIcon(mCurMember.Actor.AssistLevel, img);

        // The attribute group lookups and their toggle listeners are done once and kept in the
        // fields, so repeated fills do not add listeners.
        if (GrpAttribute == null)
        {
            GrpAttribute = FindElementGo(detailList, "GrpAttribute");
            Button btn = FindElement<Button>(GrpAttribute, "GrpTitle/BtnInfo");
            AddButtonEventListener(btn, OnClickChangeGrpAttr);
        }

        if (GrpAttributeDetail == null)
        {
            GrpAttributeDetail = FindElementGo(detailList, "GrpAttributeDetail");
            Button btn = FindElement<Button>(GrpAttributeDetail, "GrpTitle/BtnInfo");
            AddButtonEventListener(btn, OnClickChangeGrpAttr);
        }

        GameObject grpLeft = FindElementGo(GrpAttributeDetail, "Left");
        if (grpLeft != null)
        {
            for (int i = 0; i < grpLeft.transform.childCount; i++)
            {
                go = grpLeft.transform.GetChild(i).gameObject;
                lbl = FindElement<Text>(go, "LblValue");
                // Left column children show attribute types 1, 2, 3 and so on in child order, that
                // is GetAttr(i + 1).
                FillText(lbl, mCurMember.Actor.GetAttr(i + 1));
            }
        }

        GameObject right = FindElementGo(GrpAttributeDetail, "Right");
        for (int i = 0; i < right.transform.childCount; i++)
        {
            // Right column starts at attribute type 4: Item0 is type 4, Item1 type 5, and so on,
            // each value shown rounded to a whole number.
            int type = i + 4;
            go = FindElementGo(right, "Item" + i);
            lbl = FindElement<Text>(go, "LblName");
            FillText(lbl, PlayerActorUtil.GetAttrName(type));
            lbl = FindElement<Text>(go, "LblValue");
            FillText(lbl, string.Format("{0:F0}", mCurMember.Actor.GetAttr(type)));
        }

        GameObject grpSkill = FindElementGo(detailList, "GrpSkill");
        int id = 0;
        // Same button mapping as InitMiddle; the special skill slot (id 3) is hidden here, and
        // only List/Skill1..3 are filled.
        for (int i = 0; i < 4; i++)
        {
            if (i == 0)
            {
                id = 3;
            }
            else
            {
                id = i - 1;
            }

            if (id == 3)
            {
                go = FindElementGo(grpSkill, "SSkill/Skill" + i);
            }
            else
            {
                go = FindElementGo(grpSkill, "List/Skill" + i);
            }

            if (id == 3)
            {
                if (go)
                {
                    DisActiveGo(go.transform.parent.gameObject);
                }

                continue;
            }

            if (go)
            {
                ActiveGo(go.transform.parent.gameObject);
            }

            BaseSkill skill = mCurMember.Actor.GetSkill(id);
            if (skill != null)
            {
                img = FindElement<Image>(go, "GrpSkill/ImgMask/ImgSkill");
                UIUtility.FillSkill(skill, img);
                lbl = FindElement<Text>(go, "GrpSkill/LblLv");
                // A level of 0 shows the locked text instead of a level number.
                if (skill.Level > 0)
                {
                    FillText(lbl, "Lv." + skill.Level);
                }
                else
                {
                    FillText(lbl, KeywordsMgr.T("NOTICE_LOCK_INFO"));
                }
            }
        }

        GameObject grpGroup = FindElementGo(detailList, "GrpGroup");
        // The group section is hidden on every fill.
        DisActiveGo(grpGroup);
        // 故事情节
        lbl = FindElement<Text>(detailList, "GrpStory/GrpStory/LblStory");
        FillText(lbl, mCurMember.Actor.Description);

        // 羁绊信息
        GameObject GrpFellowRelation = FindElementGo(detailList, "GrpRelation");
        // With no relation data the relation section is left as it was.
        if (mCurMember.Actor.FellowRelation != null)
        {
            List<RelationItem> relations = mCurMember.Actor.FellowRelation.CurRelationItems;
            if (relations.Count > 0)
            {
                GameObject manager = FindElementGo(GrpFellowRelation, "Relation");
                GameObject firstRelationGo = FindElementGo(manager, "Item0");
                for (int i = 0; i < relations.Count; i++)
                {
                    GameObject relationGo = FindElementGo(manager, "Item" + i);
                    if (relationGo == null)
                    {
                        relationGo = GameObject.Instantiate(firstRelationGo);
                        relationGo.transform.SetParent(manager.transform);
                        relationGo.transform.localScale = Vector3.one;
                        relationGo.name = "Item" + i;
                    }

                    RelationItem relation = relations[i];
                    FillRelation(relationGo, relation);
                }
                // Rows past the relation count are hidden, not destroyed: with 5 rows and 3
                // relations, Item3 and Item4 are hidden.
                for (int i = manager.transform.childCount, j = relations.Count; j < i; j++)
                {
                    GameObject itemGo = FindElementGo(manager, "Item" + j);
                    if (itemGo != null)
                    {
                        DisActiveGo(itemGo);
                    }
                }

                Button btnGrpTitle = FindElement<Button>(GrpFellowRelation, "GrpTitle/BtnInfo");
                RemoveAllButtonListeners(btnGrpTitle);
                AddButtonEventListener(btnGrpTitle, OnClickShowRelation);
                ActiveGo(GrpFellowRelation);
            }
            else
            {
                DisActiveGo(GrpFellowRelation);
            }
        }

        //英雄升级标志
        GameObject ActivateGo = FindElementGo(GrpDetail, "BtnHero");
        if (ActivateGo != null)
        {
            RedPointMgr.Instance.AddRedPoint(ActivateGo, ActivateGo.GetComponent<RectTransform>(), ERedPointIDs.ERD_FELLOW_ITEM_IN_TEAM, mCurMember.ActorId);
        }
        GameObject mupgradesn = FindElementGo(GrpMiddle, "GrpFellowUp");
        Button mreopenbtn = FindElement<Button>(GrpMiddle, "GrpFellowUp");
        GameObject mgradeup_star = FindElementGo(mupgradesn, "Star");
        GameObject mgradeup_quality = FindElementGo(mupgradesn, "Quality");
        GameObject mgradeup_strength = FindElementGo(mupgradesn, "Level");
        if (mIsOtherPlayer)
        {
            DisActiveGo(mupgradesn);
        }
        else
        {
            // The upgrade shortcut shows one kind at a time, checked in the order star, quality,
            // level. Its listener is replaced each time so that a click passes the kind shown.
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_START_UP, mCurMember.ActorId))
            {
                RemoveAllButtonListeners(mreopenbtn);
                AddButtonEventListener(mreopenbtn, OnClickUpButton, UP_STAR);
                ActiveGo(mupgradesn);
                ActiveGo(mgradeup_star);
                DisActiveGo(mgradeup_quality);
                DisActiveGo(mgradeup_strength);
            }
            else if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_QUALITY_UP, mCurMember.ActorId))
            {
                RemoveAllButtonListeners(mreopenbtn);
                AddButtonEventListener(mreopenbtn, OnClickUpButton, UP_QUALITY);
                ActiveGo(mupgradesn); DisActiveGo(mgradeup_star); ActiveGo(mgradeup_quality); DisActiveGo(mgradeup_strength);
            }
            else if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_LEVEL_UP, mCurMember.ActorId))
            {
                RemoveAllButtonListeners(mreopenbtn);
                AddButtonEventListener(mreopenbtn, OnClickUpButton, UP_LEVEL);
                ActiveGo(mupgradesn); DisActiveGo(mgradeup_star); DisActiveGo(mgradeup_quality); ActiveGo(mgradeup_strength);
            }
            else
            {
                RemoveAllButtonListeners(mreopenbtn); DisActiveGo(mupgradesn);
            }
        }
    }



    /// <summary>
    /// Hides this page and opens the fellow detail page for the selected actor, with opentype 1 for
    /// a star upgrade and 0 otherwise. It is ignored while loading or before the equipment panel
    /// exists.
    /// </summary>
    void OnClickUpButton(object param)
    {
        if (mbLoading || GrpMiddlePart == null)
        {
            return;
        }
        Hide();
        int tempparam = (int)param;
        JSONObject jd = new JSONObject();
        jd.AddField("ID", mCurMember.Actor.ID);
        if (tempparam == UP_STAR)
        {
            jd.AddField("opentype", 1);
        }
        else
        {
            jd.AddField("opentype", 0);
        }
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_DETAIL, jd);
    }

    /// <summary>
    /// Fills one relation row. For the local player a red point is added at 0.6 scale; for another
    /// player, IsCanActivated is derived from the actor's remote relation info. Activated rows get
    /// the lit name colour, an S image for Class 2 or an A image otherwise, and the sweep effect. A
    /// new relation plays the light effect once and clears IsNew.
    /// </summary>
    void FillRelation(GameObject go, RelationItem relation)
    {
        if (!mIsOtherPlayer)
            RedPointMgr.Instance.AddRedPoint(go, go.GetComponent<RectTransform>(), ERedPointIDs.EID_RELATION_CAN_ACTIVE, relation.FellowID, relation.RelationItemID, 0.6f);
        else
        {
            List<int[]> relationInfos = mCurMember.Actor.RemoteRelationFellowInfo;
            for (int i = 0; relationInfos != null && i < relationInfos.Count; ++i)
            {
                // A remote entry matches when it has more than one value and its first value
                // equals this relation's item id; a match marks the relation activatable.
                if (relationInfos[i].Length > 1 && relation.RelationItemID == relationInfos[i][0])
                {
                    var item = DataTableMgr.Instance.GetItemTable(relation.RelationItemID);
                    if (item != null && item.ItemType == (int)EquipType.EQUIP_TYPE_GEM)
                    {
                        // A gem-type relation item counts only when it is the gem the actor
                        // currently wears; otherwise it is marked not activatable.
                        if (mCurMember.Actor.Gem == null || (mCurMember.Actor.Gem != null && relation.RelationItemID != mCurMember.Actor.Gem.ID))
                        {
                            relation.IsCanActivated = false;
                            continue;
                        }
                    }
                    relation.IsCanActivated = true;
                }
            }
        }

        Text lbl = FindElement<Text>(go, "Name");

        Image img = go.GetComponent<Image>();
        // The sweep effect is switched off for every row and switched on again below only for
        // activated rows.
        EffectUtility.Instance.ShowEffectNewSync(go, mEffectCfg, "EFX_jibansaoguang_prefab", SortingOrder, false);

        if (relation.IsActivated)
        {
            FillText(lbl, string.Format("<color={0}>{1}</color>", lightColor, relation.Name));
            if (relation.Class == 2)
            {
                FillImage(img, "res/atlas_relation", "fellow_relationS_on");
            }
            else
            {
                FillImage(img, "res/atlas_relation", "fellow_relationA_on");
            }
            EffectUtility.Instance.ShowEffectNewSync(go, mEffectCfg, "EFX_jibansaoguang_prefab", SortingOrder, true);
        }
        else
        {
            FillText(lbl, relation.Name);
            FillImage(img, "res/atlas_relation", "fellow_relation_off");
        }

        // Same off-then-on pattern for the light effect, which plays only while IsNew is set.
        EffectUtility.Instance.ShowEffectNewSync(go, mEffectCfg, "EFX_jiban_light_prefab", SortingOrder, false);
        if (relation.IsNew)
        {
            EffectUtility.Instance.ShowEffectNewSync(go, mEffectCfg, "EFX_jiban_light_prefab", SortingOrder, true);
            relation.IsNew = false;
        }
        ActiveGo(go);
    }

    /// <summary>
    /// Toggles between the attribute summary and the detailed attribute group; both groups' title
    /// buttons call this.
    /// </summary>
    void OnClickChangeGrpAttr()
    {
        if (GrpAttribute == null || GrpAttributeDetail == null)
        {
            return;
        }

        if (GrpAttribute.activeInHierarchy)
        {
            DisActiveGo(GrpAttribute);
            ActiveGo(GrpAttributeDetail);
        }
        else
        {
            ActiveGo(GrpAttribute);
            DisActiveGo(GrpAttributeDetail);
        }
    }

    /// <summary>
    /// Opens the relation page for the selected actor id, also passing the actor object when
    /// viewing another player.
    /// </summary>
    private void OnClickShowRelation()
    {
        JSONObject jd = new JSONObject();
        jd.AddField("ID", mCurMember.ActorId);
        if (mIsOtherPlayer)
        {
            jd.AddField("fellow", mCurMember.Actor);
        }
        jd.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_RELATION, jd);
    }

    GameObject GrpAttribute;
    GameObject GrpAttributeDetail;
    /// <summary>
    /// Scroll view of the detail list, found on first use by either scroll helper.
    /// </summary>
    ScrollRect attrScroll;
    /// <summary>
    /// Jumps the detail list to the top; in a ScrollRect a verticalNormalizedPosition of 1 is the
    /// top.
    /// </summary>
    void SetFellowAttrScrollToOrige()
    {
        if (attrScroll == null)
        {
            attrScroll = FindElement<ScrollRect>(GrpDetail, "Mask");
        }
        if (attrScroll != null)
        {
            attrScroll.verticalNormalizedPosition = 1;
        }
    }

    /// <summary>
    /// Scrolls the detail list back to the top over several frames, adding 0.02 per frame; from the
    /// bottom (0) it takes 50 frames.
    /// </summary>
    IEnumerator MoveAttrScrollToStart()
    {
        if (attrScroll == null)
        {
            attrScroll = FindElement<ScrollRect>(GrpDetail, "Mask");
        }
        if (attrScroll != null)
        {
            while (attrScroll.verticalNormalizedPosition < 1)
            {
                attrScroll.verticalNormalizedPosition = attrScroll.verticalNormalizedPosition + 0.02f;
                yield return new WaitForEndOfFrame();
            }
        }
    }

    /// <summary>
    /// Handles a click on a slot button. Clicking the selected member does nothing, and so does a
    /// locked slot for the local player. A filled slot becomes the selection: the highlight moves,
    /// the details scroll up, and the model and panel reload for the current mode. An empty slot
    /// opens the fellow change page when the local player has a fellow not in the team.
    /// </summary>
    private void OnClickFellow(Button btn)
    {
        GameObject select = FindElementGo(btn.gameObject, "Hero0/ImgHighLight");

        // The slot index is the tenth character of the button name: "BtnFellow" has 9 characters,
        // so BtnFellow3 gives 3.
        string name = btn.name.Substring(9, 1);
        int memberIndex;
        if (int.TryParse(name, out memberIndex))
        {
            // The ActorId != 0 test keeps an empty selection with id 0 from blocking clicks on
            // other slots whose id is also 0.
            if (mCurMember != null && mMembers[memberIndex] != null && mCurMember.ActorId == mMembers[memberIndex].ActorId && mCurMember.ActorId != 0)
            {
                return;
            }
            int tempId = 0;
            if (memberIndex == 1)
            {
                tempId = FunctionID.TeamPos2;
            }
            else if (memberIndex == 2)
            {
                tempId = FunctionID.TeamPos3;
            }
            else if (memberIndex == 3)
            {
                tempId = FunctionID.TeamPos4;
            }
            else if (memberIndex == 4)
            {
                tempId = FunctionID.TeamPos5;
            }
            // Slot 0 keeps tempId 0 and is never gated here; slots 1-4 use the same functions as
            // FillFellowList.
            if (tempId != 0 && !mIsOtherPlayer && !UIManager.Instance.CheckFunction(tempId))
            {
                return;
            }

            if (mMembers[memberIndex] != null && mMembers[memberIndex].Actor != null)
            {
                // Resets the voice timer, so the new model can be tapped for voice only from 5 s
                // later.
                mLastClickModelTime = Time.time;

                mCurMember = mMembers[memberIndex];
                DisActiveGo(HighlightGo);
                HighlightGo = select;
                ActiveGo(HighlightGo); base.StartCoroutine(MoveAttrScrollToStart());
            }
            else
            {
                if (mIsOtherPlayer)
                {
                    return;
                }
                bool hasIdleFellow = false;
                List<PlayerActor> fellows = mLocal.FellowInventory.GetAllFellow();
                if (fellows != null)
                {
                    for (int i = 0; i < fellows.Count; i++)
                    {
                        // At least one fellow with PrepareFight false is required before the
                        // change page opens.
                        if (!fellows[i].PrepareFight)
                        {
                            hasIdleFellow = true;
                            break;
                        }
                    }
                }
                if (!hasIdleFellow)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_BUILDTEAM_NO_OTHER_FELLOW"));
                    return;
                }
                JSONObject parameter = new JSONObject();
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_CHANGE, parameter);
                return;
            }

            // Only the filled-slot branch reaches here; the empty-slot branch returned above.
            StartLoadAvatar();

            if (mMidType == MID_TYPE_EQUIP)
            {
                FillFellowAttr();
                FillEquip();
                Invoke("FillRedPoint", 0.1f);
            }
            else
            {
                FillInfo();
                FillAdjutant();
                FillAdjutantInfo();
            }
        }
        else
        {
            Log.e("cast error");
        }
    }

    /// <summary>
    /// Opens the captain change page without parameters.
    /// </summary>
    void OnClickSetCaptain()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAG_ID_CHANGE_CAPTAIN, null);
    }

    /// <summary>
    /// Opens ship info for the active ship. For the local player with no active ship it opens the
    /// ship list instead, and when the ship function is locked it shows the unlock text.
    /// UI_FUNC_RETURN_DEF is dispatched at the end, except after the early returns.
    /// </summary>
    private void OnClickShip()
    {
        if (mIsOtherPlayer || UIManager.Instance.CheckFunction(FunctionID.Ship))
        {
            ShipItem activeShip = null;
            // For another player the ship is taken from the selected member's unlocked ships, the
            // first one with IsAction set; the local player uses the ship data's ActiveShip.
            if (mIsOtherPlayer)
            {
                List<ShipItem> unlockShips = mCurMember.Actor.ShipAdd.UnlockShips;
                for (int index = 0; index < unlockShips.Count; index++)
                {
                    if (unlockShips[index].IsAction)
                    {
                        activeShip = unlockShips[index];
                        break;
                    }
                }
            }
            else
            {
                activeShip = mLocal.Ship.ActiveShip;
            }

            if (activeShip != null)
            {
                JSONObject parameter = new JSONObject();
                parameter.AddField("ship", activeShip);
                parameter.AddField("isOtherPlayer", mIsOtherPlayer);
                UIManager.Instance.OpenPage(UIPageIDs.PID_SHIP_INFO, parameter);
            }
            else
            {
                if (mIsOtherPlayer)
                {
                    return;
                }
                JSONObject parameter = new JSONObject();
                UIManager.Instance.OpenPage(UIPageIDs.PID_SHIP_CHANGE_LIST, null);
            }
        }
        else
        {
            if (mIsOtherPlayer)
            {
                return;
            }
            UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionUnLockDesWithFun(FunctionID.Ship));
        }
        //设置scene的avatar位置
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UI_FUNC_RETURN_DEF, 0));
    }

    /// <summary>
    /// Needs at least one fellow with PrepareFight false. It records the combat power baseline so
    /// that OnTeamMemberChangeEvt can show the change, and passes the selected actor as previd when
    /// there is one.
    /// </summary>
    void OnClickChangeHero()
    {
        bool hasIdleFellow = false;
        List<PlayerActor> fellows = mLocal.FellowInventory.GetAllFellow();
        if (fellows != null)
        {
            for (int i = 0; i < fellows.Count; i++)
            {
                if (!fellows[i].PrepareFight)
                {
                    hasIdleFellow = true;
                    break;
                }
            }
        }
        if (!hasIdleFellow)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_BUILDTEAM_NO_OTHER_FELLOW"));
            return;
        }

        JSONObject parameter = new JSONObject();
        if (mCurMember != null && mCurMember.Actor != null)
        {
            parameter.AddField("previd", mCurMember.Actor.ID);
        }
        // Baseline taken before the page opens, so the swap result is compared with the team as it
        // is now.
        SetOldFightForce();
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_CHANGE, parameter);
    }
    private float mLastClickModelTime;
    /// <summary>
    /// Replays the model's voice, at most once per 5 seconds and only for a model already in the
    /// cache.
    /// </summary>
    private void OnClickModel()
    {
        if (mCurMember.Actor == null)
        {
            return;
        }

        float curTime = Time.time;
        // For example, a tap at 12.0 s after one at 8.0 s is ignored, and a tap at 13.5 s plays
        // and becomes the new reference time.
        if (curTime - mLastClickModelTime >= 5)
        {
            string heroshowprefabname = mCurMember.Actor.GetHeroShowPrefabName();
            if (mLoadedAvatars != null && mLoadedAvatars.ContainsKey(heroshowprefabname))
            {
                PlayerActorExtend.ReplayHeroVoice(mLoadedAvatars[heroshowprefabname]);
            }

            mLastClickModelTime = curTime;
        }
    }

    void OnClickStrengthenEquip()
    {
        JSONObject jd = new JSONObject();
        jd.AddField("fellowID", mCurMember.Actor.ID);
        UIManager.Instance.OpenPage(UIPageIDs.PID_EQUIP_MASTER, jd);
    }

    /// <summary>
    /// Hides the model and this page and opens the fellow detail page for the selected actor;
    /// ignored while loading or before the equipment panel exists. OnFellowDetailCloseEvt reloads
    /// the model when the detail page hides.
    /// </summary>
    void OnClickStrengthenHero()
    {
        if (mbLoading || GrpMiddlePart == null)
        {
            return;
        }

        if (mFellowInstance != null)
        {
            mFellowInstance.SetActive(false);
        }

        JSONObject jd = new JSONObject();
        jd.AddField("ID", mCurMember.Actor.ID);
        Hide();
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_DETAIL, jd);
    }

    /// <summary>
    /// Records the combat power baseline, then opens gem info when a gem is worn. When none is worn
    /// and the view is the local player's, it opens the gem list for the selected actor instead.
    /// </summary>
    private void OnClickGem()
    {
        SetOldFightForce();
        if (mCurMember != null && mCurMember.Actor != null && mCurMember.Actor.Gem != null)
        {
            JSONObject informationdata = new JSONObject();
            informationdata.AddField("gem", mCurMember.Actor.Gem);
            informationdata.AddField("isOtherPlayer", mIsOtherPlayer);
            informationdata.AddField("overlap", true);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GEM_INFO, informationdata);
        }
        else
        {
            if (mIsOtherPlayer)
            {
                return;
            }
            JSONObject data = new JSONObject();
            data.AddField("actorid", mCurMember.Actor.ID);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CHANGE_GEM_LIST, data);
        }
    }

    /// <summary>
    /// Fills the gem popup for the worn gem; the selected actor must wear one.
    /// </summary>
    void FillGemInfo()
    {
        GameObject GrpGem = FindElementGo(GrpMiddlePart, "GrpTreasureInfo");
        if (GrpGem == null)
        {
            return;
        }
        ActiveGo(GrpGem);
        Canvas canvas = GrpGem.GetComponent<Canvas>();
        if (canvas == null)
        {
            canvas = GrpGem.AddComponent<Canvas>();
        }

        // The popup gets its own Canvas with override sorting 3 above the page, plus a
        // GraphicRaycaster, which a nested override canvas needs to receive clicks.
        canvas.overrideSorting = true;
        canvas.sortingOrder = SortingOrder + 3;
        UnityEngine.UI.GraphicRaycaster raycaster = GrpGem.GetComponent<UnityEngine.UI.GraphicRaycaster>();
        if (raycaster == null)
        {
            raycaster = GrpGem.AddComponent<UnityEngine.UI.GraphicRaycaster>();
        }
        GemItem gem = mCurMember.Actor.Gem;

        GameObject GrpItem = FindElementGo(GrpGem, "AnimePopRect/GrpItem");
        Image img = FindElement<Image>(GrpItem, "ImgItem");
        UIUtility.FillIcon(gem, img);
        img = FindElement<Image>(GrpItem, "ImgFrame");
        UIUtility.FillFrame(gem, img);

        GameObject GrpInfo0 = FindElementGo(GrpGem, "AnimePopRect/GrpBaseInfo");
        Text txt = FindElement<Text>(GrpInfo0, "ImgItemNameBg/LblName");
        UIUtility.FillGemName(gem, txt);
        txt = FindElement<Text>(GrpInfo0, "ImgItemUsedBg/LblUsedName");
        FillText(txt, mCurMember.Actor.Name);

        GameObject GrpInfo1 = FindElementGo(GrpGem, "AnimePopRect/GrpContentInfo");
        txt = FindElement<Text>(GrpInfo1, "ImgItemAttributeBg/LblAttributeType0");
        FillText(txt, PlayerActorUtil.GetAttrName(gem.MainAttrType));
        txt = FindElement<Text>(GrpInfo1, "ImgItemAttributeBg/LblAttributeType0/LblAttributeNum");
        FillText(txt, gem.GetAttr(gem.MainAttrType));
        txt = FindElement<Text>(GrpInfo1, "ImgItemAttributeBg/LblType1");
        FillText(txt, PlayerActorUtil.GetAttrName(gem.FightAttrType));
        txt = FindElement<Text>(GrpInfo1, "ImgItemAttributeBg/LblType1/LblAttributeNum");
        FillText(txt, gem.GetAttr(gem.FightAttrType));

        GameObject go = FindElementGo(GrpInfo1, "ImgItemWakeUpBg/GrpWakeUpAttribute0");
        GameObject cloneGo;
        // One wake-up row per ExtraAttrStar entry, cloned from GrpWakeUpAttribute0 into the same
        // parent when missing.
        for (int i = 0; i < gem.ExtraAttrStar.Count; i++)
        {
            cloneGo = FindElementGo(GrpInfo1, "ImgItemWakeUpBg/GrpWakeUpAttribute" + i);
            if (cloneGo == null)
            {
                cloneGo = GameObject.Instantiate(go);
                cloneGo.transform.SetParent(go.transform.parent);
                cloneGo.transform.localPosition = Vector3.zero;
                cloneGo.transform.localScale = Vector3.one;
                cloneGo.name = "GrpWakeUpAttribute" + i;
            }

            txt = FindElement<Text>(cloneGo, "LblWakeUpLevel");
            FillText(txt, string.Format(KeywordsMgr.T("MSG_GEM_ACTIVE_LEVEL"), gem.ExtraAttrStar[i]));
            txt = FindElement<Text>(cloneGo, "LblWakeUpInfo");
            FillText(txt, gem.GetExtraAttrDes(gem.ExtraAttrStar[i]));
            ActiveGo(cloneGo);
        }

        for (int i = go.transform.parent.childCount, j = gem.ExtraAttrStar.Count; j < i - 1; j++)
        {
            GameObject tmpGo = FindElementGo(GrpInfo1, "ImgItemWakeUpBg/GrpWakeUpAttribute" + j);
            if (tmpGo != null)
            {
                DisActiveGo(tmpGo);
            }
        }

        txt = FindElement<Text>(GrpInfo1, "ImgItemDescribeBg/LblDescribeContent");
        FillText(txt, gem.Description);
    }

    /// <summary>
    /// Hides the gem popup.
    /// </summary>
    void HideGrpTreasure()
    {
        GameObject GrpGem = FindElementGo(GrpMiddlePart, "GrpTreasureInfo");
        DisActiveGo(GrpGem);
    }

    /// <summary>
    /// Opens the gem detail page for the worn gem's id; a gem must be worn.
    /// </summary>
    private void OnClickStrngthGem()
    {
        JSONObject jd = new JSONObject();
        jd.AddField("id", mCurMember.Actor.Gem.GemID);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GEM_DETAIL_INFO, jd);
    }

    /// <summary>
    /// For a worn gem, sends a switch for the wearing fellow with 0L as the new gem id and the
    /// current gem as the previous one. The loading popup shows only when the team data has no
    /// request pending, and its handle is cleaned in OnGemChangeEvt. The popup closes in every
    /// case.
    /// </summary>
    private void OnClickUnEquipGem()
    {
        if (mCurMember.Actor.Gem.WearFellow != 0)
        {
            if (!mLocal.FightTeamData.Requesting)
            {
                mIndexFightTeamData = UIManager.Instance.PopupAnimLoading();
            }
            mLocal.FightTeamData.SwitchActorGem(mCurMember.Actor.Gem.WearFellow, 0L, mCurMember.Actor.Gem.GemID);
        }
        HideGrpTreasure();
    }

    private void OnClickCloseGenInfo()
    {
        HideGrpTreasure();
    }

    /// <summary>
    /// Opens the gem list to replace the worn gem, passing the actor and the current gem id, and
    /// closes the popup.
    /// </summary>
    private void OnClickChangeGem()
    {
        JSONObject jd = new JSONObject();
        jd.AddField("actorid", mCurMember.Actor.ID);
        jd.AddField("prevgemid", mCurMember.Actor.Gem.GemID);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CHANGE_GEM_LIST, jd);
        HideGrpTreasure();
    }

    /// <summary>
    /// The index is the slot index bound in InitMiddle and is used directly on EquipmentNew; an
    /// empty slot opens nothing but still records the combat power baseline.
    /// </summary>
    private void OnClickEquip(object index)
    {
        if (index != null)
        {
            if (mCurMember == null || mCurMember.Actor == null)
            {
                return;
            }
            SetOldFightForce();
            Log.d("OnClickEquip:", index);

            JSONObject jd = new JSONObject();
            // Only an occupied slot opens the equipment info page, with the actor, the item and
            // the read-only flag.
            if (mCurMember.Actor.EquipmentNew[(int)index] != null)
            {
                jd.AddField("fellow", mCurMember.Actor);
                jd.AddField("equip", mCurMember.Actor.EquipmentNew[(int)index]);
                jd.AddField("isOtherPlayer", mIsOtherPlayer);
                UIManager.Instance.OpenPage(UIPageIDs.PID_EQUIP_INFO_NEW, jd);
            }
        }
    }

    /// <summary>
    /// Hides the model, records the combat power baseline and calls SaveCurrentAttr before opening
    /// the appointment page for that cabin. OnCLoseCabinPage shows the model again and, after a
    /// crew change, calls CalcDeltaAttr for the change display.
    /// </summary>
    private void OnClickCabin(object index)
    {
        if (mIsOtherPlayer)
        {
            return;
        }

        if (mCurMember == null)
        {
            return;
        }
        DisActiveGo(mFellowInstance);
        SetOldFightForce();
        //保存改变过的actor，替换了船员，需要计算
        if (mCurMember.Actor != null)
        {
            // SaveCurrentAttr here pairs with the CalcDeltaAttr calls in OnCLoseCabinPage and
            // OnAdjutantInfoChange.
            mCurMember.Actor.SaveCurrentAttr();
        }
        JSONObject jd = new JSONObject();
        jd.AddField("fellowID", mCurMember.ActorId);
        jd.AddField("cabinIndex", (int)index);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_ADJUTANT_APPOINTMENT_INFO, jd);
    }

    private Vector3 mShowPositon;
    BaseSkill mSkill;
    /// <summary>
    /// Button click with the parameter bound in InitializePage or InitMiddle; it must be an int.
    /// </summary>
    private void OnClickSkill(Button btn, object param)
    {
        ShowSkillInfo(btn, (int)param);
    }

    /// <summary>
    /// Shows skill info at a button's world position. Index 4 is the captain skill button, index 3
    /// the special skill (SSkill/Skill0), and indices 0 to 2 are List/Skill1..3. Indices below 4
    /// read SkillInSeq[index] of the selected actor; 4 reads GetCaptainSkill.
    /// </summary>
    void ShowSkillInfo(Button btn, int index)
    {
        RectTransform rect = null;
        if (index == 4)
        {
            // The captain popup is placed 0.5 right and 0.32 up from the button in world units and
            // gets no rect, while skill rows pass their RectTransform.
            mShowPositon = btn.transform.position;
            mShowPositon.x += 0.5f;
            mShowPositon.y += 0.32f;
        }
        else
        {
            int skillIndex = 0;
            GameObject skillgo;
            if (index == 3)
            {
                skillIndex = 0;
                skillgo = FindElementGo(GrpDetail, string.Format("Mask/List/GrpSkill/SSkill/Skill{0}", skillIndex));
            }
            else
            {
                skillIndex = index + 1;
                skillgo = FindElementGo(GrpDetail, string.Format("Mask/List/GrpSkill/List/Skill{0}", skillIndex));
            }
            if (skillgo == null)
            {
                Log.e("null skillgo,index:{0}", index);
                return;
            }
            Log.d("skillgo pos_y:{0}", skillgo.transform.position.y);
            rect = skillgo.GetComponent<RectTransform>();

            mShowPositon = skillgo.transform.position;
        }

        BaseSkill skill = null;
        if (index < 4)
        {
            skill = mCurMember.Actor.SkillInSeq[index];
        }
        else
        {
            skill = GetCaptainSkill();
        }

        mSkill = skill;
        UIManager.Instance.ShowSkillInfo(mSkill, this, mShowPositon, rect, index == 4);
    }

    /// <summary>
    /// For the local player, returns the ultra skill of the fellow named by the active ship's
    /// ActiveUltraFellowID, or null when there is no ship, the id is 0 or the fellow is not found.
    /// For another player, an actor is created from the captain id passed in the open parameters,
    /// and id 0 gives null.
    /// </summary>
    private BaseSkill GetCaptainSkill()
    {
        if (!mIsOtherPlayer)
        {
            ShipItem ship = GameMgr.Instance.LocalPlayerInfo.Ship.ActiveShip;
            if (ship == null)
            {
                return null;
            }
            if (ship.ActiveUltraFellowID == 0)
            {
                return null;
            }

            PlayerActor captainFellow = GameMgr.Instance.
                LocalPlayerInfo.FellowInventory.GetFellow(ship.ActiveUltraFellowID);
            if (captainFellow == null)
            {
                return null;
            }

            return captainFellow.UltraSkill;
        }
        else
        {
            if (mOtherPlayerActiveShipCaptainId == 0)
            {
                return null;
            }
            // A new actor object is created from the id on each call.
            return PlayerActor.CreatePlayerActor(mOtherPlayerActiveShipCaptainId).UltraSkill;
        }
    }

    /// <summary>
    /// Localised damage type label; empty for any damage type other than physical and magic.
    /// </summary>
    private string GetDamageString(BaseSkill skill)
    {
        string damageString = string.Empty;
        if (skill.SkillAttributeData.damageType == Damage_Type.Attack_Type_Physic)
        {
            damageString = KeywordsMgr.T("MSG_FELLOW_SKILLINFO_PHYSIC");
        }
        else if (skill.SkillAttributeData.damageType == Damage_Type.Attack_Type_Magic)
        {
            damageString = KeywordsMgr.T("MSG_FELLOW_SKILLINFO_MAGIC");
        }

        return damageString;
    }

    /// <summary>
    /// Picks one fellow per cabin for the quick crew button and returns four ids in cabin order.
    /// Cabin 0 is picked on attribute 5, cabin 1 on 6, cabin 2 on 7 and cabin 3 on 8. Each cabin
    /// takes the candidate with the highest value and removes it, so cabins that pick earlier get
    /// first choice. Ids stay 0 when candidates run out. Null is returned for id 0, an empty pool,
    /// or an undetermined type.
    /// </summary>
    private List<int> SelectCabin(int playerID)
    {
        if (playerID == 0)
        {
            return null;
        }

        FellowData data = GameMgr.Instance.LocalPlayerInfo.FellowInventory;
        List<PlayerActor> fellows = data.GetAllFellow();
        // The sort order matters on ties, because the scans below keep the later candidate when
        // values are equal.
        fellows.Sort();
        mSwitchAdjutantFellows = new List<PlayerActor>();
        //全部英雄
        for (int i = 0; i < fellows.Count; i++)
        {
            if (fellows[i].FellowState == 0 && fellows[i].ID != playerID)
            {
                mSwitchAdjutantFellows.Add(fellows[i]);
                Log.d("1可选英雄ID中加入了：" + fellows[i].ID);
            }
        }

        //当前各个舱位
        for (int i = 0; i < EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount; ++i)
        {
            PlayerActor temfellow = null;
            // Current cabin occupants join the pool, so a fellow already in a cabin may stay or
            // move to another cabin.
            temfellow = mCurMember.Actor.AdjutantData.CurAdjutantCabinItems[i].AdjutantFellow;
            if (temfellow != null)
            {
                mSwitchAdjutantFellows.Add(temfellow);
                Log.d("2可选英雄ID中加入了：" + temfellow.ID);
            }
        }

        // Null makes OnClickQuickReplace show the nothing-to-add message.
        if (mSwitchAdjutantFellows.Count == 0)
        {
            return null;
        }

        int idManager = 0;
        int idPerformance = 0;
        int idSupervision = 0;
        int idMechanism = 0;
        int maxTokenValue = 0;
        int maxTokenIndex = 0;

        // 获取当前英雄类型：依据物魔攻击力的大小
        int TYpePhysicalAttackValue = 0;
        int TypeMagicAttackValue = 0;

        // The attack values come from this actor id's star-up table row at its current star; when
        // no row matches, both stay 0.
        RoleStarUpAttrTable starUpAttrTable = DataTableMgr.Instance.GetRoleStarUpAttrTable(mCurMember.ActorId);
        RoleStarUpAttrTable.stRoleStarUpAttrParam param;
        // The hero's physical and magic attack at its current star decide the fill order. If
        // either is 0, QuickCabinType stays 0 and null is returned, so no crew is changed.
        if (starUpAttrTable.data.TryGetValue(mCurMember.Actor.Star, out param))
        {
            TYpePhysicalAttackValue = param.Agility;
            TypeMagicAttackValue = param.Magic;
            Log.d("该英雄当前物攻为：{0},魔攻为：{1}", TYpePhysicalAttackValue, TypeMagicAttackValue);

        }

        // CharacterType 1 gives type 3 when physical attack >= magic attack, otherwise 4; any
        // other CharacterType gives 1 or 2 by the same test. For example, physical 300 and magic
        // 300 on a non-1 type give 1.
        int QuickCabinType = 0;
        //防御型英雄    结果为3,4
        if (mCurMember.Actor.CharacterType == 1)
        {
            if (TYpePhysicalAttackValue != 0 && TypeMagicAttackValue != 0)
            {
                if (TYpePhysicalAttackValue >= TypeMagicAttackValue)
                {
                    QuickCabinType = 3;
                    Log.d("该英雄为防御型英雄,物攻大于魔攻，类型为：" + QuickCabinType);
                }
                else
                {
                    QuickCabinType = 4;
                    Log.d("该英雄为防御型英雄,魔攻大于物攻，类型为：" + QuickCabinType);
                }
            }

        }
        else
        {
            //非防御型英雄  结果为1,2
            if (TYpePhysicalAttackValue != 0 && TypeMagicAttackValue != 0)
            {
                if (TYpePhysicalAttackValue >= TypeMagicAttackValue)
                {
                    QuickCabinType = 1;
                    Log.d("该英雄为其他型英雄,物攻大于魔攻，类型为：" + QuickCabinType);
                }
                else
                {
                    QuickCabinType = 2;
                    Log.d("该英雄为其他型英雄,魔攻大于物攻，类型为：" + QuickCabinType);
                }
            }

        }
        if (QuickCabinType == 0)
        {
            return null;
        }
        #region 非防御型英雄位置类型为1,2
        //=1 位置1-->位置3-->位置4-->位置2
        if (QuickCabinType == 1)
        {
            Log.d("进到QuickCabinType==1中");
            #region 位置1高
            // Ties go to the later candidate because of <=: values 40, 55, 55 pick the third.
            // maxTokenIndex is still 0 from its declaration at this point.
            maxTokenValue = (int)mSwitchAdjutantFellows[0].GetOwnAttr(5);
            idManager = mSwitchAdjutantFellows[0].ID;

            for (int i = 1; i < mSwitchAdjutantFellows.Count; ++i)
            {
                if (maxTokenValue <= (int)mSwitchAdjutantFellows[i].GetOwnAttr(5))
                {
                    maxTokenValue = (int)mSwitchAdjutantFellows[i].GetOwnAttr(5);
                    idManager = mSwitchAdjutantFellows[i].ID;
                    Log.d("位置1切换成功，英雄ID换为;" + idManager);
                    maxTokenIndex = i;
                }
            }
            Log.d("位置1切换结束，英雄ID最终换为;" + idManager + "该英雄所在位置为:" + maxTokenIndex);
            // Removing the pick keeps one fellow from filling two cabins; the later picks check
            // that candidates remain.
            mSwitchAdjutantFellows.Remove(mSwitchAdjutantFellows[maxTokenIndex]);
            #endregion
            #region 位置3中
            if (mSwitchAdjutantFellows.Count >= 1)
            {
                maxTokenValue = (int)mSwitchAdjutantFellows[0].GetOwnAttr(7);
                idSupervision = mSwitchAdjutantFellows[0].ID;
                maxTokenIndex = 0;
                for (int i = 1; i < mSwitchAdjutantFellows.Count; ++i)
                {
                    if (maxTokenValue <= (int)mSwitchAdjutantFellows[i].GetOwnAttr(7))
                    {
                        maxTokenValue = (int)mSwitchAdjutantFellows[i].GetOwnAttr(7);
                        idSupervision = mSwitchAdjutantFellows[i].ID;
                        Log.d("位置3切换成功，英雄ID换为;" + idSupervision);
                        maxTokenIndex = i;

                    }
                }
                Log.d("位置3切换结束，英雄ID最终换为;" + idSupervision + "该英雄所在位置为:" + maxTokenIndex);
                mSwitchAdjutantFellows.Remove(mSwitchAdjutantFellows[maxTokenIndex]);
            }
            #endregion
            #region 位置4低
            if (mSwitchAdjutantFellows.Count >= 1)
            {
                maxTokenValue = (int)mSwitchAdjutantFellows[0].GetOwnAttr(8);
                idMechanism = mSwitchAdjutantFellows[0].ID;
                maxTokenIndex = 0;
                for (int i = 1; i < mSwitchAdjutantFellows.Count; ++i)
                {
                    if (maxTokenValue <= (int)mSwitchAdjutantFellows[i].GetOwnAttr(8))
                    {
                        maxTokenValue = (int)mSwitchAdjutantFellows[i].GetOwnAttr(8);
                        idMechanism = mSwitchAdjutantFellows[i].ID;
                        Log.d("位置4切换成功，英雄ID换为;" + idMechanism);
                        maxTokenIndex = i;

                    }
                }
                Log.d("位置4切换结束，英雄ID最终换为;" + idMechanism + "该英雄所在位置为:" + maxTokenIndex);
                mSwitchAdjutantFellows.Remove(mSwitchAdjutantFellows[maxTokenIndex]);
            }
            #endregion
            #region 位置2
            if (mSwitchAdjutantFellows.Count >= 1)
            {
                maxTokenValue = (int)mSwitchAdjutantFellows[0].GetOwnAttr(6);
                idPerformance = mSwitchAdjutantFellows[0].ID;
                maxTokenIndex = 0;
                for (int i = 1; i < mSwitchAdjutantFellows.Count; ++i)
                {

                    if (maxTokenValue <= (int)mSwitchAdjutantFellows[i].GetOwnAttr(6))
                    {
                        maxTokenValue = (int)mSwitchAdjutantFellows[i].GetOwnAttr(6);
                        idPerformance = mSwitchAdjutantFellows[i].ID;
                        Log.d("位置2切换成功，英雄ID换为;" + idPerformance);
                        maxTokenIndex = i;
                    }
                }
                Log.d("位置2切换结束，英雄ID最终换为;" + idPerformance + "该英雄所在位置为:" + maxTokenIndex);
                mSwitchAdjutantFellows.Remove(mSwitchAdjutantFellows[maxTokenIndex]);
            }
            #endregion

        }
        //=2 位置2-->位置3-->位置4-->位置1
        else if (QuickCabinType == 2)
        {
            Log.d("进到QuickCabinType==2中");
            #region 位置2高
            maxTokenValue = (int)mSwitchAdjutantFellows[0].GetOwnAttr(6);
            idPerformance = mSwitchAdjutantFellows[0].ID;
            maxTokenIndex = 0;
            for (int i = 1; i < mSwitchAdjutantFellows.Count; ++i)
            {

                if (maxTokenValue <= (int)mSwitchAdjutantFellows[i].GetOwnAttr(6))
                {
                    maxTokenValue = (int)mSwitchAdjutantFellows[i].GetOwnAttr(6);
                    idPerformance = mSwitchAdjutantFellows[i].ID;
                    Log.d("位置2切换成功，英雄ID换为;" + idPerformance);
                    maxTokenIndex = i;
                }
            }
            Log.d("位置2切换结束，英雄ID最终换为;" + idPerformance + "该英雄所在位置为:" + maxTokenIndex);
            mSwitchAdjutantFellows.Remove(mSwitchAdjutantFellows[maxTokenIndex]);
            #endregion
            #region 位置3中

            if (mSwitchAdjutantFellows.Count >= 1)
            {
                maxTokenValue = (int)mSwitchAdjutantFellows[0].GetOwnAttr(7);
                idSupervision = mSwitchAdjutantFellows[0].ID;
                maxTokenIndex = 0;
                for (int i = 1; i < mSwitchAdjutantFellows.Count; ++i)
                {
                    if (maxTokenValue <= (int)mSwitchAdjutantFellows[i].GetOwnAttr(7))
                    {
                        maxTokenValue = (int)mSwitchAdjutantFellows[i].GetOwnAttr(7);
                        idSupervision = mSwitchAdjutantFellows[i].ID;
                        Log.d("位置3切换成功，英雄ID换为;" + idSupervision);
                        maxTokenIndex = i;

                    }
                }
                Log.d("位置3切换结束，英雄ID最终换为;" + idSupervision + "该英雄所在位置为:" + maxTokenIndex);
                mSwitchAdjutantFellows.Remove(mSwitchAdjutantFellows[maxTokenIndex]);
            }
            #endregion
            #region 位置4低
            if (mSwitchAdjutantFellows.Count >= 1)
            {
                maxTokenValue = (int)mSwitchAdjutantFellows[0].GetOwnAttr(8);
                idMechanism = mSwitchAdjutantFellows[0].ID;
                maxTokenIndex = 0;
                for (int i = 1; i < mSwitchAdjutantFellows.Count; ++i)
                {
                    if (maxTokenValue <= (int)mSwitchAdjutantFellows[i].GetOwnAttr(8))
                    {
                        maxTokenValue = (int)mSwitchAdjutantFellows[i].GetOwnAttr(8);
                        idMechanism = mSwitchAdjutantFellows[i].ID;
                        Log.d("位置4切换成功，英雄ID换为;" + idMechanism);
                        maxTokenIndex = i;

                    }
                }
                Log.d("位置4切换结束，英雄ID最终换为;" + idMechanism + "该英雄所在位置为:" + maxTokenIndex);
                mSwitchAdjutantFellows.Remove(mSwitchAdjutantFellows[maxTokenIndex]);
            }
            #endregion
            #region 位置1低
            if (mSwitchAdjutantFellows.Count >= 1)
            {
                maxTokenValue = (int)mSwitchAdjutantFellows[0].GetOwnAttr(5);
                idManager = mSwitchAdjutantFellows[0].ID;

                maxTokenIndex = 0;
                for (int i = 1; i < mSwitchAdjutantFellows.Count; ++i)
                {
                    if (maxTokenValue <= (int)mSwitchAdjutantFellows[i].GetOwnAttr(5))
                    {
                        maxTokenValue = (int)mSwitchAdjutantFellows[i].GetOwnAttr(5);
                        idManager = mSwitchAdjutantFellows[i].ID;
                        Log.d("位置1切换成功，英雄ID换为;" + idManager);
                        maxTokenIndex = i;
                    }
                }
                Log.d("位置1切换结束，英雄ID最终换为;" + idManager + "该英雄所在位置为:" + maxTokenIndex);
                mSwitchAdjutantFellows.Remove(mSwitchAdjutantFellows[maxTokenIndex]);
            }
            #endregion


        }
        #endregion
        #region 防御型英雄位置类型为3,4
        //=3 位置3-->位置4-->位置1-->位置2
        if (QuickCabinType == 3)
        {
            Log.d("进到QuickCabinType==3中");
            #region 位置3高
            maxTokenValue = (int)mSwitchAdjutantFellows[0].GetOwnAttr(7);
            idSupervision = mSwitchAdjutantFellows[0].ID;
            maxTokenIndex = 0;
            for (int i = 1; i < mSwitchAdjutantFellows.Count; ++i)
            {
                if (maxTokenValue <= (int)mSwitchAdjutantFellows[i].GetOwnAttr(7))
                {
                    maxTokenValue = (int)mSwitchAdjutantFellows[i].GetOwnAttr(7);
                    idSupervision = mSwitchAdjutantFellows[i].ID;
                    Log.d("位置3切换成功，英雄ID换为;" + idSupervision);
                    maxTokenIndex = i;

                }
            }
            Log.d("位置3切换结束，英雄ID最终换为;" + idSupervision + "该英雄所在位置为:" + maxTokenIndex);
            mSwitchAdjutantFellows.Remove(mSwitchAdjutantFellows[maxTokenIndex]);
            #endregion
            #region 位置4中
            if (mSwitchAdjutantFellows.Count >= 1)
            {
                maxTokenValue = (int)mSwitchAdjutantFellows[0].GetOwnAttr(8);
                idMechanism = mSwitchAdjutantFellows[0].ID;
                maxTokenIndex = 0;
                for (int i = 1; i < mSwitchAdjutantFellows.Count; ++i)
                {
                    if (maxTokenValue <= (int)mSwitchAdjutantFellows[i].GetOwnAttr(8))
                    {
                        maxTokenValue = (int)mSwitchAdjutantFellows[i].GetOwnAttr(8);
                        idMechanism = mSwitchAdjutantFellows[i].ID;
                        Log.d("位置4切换成功，英雄ID换为;" + idMechanism);
                        maxTokenIndex = i;

                    }
                }
                Log.d("位置4切换结束，英雄ID最终换为;" + idMechanism + "该英雄所在位置为:" + maxTokenIndex);
                mSwitchAdjutantFellows.Remove(mSwitchAdjutantFellows[maxTokenIndex]);
            }
            #endregion
            #region 位置1中
            if (mSwitchAdjutantFellows.Count >= 1)
            {
                maxTokenValue = (int)mSwitchAdjutantFellows[0].GetOwnAttr(5);
                idManager = mSwitchAdjutantFellows[0].ID;

                maxTokenIndex = 0;
                for (int i = 1; i < mSwitchAdjutantFellows.Count; ++i)
                {
                    if (maxTokenValue <= (int)mSwitchAdjutantFellows[i].GetOwnAttr(5))
                    {
                        maxTokenValue = (int)mSwitchAdjutantFellows[i].GetOwnAttr(5);
                        idManager = mSwitchAdjutantFellows[i].ID;
                        Log.d("位置1切换成功，英雄ID换为;" + idManager);
                        maxTokenIndex = i;
                    }
                }
                Log.d("位置1切换结束，英雄ID最终换为;" + idManager + "该英雄所在位置为:" + maxTokenIndex);
                mSwitchAdjutantFellows.Remove(mSwitchAdjutantFellows[maxTokenIndex]);
            }
            #endregion
            #region 位置2低
            if (mSwitchAdjutantFellows.Count >= 1)
            {
                maxTokenValue = (int)mSwitchAdjutantFellows[0].GetOwnAttr(6);
                idPerformance = mSwitchAdjutantFellows[0].ID;
                maxTokenIndex = 0;
                for (int i = 1; i < mSwitchAdjutantFellows.Count; ++i)
                {

                    if (maxTokenValue <= (int)mSwitchAdjutantFellows[i].GetOwnAttr(6))
                    {
                        maxTokenValue = (int)mSwitchAdjutantFellows[i].GetOwnAttr(6);
                        idPerformance = mSwitchAdjutantFellows[i].ID;
                        Log.d("位置2切换成功，英雄ID换为;" + idPerformance);
                        maxTokenIndex = i;
                    }
                }
                Log.d("位置2切换结束，英雄ID最终换为;" + idPerformance + "该英雄所在位置为:" + maxTokenIndex);
                mSwitchAdjutantFellows.Remove(mSwitchAdjutantFellows[maxTokenIndex]);
            }
            #endregion


        }
        //=4 位置3-->位置4-->位置2-->位置1
        else if (QuickCabinType == 4)
        {
            Log.d("进到QuickCabinType==4中");
            #region 位置3高
            maxTokenValue = (int)mSwitchAdjutantFellows[0].GetOwnAttr(7);
            idSupervision = mSwitchAdjutantFellows[0].ID;
            maxTokenIndex = 0;
            for (int i = 1; i < mSwitchAdjutantFellows.Count; ++i)
            {
                if (maxTokenValue <= (int)mSwitchAdjutantFellows[i].GetOwnAttr(7))
                {
                    maxTokenValue = (int)mSwitchAdjutantFellows[i].GetOwnAttr(7);
                    idSupervision = mSwitchAdjutantFellows[i].ID;
                    Log.d("位置3切换成功，英雄ID换为;" + idSupervision);
                    maxTokenIndex = i;

                }
            }
            Log.d("位置3切换结束，英雄ID最终换为;" + idSupervision + "该英雄所在位置为:" + maxTokenIndex);
            mSwitchAdjutantFellows.Remove(mSwitchAdjutantFellows[maxTokenIndex]);
            #endregion
            #region 位置4中
            if (mSwitchAdjutantFellows.Count >= 1)
            {
                maxTokenValue = (int)mSwitchAdjutantFellows[0].GetOwnAttr(8);
                idMechanism = mSwitchAdjutantFellows[0].ID;
                maxTokenIndex = 0;
                for (int i = 1; i < mSwitchAdjutantFellows.Count; ++i)
                {
                    if (maxTokenValue <= (int)mSwitchAdjutantFellows[i].GetOwnAttr(8))
                    {
                        maxTokenValue = (int)mSwitchAdjutantFellows[i].GetOwnAttr(8);
                        idMechanism = mSwitchAdjutantFellows[i].ID;
                        Log.d("位置4切换成功，英雄ID换为;" + idMechanism);
                        maxTokenIndex = i;

                    }
                }
                Log.d("位置4切换结束，英雄ID最终换为;" + idMechanism + "该英雄所在位置为:" + maxTokenIndex);
                mSwitchAdjutantFellows.Remove(mSwitchAdjutantFellows[maxTokenIndex]);
            }
            #endregion
            #region 位置2中
            if (mSwitchAdjutantFellows.Count >= 1)
            {
                maxTokenValue = (int)mSwitchAdjutantFellows[0].GetOwnAttr(6);
                idPerformance = mSwitchAdjutantFellows[0].ID;
                maxTokenIndex = 0;
                for (int i = 1; i < mSwitchAdjutantFellows.Count; ++i)
                {

                    if (maxTokenValue <= (int)mSwitchAdjutantFellows[i].GetOwnAttr(6))
                    {
                        maxTokenValue = (int)mSwitchAdjutantFellows[i].GetOwnAttr(6);
                        idPerformance = mSwitchAdjutantFellows[i].ID;
                        Log.d("位置2切换成功，英雄ID换为;" + idPerformance);
                        maxTokenIndex = i;
                    }
                }
                Log.d("位置2切换结束，英雄ID最终换为;" + idPerformance + "该英雄所在位置为:" + maxTokenIndex);
                mSwitchAdjutantFellows.Remove(mSwitchAdjutantFellows[maxTokenIndex]);
            }
            #endregion
            #region 位置1低
            if (mSwitchAdjutantFellows.Count >= 1)
            {
                maxTokenValue = (int)mSwitchAdjutantFellows[0].GetOwnAttr(5);
                idManager = mSwitchAdjutantFellows[0].ID;

                maxTokenIndex = 0;
                for (int i = 1; i < mSwitchAdjutantFellows.Count; ++i)
                {
                    if (maxTokenValue <= (int)mSwitchAdjutantFellows[i].GetOwnAttr(5))
                    {
                        maxTokenValue = (int)mSwitchAdjutantFellows[i].GetOwnAttr(5);
                        idManager = mSwitchAdjutantFellows[i].ID;
                        Log.d("位置1切换成功，英雄ID换为;" + idManager);
                        maxTokenIndex = i;
                    }
                }
                Log.d("位置1切换结束，英雄ID最终换为;" + idManager + "该英雄所在位置为:" + maxTokenIndex);
                mSwitchAdjutantFellows.Remove(mSwitchAdjutantFellows[maxTokenIndex]);
            }
            #endregion

        }
        #endregion

        // The result is always in cabin order 0..3 (attributes 5, 6, 7, 8), whatever order the
        // cabins were picked in; RequestQuickAdjutant compares it by index with
        // CurAdjutantCabinItems.
        List<int> res = new List<int>();
        res.Add(idManager);
        res.Add(idPerformance);
        res.Add(idSupervision);
        res.Add(idMechanism);

        return res;
    }

    /// <summary>
    /// Guards the one-key actions against repeat clicks while their request loops run.
    /// RequestDressEquip, RequestQuickAdjutant and RequestEquipUP set it, and clear it at their
    /// end; OnConnectionEvt also clears it.
    /// </summary>
    private bool mRequesting = false;

    /// <summary>
    /// Coroutine that dresses the given items one request at a time. For each item it takes the
    /// item now in that slot, sends the switch with its id as the previous id (0 if the slot is
    /// empty), and waits on fixed updates until the team data's request finishes. Equipment is
    /// refilled once at the end, since OnEquipChangedEvt skips FillEquip while mRequesting is set.
    /// </summary>
    private System.Collections.IEnumerator RequestDressEquip(List<EquipItemNew> equips)
    {
        mRequesting = true;
        for (int i = 0; i < equips.Count; i++)
        {
            // EquipSeq is 1-based, so seq 1 is EquipmentNew[0] and seq 6 is EquipmentNew[5].
            EquipItemNew equip = mCurMember.Actor.EquipmentNew[equips[i].EquipSeq - 1];
            long prevId = 0;
            if (equip != null)
            {
                prevId = equip.EquipID;
            }

            FightTeamData data = mLocal.FightTeamData;
            if (!data.Requesting)
            {
                mIndexFightTeamData = UIManager.Instance.PopupAnimLoading();
            }
            data.SwitchActorEquipment(mCurMember.Actor.ID, equips[i].EquipID, prevId);
            // OnEquipChangedEvt reads EquipUpSeq to play the change effect on this slot and then
            // resets it to 0.
            EquipUpSeq = equips[i].EquipSeq;
            while (data.Requesting)
            {
                yield return new WaitForFixedUpdate();
            }
        }

        // Single refill after all requests have finished.
        FillEquip();
        mRequesting = false;
    }

    /// <summary>
    /// Asks the equipment data for the strongest items for the selected actor. The worn items are
    /// added to the quality classification, then group requests are made with the remaining slot
    /// count and smaller counts, and their items are appended.
    /// </summary>
    private List<EquipItemNew> GetPowerulEquips()
    {
        EquipDataNew data = mLocal.Equip;
        data.ClearClassifyEquip();
        for (int i = 0; i < 6; i++)
        {
            EquipItemNew equipItemNew = mCurMember.Actor.EquipmentNew[i];
            if (equipItemNew != null)
            {
                data.AddQualityClassifiedEquip(equipItemNew, true);
            }
        }

        data.ClassifyEquipByQuality();
        mEquipsForDress.Clear();
        for (int i = 0; i < 6; i++)
        {
            // j starts at the number of slots still free, for example 4 after two items were
            // chosen, and goes down to 1.
            for (int j = 6 - mEquipsForDress.Count; j > 0; j--)
            {
                data.ClassifyEquipByGroup();
                List<EquipItemNew> groupEquips = data.GetMaxFightPowerGroupEquip(mCurMember.Actor, j);
                if (groupEquips == null || groupEquips.Count == 0)
                {
                    continue;
                }
                i = i + groupEquips.Count - 1;

                mEquipsForDress.AddRange(groupEquips);
            }
        }
        return mEquipsForDress;
    }

    /// <summary>
    /// Opens the quick equip page (openType 2) for the selected actor; skipped while a one-key
    /// request runs or when no actor is selected.
    /// </summary>
    void OnClickChangeAllEquip()
    {
        if (mRequesting) // 防止连续点击出发一键装备的请求，报错
            return;
        if (mCurMember == null || mCurMember.Actor == null)
        {
            return;
        }



        JSONObject json = new JSONObject();
        json.AddField("overlap", true);
        json.AddField("openType", 2);
        json.AddField("wearActor", mCurMember.Actor.ID);
        UIManager.Instance.OpenPage(UIPageType.EquipQPage, json);
    }

    /// <summary>
    /// Returns the items of newEquip whose EquipID appears nowhere in oldEquip, skipping null old
    /// entries; a null newEquip gives null. Example: old ids 5 and 7 with new ids 5 and 9 give only
    /// the item with id 9.
    /// </summary>
    List<EquipItemNew> SelectEquip(List<EquipItemNew> oldEquip, List<EquipItemNew> newEquip)
    {
        if (newEquip == null)
        {
            return null;
        }

        List<EquipItemNew> res = new List<EquipItemNew>();
        for (int i = 0; i < newEquip.Count; i++)
        {
            bool wasWorn = false;
            for (int j = 0; j < oldEquip.Count; j++)
            {
                if (oldEquip[j] == null)
                {
                    continue;
                }
                if (oldEquip[j].EquipID == newEquip[i].EquipID)
                {
                    wasWorn = true;
                    break;
                }
            }
            if (!wasWorn)
                res.Add(newEquip[i]);
        }
        return res;
    }


    /// <summary>
    /// Show object inside the hero show scene; InitPlatForm and OnFellowDetailCloseEvt activate it
    /// and Close hides it.
    /// </summary>
    private GameObject SceneParent;
    /// <summary>
    /// Destroyed and cleared in Close when set.
    /// </summary>
    private Material newMat;

    /// <summary>
    /// Switches to the crew panel when the crew function is unlocked or the view is another
    /// player's, and otherwise shows the unlock text.
    /// </summary>
    private void OnClickAdjutant()
    {
        if (UIManager.Instance.CheckFunction(FunctionID.Adjutant) || mIsOtherPlayer)
        {
            mMidType = MID_TYPE_ADJUTANT;
            // The crew panel asset is loaded on first use only; later clicks switch panels and
            // refill the existing one.
            if (mGrpAdjutantMiddlePart == null)
            {
                mbLoadAdjutantMiddlePart = true;
                ResMgr.Instance.LoadGameObjectAsset("ui/adjutant", "DungeonTeamAdjutantMidUIPage", OnAdjutantMiddlePartLoad);
            }
            else
            {
                DisActiveGo(GrpMiddlePart);
                ActiveGo(mGrpAdjutantMiddlePart);
                FillAdjutantMidPart();
            }

        }
        else
        {
            UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionUnLockDesWithFun(FunctionID.Adjutant));
        }
    }

    /// <summary>
    /// Opens the master page for the selected fellow with type 2; not for another player's team.
    /// </summary>
    private void OnClickStarMaster()
    {
        if (mIsOtherPlayer)
            return;
        JSONObject json = new JSONObject();
        json.AddField("fellowID", mCurMember.Actor.ID);
        json.AddField("type", 2);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_STAR_TRAINING_MASTER, json);
    }

    // 一键调整船员位置
    private void OnClickQuickReplace()
    {
        // Skipped without a selected actor, during another one-key request or for another player's
        // team.
        if (mCurMember == null || mCurMember.Actor == null || mRequesting || mIsOtherPlayer)
            return;

        SetOldFightForce();
        // The baseline is taken before SelectCabin, so the change display compares against the
        // crew as it was before any move.
        CabinNum = SelectCabin(mCurMember.ActorId);
        if (CabinNum != null)
        {
            StartCoroutine(RequestQuickAdjutant());
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_ADJUTANT_NO_CAN_ADD"));
        }
    }

    /// <summary>
    /// Coroutine that applies CabinNum one cabin at a time. For each cabin whose current fellow id
    /// differs from the selected one, it sends RequestEditCabin and waits on fixed updates while
    /// the crew data is requesting. When all four cabins already match and at least one is empty,
    /// it only shows the nothing-to-add message. For example, current [12, 0, 7, 0] against
    /// selected [12, 0, 7, 0] gives 4 matches with 2 empty.
    /// </summary>
    private System.Collections.IEnumerator RequestQuickAdjutant()
    {
        SetOldFightForce();
        //保存改变过的actor，替换了船员，需要计算
        if (mCurMember.Actor != null)
        {
            mCurMember.Actor.SaveCurrentAttr();
        }
        // A local array that shadows the mMembers field; if no slot matches, mTeamMemberIndex
        // keeps its previous value.
        TeamMember[] mMembers = mTeamPrefab.TeamActors;
        for (int i = 0; i < mMembers.Length; i++)
        {
            if (mMembers[i].ActorId == mCurMember.ActorId)
            {
                mTeamMemberIndex = i;
                break;
            }
        }
        mRequesting = true;
        int matchCount = 0;
        int emptyMatchCount = 0;
        for (int i = 0; i < CabinNum.Count; i++)
        {
            // AdjutantFellowID is 0 for an empty cabin, which matches a 0 from SelectCabin.
            int preID = mCurMember.Actor.AdjutantData.CurAdjutantCabinItems[i].AdjutantFellowID;
            if (preID == CabinNum[i])
            {
                if (preID == 0)
                {
                    emptyMatchCount++;
                }
                matchCount++;
            }
        }
        if (matchCount == 4 && emptyMatchCount != 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_ADJUTANT_NO_CAN_ADD"));
        }
        else
        {
            for (int i = 0; i < CabinNum.Count; i++)
            {
                int preID = mCurMember.Actor.AdjutantData.CurAdjutantCabinItems[i].AdjutantFellowID;
                FellowAdjutant data = mCurMember.Actor.AdjutantData;
                if (CabinNum[i] != preID)
                {
                    if (!data.Requesting)
                    {
                        mIndexFightTeamData = UIManager.Instance.PopupAnimLoading();
                    }
                    mCurMember.Actor.AdjutantData.RequestEditCabin(mTeamPrefab.TeamIndex, mTeamMemberIndex, i, CabinNum[i], preID);
                    // Each edit waits for the previous one, so the cabins change in index order.
                    while (data.Requesting)
                    {
                        yield return new WaitForFixedUpdate();
                    }
                }
            }
        }

        Log.d("点击一键船员: " + mNeedShowPropertyChange);
        mRequesting = false;
    }

    /// <summary>
    /// Opens the master page for the selected fellow with type 1; not for another player's team.
    /// </summary>
    private void OnClickTrainMaster()
    {
        if (mIsOtherPlayer)
            return;
        JSONObject json = new JSONObject();
        json.AddField("fellowID", mCurMember.Actor.ID);
        json.AddField("type", 1);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_STAR_TRAINING_MASTER, json);
    }

    // 一键强化装备
    private void OnClickEquipUp()
    {
        // Sends the all-equipment level up for the selected actor; the loading popup is shown only
        // when the actor has no request pending.
        if (mRequesting || mCurMember == null || mCurMember.Actor == null)
        {
            return;
        }

        if (!mCurMember.Actor.IsRequesting)
        {
            mIndexPlayerActor = UIManager.Instance.PopupAnimLoading();
        }
        // A non-zero result cleans the popup at once and shows the matching message. Result 0
        // records the baseline, and OnAllEquipUp shows the outcome.
        int ret = mCurMember.Actor.RequestAllEquipUp();
        // 1 没有可升级的装备  2 没有升级装备升级石 3  金币不足
        if (ret == 0)
        {
            SetOldFightForce();
        }
        else if (ret == 1)
        {
            UIManager.Instance.CleanAnimLoading(mIndexPlayerActor);
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EQUIP_CAN_NOT_STRENGTEN"));
        }
        else if (ret == 2)
        {
            UIManager.Instance.CleanAnimLoading(mIndexPlayerActor);
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MATERIAL_NOT_ENOUGH"));
        }
        else if (ret == 3)
        {
            UIManager.Instance.CleanAnimLoading(mIndexPlayerActor);
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_GOLD_NOT_ENOUGH"));
        }
    }

    /// <summary>
    /// Coroutine that levels up, one request at a time, each worn item whose CanEquipLevelUp
    /// returns 0, waiting at each frame end until the equipment data finishes. If no item
    /// qualified, it shows the cannot-strengthen message.
    /// </summary>
    private System.Collections.IEnumerator RequestEquipUP(PlayerActor actor)
    {
        mRequesting = true;
        bool canEquipUp = false;
        EquipDataNew equipData = mLocal.Equip;
        for (int i = 0; i < 6; i++)
        {
            EquipItemNew equip = actor.EquipmentNew[i];
            if (equip != null && equip.CanEquipLevelUp() == 0)
            {
                canEquipUp = true;
                EquipUpSeq = equip.EquipSeq;

                if (!equipData.IsRequesting)
                {
                    mIndexEquipDataNew = UIManager.Instance.PopupAnimLoading();
                }

                equipData.RequestEquipItemLevelUp(equip, 1);

                while (equipData.mRequesting)
                {
                    yield return new WaitForEndOfFrame();
                }
            }
        }
        if (!canEquipUp)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EQUIP_CAN_NOT_STRENGTEN"));
        }

        mRequesting = false;
    }

    /// <summary>
    /// Refills the bottom bar and details when the actor's data or quality changes.
    /// </summary>
    void OnFellowRefreshInfo(CoreEvent evt)
    {
        FillFellowList();
        FillFellowAttr();
    }

    /// <summary>
    /// On result 0, refreshes the gem icon, frame and red point; the selected actor must wear a
    /// gem.
    /// </summary>
    void OnQualityEvt(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            GameObject treasure = FindElementGo(GrpMiddle, "Treasure");
            GameObject GrpHave = FindElementGo(treasure, "GrpHave");
            Image imgSkill = FindElement<Image>(GrpHave, "ImgMask/ImgSkill");
            UIUtility.FillIcon(mCurMember.Actor.Gem, imgSkill);
            imgSkill = FindElement<Image>(GrpHave, "ImgFrame");
            UIUtility.FillFrame(mCurMember.Actor.Gem, imgSkill);

            GameObject ActivateGo = FindElementGo(treasure, "GrpHave");
            RedPointMgr.Instance.AddRedPoint(ActivateGo, FindElement<RectTransform>(ActivateGo, "Image"), ERedPointIDs.ERD_TEAM_GEM, mCurMember.Actor.Gem.GemID);
        }
    }

    /// <summary>
    /// Handles a member swap result whose data is the string result|down id|up id. For example,
    /// 0|101|205 means result 0, fellow 101 left and 205 joined. The joining fellow becomes the
    /// selection, its slot plays two entry effects, everything refills, the model reloads, and the
    /// change panel shows with flag 3 plus the exclusive item message. A non-zero result goes to
    /// the server error handler.
    /// </summary>
    void OnTeamMemberChangeEvt(CoreEvent evt)
    {
        string[] strs = ((string)evt.Data).Split('|');
        if (int.Parse(strs[0]) == 0)
        {
            int DownFellowId = int.Parse(strs[1]);
            int UpFellowId = int.Parse(strs[2]);

            // mMembers is read again from the team prefab before searching for the joining fellow.
            mMembers = mTeamPrefab.TeamActors;
            for (int i = 0; i < mMembers.Length; i++)
            {
                if (mMembers[i] != null && mMembers[i].ActorId == UpFellowId)
                {
                    mCurMember = mMembers[i];

                    GameObject go = FindElementGo(GrpBottom, "GridContent/BtnFellow" + i);

                    // The entry effects are cloned from HeroIconInEffect1 and HeroIconInEffect2
                    // the first time and then found by name and reused.
                    GameObject EffectFellowIn = FindElementGo(go, "effectA");
                    if (EffectFellowIn == null)
                    {
                        GameObject inprefab = FindElementGo(GrpBottom, "HeroIconInEffect1");
                        EffectFellowIn = GameObject.Instantiate(inprefab);
                        EffectFellowIn.transform.SetParent(go.transform);
                        EffectFellowIn.transform.localPosition = Vector3.zero;
                        EffectFellowIn.transform.localScale = Vector3.one;
                        EffectFellowIn.name = "effectA";
                    }
                    EffectUtility.Instance.SetEffectSortingOrder(EffectFellowIn, SortingOrder, 1);
                    EffectUtility.Instance.ShowUIEffectWithOutLimite(this, EffectFellowIn, 1);

                    EffectFellowIn = FindElementGo(go, "effectB");
                    if (EffectFellowIn == null)
                    {
                        GameObject inprefab = FindElementGo(GrpBottom, "HeroIconInEffect2");
                        EffectFellowIn = GameObject.Instantiate(inprefab);
                        EffectFellowIn.transform.SetParent(go.transform);
                        EffectFellowIn.transform.localPosition = Vector3.zero;
                        EffectFellowIn.transform.localScale = Vector3.one;
                        EffectFellowIn.name = "effectB";
                    }
                    EffectUtility.Instance.SetEffectSortingOrder(EffectFellowIn, SortingOrder, 1);
                    EffectUtility.Instance.ShowUIEffectWithOutLimite(this, EffectFellowIn, 1);

                    break;
                }
            }

            FillFellowList();
            FillFellowAttr();
            FillEquip();
            Invoke("FillRedPoint", 0.1f);
            RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TEAM_TOP);
            FillTopMenu();
            StartLoadAvatar();

            // Flag 3 shows only the combat power change; SetTeamMemberAttrChange then fills the
            // exclusive item row.
            ShowCommonAttrChange(3);
            SetTeamMemberAttrChange(DownFellowId, UpFellowId);

            if (mMidType == MID_TYPE_ADJUTANT)
            {
                FillAdjutant();
                FillAdjutantInfo();
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(int.Parse(strs[0]));
        }
    }

    /// <summary>
    /// Switches to the new active team of the local player and selects slot 0; mTeamData is set
    /// only for the local player.
    /// </summary>
    void OnTeamChangeEvt(CoreEvent evt)
    {
        mTeamPrefab = mTeamData.CurrentActiveTeamPrefab;
        mMembers = mTeamPrefab.TeamActors;
        mCurMember = mMembers[0];
        FillFellowList();
        FillEquip();
        Invoke("FillRedPoint", 0.1f);
        FillFellowAttr();
        StartLoadAvatar();
    }

    /// <summary>
    /// Set on a successful captain change and consumed by Show, which then plays the captain effect
    /// and animation once.
    /// </summary>
    private bool CaptainChanged = false;
    void OnCaptainChangeEvt(CoreEvent evt)
    {
        FillFellowList();
        if ((int)evt.Data == 0)
        {
            CaptainChanged = true;
        }
    }

    /// <summary>
    /// Team combat power baseline recorded by SetOldFightForce before a change request;
    /// SetDeltaFightForce subtracts it from the current value.
    /// </summary>
    private int preFightForce;
    /// <summary>
    /// Handles an equipment switch result; the data is object[] { int result, long new equip id,
    /// long previous equip id }. On success it refreshes menu and equipment, and plays the change
    /// effect on the slot held in EquipUpSeq, then resets it. It then refreshes the bottom bar and
    /// details and shows the change panel with flag 1.
    /// </summary>
    private void OnEquipChangedEvt(CoreEvent evt)
    {
        if (mIndexFightTeamData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndexFightTeamData);
        }

        object[] param = (object[])evt.Data;
        int ret = (int)param[0];
        long curEquipId = (long)param[1];
        long preEquipId = (long)param[2];
        if (ret == 0)
        {
            RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TEAM_TOP);
            FillTopMenu();
            // While RequestDressEquip runs, FillEquip is left to the end of that coroutine.
            if (!mRequesting)
            {
                FillEquip();
            }


            if (EquipUpSeq != 0)
            {
                GameObject EffectWearin = null;
                GameObject EquipGrid = null;

                // EquipUpSeq is 1-based: seq 2 is GrpEquipmentLeft/BtnEquip1 and seq 5 is
                // GrpEquipmentRight/BtnEquip1.
                if (EquipUpSeq <= 3)
                {
                    EquipGrid = FindElementGo(GrpMiddle, string.Format("GrpEquipmentLeft/BtnEquip{0}", EquipUpSeq - 1));
                }
                else
                {
                    EquipGrid = FindElementGo(GrpMiddle, string.Format("GrpEquipmentRight/BtnEquip{0}", EquipUpSeq - 4));
                }

                EffectWearin = FindElementGo(EquipGrid, "change");
                if (EffectWearin == null)
                {
                    GameObject inprefab = FindElementGo(GrpMiddle, "ChangeEffect");
                    EffectWearin = GameObject.Instantiate(inprefab);
                    EffectWearin.transform.SetParent(EquipGrid.transform);
                    EffectWearin.transform.localScale = Vector3.one;
                    EffectWearin.transform.localPosition = Vector3.zero;
                    EffectWearin.name = "change";
                }
                EffectUtility.Instance.SetEffectSortingOrder(EffectWearin, SortingOrder, 1);
                EffectUtility.Instance.ShowUIEffectWithOutLimite(this, EffectWearin, 1);
                EquipUpSeq = 0;
            }

            FillFellowList();
            FillFellowAttr(); ShowCommonAttrChange(1);
            SetEquipAttrChange(curEquipId, preEquipId);
            Invoke("FillRedPoint", 0.1f);
        }
    }

    /// <summary>
    /// Returning from the fellow detail page. It brings back the hero scene and model, resets the
    /// platform position, and refills the bottom bar and both panels. It is ignored unless this
    /// page is open.
    /// </summary>
    void OnFellowDetailCloseEvt(CoreEvent evt)
    {
        if (!IsOpened)
        {
            return;
        }

        GameObject canvas = FindElementGo("DungeonTeamUIPage");
        UIGameObjectPool.VisibleHeroShow = true;
        StartLoadAvatar();

        if (SceneParent != null)
        {
            GameObject platform = FindElementGo(SceneParent, "Hero_platform");
            if (platform != null)
            {
                SetPlatFormPos(platform.transform);
            }
        }
        ActiveGo(SceneParent);

        FillFellowList();
        ReFresh();
        FillEquip();

        if (mMidType == MID_TYPE_ADJUTANT)
        {
            FillAdjutant();
            FillAdjutantInfo();
        }
    }

    /// <summary>
    /// Hides the model while the fellow detail page is showing.
    /// </summary>
    void OnFellowDetailOpenEvt(CoreEvent evt)
    {
        DisActiveGo(mFellowInstance);
    }

    /// <summary>
    /// Removes the listeners, releases references and destroys the red point clones; the IsDisposed
    /// guard makes a second call do nothing.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        RemoveEvent();

        mLocal = null;
        mTeamData = null;
        mCurMember = null;
        mMembers = null;
        mTeamPrefab = null;

        mFellowInstance = null;

        GrpDetail = null;
        GrpMiddle = null;
        GrpMiddlePart = null;
        GrpLine = null;
        GrpProperty = null;
        GrpSuitGo = null;
        GrpGroupGo = null;
        GrpExclusiveGo = null;
        GrpMasterGo = null;
        GrpIncreaseFightAnimGo = null;
        mGrpAdjutantMiddlePart = null;
        HighlightGo = null;

        mMidType = MID_TYPE_EQUIP;
        mOpenMember = 0;

        // Only the red point clones are destroyed here; the cached models are destroyed in Close.
        if (mMemberRedPointGos != null)
        {
            for (int i = 0; i < mMemberRedPointGos.Length; i++)
            {
                if (mMemberRedPointGos[i])
                {
                    GameObject.Destroy(mMemberRedPointGos[i]);
                    mMemberRedPointGos[i] = null;
                }
            }
            mMemberRedPointGos = null;
        }
        mFellowGrewRedPointGos = null;
        mRedPoint = null;
        mExclusiveEffectAddParentList = null;

        GrpBottom = null;

        mOldFellowFightPowers = null;
        if (mLoadedAvatars != null)
        {
            mLoadedAvatars = null;
        }
        mExclusiveEffectAddParentList = null;
        base.Dispose();
    }

    /// <summary>
    /// Undoes every subscription made in RegisteEvent, using the same event id and delegate pairs.
    /// </summary>
    private void RemoveEvent()
    {
        EventMgr.Instance.RemoveEventListener(EventID.UI_QUALITY_UP, OnQualityEvt);
        EventMgr.Instance.RemoveEventListener(EventID.TEAM_MEMBER_CHANGE, OnTeamMemberChangeEvt);
        EventMgr.Instance.RemoveEventListener(EventID.TEAM_CHANGE, OnTeamChangeEvt);
        EventMgr.Instance.RemoveEventListener(EventID.TEAM_CAPTAIN_CHANGE, OnCaptainChangeEvt);
        EventMgr.Instance.RemoveEventListener(EventID.TEAM_EQUIP_CHANGE, OnEquipChangedEvt);
        EventMgr.Instance.RemoveEventListener(EventID.UI_FELLOW_DETAIL_HIDE, OnFellowDetailCloseEvt);
        EventMgr.Instance.RemoveEventListener(EventID.UI_FELLOW_DETAIL_SHOWED, OnFellowDetailOpenEvt);
        EventMgr.Instance.RemoveEventListener(EventID.UI_VISUAL_FRESH, OnUIFreshEvt);
        EventMgr.Instance.RemoveEventListener(EventID.EQUIP_LEVEL_UP, OnEquipLevelUp);
        EventMgr.Instance.RemoveEventListener(EventID.EQUIP_REFINE_UP, OnEquipRefine);
        EventMgr.Instance.RemoveEventListener(EventID.TEAM_GEM_CHANGED, OnGemChangeEvt);
        EventMgr.Instance.RemoveEventListener(EventID.NETWORK_RECONNECTION_EVT, OnConnectionEvt);
        EventMgr.Instance.RemoveEventListener(EventID.EQUIP_ALL_LEVELUP, OnAllEquipUp);
        EventMgr.Instance.RemoveEventListener(EventID.ACTOR_GEM_CHANGED, OnGemChangeEvt);
        EventMgr.Instance.RemoveEventListener(EventID.ACTOR_DATA_UPDATE, OnFellowRefreshInfo);
        EventMgr.Instance.RemoveEventListener(EventID.ACTOR_QUALITY_UP, OnFellowRefreshInfo);
        EventMgr.Instance.RemoveEventListener(EventID.BADGE_ITEM_EQUIP, OnBadgeEquip);
        EventMgr.Instance.RemoveEventListener(EventID.ADJUTANT_INFO_CHANGE, OnAdjutantInfoChange);
        EventMgr.Instance.RemoveEventListener(EventID.ADJUTANT_ADD_REMOVE, OnRefreshAdjutantInfo);
        EventMgr.Instance.RemoveEventListener(EventID.CLOSE_ADJUTANT_CABIN_PAGE, OnCLoseCabinPage);
        EventMgr.Instance.RemoveEventListener(EventID.EQUIP_UPGRADE, OnEquipUpgrade);
    }

    /// <summary>
    /// Shows the model that OnClickCabin hid. If OnRefreshAdjutantInfo flagged a crew change, it
    /// computes the attribute deltas and shows the crew change panel (flag 4).
    /// </summary>
    void OnCLoseCabinPage(CoreEvent evt)
    {
        ActiveGo(mFellowInstance);
        if (mNeedShowPropertyChange)
        {
            if (mCurMember.Actor != null)
            {
                mCurMember.Actor.CalcDeltaAttr();
            }
            mNeedShowPropertyChange = false;
            ShowCommonAttrChange(4);
        }
    }

    /// <summary>
    /// Handles a cabin edit result; the data is object[] { int result, int cabin, int fellow id }.
    /// On success it refills the crew panel and shows the crew change (flag 4) at once, then
    /// refills the bottom bar and details.
    /// </summary>
    void OnAdjutantInfoChange(CoreEvent evt)
    {
        if (mIndexFightTeamData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndexFightTeamData);
        }
        object[] param = (object[])evt.Data;
        int result = (int)param[0];

        int targetCabin = (int)param[1];
        int fellowId = (int)param[2];
        if (result == 0)
        {
            FillAdjutant();
            FillAdjutantInfo();
            // The flag is set and consumed within this call, so after this handler it is false
            // again.
            mNeedShowPropertyChange = true;

            if (mNeedShowPropertyChange)
            {
                if (mCurMember.Actor != null)
                {
                    mCurMember.Actor.CalcDeltaAttr();
                }
                mNeedShowPropertyChange = false;
                ShowCommonAttrChange(4);
            }

            FillFellowList();
            FillFellowAttr();
        }
    }
    /// <summary>
    /// On result 0, refills the crew panel and marks a change to show when the cabin page closes,
    /// in OnCLoseCabinPage.
    /// </summary>
    void OnRefreshAdjutantInfo(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            FillAdjutant();
            FillAdjutantInfo();
            mNeedShowPropertyChange = true;
        }
    }

    /// <summary>
    /// Refreshes the badge button and the team combat power label, using the same count-up rule as
    /// FillFellowList.
    /// </summary>
    private void OnBadgeEquip(CoreEvent ev)
    {
        FillBadgeButton();

        Text lbl = FindElement<Text>(GrpBottom, "ImgFight/LblFight");
        int curValue = 0;
        if (lbl != null && int.TryParse(lbl.text, out curValue))
        {
            if (curValue < (int)mTeamPrefab.CombatPower)
            {
                var anim = lbl.GetComponent<Animator>();
                if (anim != null)
                {
                    anim.enabled = true;
                }
                DisActiveGo(lbl.gameObject);
                ActiveGo(lbl.gameObject);
            }
        }
        FillText(lbl, mTeamPrefab.CombatPower.ToString());
    }

    /// <summary>
    /// Tells the relic page to reopen its panel when this page was opened from it, then closes and
    /// hides the change panel and power animation.
    /// </summary>
    private void OnClickClose()
    {
        if (mFromRelicWarPage)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.FROM_TEAMPAGE_OPEN_RELIQUARY_PANEL, 0));
        }


        Close(null);
        DisActiveGo(GrpProperty);
        DisActiveGo(GrpIncreaseFightAnimGo);
    }

    /// <summary>
    /// Returns the current entries whose first two values do not both match any entry taken at
    /// opening, or all current entries when there was no snapshot. For example, opening [[11, 500],
    /// [12, 700]] and now [[11, 500], [12, 760]] gives [[12, 760]]. An entry that disappeared is
    /// not reported.
    /// </summary>
    private List<int[]> CheckFellowFightPowersChange()
    {
        List<int[]> tmpPowers = mLocal.FetchFellowFightPowers();

        if (mOldFellowFightPowers == null)
        {
            return tmpPowers;
        }

        List<int[]> changedResult = new List<int[]>();
        for (int i = 0; i < tmpPowers.Count; i++)
        {
            bool found = false;
            for (int j = 0; j < mOldFellowFightPowers.Count; j++)
            {
                if (mOldFellowFightPowers[j][0] == tmpPowers[i][0]
                    && mOldFellowFightPowers[j][1] == tmpPowers[i][1])
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                changedResult.Add(tmpPowers[i]);
            }
        }

        return changedResult;
    }

    /// <summary>
    /// When nothing is loading, it hides the scene, dispatches the close and refresh events, sends
    /// the player's fight power if it changed and the changed fellow entries, and resets loaded so
    /// the next show calls LoadMidPart again. The rest runs in every case: listeners removed,
    /// cached models destroyed, the other-player flag and mode reset, and the hero scene hidden.
    /// </summary>
    public override int Close(JSONObject parameter)
    {
        if (!mbLoading)
        {
            DisActiveGo(SceneParent);
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UI_TEAM_PAGE_CLOSE, 0));
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UI_VISUAL_FRESH, 0));

            // Both sends are skipped when the player is not logged in.
            if (GameMgr.Instance.Logined && mLocal.FightPower != mOldFightPower)
            {
                mLocal.RequestUpdateFightPower();
                AchievementForApple.Instance.ReportLeaderboard(mLocal.FightPower);
            }

            List<int[]> changedList = CheckFellowFightPowersChange();


            if (GameMgr.Instance.Logined && changedList.Count > 0)
            {
                mLocal.RequestUpdateChangedFellowPower(changedList);
            }
            loaded = false;
        }
        RemoveEvent();
        // Cached models are destroyed here; mFellowInstance is one of them and is cleared just
        // after.
        foreach (KeyValuePair<string, GameObject> kvps in mLoadedAvatars)
        {
            GameObject go = kvps.Value;
            Destroy(go);
        }
        mLoadedAvatars.Clear();

        mFellowInstance = null;
        mIsOtherPlayer = false;
        mMidType = MID_TYPE_EQUIP;

        if (UIGameObjectPool.HeroShow != null)
        {
            UIGameObjectPool.VisibleHeroShow = false;
        }

        // Clearing the handle lets the next StartLoadAvatar start a new coroutine.
        mLoadAvartar = null;

        if (newMat != null)
        {
            UnityEngine.Object.Destroy(newMat);
            newMat = null;
        }
        return base.Close(parameter);
    }
    /// <summary>
    /// Handles the all-equipment level up result, whose data is the result code; null data only
    /// cleans the loading popup. On success the panels refill and each levelled slot plays two
    /// effects. Then the sound and the change panel (flag 1) play, and a forge master rise opens
    /// the level up page after 1 s.
    /// </summary>
    void OnAllEquipUp(CoreEvent evt)
    {
        if (mIndexPlayerActor > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndexPlayerActor);
        }

        // The null test comes before the int cast, which would otherwise fail on null data.
        if (evt.Data == null)
        {
            return;
        }
        if ((int)evt.Data == 0)
        {
            if (mCurMember != null && mCurMember.Actor != null)
            {
                FillEquip();
                FillFellowList();
                FillFellowAttr();

                // LevelUpedEquipPos holds 0-based slots: 1 is GrpEquipmentLeft/BtnEquip1 and 4 is
                // GrpEquipmentRight/BtnEquip1.
                int[] poss = mCurMember.Actor.LevelUpedEquipPos;

                for (int i = 0; i < poss.Length; i++)
                {
                    GameObject EquipGrid = null;
                    if (poss[i] < 3)
                    {
                        EquipGrid = FindElementGo(GrpMiddle, string.Format("GrpEquipmentLeft/BtnEquip{0}", poss[i]));
                    }
                    else
                    {
                        EquipGrid = FindElementGo(GrpMiddle, string.Format("GrpEquipmentRight/BtnEquip{0}", poss[i] - 3));
                    }
                    GameObject EffectWearin = FindElementGo(EquipGrid, "upeffect");
                    if (EffectWearin == null)
                    {
                        GameObject inprefab = FindElementGo(GrpMiddle, "UpEffect");
                        EffectWearin = GameObject.Instantiate(inprefab);
                        EffectWearin.transform.SetParent(EquipGrid.transform);
                        EffectWearin.transform.localScale = Vector3.one;
                        EffectWearin.transform.localPosition = Vector3.zero;
                        EffectWearin.name = "upeffect";
                    }
                    EffectUtility.Instance.SetEffectSortingOrder(EffectWearin, SortingOrder, 1);
                    EffectUtility.Instance.ShowUIEffectWithOutLimite(this, EffectWearin, 1);

                    EffectWearin = FindElementGo(EquipGrid, "up");
                    if (EffectWearin == null)
                    {
                        GameObject inprefab = FindElementGo(GrpMiddle, "Up");
                        EffectWearin = GameObject.Instantiate(inprefab);
                        EffectWearin.transform.SetParent(EquipGrid.transform);
                        EffectWearin.transform.localScale = Vector3.one;
                        EffectWearin.transform.localPosition = Vector3.zero;
                        EffectWearin.name = "up";
                    }
                    EffectUtility.Instance.SetEffectSortingOrder(EffectWearin, SortingOrder, 1);
                    EffectUtility.Instance.ShowUIEffectWithOutLimite(this, EffectWearin, 1);
                }

                MusicMgr.Instance.PlayUISound("UI_OneKeyForging", false);

                ShowCommonAttrChange(1);
                SetEquipAttrChange(0, 0);

                // 检查锻造大师是否升级
                if( mCurMember.Actor.EquipmentNew.BeforeMasterLevel<mCurMember.Actor.EquipmentNew.CurrentMasterLevel )
                {
                    // Runs only when the master level went up, for example from 2 to 3; the page
                    // opens after a 1 s delay.
                    StartCoroutine(DelayShowMasterLevelUp(mCurMember.Actor.EquipmentNew.BeforeMasterLevel, mCurMember.Actor.EquipmentNew.CurrentMasterLevel, 1f));
                }
            }

            Invoke("FillRedPoint", 0.1f);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// 1-based slot of the last equipment request, 0 for none; OnEquipChangedEvt uses it to place
    /// the change effect and resets it.
    /// </summary>
    private int EquipUpSeq;

    /// <summary>
    /// Handles a single equipment level up result: on 0, it refills the panels, clears EquipUpSeq
    /// and opens the master level up page after 1 s if the master level rose.
    /// </summary>
    void OnEquipLevelUp(CoreEvent evt)
    {
        if (mIndexEquipDataNew > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndexEquipDataNew);
        }

        if ((int)evt.Data == 0)
        {
            FillEquip();
            FillFellowList();
            FillFellowAttr();
            if (EquipUpSeq != 0)
            {
                EquipUpSeq = 0;
            }
            Invoke("FillRedPoint", 0.1f);

            // 检查锻造大师是否升级
            if( mCurMember.Actor.EquipmentNew.BeforeMasterLevel<mCurMember.Actor.EquipmentNew.CurrentMasterLevel )
            {
                StartCoroutine(DelayShowMasterLevelUp(mCurMember.Actor.EquipmentNew.BeforeMasterLevel, mCurMember.Actor.EquipmentNew.CurrentMasterLevel, 1f));
            }
        }
    }

    /// <summary>
    /// On result 0, refills equipment, details, the bottom bar and the red points after a refine.
    /// </summary>
    void OnEquipRefine(CoreEvent evt)
    {
        if (mIndexEquipDataNew > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndexEquipDataNew);
        }

        if ((int)evt.Data == 0)
        {
            FillEquip();
            FillFellowAttr();
            FillFellowList();
            Invoke("FillRedPoint", 0.1f);
        }
    }

    /// <summary>
    /// Serves both gem events and cleans both the equipment and team data loading handles. On
    /// success it refills, plays the gem effect when a gem is worn, and shows the change panel with
    /// flag 2; a non-zero result goes to the server error handler.
    /// </summary>
    void OnGemChangeEvt(CoreEvent evt)
    {
        if (mIndexEquipDataNew > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndexEquipDataNew);
        }

        if (mIndexFightTeamData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndexFightTeamData);
        }

        if ((int)evt.Data == 0)
        {
            FillFellowAttr();
            FillFellowList();
            FillEquip();

            if (mCurMember != null && mCurMember.Actor != null && mCurMember.Actor.Gem != null)
            {
                GameObject GrpTreasureEffect = FindElementGo(GrpMiddle, "Treasure");
                GameObject effect = EffectUtility.Instance.ShowEffectNewSync(GrpTreasureEffect, mEffectCfg, "fx_DungeonTeamUIPage_kuo_1_prefab", SortingOrder, true);
                EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effect, 1);
            }

            Invoke("FillRedPoint", 0.1f);
            ShowCommonAttrChange(2);
            SetGemAttrChange();
            // The change panel is hidden again when the team power did not change.
            if (deltaFighForce == 0)
            {
                DisActiveGo(GrpProperty);
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
    /// <summary>
    /// Lets the one-key actions be used again after a reconnection.
    /// </summary>
    void OnConnectionEvt(CoreEvent evt)
    {
        mRequesting = false;
    }

    /// <summary>
    /// Rotates the platform around y while dragging the model area.
    /// </summary>
    void OnDragFellow()
    {
        Vector2 moveDelta = UIEventTriggerListener.currentEventData.delta;
        // Moves of 2 pixels or less in x are ignored; a drag of 10 turns the platform by -2
        // degrees (delta divided by 5).
        if (moveDelta.x > 2 || moveDelta.x < -2)
        {
            Vector3 angles = mPlatForm.transform.eulerAngles;
            mPlatForm.transform.eulerAngles = new Vector3(angles.x, angles.y - moveDelta.x / 5f, angles.z);
        }
    }

    /// <summary>
    /// Shows the middle panel for the current mode, hides the main screen and shows the hero scene.
    /// It plays the captain effect and animation once after a captain change, then refills the
    /// bottom bar and the badge. For another player's team the combat power label moves to x 273
    /// and the player's name replaces the currency; otherwise the label sits at x 160.
    /// </summary>
    public override void Show()
    {
        base.Show();
        if (mMidType == MID_TYPE_EQUIP)
        {
            ActiveGo(GrpMiddlePart);
            DisActiveGo(mGrpAdjutantMiddlePart);
        }
        else
        {
            DisActiveGo(GrpMiddlePart);
            ActiveGo(mGrpAdjutantMiddlePart);
        }

        UIManager.Instance.SetMainScreenState(false);
        UIGameObjectPool.VisibleHeroShow = true;

        GameObject go = FindElementGo("DungeonTeamUIPage/GrpBottom/AnimeAoYi");
        Animator ani = go.GetComponent<Animator>();
        // After a captain change the animator is enabled and the object toggled off and on;
        // otherwise the animator stays disabled.
        if (CaptainChanged)
        {
            GameObject effect = EffectUtility.Instance.ShowEffectNewSync(go, mEffectCfg, "fx_DungeonTeamUIPage_kuo_1_prefab", SortingOrder, true);
            EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effect, 1);
            if (ani != null)
            {
                ani.enabled = true;
            }
            DisActiveGo(go);
            ActiveGo(go);
            CaptainChanged = false;
        }
        else
        {
            if (ani != null)
            {
                ani.enabled = false;
            }
        }

        FillFellowList();
        DealBadgeButton();

        GameObject go_otherplayerinfo = FindElementGo(GrpBottom, "OtherPlayerInfo");
        RectTransform rtf = FindElement<RectTransform>(GrpBottom, "ImgFight");
        // mIsOtherPlayer alone decides this layout; it is reset in Close.
        if (mIsOtherPlayer)
        {
            rtf.anchoredPosition = new Vector2(273, -300);
            DisActiveGo(FindElementGo(TopMenu, "GrpCurrency"));
            ActiveGo(go_otherplayerinfo);
            FillText(FindElement<Text>(go_otherplayerinfo, "Name"), mOtherPlayerName);
        }
        else
        {
            rtf.anchoredPosition = new Vector2(160, -300);
            ActiveGo(FindElementGo(TopMenu, "GrpCurrency"));
            DisActiveGo(go_otherplayerinfo);
        }
    }

    private int mOtherPlayerActiveShipId;
    private int mOtherPlayerActiveShipCaptainId;

    private string mOtherPlayerName;

    /// <summary>
    /// Records the team combat power, truncated to int, as the baseline for the next change
    /// display.
    /// </summary>
    private void SetOldFightForce()
    {
        preFightForce = (int)mTeamPrefab.CombatPower;
    }
    private int deltaFighForce;

    /// <summary>
    /// Attribute id with its change, truncated to int from the actor's float delta.
    /// </summary>
    struct DeltaAttr
    {
        public int id;
        public int delta;

        public DeltaAttr(int id, int delta)
        {
            this.id = id;
            this.delta = delta;
        }
    }

    /// <summary>
    /// Filled by SetDeltaFightForce and emptied again at the end of ShowCommonAttrChange.
    /// </summary>
    private List<DeltaAttr> deltaAttr = new List<DeltaAttr>();
    /// <summary>
    /// Copies the actor's CurDeltaAttrs into deltaAttr and computes deltaFighForce as current
    /// combat power minus the baseline; for example, 12000 then 12450 gives +450.
    /// </summary>
    private void SetDeltaFightForce()
    {
        deltaAttr.Clear();
        Dictionary<int, float> dic = mCurMember.Actor.CurDeltaAttrs;

        foreach (KeyValuePair<int, float> kv in dic)
        {
            // The cast truncates toward zero: 12.7 becomes 12 and -3.4 becomes -3.
            DeltaAttr dAttr = new DeltaAttr(kv.Key, (int)kv.Value);
            deltaAttr.Add(dAttr);
        }

        deltaFighForce = (int)mTeamPrefab.CombatPower - preFightForce;
    }

    /// <summary>
    /// Animator of the first change panel shown; it is found once and reused for later changes.
    /// </summary>
    private Animator AttrAnim;
    /// <summary>
    /// Set by ShowCommonAttrChange; Update fires the Play trigger on the next frame and clears it.
    /// </summary>
    private bool mPlayAnim = false;
    /// <summary>
    /// Shows the change panel of the current mode after a change. changeFlag is 1 for equipment, 2
    /// for gem, 3 for a member swap and 4 for crew, as the handlers pass it. It computes the
    /// deltas, shows the power change, lists up to six attribute rows and hides rows left from an
    /// earlier, longer list.
    /// </summary>
    private void ShowCommonAttrChange(int changeFlag)
    {
        GameObject GrpWholeProperty;
        GameObject lineGo;
        // Crew mode looks up its change panel inside the crew middle part each time; equipment
        // mode uses the cached fields.
        if (mMidType == MID_TYPE_EQUIP)
        {
            GrpWholeProperty = GrpProperty;
            lineGo = GrpLine;
        }
        else
        {
            GrpWholeProperty = FindElementGo(mGrpAdjutantMiddlePart, "GrpMiddle/GrpPropertyChange");
            lineGo = FindElementGo(GrpWholeProperty, "GrpLine");
        }

        SetDeltaFightForce();
        GameObject suitGo;
        if (changeFlag == 4)
        {
            SetAdjutantChange();
        }
        else
        {
            // The other flags hide the crew panel's master rows, which only SetAdjutantChange
            // fills.
            suitGo = FindElementGo(mGrpAdjutantMiddlePart, "GrpMiddle/GrpPropertyChange/GrpSuit");
            DisActiveGo(suitGo);
        }
        // Flag 4 with no attribute change hides the panel; every other case shows it.
        if (changeFlag == 4 && deltaAttr.Count == 0)
        {
            DisActiveGo(GrpWholeProperty);
        }
        else
        {
            ActiveGo(GrpWholeProperty);
        }
        ActiveGo(lineGo);
        if (AttrAnim == null)
        {
            AttrAnim = GrpWholeProperty.GetComponent<Animator>();
        }

        GameObject GrpGuZhan = FindElementGo(GrpWholeProperty, "GrpFighting");
        Text lblGuZhan = FindElement<Text>(GrpWholeProperty, "GrpFighting/LblValue/Value");

        GameObject greenGo = FindElementGo(GrpIncreaseFightAnimGo, "GrpFightUp/GrpGreen");
        GameObject redGo = FindElementGo(GrpIncreaseFightAnimGo, "GrpFightUp/GrpRed");

        // A rise shows green with a plus sign, a fall red with its minus sign, and no change hides
        // the power row.
        if (deltaFighForce > 0)
        {
            ActiveGo(GrpGuZhan);
            ActiveGo(GrpIncreaseFightAnimGo);
            ActiveGo(greenGo);
            DisActiveGo(redGo);
            Text lblFight = FindElement<Text>(GrpIncreaseFightAnimGo, "GrpFightUp/GrpGreen/Fight");
            lblFight.text = deltaFighForce.ToString();
            lblGuZhan.gameObject.SetActive(true);
            FillText(lblGuZhan, string.Format("<color={0}>+{1}</color>", "#a8ee39", deltaFighForce));
        }
        else if (deltaFighForce < 0)
        {
            ActiveGo(GrpGuZhan);
            ActiveGo(GrpIncreaseFightAnimGo);
            ActiveGo(redGo);
            DisActiveGo(greenGo);
            Text lblFight = FindElement<Text>(GrpIncreaseFightAnimGo, "GrpFightUp/GrpRed/Fight");
            lblFight.text = deltaFighForce.ToString();
            lblGuZhan.gameObject.SetActive(true);
            FillText(lblGuZhan, string.Format("<color={0}>{1}</color>", "#f43e35", deltaFighForce));
        }
        else
        {
            DisActiveGo(GrpGuZhan);
        }

        // At most six attribute rows are filled; the first row is the template named Item, the
        // others Item1..Item5.
        int maxItem = 6;

        GameObject GrpComProperty = FindElementGo(GrpWholeProperty, "GrpProperty");
        if (changeFlag == 3)
        {
            GameObject GrpMaster = FindElementGo(GrpWholeProperty, "GrpSuit/Master");
            DisActiveGo(GrpMaster);
        }

        // Flag 3 and an empty delta list hide the attribute rows and the divider line.
        if (changeFlag == 3 || deltaAttr.Count == 0)
        {
            DisActiveGo(lineGo);
            DisActiveGo(GrpComProperty);
        }
        else
        {
            ActiveGo(GrpComProperty);
            GameObject mTempEquipAttr = FindElementGo(GrpComProperty, "Item");
            for (int i = 0; i < deltaAttr.Count && i < maxItem; i++)
            {
                GameObject item = null;
                if (i == 0)
                {
                    item = mTempEquipAttr;
                }
                else
                {
                    string itemName = "Item" + i;
                    item = FindElementGo(GrpComProperty, itemName);
                }
                if (item == null)
                {
                    item = GameObject.Instantiate(mTempEquipAttr);
                    item.transform.SetParent(GrpComProperty.transform);
                    item.transform.localPosition = Vector3.zero;
                    item.transform.localScale = Vector3.one;
                    item.name = "Item" + i;
                }
                ActiveGo(item);
                DeltaAttr attr = deltaAttr[i];
                FillAttr(item, attr);
            }

            int count = GrpComProperty.transform.childCount;
            // Hides trailing rows: with 5 rows and 2 deltas it hides Item4, Item3 and Item2 and
            // keeps Item and Item1.
            for (int i = count - deltaAttr.Count, j = 0; j < i; j++)
            {
                string itemName = string.Empty;
                int index = count - j - 1;
                if (index == 0)
                {
                    itemName = "Item";
                }
                else
                {
                    itemName = "Item" + index;
                }


                GameObject go = FindElementGo(GrpComProperty, itemName);
                DisActiveGo(go);
            }
        }

        mPlayAnim = true;

        // Cleared after use, so the next change starts from an empty list.
        deltaAttr.Clear();
    }

    /// <summary>
    /// Shows the exclusive item message for a member swap. The set row is always hidden here. If
    /// any item of the joining fellow is Activated, the active message appears with that fellow's
    /// name. Otherwise, if an item is exclusive to the fellow who left, the not-active message
    /// appears with that fellow's name. Otherwise the row and the divider line are hidden.
    /// </summary>
    private void SetTeamMemberAttrChange(int preMemberId, int curMemberId)
    {
        ActiveGo(GrpSuitGo);
        DisActiveGo(GrpGroupGo);
        PlayerActor curMemberActor = mLocal.FellowInventory.GetFellow(curMemberId);
        bool isArmingState = false;
        bool isSecondTrial = false;
        for (int i = 0; i < curMemberActor.EquipmentNew.CurEquipItem.Length; i++)
        {
            EquipItemNew eqip = curMemberActor.EquipmentNew.CurEquipItem[i];
            if (eqip != null)
            {
                if (eqip.Activated)
                {
                    isArmingState = true;
                    break;
                }

                // Checked for items seen before the first Activated one; an Activated item ends
                // the scan.
                if (eqip.ExclusiveFellowID == preMemberId)
                {
                    isSecondTrial = true;
                }
            }
        }

        if (isArmingState)
        {
            Text txtExclusive = FindElement<Text>(GrpExclusiveGo, "Name");
            txtExclusive.text = "【" + curMemberActor.Name + "】" + MLManager.GetString("MSG_EXCLUSIVE_ACTIVE");
            ActiveGo(GrpExclusiveGo);
        }
        else if (isSecondTrial)
        {
            PlayerActor actor = mLocal.FellowInventory.GetFellow(preMemberId);
            if (actor != null)
            {
                Text txtExclusive = FindElement<Text>(GrpExclusiveGo, "Name");
                txtExclusive.text = "【" + actor.Name + "】" + MLManager.GetString("MSG_EXCLUSIVE_NOT_ACTIVE");
                ActiveGo(GrpExclusiveGo);
            }
        }
        else
        {
            DisActiveGo(GrpExclusiveGo);
            DisActiveGo(GrpLine);
        }
    }

    /// <summary>
    /// Gem changes show no set, exclusive or master rows.
    /// </summary>
    private void SetGemAttrChange()
    {
        DisActiveGo(GrpSuitGo);
    }
    /// <summary>
    /// Fills the set, exclusive and forge master rows for an equipment change. A new id of 0 means
    /// the item was taken off, so the previous item is looked up instead. A null item hides the
    /// whole row group.
    /// </summary>
    private void SetEquipAttrChange(long curEquipId, long preEquipId)
    {
        EquipItemNew equip = null;
        // For a removal the taken-off item is looked up by its previous id.
        if (curEquipId == 0)
        {
            equip = mLocal.Equip.GetEquipItemByEquipID(preEquipId);
        }
        else
        {
            equip = mLocal.Equip.GetEquipItemByEquipID(curEquipId);
        }
        if (equip == null)
        {
            DisActiveGo(GrpSuitGo);
        }
        else
        {
            int count;
            // The set row shows only when an item was put on and its group's activated count is
            // even: 6 uses the full activation text, 2 or 4 the text with the count.
            if (equip.GroupID > 0 && mCurMember.Actor.EquipmentNew.IsActivatedGroup(equip.GroupID, out count) && count % 2 == 0 && curEquipId != 0)
            {
                EquipGroupTable egTable = DataTableMgr.Instance.GetEquipGroupTable(equip.GroupID);
                if (egTable != null)
                {
                    ActiveGo(GrpGroupGo);
                    Text txgEquip = FindElement<Text>(GrpGroupGo, "Name");
                    string txt;
                    if (count == 6)
                    {
                        txt = string.Format(MLManager.GetString("MSG_ACTIVE"), egTable.EquipGroupName);
                    }
                    else
                    {
                        txt = string.Format(MLManager.GetString("MSG_EQUIP_ACTIVE_NUM"), egTable.EquipGroupName, count);
                    }

                    txgEquip.text = txt;
                }
            }
            else
            {
                DisActiveGo(GrpGroupGo);
            }


            PlayerActor actor;
            // The exclusive row shows only when the new item is Activated and its exclusive fellow
            // is found.
            if (equip.Activated && curEquipId != 0)
            {
                actor = mLocal.FellowInventory.GetFellow(equip.ExclusiveFellowID);
                if (actor != null)
                {
                    ActiveGo(GrpExclusiveGo);
                    Text txtExclusive = FindElement<Text>(GrpExclusiveGo, "Name");
                    txtExclusive.text = "【" + actor.Name + "】" + MLManager.GetString("MSG_EXCLUSIVE_ACTIVE");
                }
                else
                {
                    DisActiveGo(GrpExclusiveGo);
                }
            }
            else
            {
                DisActiveGo(GrpExclusiveGo);
            }
            FellowEquipNew equipNew = mCurMember.Actor.EquipmentNew;
            Text LevelBefore = FindElement<Text>(GrpMasterGo, "LevelBefore");
            Text LevelAfter = FindElement<Text>(GrpMasterGo, "LevelAfter");
            Image Arrow = FindElement<Image>(GrpMasterGo, "Arrow");
            // A rise shows green with the up arrow and opens the level up page 1 s later; a fall
            // shows red with the down arrow; no change hides the row.
            if (equipNew.CurrentMasterLevel > equipNew.BeforeMasterLevel)
            {
                FillText(LevelBefore, equipNew.BeforeMasterLevel);
                FillText(LevelAfter, string.Format("<color={0}>{1}</color>", "#90D91CFF", equipNew.CurrentMasterLevel));
                FillImage(Arrow, "res/atlas_newcommon", "mark_arrow1");
                ActiveGo(GrpMasterGo);
                StartCoroutine(DelayShowMasterLevelUp(equipNew.BeforeMasterLevel, equipNew.CurrentMasterLevel, 1));
            }
            else if (equipNew.CurrentMasterLevel < equipNew.BeforeMasterLevel)
            {
                FillText(LevelBefore, equipNew.BeforeMasterLevel);
                FillText(LevelAfter, string.Format("<color={0}>{1}</color>", "#CC3912FF", equipNew.CurrentMasterLevel));
                FillImage(Arrow, "res/atlas_newcommon", "mark_arrow2");
                ActiveGo(GrpMasterGo);
            }
            else
            {
                DisActiveGo(GrpMasterGo);
            }
            ActiveGo(GrpSuitGo);
        }
    }
    /// <summary>
    /// Compares the star and training master levels with their Before values and shows a row for
    /// each master that changed. It then copies Current into Before so the next change compares
    /// from here. It returns without updating Before when no member is selected or no attribute
    /// changed.
    /// </summary>
    private void SetAdjutantChange()
    {
        if (mCurMember == null || mCurMember.Actor == null)
        {
            return;
        }
        if (deltaAttr.Count == 0)
        {
            return;
        }
        FellowAdjutant data = mCurMember.Actor.AdjutantData;
        GameObject TopUI = FindElementGo(mGrpAdjutantMiddlePart, "GrpMiddle/GrpPropertyChange/GrpSuit");
        GameObject GrpMaster = FindElementGo(TopUI, "StarMaster");
        Text LevelBefore = FindElement<Text>(GrpMaster, "LevelBefore");
        Text LevelAfter = FindElement<Text>(GrpMaster, "LevelAfter");
        Text Name = FindElement<Text>(GrpMaster, "Name");
        Image Arrow = FindElement<Image>(GrpMaster, "Arrow");

        FillText(Name, MLManager.GetString("MSG_MASTER_ADJUTANT_STAR"));
        if (data.CurrentStarMasterLevel > data.BeforeStarMasterLevel)
        {
            FillText(LevelBefore, data.BeforeStarMasterLevel);
            FillText(LevelAfter, string.Format("<color={0}>{1}</color>", "#90D91CFF", data.CurrentStarMasterLevel));
            FillImage(Arrow, "res/atlas_newcommon", "mark_arrow1");
            ActiveGo(GrpMaster);
        }
        else if (data.CurrentStarMasterLevel < data.BeforeStarMasterLevel)
        {
            FillText(LevelBefore, data.BeforeStarMasterLevel);
            FillText(LevelAfter, string.Format("<color={0}>{1}</color>", "#CC3912FF", data.CurrentStarMasterLevel));
            FillImage(Arrow, "res/atlas_newcommon", "mark_arrow2");
            ActiveGo(GrpMaster);
        }
        else
        {
            DisActiveGo(GrpMaster);
        }
        // From here on the star master shows no change until its level moves again.
        data.BeforeStarMasterLevel = data.CurrentStarMasterLevel;

        GrpMaster = FindElementGo(TopUI, "TrainMaster");
        LevelBefore = FindElement<Text>(GrpMaster, "LevelBefore");
        LevelAfter = FindElement<Text>(GrpMaster, "LevelAfter");
        Name = FindElement<Text>(GrpMaster, "Name");
        Arrow = FindElement<Image>(GrpMaster, "Arrow");

        FillText(Name, MLManager.GetString("MSG_MASTER_ADJUTANT_TRAIN"));
        if (data.CurrentTrainMasterLevel > data.BeforeTrainMasterLevel)
        {
            FillText(LevelBefore, data.BeforeTrainMasterLevel);
            FillText(LevelAfter, string.Format("<color={0}>{1}</color>", "#90D91CFF", data.CurrentTrainMasterLevel));
            FillImage(Arrow, "res/atlas_newcommon", "mark_arrow1");
            ActiveGo(GrpMaster);
        }
        else if (data.CurrentTrainMasterLevel < data.BeforeTrainMasterLevel)
        {
            FillText(LevelBefore, data.BeforeTrainMasterLevel);
            FillText(LevelAfter, string.Format("<color={0}>{1}</color>", "#CC3912FF", data.CurrentTrainMasterLevel));
            FillImage(Arrow, "res/atlas_newcommon", "mark_arrow2");
            ActiveGo(GrpMaster);
        }
        else
        {
            DisActiveGo(GrpMaster);
        }
        data.BeforeTrainMasterLevel = data.CurrentTrainMasterLevel;

        ActiveGo(TopUI);

    }
    /// <summary>
    /// Fills one attribute row with the attribute name and its signed, coloured change.
    /// </summary>
    private void FillAttr(GameObject itemGo, DeltaAttr attr)
    {
        if (itemGo != null)
        {
            Text lbl = FindElement<Text>(itemGo, "Name");
            FillText(lbl, PlayerActorUtil.GetAttrName(attr.id));
            lbl = FindElement<Text>(itemGo, "Value");
            FillAttrNumber(lbl, attr.delta);
        }
    }

    /// <summary>
    /// Positive values are green with a plus sign; zero and negative values are red without one, so
    /// 0 shows as a red 0.
    /// </summary>
    private void FillAttrNumber(Text lbl, int attr)
    {
        if (attr > 0)
        {
            FillText(lbl, string.Format("<color={0}>+{1}</color>", "#a8ee39", attr));
        }
        else
        {
            FillText(lbl, string.Format("<color={0}>{1}</color>", "#f43e35", attr));
        }
    }

    /// <summary>
    /// Also sets the change panel's CanvasGroup alpha to 0, so the panel is invisible while the
    /// page is hidden.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        if (AttrAnim != null)
        {
            CanvasGroup cg = AttrAnim.GetComponent<CanvasGroup>();
            if (cg != null)
            {
                cg.alpha = 0f;
            }
        }
    }

    /// <summary>
    /// Refreshes the top menu on UI_VISUAL_FRESH, which Close also dispatches.
    /// </summary>
    void OnUIFreshEvt(CoreEvent evt)
    {
        FillTopMenu();
    }

    /// <summary>
    /// Whether LoadMidPart has run for this showing; Close resets it only when nothing is loading.
    /// </summary>
    private bool loaded = false;

    float time;
    /// <summary>
    /// Counts shown frames up to 1 and is not reset in this class, so the one-frame wait before
    /// LoadMidPart applies to this instance's first showing only.
    /// </summary>
    int frames;
    /// <summary>
    /// Once the page is shown, waits one Update and then calls LoadMidPart once per showing. It
    /// also fires the change panel's Play trigger when ShowCommonAttrChange asked for it.
    /// </summary>
    void Update()
    {
        if (mIsShowed)
        {
            if (frames < 1)
            {
                frames++;
            }
            else
            {
                // loaded keeps LoadMidPart from running again until Close resets it.
                if (!loaded)
                {
                    LoadMidPart();
                    loaded = true;
                }
            }
        }
        if (mPlayAnim)
        {
            if (AttrAnim != null)
            {
                AttrAnim.SetTrigger("Play");
            }
            mPlayAnim = false;
        }
    }

    /// <summary>
    /// Refreshes the master level label at once, then after delayTime seconds opens the level up
    /// page as an overlap page with the old and new levels.
    /// </summary>
    IEnumerator DelayShowMasterLevelUp(int oldLevel, int newLevel, float delayTime)
    {
        SetEquipMasterLevelText();
        yield return new WaitForSeconds(delayTime);
        
        JSONObject json = new JSONObject();
        json.AddField("level_before",oldLevel);
        json.AddField("level_after",newLevel);
        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_MASTER_LEVEL_UP, json);
    }

    /// <summary>
    /// Sets the forge master label to "Lv." plus the current master level. Any exception, for
    /// example with no member or actor selected, is caught, and the label keeps its previous text.
    /// </summary>
    private void SetEquipMasterLevelText()
    {
        try
        {
            UIUtility.FillText(PageBody.transform, "DungeonTeamMidUIPage/GrpMiddle/BtnMaster/LV", "Lv."+mCurMember.Actor.EquipmentNew.CurrentMasterLevel, true);
        }
        catch
        {

        }
    }

    /// <summary>
    /// The data is an int[] whose first value is the result; on 0 it refills equipment, red points
    /// (called directly, not through Invoke) and details.
    /// </summary>
    void OnEquipUpgrade(CoreEvent evt)
    {
        int[] data = evt.Data as int[];
        if (data[0] == 0)
        {
            FillEquip();
            FillRedPoint();
            FillFellowAttr();
        }
    }


}
