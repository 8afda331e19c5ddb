/*
 * Shows a detail popup for one piece of equipment: the large art, name, wearer and enchant stars,
 * its normal and hidden attributes, bonuses tied to one fellow, the suit set it belongs to, and
 * the fellow's master tiers. The creator adds the page as a component on the UI manager. The open
 * parameters supply the item, the fellow, and whether the gear belongs to another player.
 * InitializePage wires the buttons, subscribes to the equipment-switch event and runs the fill
 * methods. Clicking a suit member swaps the shown item, and each action button looks that item up
 * again through findEquip before it opens another page or sends an unequip request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds its state in fields shared by all the fill methods. The item on display is
/// currentChooseEquip. The item the page was opened with is referenceEquip, and its WearFellow
/// decides which worn items count as this fellow's.
/// </summary>
public class UIEquipInfoNewPage : UIBasePage
{
    //装备组id
    private List<int> mGroupID;
    //装备组中装备状态,是否在身上
    private List<int> mEquipState;
    //新开装备说明文本
    private string mAddText;
    //解锁字体颜色
    private string mUnlockColor = "#9B6A3FFF";
    //装备背包
    private EquipDataNew mEquip;
    /// <summary>
    /// Root of the loaded prefab. Every element lookup in the fill methods is made relative to it,
    /// so InitializePage must set it before any of them runs.
    /// </summary>
    private GameObject mRoot;
    /// <summary>
    /// Detail list that FillContent scrolls back to the top after the page is shown.
    /// </summary>
    private ScrollRect mScroll;
    //提示显示的装备
    private EquipItemNew referenceEquip;
    /// <summary>
    /// ID of the item on display. It starts as referenceEquip.ID and changes when a suit member
    /// icon is clicked; findEquip and the action buttons work from it.
    /// </summary>
    private int currentChooseEquipItemID;
    /// <summary>
    /// Item whose data the fill methods read. It is either the equipped instance found by
    /// findEquip, or a fresh instance built from the ID when that member is not worn by this
    /// fellow.
    /// </summary>
    private EquipItemNew currentChooseEquip;
    /// <summary>
    /// Handle returned by PopupAnimLoading while an unequip request waits for its reply. The value
    /// -1 means no loading popup is open, and OnEquipSwitch only clears handles above zero.
    /// </summary>
    private int mIndexFightTeamData = -1;

    //装备解锁颜色
    private Color mLockColor = new Color(133 / 255f, 133 / 255f, 129 / 255f);
    /// <summary>
    /// Text colours for a fellow-exclusive bonus whose fellow matches the wearer; other bonuses use
    /// mLockColor instead.
    /// </summary>
    private Color mExclusiveDesColor = new Color(255 / 255f, 195 / 255f, 41 / 255f);
    private Color mExclusiveAttColor = new Color(255 / 255f, 255 / 255f, 255 / 255f);

    public List<GameObject> gameObjectList = new List<GameObject>();
    /// <summary>
    /// Pool of attribute rows cloned by FillCommonAtt. It grows to the largest attribute count
    /// shown so far and is reused on each refill; Dispose destroys these clones.
    /// </summary>
    public List<GameObject> gameObjectList1 = new List<GameObject>();
    public List<GameObject> gameObjectList2 = new List<GameObject>();
    //当前查看属性的武将
    private PlayerActor mCurrentFellow;
    /// <summary>
    /// Set from the "isOtherPlayer" open parameter. When true, findEquip searches mCurrentFellow's
    /// worn items instead of the local bag, the action buttons are hidden and red points are
    /// skipped.
    /// </summary>
    private bool mIsOtherPlayer = false;

    public UIEquipInfoNewPage()
    {
    }

    /// <summary>
    /// Factory that builds the page and sets its configuration. The page is a component on the UI
    /// manager's game object, shown on top, animated in from the middle, and disposed automatically
    /// when closed.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIEquipInfoNewPage page = UIManager.Instance.gameObject.AddComponent<UIEquipInfoNewPage>();
        page.PageID = UIPageIDs.PID_EQUIP_INFO_NEW;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsAutoDispose = true;
        page.PageAnimInType = UIAnimationType.S_MIDDLE_FROM_MIDDLE;
        page.PageAnimOutType = UIAnimationType.DISAPPEAR;
        page.StrAssetBundle = new string[]
        {
            "ui/Dungeon:TeamEquipmentUIPageNew",
        };
        return page;
    }

    /// <summary>
    /// Besides the base handling of a lost connection, clears the Requesting flag on the local
    /// fight team data.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        GameMgr.Instance.LocalPlayerInfo.FightTeamData.Requesting = false;
    }

    /// <summary>
    /// Reads the optional open parameters "equip", "fellow" and "isOtherPlayer". Each one is only
    /// read when the field is present, so a missing field leaves the default, which is null or
    /// false. InitializePage dereferences referenceEquip, and findEquip dereferences mCurrentFellow
    /// when isOtherPlayer is true, so callers must supply those fields.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("equip"))
        {
            referenceEquip = (EquipItemNew)OpenPara["equip"].obj;
        }
        if (OpenPara != null && OpenPara.HasField("fellow"))
        {
            mCurrentFellow = (PlayerActor)OpenPara["fellow"].obj;
        }
        if (OpenPara != null && OpenPara.HasField("isOtherPlayer"))
        {
            mIsOtherPlayer = OpenPara["isOtherPlayer"].b;
        }
    }

    /// <summary>
    /// Guarded by IsDisposed, so a second call does nothing. It unhooks the switch listener added
    /// in InitializePage and destroys the pooled attribute rows, because this page instantiated
    /// them. The other lists and references are only dropped before the base dispose runs.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
            return;
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FTEAM_EQUIPMENTSWITCH, OnEquipSwitch);
        if (mEquipState != null)
        {
            mEquipState.Clear();
            mEquipState = null;
        }
        if (mGroupID != null)
        {
            mGroupID.Clear();
            mGroupID = null;
        }
        mUnlockColor = null;
        mEquip = null;
        mGroupID = null;
        mEquipState = null;
        mAddText = null;
        mRoot = null;
        mScroll = null;
        referenceEquip = null;
        currentChooseEquip = null;
        gameObjectList = null;
        if (gameObjectList1 != null)
        {
            for (int i = 0; i < gameObjectList1.Count; i++)
            {
                if (gameObjectList1[i] != null)
                {
                    GameObject.Destroy(gameObjectList1[i]);
                    gameObjectList1[i] = null;
                }
            }
            gameObjectList1.Clear();
            gameObjectList1 = null;
        }
        gameObjectList2 = null;
        base.Dispose();
    }

    /// <summary>
    /// Finds the prefab root and scroll view and takes the local player's equipment bag. It then
    /// clears and re-binds each button's listeners, so repeated initialisation does not stack
    /// handlers. Both BtnWay buttons, in GrpButton0 and GrpButton1, open the acquisition path.
    /// Last, it makes the opening item the shown item and fills every section.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();
        mRoot = FindElementGo("TeamEquipmentUIPageNew");
        mScroll = FindElement<ScrollRect>(mRoot, "ImgFrame/ImgDetailBG/Mask");

        mEquip = GameMgr.Instance.LocalPlayerInfo.Equip;

        Button btn = FindElement<Button>(mRoot, "ImgFrame/BtnClose");
        RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnClickClose);

        btn = FindElement<Button>(mRoot, "ImgFrame/GrpButton0/BtnChange");
        RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnBtnChangeEquip);

        btn = FindElement<Button>(mRoot, "ImgFrame/GrpButton0/BtnIntensify");
        RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnBtnEquipItemUp);

        btn = FindElement<Button>(mRoot, "ImgFrame/GrpButton0/BtnUnload");
        RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnBtnOffEquip);

        btn = FindElement<Button>(mRoot, "ImgFrame/GrpButton0/BtnWay");
        RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnClickShowPath);

        btn = FindElement<Button>(mRoot, "ImgFrame/GrpButton1/BtnWay");
        RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnClickShowPath);

        // Registered here and removed in Dispose; the handler closes the page after a successful
        // unequip reply.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FTEAM_EQUIPMENTSWITCH, OnEquipSwitch);

        // Requires the "equip" open parameter; every fill method below reads currentChooseEquip.
        currentChooseEquipItemID = referenceEquip.ID;
        currentChooseEquip = referenceEquip;
        FillInfoPart();
    }

    /// <summary>
    /// Shows the page, then resets the detail list to its top a short time later through a
    /// coroutine.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();

        Show();
        StartCoroutine(ChangeScroll());
    }

    /// <summary>
    /// Waits 0.2 seconds and then sets the vertical normalized position to 1, which is the top of a
    /// Unity ScrollRect. Setting it after the wait means the reset applies once the freshly shown
    /// content is in place.
    /// </summary>
    IEnumerator ChangeScroll()
    {
        yield return new WaitForSeconds(0.2f);
        mScroll.verticalNormalizedPosition = 1;
    }

    /// <summary>
    /// Puts red-point badges on the swap and upgrade buttons for the shown item. It returns early
    /// when viewing another player, or when the shown item is not worn by the reference fellow. If
    /// the "PointUIPage" template is missing, newRedPointObj stays null and neither badge is
    /// touched.
    /// </summary>
    private void SetRedPoint()
    {
        //不显示红点
        if (mIsOtherPlayer)
        {
            return;
        }
        // Template badge that is cloned once for each button below.
        GameObject srcObj = UnityEngine.GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;
        GameObject newRedPointObj = null;

        GameObject btnChange = FindElementGo(mRoot, "ImgFrame/GrpButton0/BtnChange");
        EquipItemNew equip = findEquip(currentChooseEquipItemID);
        if (equip == null)
        {
            return;
        }
        if (srcObj != null)
        {
            newRedPointObj = GameObject.Instantiate(srcObj);
            // Removes the badge left on this button by an earlier call, so that switching items
            // does not pile up badges. Unity destroys the object at the end of the frame.
            Transform oldChangeRedPoint = btnChange.transform.Find("redpoint");
            if (oldChangeRedPoint != null)
                GameObject.Destroy(oldChangeRedPoint.gameObject);
            newRedPointObj.transform.SetParent(btnChange.transform);
            newRedPointObj.name = "redpoint";
            RectTransform rect = newRedPointObj.transform.GetComponent<RectTransform>();
            RectTransform btnRectTransform = btnChange.GetComponent<RectTransform>();
            // Places the badge at half the button's width and height from its local origin, then
            // shifts it by the offset the red point manager returns for this badge type.
            rect.localPosition = new Vector3(btnRectTransform.rect.width / 2f, btnRectTransform.rect.height / 2f) + RedPointMgr.Instance.GetRedPointPositon(ERedPointIDs.ERD_EQUIP_ITEM_IN_TEAM);
            rect.localScale = Vector3.one;
            rect = newRedPointObj.transform.Find("Image").GetComponent<RectTransform>();
        }
        if (newRedPointObj != null)
        {
            // The swap badge is shown when the red point manager reports a state for this item's
            // slot (EquipSeq) and quality.
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TEAM_FELLOW_EQUIP, equip.EquipSeq, equip.EquipQuality))
                newRedPointObj.SetActive(true);
            else
                newRedPointObj.SetActive(false);
        }

        GameObject btnIntensify = FindElementGo(mRoot, "ImgFrame/GrpButton0/BtnIntensify");
        if (srcObj != null)
        {
            // Same cloning and placement as for the swap button, using the upgrade badge offset.
            newRedPointObj = GameObject.Instantiate(srcObj);
            Transform oldIntensifyRedPoint = btnIntensify.transform.Find("redpoint");
            if (oldIntensifyRedPoint != null)
                GameObject.Destroy(oldIntensifyRedPoint.gameObject);
            newRedPointObj.transform.SetParent(btnIntensify.transform);
            newRedPointObj.name = "redpoint";
            RectTransform rect = newRedPointObj.transform.GetComponent<RectTransform>();
            RectTransform btnRectTransform = btnIntensify.GetComponent<RectTransform>();
            rect.localPosition = new Vector3(btnRectTransform.rect.width / 2f, btnRectTransform.rect.height / 2f) + RedPointMgr.Instance.GetRedPointPositon(ERedPointIDs.ERD_EQUIP_UP_IN_TEAM);
            rect.localScale = Vector3.one;
            rect = newRedPointObj.transform.Find("Image").GetComponent<RectTransform>();
        }
        if (newRedPointObj != null)
        {
            // The upgrade badge is lit if any one of the strengthen, refine, breakthrough or
            // enchant checks is set for this equipment ID.
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_EQUIP_STRENGTH, equip.EquipID) || RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_EQUIP_REFINE, equip.EquipID) || RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_EQUIP_BREAKTHROUGH, equip.EquipID) || RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_EQUIP_ENCHANT, equip.EquipID))
                newRedPointObj.SetActive(true);
            else
                newRedPointObj.SetActive(false);
        }
    }

    /// <summary>
    /// 基础信息
    /// </summary>
    private void FillInfo()
    {
        // Fills the GrpFrame header with the icon, frame and level. The name is coloured from
        // ColorQualitiy by quality, so Quality 1 uses index 0. The "in use" group is shown with
        // the wearer's name only while the item is equipped.
        GameObject goFrame = FindElementGo(mRoot, "GrpFrame");
        Image imgIcon = FindElement<Image>(goFrame, "ImgIcon");
        Image imgFrame = FindElement<Image>(goFrame, "ImgIcon/ImgFrame");
        UIUtility.FillIcon(currentChooseEquip, imgIcon);
        UIUtility.FillFrame(currentChooseEquip, imgFrame);
        Text lblLv = FindElement<Text>(goFrame, "ImgIcon/LblLv");
        FillText(lblLv, currentChooseEquip.EquipLevel.ToString());

        Text lblName = FindElement<Text>(goFrame, "GrpName/LblName");
        FillText(lblName, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[currentChooseEquip.Quality - 1], currentChooseEquip.Name));
        GameObject goUse = FindElementGo(goFrame, "GrpUse");
        if (currentChooseEquip.IsEquipped)
        {
            string wearFellowName = PlayerActorUtil.GetRoleName(currentChooseEquip.WearFellow);
            FillText(FindElement<Text>(goUse, "LblUse"), wearFellowName);
            ActiveGo(goUse);
        }
        else
        {
            DisActiveGo(goUse);
        }
    }

    /// <summary>
    /// Lists the base attributes and then the hidden attributes in pooled rows under parent. The
    /// pool is grown to AttrCount + HideAttrCount, every pooled row is hidden, and only the first N
    /// rows are reparented, filled and shown. For example, 3 base and 2 hidden attributes give rows
    /// Item0 to Item4, and base attributes come first.
    /// </summary>
    private void FillCommonAtt(GameObject parent)
    {
        GameObject goItem = FindElementGo(parent, "Item");
        DisActiveGo(goItem);
        int m_AttributeCount = currentChooseEquip.AttrCount + currentChooseEquip.HideAttrCount;
        while (gameObjectList1.Count < m_AttributeCount)
        {
            gameObjectList1.Add(GameObject.Instantiate(goItem));
        }
        for (int i = 0; i < gameObjectList1.Count; i++)
        {
            DisActiveGo(gameObjectList1[i]);
        }

        for (int i = 0; i < m_AttributeCount; i++)
        {
            GameObject tempItem = gameObjectList1[i];
            tempItem.name = "Item" + i;
            tempItem.transform.SetParent(parent.transform);
            tempItem.transform.localScale = Vector3.one;
            string strDesc = string.Empty;
            float baseAttrValue = 0;
            float intensifyAddValue = 0;
            float strengthAddValue = 0;
            string strText = string.Empty;
            float attr = 0;
            int att = 0;
            bool isShow = false;
            int limit = 1;//开启数
            if (i < currentChooseEquip.AttrCount)//基础属性
            {
                isShow = true;
                att = currentChooseEquip.AttrHave[i];
                // These GetAttr calls also overwrite strDesc and strText, but the GetTotalAttr
                // call after the branch sets them again. The label and suffix that are shown
                // therefore come from the total.
                currentChooseEquip.GetAttr(currentChooseEquip.AttrHave[i], out baseAttrValue, out strDesc, out strText);
                currentChooseEquip.IntensifyBaseAdd.GetAttr(currentChooseEquip.AttrHave[i], out intensifyAddValue, out strDesc, out strText);
                currentChooseEquip.StrengthAdd.GetAttr(currentChooseEquip.AttrHave[i], out strengthAddValue, out strDesc, out strText);
            }
            else//隐藏属性
            {
                att = currentChooseEquip.HideAttrHave[i - currentChooseEquip.AttrCount];
                // A hidden attribute unlocks once the refine count reaches its OpenHideLevel
                // entry. For example, a refine count of 2 against a level of 3 gives -1, so the
                // row stays locked and shows the unlock message followed by 3.
                isShow = currentChooseEquip.EquipRefineCount - currentChooseEquip.OpenHideLevel[att] >= 0;
                if (isShow)
                {
                    currentChooseEquip.IntensifyHideBase.GetAttr(att, out baseAttrValue, out strDesc, out strText);
                    currentChooseEquip.IntensifyHideAdd.GetAttr(att, out intensifyAddValue, out strDesc, out strText);
                }
                else
                {
                    limit = currentChooseEquip.OpenHideLevel[att];
                }
            }
            // The shown value is the total from GetTotalAttr for every unlocked row, whether the
            // attribute is base or hidden.
            currentChooseEquip.GetTotalAttr(att, out attr, out strDesc, out strText);
            string desc = string.Empty;
            if (isShow)
            {
                // With no suffix the value is printed in default form, for example 30 becomes
                // "+30". With a suffix it gets two decimals, for example 12.5 with "%" becomes
                // "+12.50%".
                if (strText == string.Empty)
                {
                    desc = string.Format("+{0}{1}", attr, strText);
                }
                else
                {
                    desc = string.Format("+{0:F2}{1}", attr, strText);
                }
            }
            else
            {
                // Locked rows wrap both label and message in mUnlockColor rich-text tags instead
                // of showing a value.
                strDesc = "<color=" + mUnlockColor + "> " + strDesc + "</color>";
                desc = "<color=" + mUnlockColor + "> " + KeywordsMgr.T("MSG_EQUIP_NEED_REFINE_COUNT") + limit + "</color>";
            }
            Text kind = FindElement<Text>(tempItem, "Kind");
            Text property = FindElement<Text>(tempItem, "LblProperty");
            FillText(kind, strDesc);
            FillText(property, desc);
            ActiveGo(tempItem);
        }
    }

    /// <summary>
    /// Lays out the fellow-exclusive bonuses as rows named Right0, Right1 and so on under parent.
    /// Existing rows are reused by name and missing ones are cloned from the hidden "Right"
    /// template. The flat-value bonuses come first, then the percentage bonuses, with one index
    /// running across both. Row colour shows whether the item's exclusive fellow is the fellow
    /// wearing it.
    /// </summary>
    private void FillExclusiveAtt(GameObject parent)
    {
        GameObject goItem = FindElementGo(parent, "Right");
        DisActiveGo(goItem);
        int i, max;
        GameObject goRight;
        Transform tParent = parent.transform;
        // Hides the earlier rows by probing names Right0 up to the current child count. Rows
        // beyond that are not probed, but the child count includes the template and every clone.
        for (i = 0, max = tParent.childCount; i < max; i++)
        {
            goRight = FindElementGo(parent, "Right" + i);
            if(goRight != null)
            {
                DisActiveGo(goRight);
            }
        }

        Dictionary<int, float> exclusiveAtt = currentChooseEquip.ExclusiveAddValue;
        Dictionary<int, int> exclusiveAttPercent = currentChooseEquip.ExclusiveAddScale;
        int count = exclusiveAtt.Count + exclusiveAttPercent.Count;
        i = 0;
        foreach(int att in exclusiveAtt.Keys)
        {
            GameObject tempItem = FindElementGo(parent, "Right" + i);
            if ((UnityEngine.Object)tempItem == (UnityEngine.Object)null)
            {
                tempItem = GameObject.Instantiate(goItem);
                tempItem.name = goItem.name + i;
                tempItem.transform.SetParent(parent.transform);
                tempItem.transform.localScale = Vector3.one;
                tempItem.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            }
            string strDesc = string.Empty;
            currentChooseEquip.GetAttrDes(att, out strDesc);
            string desc = string.Empty;
            // For attribute IDs 10 to 14, 16 and 17 the stored value is a fraction and is shown as
            // a percentage, for example 0.125 becomes "+12.50%". Other IDs are shown as
            // two-decimal numbers.
            if (att >= 10 && att <= 14 || att == 16 || att == 17)//开启概率
            {
                desc = string.Format("+{0:F2}%", exclusiveAtt[att] * 100);
            }
            else
            {
                desc = string.Format("+{0:F2}", exclusiveAtt[att]);
            }
            Text KindText = FindElement<Text>(tempItem, "Kind");
            Text ProertyText = FindElement<Text>(tempItem, "LblProperty");
            FillText(KindText, strDesc);
            FillText(ProertyText, desc);
            if (currentChooseEquip.ExclusiveFellowID == currentChooseEquip.WearFellow)
            {
                KindText.color = mExclusiveDesColor;
                ProertyText.color = mExclusiveAttColor;
            }
            else
            {
                KindText.color = mLockColor;
                ProertyText.color = mLockColor;
            }
            ActiveGo(tempItem);
            i++;
        }

        foreach (int att in exclusiveAttPercent.Keys)
        {
            GameObject tempItem = FindElementGo(parent, "Right" + i);
            if ((UnityEngine.Object)tempItem == (UnityEngine.Object)null)
            {
                tempItem = GameObject.Instantiate(goItem);
                tempItem.name = goItem.name + i;
                tempItem.transform.SetParent(parent.transform);
                tempItem.transform.localScale = Vector3.one;
                tempItem.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            }
            string strDesc = string.Empty;
            currentChooseEquip.GetAttrDes(att, out strDesc);
            // Percentage bonuses are stored scaled by 100, for example 1250 becomes "+12.50%".
            string desc = string.Format("+{0:F2}%", exclusiveAttPercent[att] / 100f);
            Text KindText = FindElement<Text>(tempItem, "Kind");
            Text ProertyText = FindElement<Text>(tempItem, "LblProperty");
            FillText(KindText, strDesc);
            FillText(ProertyText, desc);
            if (currentChooseEquip.ExclusiveFellowID == currentChooseEquip.WearFellow)
            {
                KindText.color = mExclusiveDesColor;
                ProertyText.color = mExclusiveAttColor;
            }
            else
            {
                KindText.color = mLockColor;
                ProertyText.color = mLockColor;
            }
            ActiveGo(tempItem);
            i++;
        }
    }

    /// <summary>
    /// Fills every section in order. FillCommon runs first because it sets which button group is
    /// active. SetRedPoint runs last and badges buttons in that group.
    /// </summary>
    private void FillInfoPart()
    {
        FillCommon();
        FillAttributeInfo();
        FillSuitInfo();
        FillStrengthenMaster();
        SetRedPoint();
    }

    /// <summary>
    /// 属性信息
    /// </summary>
    private void FillAttributeInfo()
    {
        // Sets the section title and common attribute rows, then rebuilds the exclusive-bonus rows
        // named GrpOnly0, GrpOnly1 and so on. The GrpOnly template itself stays hidden, and rows
        // are reused by name or cloned next to it. Values come first and percentages after, on one
        // running index. Only row 0 shows the "exclusive to" label with the fellow's name. If the
        // exclusive fellow has no name, the old rows are left as they were.
        GameObject goAttribute = FindElementGo(mRoot, "ImgFrame/ImgDetailBG/Mask/List/Attribute");
        GameObject goAtt = FindElementGo(goAttribute, "GrpAttribute");
        FillCommonAtt(goAtt);
        Text lblTitle = FindElement<Text>(goAttribute, "GrpTitle/Text");
        // An item with no wearing actor gets the plain title; otherwise the title includes the
        // equipment level.
        if (currentChooseEquip.WearActor == null)
        {
            FillText(lblTitle, KeywordsMgr.T("MSG_EQUIP_BASE_ATTIRIBUTE"));
        }
        else
        {
            FillText(lblTitle, string.Format(KeywordsMgr.T("MSG_EQUIP_BASE_ATTIRIBUTE_LEVEL"), currentChooseEquip.EquipLevel));
        }
        Transform tOnlyParent = FindElement<Transform>(goAttribute, "GrpOnly");
        Transform tOnly = null;
        Dictionary<int, float> exclusiveAtt = currentChooseEquip.ExclusiveAddValue;
        Dictionary<int, int> exclusiveAttPercent = currentChooseEquip.ExclusiveAddScale;
        int count = exclusiveAtt.Count + exclusiveAttPercent.Count;
        if(tOnlyParent != null)
        {
            GameObject goOnly = null;
            if (count > 0)
            {
                string fellowName = PlayerActorUtil.GetRoleName(currentChooseEquip.ExclusiveFellowID);
                if (!string.IsNullOrEmpty(fellowName))
                {
                    tOnlyParent.gameObject.SetActive(false);
                    HideExclusiveRows(goAttribute);
                    int onlyIndex = 0;
                    tOnly = tOnlyParent;
                    foreach (int att in exclusiveAtt.Keys)
                    {
                        if (tOnly == null)
                        {
                            return;
                        }
                        Transform t = FindElement<Transform>(goAttribute, "GrpOnly" + onlyIndex);
                        if (t == null)
                        {
                            goOnly = GameObject.Instantiate(tOnly.gameObject);
                            goOnly.name = "GrpOnly" + onlyIndex;
                            goOnly.transform.SetParent(tOnly.parent);
                            goOnly.transform.localScale = tOnly.localScale;
                        }
                        else
                        {
                            goOnly = t.gameObject;
                        }
                        string strDesc = string.Empty;
                        currentChooseEquip.GetAttrDes(att, out strDesc);
                        string desc = string.Empty;
                        if (att >= 10 && att <= 14 || att == 16 || att == 17)//开启概率
                        {
                            desc = string.Format("+{0:F2}%", exclusiveAtt[att] * 100);
                        }
                        else
                        {
                            desc = string.Format("+{0:F2}", exclusiveAtt[att]);
                        }
                        // Bonuses are greyed when they do not apply. For another player's gear
                        // they are greyed when the exclusive fellow is not the fellow being
                        // viewed. For the player's own gear they are greyed when the exclusive
                        // fellow is not the one wearing the item.
                        if (mIsOtherPlayer)
                        {
                            if (currentChooseEquip.ExclusiveFellowID != mCurrentFellow.ID)
                            {
                                strDesc = "<color=" + mUnlockColor + "> " + strDesc + "</color>";
                                desc = "<color=" + mUnlockColor + "> " + desc + "</color>";
                            }
                        }
                        else
                        {
                            if (currentChooseEquip.WearFellow != currentChooseEquip.ExclusiveFellowID)
                            {
                                strDesc = "<color=" + mUnlockColor + "> " + strDesc + "</color>";
                                desc = "<color=" + mUnlockColor + "> " + desc + "</color>";
                            }
                        }
                        UIUtility.FillText(goOnly.transform, "Right/Kind", strDesc);
                        UIUtility.FillText(goOnly.transform, "Right/LblProperty", desc);
                        goOnly.SetActive(true);
                        Transform tName = goOnly.transform.Find("Left");
                        if(tName != null)
                        {
                            if(onlyIndex == 0)
                            {
                                tName.gameObject.SetActive(true);
                                UIUtility.FillText(tName, "Name", string.Format(KeywordsMgr.T("MSG_EQUIP_EXCLUSIVE_FELLOW"), "#e4ab3e", fellowName));
                            }
                            else
                            {
                                tName.gameObject.SetActive(false);
                            }
                        }
                        onlyIndex++;
                    }

                    foreach (int att in exclusiveAttPercent.Keys)
                    {
                        if (tOnly == null)
                        {
                            return;
                        }
                        Transform t = FindElement<Transform>(goAttribute, "GrpOnly" + onlyIndex);
                        if (t == null)
                        {
                            goOnly = GameObject.Instantiate(tOnly.gameObject);
                            goOnly.name = "GrpOnly" + onlyIndex;
                            goOnly.transform.SetParent(tOnly.parent);
                            goOnly.transform.localScale = tOnly.localScale;
                        }
                        else
                        {
                            goOnly = t.gameObject;
                        }
                        string strDesc = string.Empty;
                        currentChooseEquip.GetAttrDes(att, out strDesc);
                        // Same scaling as the flat loop's percentages, so a stored 500 reads
                        // "+5.00%".
                        string desc = string.Format("+{0:F2}%", exclusiveAttPercent[att] / 100f);
                        if (mIsOtherPlayer)
                        {
                            if (currentChooseEquip.ExclusiveFellowID != mCurrentFellow.ID)
                            {
                                strDesc = "<color=" + mUnlockColor + "> " + strDesc + "</color>";
                                desc = "<color=" + mUnlockColor + "> " + desc + "</color>";
                            }
                        }
                        else
                        {
                            if(currentChooseEquip.WearFellow != currentChooseEquip.ExclusiveFellowID)
                            {
                                strDesc = "<color=" + mUnlockColor + "> " + strDesc + "</color>";
                                desc = "<color=" + mUnlockColor + "> " + desc + "</color>";
                            }
                        }
                        UIUtility.FillText(goOnly.transform, "Right/Kind", strDesc);
                        UIUtility.FillText(goOnly.transform, "Right/LblProperty", desc);
                        goOnly.SetActive(true);
                        Transform tName = goOnly.transform.Find("Left");
                        if (tName != null)
                        {
                            if (onlyIndex == 0)
                            {
                                tName.gameObject.SetActive(true);
                                UIUtility.FillText(tName, "Name", string.Format(KeywordsMgr.T("MSG_EQUIP_EXCLUSIVE_FELLOW"), "#e4ab3e", fellowName));
                            }
                            else
                            {
                                tName.gameObject.SetActive(false);
                            }
                        }
                        onlyIndex++;
                    }
                }
            }
            else
            {
                // No exclusive bonuses: the template and any rows from an earlier shown item are
                // all hidden.
                tOnlyParent.gameObject.SetActive(false);
                HideExclusiveRows(goAttribute);
            }
        }
    }

    /// <summary>
    /// Hides GrpOnly0, GrpOnly1 and onward, and stops at the first index that has no row. Because
    /// rows are created with consecutive indices, this reaches all of them.
    /// </summary>
    private void HideExclusiveRows(GameObject goAttribute)
    {
        for (int k = 0; ; k++)
        {
            Transform old = FindElement<Transform>(goAttribute, "GrpOnly" + k);
            if (old == null)
                break;
            old.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 公共显示
    /// </summary>
    private void FillCommon()
    {
        // Fills the shared header and picks the button group.
        GameObject goEquip = FindElementGo(mRoot, "ImgFrame/GrpEquip");
        Image ico = FindElement<Image>(goEquip, "ImgEquip");
        if (ico != null)
        {
            // The image name defaults to "zbdt_" plus the ID and is replaced by the table's
            // BigImage when the equipment has a table row. If the sprite fails to load, the
            // previous sprite stays.
            string strImg = string.Format("zbdt_{0}", currentChooseEquipItemID.ToString());
            EquipTable equipTable = DataTableMgr.Instance.GetEquipTable(currentChooseEquipItemID);
            if(equipTable != null)
            {
                strImg = DataTableMgr.Instance.GetEquipTable(currentChooseEquipItemID).BigImage;
            }
            
            Sprite sprite = ResMgr.Instance.LoadSprite("res/bigequips", strImg);
            if (sprite != null)
            {
                ico.sprite = sprite;
            }
        }

        //设置名字
        Text lblQuality = FindElement<Text>(goEquip, "Name");
        UIUtility.FillEquipName(lblQuality, currentChooseEquip);

        //装备者
        GameObject goStar = FindElementGo(goEquip, "EquipName");
        // The wearer line is shown only when both the label exists and the item has a wearing
        // actor.
        if (goStar != null && currentChooseEquip.WearActor != null)
        {
            ActiveGo(goStar);
            FillText(goStar.GetComponent<Text>(), string.Format(KeywordsMgr.T("MSG_EQUIP_WEAR_USER"), "#F3C41FFF", currentChooseEquip.WearActor.Name));
        }
        else
        {
            DisActiveGo(goStar);
        }

        //显示星级
        for (int i = 0; i < 4; i++)
        {
            GameObject star = FindElementGo(goEquip, "GrpStar/Star" + i);
            // Four star slots are available, and the first EnchantStar of them are shown. For
            // example, an EnchantStar of 2 shows Star0 and Star1 and hides Star2 and Star3.
            if (i < currentChooseEquip.EnchantData.EnchantStar)
            {
                ActiveGo(star);
            }
            else
            {
                DisActiveGo(star);
            }
        }

        //是否已装备进度条
        bool isEquiped = hasEquiped(currentChooseEquipItemID);
        Slider uiSliderFellowStar = FindElement<Slider>(goEquip, "SliderFellowStone");
        if (uiSliderFellowStar != null)
        {
            if (!isEquiped)
            {
                // The progress slider ends up hidden in both branches.
                DisActiveGo(uiSliderFellowStar.transform.gameObject);
            }
            else
            {
                DisActiveGo(uiSliderFellowStar.transform.gameObject);
            }
        }

        //显示故事背景
        Text lblText = FindElement<Text>(mRoot, "ImgFrame/ImgDetailBG/Mask/List/Story/GrpStory/Text");
        if (lblText != null)
        {
            FillText(lblText, currentChooseEquip.Description);
        }

        GameObject goButton = FindElementGo(mRoot, "ImgFrame/GrpButton1");//未装备的装备
        Button btnAdd = FindElement<Button>(goButton, "BtnWay");

        GameObject goEquiped = FindElementGo(mRoot, "ImgFrame/GrpButton0");//已装备的装备
        // Other players' gear shows no buttons. For the player's own gear, GrpButton0 (swap,
        // upgrade, remove, path) is for items equipped on this fellow. Otherwise GrpButton1 is
        // shown.
        if (mIsOtherPlayer)//查看某个装备信息不显示按钮
        {
            DisActiveGo(goButton);
            DisActiveGo(goEquiped);
        }
        else//本人装备显示按钮
        {
            if (!isEquiped)
            {
                DisActiveGo(goEquiped);
                ActiveGo(goButton);
            }
            else
            {
                DisActiveGo(goButton);
                ActiveGo(goEquiped);
            }
        }

    }

    /// <summary>
    /// 装备套装
    /// </summary>
    private void FillSuitInfo()
    {
        // Shows the suit section only for items that belong to a group. It lists up to six member
        // icons, greyed when this fellow does not wear them, and lists each set bonus. A bonus is
        // coloured as active when enough members are worn and its camp restriction matches.
        GameObject goAttribute = FindElementGo(mRoot, "ImgFrame/ImgDetailBG/Mask/List/Suit");
        if (currentChooseEquip.GetIsGroup())
        {
            ActiveGo(goAttribute);
        }
        else
        {
            DisActiveGo(goAttribute);
            return;
        }

        Text title = FindElement<Text>(goAttribute, "GrpTitle/Text");

        List<EquipItemNew> equipAll = mEquip.AllEquipItem;

        // Rebuilt on every call from the group table, so it holds the current item's group
        // members.
        mGroupID = new List<int>();
        mEquipState = new List<int>();

        EquipGroupTable tableGroup = DataTableMgr.Instance.GetEquipGroupTable(currentChooseEquip.GroupID);
        if (tableGroup != null)
        {
            FillText(title, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[currentChooseEquip.Quality - 1], tableGroup.EquipGroupName));
            List<int> containerID = tableGroup.EquipGroupContain;
            for (int i = 0; i < containerID.Count; i++)
            {
                mGroupID.Add(containerID[i]);
            }
        }
        bool worn = false;
        int equipNum = 0;//已装备
        EquipItemNew item = null;
        // At most six member slots (Equipment0 to Equipment5) are available. Members past the
        // sixth are neither shown nor counted in equipNum.
        int max = Mathf.Min(mGroupID.Count, 6);
        for (int i = 0; i < max; i++)
        {
            worn = false;
            int equipId = mGroupID[i];
            // The icon is built from a fresh instance of the member ID with a second argument of
            // 1, not from the player's own copy.
            item = new EquipItemNew(equipId, 1);
            GameObject tempItem = FindElementGo(goAttribute, "Equipment/Equipment" + i);
            Image img = FindElement<Image>(tempItem, "ImgEquipment");
            Image frame = FindElement<Image>(tempItem, "ImgFrame");
            UIUtility.FillIcon(item, img);
            UIUtility.FillFrame(item, frame);

            Button tempBtn = tempItem.GetComponent<Button>();
            RemoveAllButtonListeners(tempBtn);
            // equipId is declared inside the loop, so each closure keeps its own member ID.
            AddButtonEventListener(tempBtn, (btn) =>
            {
                OnCilckShowItemInfo(btn, equipId);
            });
            
            // A member counts as worn, and adds to equipNum, when hasEquiped finds it on this
            // fellow. The check sits inside the loop over the bag, so an empty bag counts nothing.
            foreach (EquipItemNew equip in equipAll)
            {
                if (hasEquiped(equipId))
                {
                    worn = true;
                    equipNum++;
                    break;
                }
            }

            if (!worn)
            {
                UIUtility.FillGreyMaterial(img);
                UIUtility.FillGreyMaterial(frame);
            }
            else
            {
                img.material = null;
                frame.material = null;
            }

            ActiveGo(tempItem);
        }
        // Hides the slots left over when the group has fewer than six members.
        for (int i = max; i < 6; i++)
        {
            GameObject tempItem = FindElementGo(goAttribute, "Equipment/Equipment" + i);
            DisActiveGo(tempItem);
        }


        EquipGroupResultTable resultTable = DataTableMgr.Instance.GetEquipGroupResultTable(currentChooseEquip.GroupID);
        if (resultTable != null)
        {
            Transform tItem = FindElement<Transform>(goAttribute, "GrpAttribute");
            GameObject goItem = FindElementGo(goAttribute, "GrpAttribute/Item");
            DisActiveGo(goItem);
            int i = 0;
            GameObject tempItem = null;
            // Each dictionary key is the number of worn pieces a bonus needs, and each value lists
            // the bonuses at that count. Rows Item0, Item1 and so on follow one running index over
            // all of them and are reused by name or cloned from the hidden Item template.
            foreach(KeyValuePair<int, List<EquipGroupResultTable.stEquipGroupResultParam>> p in resultTable.data)
            {
                int piecesNeeded = p.Key;
                List<EquipGroupResultTable.stEquipGroupResultParam> list = p.Value;
                for (int j = 0, netSize = list.Count; j < netSize; ++j)
                {
                    tempItem = FindElementGo(goAttribute, "GrpAttribute/Item" + i);
                    if ((UnityEngine.Object)tempItem == (UnityEngine.Object)null)
                    {
                        tempItem = GameObject.Instantiate(goItem);
                        tempItem.name = goItem.name + i;
                        tempItem.transform.SetParent(goItem.transform.parent);
                        tempItem.transform.localScale = goItem.transform.localScale;
                    }

                    Text lblProperty = FindElement<Text>(tempItem, "LblProperty");
                    Text lblAmount = FindElement<Text>(tempItem, "Amount");
                    EquipGroupResultTable.stEquipGroupResultParam stEquip = list[j];
                    List<int> attr = stEquip.EquipGroupOnResult;
                    int campId = stEquip.FellowCampID;
                    int fellowId = stEquip.FellowID;
                    string strDesc = string.Empty;
                    // The bonus data holds the attribute ID first, a flag second and an amount
                    // third.
                    currentChooseEquip.GetAttrDes(attr[0], out strDesc);
                    string txt = string.Empty;
                    // With a flag of 0, the probability IDs show the amount divided by 8 to one
                    // decimal, so 100 gives "+12.5%", and other IDs show the raw amount, such as
                    // "+50". With a non-zero flag, the amount is divided by 100 in integer
                    // arithmetic, so 250 gives "+2%".
                    if (attr[1] == 0)
                    {
                        if (attr[0] >= 10 && attr[0] <= 14 || attr[0] == 16 || attr[0] == 17)//开启概率
                        {
                            txt = strDesc + string.Format("+{0:F1}%", attr[2] / 8f);
                        }
                        else
                        {
                            txt = strDesc + "+" + attr[2];
                        }
                    }
                    else
                    {
                        txt = strDesc + "+" + attr[2] / 100 + "%";
                    }

                    // Camp IDs 1 to 4 append a localized camp name in brackets. Any other ID,
                    // including 0, adds nothing.
                    switch (campId)
                    {
                    case 1:
                            txt += "(" + KeywordsMgr.T("MAIN_CAMP_CARIBBEAN") + ")";
                        break;
                    case 2:
                            txt += "(" + KeywordsMgr.T("MAIN_CAMP_NAVY") + ")";
                        break;
                    case 3:
                            txt += "(" + KeywordsMgr.T("MAIN_CAMP_SEA_MONSTER") + ")";
                        break;
                    case 4:
                            txt += "(" + KeywordsMgr.T("MAIN_CAMP_OTHER") + ")";
                        break;
                    default:
                        break;
                    }
                    if (fellowId != 0)
                    {
                        string fellowName = PlayerActorUtil.GetRoleName(fellowId);
                        txt += "(" + fellowName + ")";
                    }
                    FillText(lblProperty, txt);
                    FillText(lblAmount, string.Format(KeywordsMgr.T("MSG_EQUIP_WEAR_GROUP_NUMBER"), piecesNeeded));
                    Color color;
                    int campId1 = 0;
                    // The wearer's camp comes from the role table for the opening item's
                    // WearFellow. It stays 0 when there is no reference item or no role row.
                    if(referenceEquip != null)
                    {
                        RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(referenceEquip.WearFellow);
                        if(roleTable != null)
                        {
                            campId1 = roleTable.FellowCampID;
                        }
                    }
                    // A bonus gets the dark colour when its piece count is met and it has no camp
                    // (0) or the wearer's camp. For example, with 3 members worn, a 2-piece bonus
                    // with camp 0 is dark and a 4-piece bonus is light.
                    if (piecesNeeded <= equipNum)//已装备
                    {
                        if (campId == 0 || campId == campId1)
                        {
                            color = new Color(75 / 255f, 51 / 255f, 32 / 255f);
                        }
                        else
                        {
                            color = new Color(155 / 255f, 106 / 255f, 63 / 255f);
                        }
                    }
                    else
                    {
                        color = new Color(155 / 255f, 106 / 255f, 63 / 255f);
                    }
                    lblAmount.color = color;
                    lblProperty.color = color;
                    ++i;
                    ActiveGo(tempItem);
                }
            }
            // Hides rows left over from a set that had more bonuses, by probing names up to the
            // child count.
            for (int max1 = tItem.childCount, j = i; j < max1; ++j)
            {
                tempItem = FindElementGo(goAttribute, "GrpAttribute/Item" + j);
                if (tempItem != null)
                {
                    DisActiveGo(tempItem);
                }
            }
        }
    }

    /// <summary>
    /// Shows the fellow's current master level and two lists: the attributes granted at the current
    /// level and those at the next level. Without a fellow the level is 0. Each attribute gets its
    /// own clone of the template item, and the template itself carries the "needs level" text. A
    /// list is hidden when its table row is missing or it has no attributes.
    /// </summary>
    private void FillStrengthenMaster()
    {
        int masterLevel = 0;
        if(mCurrentFellow != null)
        {
            masterLevel = mCurrentFellow.EquipmentNew.CurrentMasterLevel;
        }
        Text t = FindElement<Text>(mRoot, "ImgFrame/ImgDetailBG/Mask/List/Master/GrpTitle/Text");
        FillText(t, string.Format(KeywordsMgr.T("MSG_EQUIP_MASTER_LEVEL"), masterLevel));

        Dictionary<int, int> masterAttrNow;
        Dictionary<int, int> masterAttrNext;
        List<int> keyAttrNow = null;
        List<int> keyAttrNext = null;
        string keyMasterLevel = KeywordsMgr.T("MSG_EQUIP_MASTER_NEED_LEVEL");
        EquipLevelupMasterTable tableNow = DataTableMgr.Instance.GetEquipLevelupMasterTable(masterLevel);
        GameObject goMasterNow = FindElementGo(mRoot, "ImgFrame/ImgDetailBG/Mask/List/Master/GrpUnlock/Item");
        EquipLevelupMasterTable tableNext = DataTableMgr.Instance.GetEquipLevelupMasterTable(masterLevel + 1);
        GameObject goMasterNext = FindElementGo(mRoot, "ImgFrame/ImgDetailBG/Mask/List/Master/GrpLock/Item");
        if (tableNow != null)
        {
            if (EquipDataNew.GetEquipMasterAtt(masterLevel, out masterAttrNow))
            {
                keyAttrNow = new List<int>(masterAttrNow.Count);
                keyAttrNow.AddRange(masterAttrNow.Keys);
            }

            if (keyAttrNow != null && keyAttrNow.Count > 0)
            {
                FillText(FindElement<Text>(goMasterNow, "Text"), string.Format(keyMasterLevel, tableNow.EquipAllLevel));
                ActiveGo(goMasterNow);
                for (int i = 0; i < keyAttrNow.Count; i++)
                {
                    // Clones are added next to the template without being tracked, so they remain
                    // under the same parent for the life of the page.
                    GameObject tempItem = GameObject.Instantiate(goMasterNow);
                    tempItem.transform.SetParent(goMasterNow.transform.parent);
                    tempItem.transform.localScale = Vector3.one;
                    int key = keyAttrNow[i];
                    string strDesc = string.Empty;
                    string strText = string.Empty;
                    mEquip.GetAttr(key, out strDesc, out strText);
                    float attr;
                    if (!masterAttrNow.ContainsKey(key))
                    {
                        attr = 0;
                    }
                    else
                    {
                        attr = masterAttrNow[key];
                    }
                    // Printed in default number form followed by the attribute's suffix, for
                    // example 200 with no suffix becomes "+200".
                    string strAttr = string.Format("+{0}{1}", attr, strText);
                    FillText(FindElement<Text>(tempItem, "Text"), strDesc + strAttr);
                    ActiveGo(tempItem);
                }
            }
            else
            {
                DisActiveGo(goMasterNow);
            }
        }
        else
        {
            DisActiveGo(goMasterNow);
        }

        if (tableNext != null)
        {
            if (EquipDataNew.GetEquipMasterAtt(masterLevel + 1, out masterAttrNext))
            {
                keyAttrNext = new List<int>(masterAttrNext.Count);
                keyAttrNext.AddRange(masterAttrNext.Keys);
            }

            if (keyAttrNext != null && keyAttrNext.Count > 0)
            {
                FillText(FindElement<Text>(goMasterNext, "Text"), string.Format(keyMasterLevel, tableNext.EquipAllLevel));
                ActiveGo(goMasterNext);
                for (int i = 0; i < keyAttrNext.Count; i++)
                {
                    GameObject tempItem = GameObject.Instantiate(goMasterNext);
                    tempItem.transform.SetParent(goMasterNext.transform.parent);
                    tempItem.transform.localScale = Vector3.one;
                    int key = keyAttrNext[i];
                    string strDesc = string.Empty;
                    string strText = string.Empty;
                    mEquip.GetAttr(key, out strDesc, out strText);
                    float attr;
                    if (!masterAttrNext.ContainsKey(key))
                    {
                        attr = 0;
                    }
                    else
                    {
                        attr = masterAttrNext[key];
                    }
                    string strAttr = string.Format("+{0}{1}", attr, strText);
                    FillText(FindElement<Text>(tempItem, "Text"), strDesc + strAttr);
                    ActiveGo(tempItem);
                }
            }
            else
            {
                DisActiveGo(goMasterNext);
            }
        }
        else
        {
            DisActiveGo(goMasterNext);
        }
    }
    
    /// <summary>
    /// Despite its name, returns true only when the ID is worn by the reference fellow, or by the
    /// viewed fellow for another player's gear.
    /// </summary>
    private bool hasEquiped(int id)
    {
        EquipItemNew item = findEquip(id);
        return item != null;
    }

    /// <summary>
    /// For another player's gear, searches mCurrentFellow's current items by ID. For the player's
    /// own gear, it searches the whole bag for an item with that ID that is equipped and worn by
    /// the same fellow as referenceEquip. It returns null when nothing matches, and always returns
    /// null for own gear when referenceEquip is null.
    /// </summary>
    private EquipItemNew findEquip(int id)
    {
        if (mIsOtherPlayer)
        {
            foreach (EquipItemNew item in mCurrentFellow.EquipmentNew.CurEquipItem)
            {
                if (item.ID == id)
                    return item;
            }
        }
        else
        {
            if (referenceEquip != null)
            {
                foreach (EquipItemNew item in mEquip.AllEquipItem)
                {
                    if (item.ID == id && item.IsEquipped && item.WearFellow == referenceEquip.WearFellow)
                        return item;
                }
            }
        }
        return null;
    }

    #region 监听

    /// <summary>
    /// 显示详细装备信息
    /// </summary>
    /// <param name="btn"></param>
    /// <param name="id"></param>
    private void OnCilckShowItemInfo(Button btn, int id, string addtext = "")
    {
        // Called from a suit member icon. It switches the shown item to the fellow's worn copy, or
        // to a fresh instance when the fellow does not wear that member. Only the header, the
        // attributes and the red points are refilled; the suit and master sections keep what they
        // showed before. The action buttons use findEquip, so they do nothing for an item this
        // fellow does not wear.
        currentChooseEquipItemID = id;

        currentChooseEquip = findEquip(currentChooseEquipItemID);
        if(currentChooseEquip == null)
        {
            currentChooseEquip = new EquipItemNew(currentChooseEquipItemID, 1);
        }
        FillCommon();
        FillAttributeInfo();
        SetRedPoint();
    }

    private void OnClickClose()
    {
        Close();
    }

    private void OnBtnEquipItemUp()
    {
        // Opens the strengthen page for the worn copy of the shown item and closes this one.
        // Nothing happens when the fellow does not wear it.
        EquipItemNew equip = findEquip(currentChooseEquipItemID);
        if (equip != null)
        {
            JSONObject param = new JSONObject();
            param.AddField("equipID", equip.EquipID);
            param.AddField("openType", (int)EquipStrengthType.BY_EQUIP);
            UIManager.Instance.OpenPage(UIPageID.EquipNewStrengthen, param);
            Close();
        }
    }

    private void OnBtnEquipRefine()
    {
        // Same as the upgrade button, but also asks the strengthen page to open on its refine
        // part.
        EquipItemNew equip = findEquip(currentChooseEquipItemID);
        if (equip != null)
        {
            JSONObject param = new JSONObject();
            param.AddField("equipID", equip.EquipID);
            param.AddField("openPart", UIStrengthenEquipPart.REFINE);
            param.AddField("openType", (int)EquipStrengthType.BY_EQUIP);
            UIManager.Instance.OpenPage(UIPageID.EquipNewStrengthen, param);
            Close();
        }
    }

    void OnBtnChangeEquip()
    {
        // Opens the replacement list for the item's slot (EquipSeq) with the current equipment ID,
        // then closes.
        EquipItemNew equip = findEquip(currentChooseEquipItemID);
        if(equip != null)
        {
            JSONObject param = new JSONObject();
            param.AddField("equipKind", equip.EquipSeq);
            param.AddField("equipID", equip.EquipID);
            UIManager.Instance.OpenPage(UIPageIDs.PID_EQUIP_CHANGE_LIST, param);
            Close();
        }
    }

    void OnBtnOffEquip()
    {
        // Sends a switch for the wearing actor with 0 as the second argument and this equipment
        // ID. A result of 0 shows a loading popup. The page stays open until OnEquipSwitch
        // receives the reply.
        EquipItemNew equip = findEquip(currentChooseEquipItemID);
        if (equip != null)
        {
            LocalPlayerInfoData localData = GameMgr.Instance.LocalPlayerInfo;
            int result = localData.FightTeamData.SwitchActorEquipment(equip.WearActor.ID, 0, equip.EquipID);
            if(result == 0)
            {
                mIndexFightTeamData = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    #endregion

    #region 事件处理
    private void OnEquipSwitch(CoreEvent evt)
    {
        // The event data is an object array whose first element is the int result.
        object[] param = (object[])evt.Data;
        int result = (int)param[0];
        // Removes the loading popup only if one was opened by OnBtnOffEquip, which is why the
        // handle must be above the initial -1.
        if(mIndexFightTeamData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndexFightTeamData);
        }
        // Only a result of 0 closes the page; any other result leaves it open with the same data.
        if(result == 0)
        {
            Close();
        }
    }
    #endregion

    #region 获取路径
    void OnClickShowPath()
    {
        // Looks up the combine table row for the shown item and returns silently when there is
        // none. Otherwise it opens the material path page with that combine ID, the row's count
        // and overlap set, and this page stays open underneath.
        int combineID = currentChooseEquip.GetCombineID();
        EquipCombineNewTable tableByID = DataTableMgr.Instance.GetEquipCombineNewTable(combineID);
        if (tableByID == null)
            return;
        int needCount = tableByID.Cnt;
        JSONObject openParam = new JSONObject();
        openParam.AddField("ID", combineID);
        openParam.AddField("needCount", needCount);
        openParam.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, openParam);
    }

    #endregion
}
