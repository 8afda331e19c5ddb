/*
 * Shows one fellow's star or training master panel: four cabin slots, plus the attribute bonuses
 * for the current master level and for the next one. InitOpenParam reads fellowID and type from
 * the open parameters and resolves the fellow's adjutant data. It then recomputes the master level
 * for that type, copies both master lists, and finds the fellow's team and slot position.
 * InitializePage registers the adjutant-change listener and wires the back button and menu;
 * FillContent calls Show, which calls FillAll to draw the slots and texts. Slot clicks hide this
 * page and open a skin, appointment or fellow-change page, and a successful adjutant change event
 * redraws everything through FillAll.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIStarAndTrainingMasterInfoPage : UIBasePage
{
    private GameObject _mRoot;
    private PlayerActor _mFellow;
    private LocalPlayerInfoData _mLocal;
    private List<Text> _mlbl;
    /// <summary>
    /// Fellow whose adjutant masters are shown; also matched against team members and sent to the
    /// fellow change page.
    /// </summary>
    private int _mCurrentFellowID;
    /// <summary>
    /// Master level for _mCurrentType, set in InitOpenParam and recomputed in FillText on every
    /// redraw.
    /// </summary>
    private int _mMasterLevel;
    private FellowAdjutant _mAdjutantData;
    /// <summary>
    /// Entry level-1 of each master list describes master level `level`, and the list length is the
    /// top level, since FillAfterText treats masterLevel == Length as full.
    /// </summary>
    private AdjutantMaster[] _mTrainMasterList;
    private AdjutantMaster[] _mStarMasterList;
    /// <summary>
    /// Team and slot position of the fellow, passed to the fellow change page when an empty cabin
    /// is clicked.
    /// </summary>
    private int mTeamIndex;
    private int mTeamMemberIndex;
    /// <summary>
    /// An AdjutantCabinType value cast to int, Master_Star or Master_Train; it selects the texts,
    /// the master list and the click behaviour.
    /// </summary>
    private int _mCurrentType;

    public UIStarAndTrainingMasterInfoPage()
    {
    }

    /// <summary>
    /// Factory for UIManager: the page is added as a component on the UIManager game object, and
    /// its layout comes from the asset bundle entry rather than from Resources.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIStarAndTrainingMasterInfoPage page = UIManager.Instance.gameObject.AddComponent<UIStarAndTrainingMasterInfoPage>();
        page.PageID = UIPageIDs.PAGE_ID_STAR_TRAINING_MASTER;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsAutoDispose = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new string[]
        {
            "ui/equipment:StarAndTrainMasterUIPage"

        };
        return page;
    }

    /// <summary>
    /// The open parameters must carry fellowID, because _mAdjutantData is used below without a null
    /// check; every later fill method relies on the fields set here.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        this._mLocal = GameMgr.Instance.LocalPlayerInfo;
        if (this.OpenPara != null && this.OpenPara.HasField("fellowID"))
        {
            _mCurrentFellowID = (int)this.OpenPara["fellowID"].n;
            _mFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(_mCurrentFellowID);
            _mAdjutantData = _mFellow.AdjutantData;
        }

        if (this.OpenPara != null && this.OpenPara.HasField("type"))
        {
            _mCurrentType = (int)this.OpenPara["type"].n;

            if (_mCurrentType == (int)AdjutantCabinType.Master_Star)
            {
                // The level is recomputed on the adjutant data before it is read, so the value
                // reflects the fellow's current cabins.
                _mAdjutantData.SetStarMasterLevel();
                _mMasterLevel = _mAdjutantData.CurrentStarMasterLevel;
            }
            else if (_mCurrentType == (int)AdjutantCabinType.Master_Train)
            {
                _mAdjutantData.SetTrainMasterLevel();
                _mMasterLevel = _mAdjutantData.CurrentTrainMasterLevel;
            }
        }

        // The lists are copied into arrays owned by this page; replacing the adjutant data's
        // arrays later does not affect what is shown until InitOpenParam runs again.
        if (_mAdjutantData.TrainMasterList != null)
        {
            _mTrainMasterList = null;
            _mTrainMasterList = new AdjutantMaster[_mAdjutantData.TrainMasterList.Length];
            _mAdjutantData.TrainMasterList.CopyTo(_mTrainMasterList, 0);
        }

        if (_mAdjutantData.StarMasterList != null)
        {
            _mStarMasterList = null;
            _mStarMasterList = new AdjutantMaster[_mAdjutantData.StarMasterList.Length];
            _mAdjutantData.StarMasterList.CopyTo(_mStarMasterList, 0);
        }

        FightTeamData fightTeam = _mLocal.FightTeamData;
        FightTeamPrefab activePrefab = fightTeam.CurrentActiveTeamPrefab;

        // With no active team, the first team prefab is used instead.
        if (activePrefab == null)
        {
            activePrefab = fightTeam.FightTeamPrefabs[0];
        }

        if (activePrefab != null)
        {
            mTeamIndex = activePrefab.TeamIndex;
        }

        TeamMember[] members = activePrefab.TeamActors;

        // The first member whose ActorId matches wins; if none matches, mTeamMemberIndex keeps its
        // previous value (0 on a fresh page).
        for (int i = 0; i < members.Length; i++)
        {
            if (members[i].ActorId == _mCurrentFellowID)
            {
                mTeamMemberIndex = i;
                break;
            }
        }
    }

    /// <summary>
    /// A second call returns early through IsDisposed; the listener removed here is the one added
    /// in InitializePage.
    /// </summary>
    public override void Dispose()
    {
        if (this.IsDisposed == true)
        {
            return;
        }

        EventMgr.Instance.RemoveEventListener((int)GameEventID.AdjutantEvent.RequestAdjutantChange, OnRequestAdjutantChange);
        ClearList(ref _mlbl);
        _mlbl = null;
        _mRoot = null;
        _mLocal = null;
        _mFellow = null;
        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();
        // Registered once per initialization and paired with the removal in Dispose, so the
        // handler does not outlive the page.
        EventMgr.Instance.AddEventListener((int)GameEventID.AdjutantEvent.RequestAdjutantChange, OnRequestAdjutantChange);
        _mRoot = FindElementGo("StarAndTrainMasterUIPage");
        Button BtnClose = FindElement<Button>(_mRoot, "TopMenu/BtnBack");
        RemoveAllButtonListeners(BtnClose);
        this.AddButtonEventListener(BtnClose, OnClickClose);
        GameObject uimenu = FindElementGo(_mRoot, "TopMenu");
        this.InitMenu(uimenu);
        this.FillMenu(uimenu);
    }

    /// <summary>
    /// Drawing happens in Show, so the page is refilled both on first fill and whenever it is shown
    /// again after OnBtnCabinItemInfo hid it.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        this.Show();
    }

    public override void Show()
    {
        base.Show();
        FillAll();
    }

    /// <summary>
    /// Also called from OnRequestAdjutantChange, so both halves must be safe to run repeatedly on
    /// the same UI objects.
    /// </summary>
    public void FillAll()
    {
        FillItemInfo(_mCurrentType);
        FillText(_mCurrentType);
    }

    /// <summary>
    /// Draws the four cabin slots Item0..Item3, which requires CurAdjutantCabinItems to hold at
    /// least four entries.
    /// </summary>
    void FillItemInfo(int type)
    {
        GameObject grpItem = FindElementGo(_mRoot, "GrpItem/GridContent");

        for (int i = 0; i < 4; i++)
        {
            GameObject icon = FindElementGo(grpItem, "Item" + i + "/GrpPortrait");
            GameObject grpHave = FindElementGo(icon, "GrpHave");
            GameObject emptyCabin = FindElementGo(icon, "ImgNo");

            // In training mode every slot is drawn as filled whether or not a fellow sits in it;
            // in star mode only slots with a fellow are, and empty ones show the ImgNo button.
            if (_mAdjutantData.CurAdjutantCabinItems[i].AdjutantFellow != null || _mCurrentType == (int)AdjutantCabinType.Master_Train)
            {
                FillInfo(grpHave, i, type);
                ActiveGo(grpHave);
                DisActiveGo(emptyCabin);
            }
            else
            {
                Button BtnEmpty = this.FindElement<Button>(icon, "ImgNo");
                RemoveAllButtonListeners(BtnEmpty);
                // The slot index is passed as the click parameter and arrives as obj in
                // OnClickEmpty, which uses it as mCabinIndex.
                int paraEmpty = i;
                this.AddButtonEventListener(BtnEmpty, OnClickEmpty, paraEmpty);

                Image frame = FindElement<Image>(icon, "ImgNo");
                UIUtility.FillCabinBg(_mAdjutantData.CurAdjutantCabinItems[i], frame);
                DisActiveGo(grpHave);
                ActiveGo(emptyCabin);
            }
        }
    }

    /// <summary>
    /// Training mode shows the cabin frame and name and hides the fellow group, moving it to y -12;
    /// star mode draws the fellow's skin into GrpFellow's first child and resets it to the origin.
    /// </summary>
    void FillInfo(GameObject go, int index, int type)
    {
        AdjutantCabinItem cabin = _mAdjutantData.CurAdjutantCabinItems[index];
        GameObject bg = FindElementGo(go, "bg");
        GameObject grpFellow = FindElementGo(go, "GrpFellow");
        Text lblTrainName = this.FindElement<Text>(go, "Train/Name");
        GameObject lblTrain = FindElementGo(go, "Train");

        if (type == (int)AdjutantCabinType.Master_Train)
        {
            Image frame = this.FindElement<Image>(go, "bg/ImgFrame");
            UIUtility.FillCabinItem(cabin, frame);
            ActiveGo(bg);
            ActiveGo(lblTrain);
            DisActiveGo(grpFellow);
            grpFellow.transform.localPosition = new Vector3(0, -12, 0);
            UIUtility.FillCabinName(cabin, lblTrainName);
        }
        else
        {
            // Unity object truthiness: this is false when GrpFellow was not found or has been
            // destroyed.
            if (grpFellow)
            {
                UIUtility.FillFellowSkin(_mAdjutantData.CurAdjutantCabinItems[index].AdjutantFellow, grpFellow.transform.GetChild(0).gameObject, true);
            }
            DisActiveGo(lblTrain);
            DisActiveGo(bg);
            ActiveGo(grpFellow);
            grpFellow.transform.localPosition = Vector3.zero;
        }

        Button BtnCabinItemInfo1 = this.FindElement<Button>(go, "GrpFellow");
        Button BtnCabinItemInfo2 = this.FindElement<Button>(go, "ImgFrame");

        object para;

        // Star slots pass the seated fellow's ID, which becomes "ID" for the skin page; training
        // slots pass the slot index, which becomes "cabinIndex".
        if (_mCurrentType == (int)AdjutantCabinType.Master_Star)
        {
            para = _mAdjutantData.CurAdjutantCabinItems[index].AdjutantFellowID;
        }
        else
        {
            para = index;
        }

        // The old listeners are removed before adding, since this method runs on every
        // refresh.
        RemoveAllButtonListeners(BtnCabinItemInfo1);
        RemoveAllButtonListeners(BtnCabinItemInfo2);
        this.AddButtonEventListener(BtnCabinItemInfo1, OnBtnCabinItemInfo, para);
        this.AddButtonEventListener(BtnCabinItemInfo2, OnBtnCabinItemInfo, para);
    }

    /// <summary>
    /// Picks four localized formats: [0] the level title taking a level, [1] the condition taking a
    /// number, [2] the level-zero text, [3] the max-level text. For any other type strText stays
    /// null.
    /// </summary>
    void FillText(int type)
    {
        string[] strText = null;

        if (type == (int)AdjutantCabinType.Master_Star)
        {
            strText = new string[]{
                    KeywordsMgr.T("MSG_MASTER_ADJUTANT_STAR_LEVEL"),
                    KeywordsMgr.T("MSG_ADJUTANT_STAR_CONDITION"),
                    KeywordsMgr.T("MSG_ADJUTANT_STAR_MASTER_ACTIVE"),
                    KeywordsMgr.T("MSG_ADJUTANT_STAR_MASTER_MAX"),
                };
        }
        else if (type == (int)AdjutantCabinType.Master_Train)
        {
            strText = new string[]{
                    KeywordsMgr.T("MSG_MASTER_ADJUTANT_TRAIN_LEVEL"),
                    KeywordsMgr.T("MSG_ADJUTANT_CABIN_CONDITION"),
                    KeywordsMgr.T("MSG_ADJUTANT_TRAIN_MASTER_ACTIVE"),
                    KeywordsMgr.T("MSG_ADJUTANT_TRAIN_MASTER_MAX"),
                };
        }

        // Recomputing the level here lets a redraw after an adjutant change show the new level,
        // not the one read at open.
        if (_mCurrentType == (int)AdjutantCabinType.Master_Star)
        {
            _mAdjutantData.SetStarMasterLevel();
            _mMasterLevel = _mAdjutantData.CurrentStarMasterLevel;
        }
        else if (_mCurrentType == (int)AdjutantCabinType.Master_Train)
        {
            _mAdjutantData.SetTrainMasterLevel();
            _mMasterLevel = _mAdjutantData.CurrentTrainMasterLevel;
        }

        FillBeforeText(strText, _mMasterLevel);
        FillAfterText(strText, _mMasterLevel);
    }

    /// <summary>
    /// Fills the current-level half: both titles use formats[0] with the level, and four Property
    /// rows are hidden and then filled from the attribute lists for that level.
    /// </summary>
    void FillBeforeText(string[] formats, int masterLevel)
    {
        int level = masterLevel;
        int index = 4;
        Text titleAtt = this.FindElement<Text>(_mRoot, "GrpProperty/GrpAttribute/Title");
        FillText(titleAtt, string.Format(formats[0], level));

        Text beforeText = this.FindElement<Text>(_mRoot, "GrpProperty/GrpAttribute/TextBefore");
        FillText(beforeText, string.Format(formats[2], level));
        DisActiveGo(beforeText.transform.gameObject);

        Text textTitle = this.FindElement<Text>(_mRoot, "GrpProperty/GrpAttribute/TitleBefore");
        FillText(textTitle, string.Format(formats[0], level));
        ActiveGo(textTitle.transform.gameObject);

        GameObject grpBefore = FindElementGo(_mRoot, "GrpProperty/GrpAttribute/GrpBefore");
        List<GameObject> lblPropertyBefore = new List<GameObject>();

        for (int i = 0; i < index; i++)
        {
            GameObject props = FindElementGo(grpBefore, string.Format("Property{0}", i));
            DisActiveGo(props);
            lblPropertyBefore.Add(props);
        }

        List<string> attNameBefore = new List<string>();
        List<string> attCountBefore = new List<string>();

        if (_mCurrentType == (int)AdjutantCabinType.Master_Star)
        {
            attNameBefore = AdjutantMaster.GetAttributeNameList(level, _mStarMasterList);
            attCountBefore = AdjutantMaster.GetAttributeCountList(level, _mStarMasterList);
        }
        else
        {
            attNameBefore = AdjutantMaster.GetAttributeNameList(level, _mTrainMasterList);
            attCountBefore = AdjutantMaster.GetAttributeCountList(level, _mTrainMasterList);
        }

        // Rows beyond this count stay hidden; for example, a count of 2 shows Property0 and
        // Property1 and leaves Property2 and Property3 inactive.
        int attCountBeforeCount = attCountBefore.Count;

        string stra = string.Empty;
        string strb = string.Empty;

        for (int i = 0; i < index; i++)
        {
            if (_mCurrentType == (int)AdjutantCabinType.Master_Star)
            {
                // At level 0 the loop stops at i = 0, so all rows stay hidden and TextBefore
                // (formats[2]) replaces the TitleBefore title.
                if (level == 0)
                {
                    DisActiveGo(textTitle.transform.gameObject);
                    ActiveGo(beforeText.transform.gameObject);
                    break;
                }
                else if (level > 0 && level < _mStarMasterList.Length)
                {
                    stra = _mStarMasterList[level - 1].GetAttributeName();
                    strb = _mStarMasterList[level - 1].GetAttributeCount();
                }
            }
            else if (_mCurrentType == (int)AdjutantCabinType.Master_Train)
            {
                if (level == 0)
                {
                    DisActiveGo(textTitle.transform.gameObject);
                    ActiveGo(beforeText.transform.gameObject);
                    break;
                }
                else if (level > 0 && level < _mStarMasterList.Length)
                {
                    stra = _mTrainMasterList[level - 1].GetAttributeName();
                    strb = _mTrainMasterList[level - 1].GetAttributeCount();
                }
            }

            if (i < attCountBeforeCount)
            {
                FillText(this.FindElement<Text>(lblPropertyBefore[i], "LblProperty"), attNameBefore[i]);
                FillText(this.FindElement<Text>(lblPropertyBefore[i], "LblProperty/LblAmount"), attCountBefore[i]);
                ActiveGo(lblPropertyBefore[i]);
            }
            else
            {
                DisActiveGo(lblPropertyBefore[i]);
            }
        }
    }

    /// <summary>
    /// Fills the next-level half for masterLevel + 1, or only the max-level text when the level is
    /// already at the top.
    /// </summary>
    void FillAfterText(string[] formats, int masterLevel)
    {
        int level = masterLevel + 1;
        int index = 4;
        Text texAfter = this.FindElement<Text>(_mRoot, "GrpProperty/GrpAttribute/TexAfter");
        Text texTitleAfter = this.FindElement<Text>(_mRoot, "GrpProperty/GrpAttribute/TitleAfter");
        Text texLblNeed = this.FindElement<Text>(_mRoot, "GrpProperty/LblNeed");
        GameObject grpAfter = FindElementGo(_mRoot, "GrpProperty/GrpAttribute/GrpAfter");

        // formats[3] is passed to string.Format with no arguments, so it must contain no placeholders.
        FillText(texAfter, string.Format(formats[3]));

        // Full means masterLevel equals the list length; for example, with 10 entries and level
        // 10, only TexAfter is shown and the method returns before touching the rows.
        bool isFull = false;

        if (_mCurrentType == (int)AdjutantCabinType.Master_Star)
        {
            isFull = masterLevel == _mStarMasterList.Length;
        }
        else
        {
            isFull = masterLevel == _mTrainMasterList.Length;
        }

        if (isFull == true)
        {
            ActiveGo(texAfter.transform.gameObject);
            DisActiveGo(texTitleAfter.gameObject);
            DisActiveGo(texLblNeed.gameObject);
            DisActiveGo(grpAfter);
            return;
        }
        else
        {
            DisActiveGo(texAfter.transform.gameObject);
            ActiveGo(texTitleAfter.gameObject);
            ActiveGo(texLblNeed.gameObject);
            ActiveGo(grpAfter);

            // With masterLevel 3, the title shows level 4 and the need label uses ConditionNum of
            // entry index 3, that is level - 1.
            FillText(texTitleAfter, string.Format(formats[0], level));
            ActiveGo(texTitleAfter.transform.gameObject);

            int condition = 0;

            if (_mCurrentType == (int)AdjutantCabinType.Master_Star)
            {
                condition = _mStarMasterList[level - 1].ConditionNum;
            }
            else
            {
                condition = _mTrainMasterList[level - 1].ConditionNum;
            }

            FillText(texLblNeed, string.Format(formats[1], condition));
        }

        // Same row handling as FillBeforeText: four rows are hidden first, then as many as the
        // attribute count for the next level are filled and shown.
        List<GameObject> lblPropertyAfter = new List<GameObject>();

        for (int i = 0; i < index; i++)
        {
            GameObject props = FindElementGo(grpAfter, string.Format("Property{0}", i));
            DisActiveGo(props);
            lblPropertyAfter.Add(props);
        }

        List<string> attNameAfter = new List<string>();
        List<string> attCountAfter = new List<string>();

        if (_mCurrentType == (int)AdjutantCabinType.Master_Star)
        {
            attNameAfter = AdjutantMaster.GetAttributeNameList(level, _mStarMasterList);
            attCountAfter = AdjutantMaster.GetAttributeCountList(level, _mStarMasterList);
        }
        else
        {
            attNameAfter = AdjutantMaster.GetAttributeNameList(level, _mTrainMasterList);
            attCountAfter = AdjutantMaster.GetAttributeCountList(level, _mTrainMasterList);
        }

        int attCountAfterCount = attCountAfter.Count;

        string stra = string.Empty;
        string strb = string.Empty;

        for (int i = 0; i < index; i++)
        {
            if (_mCurrentType == (int)AdjutantCabinType.Master_Star)
            {
                if (level > _mStarMasterList.Length)
                {
                    ActiveGo(texAfter.transform.gameObject);
                    DisActiveGo(texTitleAfter.transform.gameObject);
                    break;
                }
                else if (level < _mStarMasterList.Length && level > 0)
                {
                    stra = _mStarMasterList[level - 1].GetAttributeName();
                    strb = _mStarMasterList[level - 1].GetAttributeCount();
                }
            }
            else if (_mCurrentType == (int)AdjutantCabinType.Master_Train)
            {
                if (level > _mTrainMasterList.Length)
                {
                    ActiveGo(texAfter.transform.gameObject);
                    DisActiveGo(texTitleAfter.transform.gameObject);
                    break;
                }
                else if (level < _mTrainMasterList.Length && level > 0)
                {
                    stra = _mTrainMasterList[level - 1].GetAttributeName();
                    strb = _mTrainMasterList[level - 1].GetAttributeCount();
                }
            }

            if (i < attCountAfterCount)
            {
                FillText(this.FindElement<Text>(lblPropertyAfter[i], "LblProperty"), attNameAfter[i]);
                FillText(this.FindElement<Text>(lblPropertyAfter[i], "LblProperty/LblAmount"), attCountAfter[i]);
                ActiveGo(lblPropertyAfter[i]);
            }
            else
            {
                DisActiveGo(lblPropertyAfter[i]);
            }
        }
    }

    /// <summary>
    /// Turns an attribute dictionary into display text: model 0 gives "+value" and model 1 gives
    /// "+value%". Each entry overwrites the text, so only the last handled entry counts; for
    /// example, {model 1, value 5} gives "+5%". Other models leave the text unchanged, and an empty
    /// dictionary returns an empty string.
    /// </summary>
    string ReturnStarAddText(Dictionary<int, AttributeStruct> att)
    {
        string textContent = string.Empty;
        var enumerator = att.GetEnumerator();
        while (enumerator.MoveNext())
        {
            int count = enumerator.Current.Value.AttributeValue;

            switch (enumerator.Current.Value.AttributeModel)
            {
                case 0:
                    {
                        textContent = "+" + count;
                    }
                    break;
                case 1:
                    {
                        textContent = "+" + (count) + "%";
                    }
                    break;
                default:
                    break;
            }
        }

        return textContent;
    }

    /// <summary>
    /// Same formatting rules as ReturnStarAddText: "+value" for model 0, "+value%" for model 1,
    /// last entry wins.
    /// </summary>
    string ReturnTrainAddText(Dictionary<int, AttributeStruct> att)
    {
        string textContent = string.Empty;
        var enumerator = att.GetEnumerator();
        while (enumerator.MoveNext())
        {
            int count = enumerator.Current.Value.AttributeValue;

            switch (enumerator.Current.Value.AttributeModel)
            {
                case 0:
                    {
                        textContent = "+" + count;
                    }
                    break;
                case 1:
                    {
                        textContent = "+" + (count) + "%";
                    }
                    break;
                default:
                    break;
            }
        }

        return textContent;
    }

    /// <summary>
    /// The page is hidden rather than closed, so it can be shown again and Show refills it with
    /// fresh data.
    /// </summary>
    void OnBtnCabinItemInfo(object param)
    {
        if (_mCurrentType == (int)AdjutantCabinType.Master_Star)
        {
            this.Hide();
            JSONObject go = new JSONObject();
            go.AddField("ID", (int)param);
            go.AddField("opentype", (int)UIAdjutantSkinInfoPage.OpenType.Master);
            // Star mode opens the skin info page in Master mode for the fellow ID in the clicked
            // slot.
            go.AddField("skipCloseAnimation", true);
            UIManager.Instance.OpenPage(UIConfig.UIAdjutantSkinInfoPage, go);
        }
        else if (_mCurrentType == (int)AdjutantCabinType.Master_Train)
        {
            this.Hide();
            JSONObject go = new JSONObject();
            // Training mode opens the appointment info page for this fellow and the clicked cabin
            // index.
            go.AddField("fellowID", _mFellow.ID);
            go.AddField("cabinIndex", (int)param);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_ADJUTANT_APPOINTMENT_INFO, go);
        }
    }

    private void OnClickClose()
    {
        this.Close();
    }

    /// <summary>
    /// Opens the fellow change page in adjutant mode with previous adjutant 0, since the clicked
    /// cabin is empty, plus the team, slot and cabin coordinates it needs.
    /// </summary>
    private void OnClickEmpty(object obj)
    {
        JSONObject go = new JSONObject();
        go.AddField("Adjutant", true);
        go.AddField("mPrevAdjutantId", 0);
        go.AddField("mTeamIndex", mTeamIndex);
        go.AddField("mTeamMemberIndex", mTeamMemberIndex);
        go.AddField("mCabinIndex", (int)obj);
        go.AddField("mFellowId", _mCurrentFellowID);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_CHANGE, go);
    }

    /// <summary>
    /// Stops the loading animation tracked by mAnimActionId. The event data must be an object[]
    /// whose first element is an int error code: 0 redraws the page, and anything else is passed to
    /// the server error display.
    /// </summary>
    void OnRequestAdjutantChange(CoreEvent eventData)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        object[] param = eventData.Data as object[];
        int hasErrorCode = (int)param[0];

        if (hasErrorCode == 0)
        {
            this.FillAll();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(hasErrorCode);
        }
    }
}
