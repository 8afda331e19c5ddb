/*
 * Shows a detail popup for one owned equipment item, chosen by the equipID open parameter. The
 * popup covers its icon, level, name and wearer, its base and hidden attributes, its
 * exclusive-fellow bonuses, and the set it belongs to, with each member's wear state and the set
 * bonuses. InitOpenParam stores the id, and InitializePage resolves the item from the local
 * player's equip data, wires the four buttons, places red points and fills the content through
 * FillInfoPart, which also calls FillInfo and FillAttribute. The intensify and change buttons open
 * other pages and close this one. Unload asks the fight-team data to strip the item and waits for
 * the equipment-switch event, which closes the page on success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIEquipInfoPage : UIBasePage
{
    /// <summary>
    /// Root of the page prefab, found by name in InitializePage; every later element lookup is
    /// relative to it.
    /// </summary>
    private GameObject mRoot;
    /// <summary>
    /// Set only from the open parameters; stays 0 if the equipID field is absent.
    /// </summary>
    private long mCurrentEquipID;
    private EquipItemNew mCurrentEquip;//当前查看的装备
    /// <summary>
    /// The local player's equip data, which supplies the viewed item and the AllEquipItem list
    /// scanned for set wear states.
    /// </summary>
    private EquipDataNew mEquip;

    /// <summary>
    /// Item ids of the current item's set, copied from the group table in FillInfoPart; empty when
    /// the item has no group row.
    /// </summary>
    private List<int> mGroupID;
    /// <summary>
    /// Wear state per set member, added in the same order as mGroupID but only for members that fit
    /// in the six slots.
    /// </summary>
    private List<int> mEquipState;

    /// <summary>
    /// Last wear-state text picked in FillInfoPart; each slot's button captures its own copy when
    /// the listener is made.
    /// </summary>
    private string mAddText;
    /// <summary>
    /// Applied to both labels of an exclusive row when the item's wearer is not its exclusive
    /// fellow.
    /// </summary>
    private Color mLockColor = new Color(133f/255f,133f/255f,129f/255f);
    private Color mExclusiveDesColor = new Color(1f, 195f/255f, 41f/255f);
    private Color mExclusiveAttColor = Color.white;

    public UIEquipInfoPage()
    {

    }

    /// <summary>
    /// Factory that adds the page as a component on the UI manager's object and sets its page
    /// options; the asset bundle entry names the prefab whose root InitializePage finds as
    /// TeamEquipmentUIPage.
    /// </summary>
    public static UIBasePage Creator()
    {
		UIEquipInfoPage t = UIManager.Instance.gameObject.AddComponent<UIEquipInfoPage>();
        t.PageID = UIPageIDs.PID_EQUIP_INFO;
		t.IsLoadFromResource = false;
        t.IsTop = true;
        t.IsAutoDispose = true;
        t.PageAnimInType = 1;
        t.PageAnimOutType = 2;
        t.StrAssetBundle = new string[] { "ui/equipment:" + "TeamEquipmentUIPage" };
		return t;
    }
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Clears the fight team's Requesting flag on connection loss, so it is not left set from a
        // request sent before the drop.
        GameMgr.Instance.LocalPlayerInfo.FightTeamData.Requesting = false;
    }
    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (OpenPara != null )
        {
            if (OpenPara.HasField("equipID"))
            {
                // The JSON number is cast to long; InitializePage looks the item up by this id, so
                // it has to be stored before that runs.
                mCurrentEquipID = (long)OpenPara["equipID"].n;
            }
        }
    }

    public override void Dispose()
    {
        // Removes the listener added in InitializePage so a disposed page no longer receives
        // switch results.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FTEAM_EQUIPMENTSWITCH, OnEquipSwitch);

        ClearList(ref mGroupID);
        ClearList(ref mEquipState);

        mRoot = null;
        mCurrentEquip = null;
        mEquip = null;

        mGroupID = null;
        mEquipState = null;
        mAddText = null;

        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        mRoot = FindElementGo("TeamEquipmentUIPage");
        mEquip = GameMgr.Instance.LocalPlayerInfo.Equip;
        // Depends on mCurrentEquipID from InitOpenParam; every fill method below reads
        // mCurrentEquip.
        mCurrentEquip = mEquip.GetEquipItemByEquipID(mCurrentEquipID);

        Button btnClose = FindElement<Button>(mRoot, "GrpFrame/BtnClose");
        AddButtonEventListener(btnClose, this.OnClickClose);

        Button btnUpEquip = FindElement<Button>(mRoot, "GrpFrame/BtnIntensify");
        AddButtonEventListener(btnUpEquip, this.OnBtnEquipItemUp);

        Button btnChange = FindElement<Button>(mRoot, "GrpFrame/BtnChange");
        AddButtonEventListener(btnChange, this.OnBtnChangeEquip);

        Button btnOff = FindElement<Button>(mRoot, "GrpFrame/BtnUnload");
        AddButtonEventListener(btnOff, this.OnBtnOffEquip);
        
        // OnEquipSwitch receives the result of the unload request sent by OnBtnOffEquip.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FTEAM_EQUIPMENTSWITCH, OnEquipSwitch);

        SetRedPoint();
        FillInfoPart();
    }
    public override void FillContent()
    {
        base.FillContent();
        this.Show();
        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.StopMenuSoundEvent, 0));
        // The scroll reset runs as a coroutine, so it happens after the wait in ChangeScroll
        // rather than in this frame.
        StartCoroutine(ChangeScroll());
    }
    IEnumerator ChangeScroll()
    {
        yield return new WaitForSeconds(0.1f);
        ScrollRect mScroll = FindElement<ScrollRect>(mRoot, "GrpFrame/Mask");
        // 1 is the top of a ScrollRect's vertical range, so the attribute list opens scrolled to
        // its start.
        mScroll.verticalNormalizedPosition = 1;
    }
    /// <summary>
    /// Clones the shared red-point template from GameUIRoot/PointUIPage onto the change and
    /// intensify buttons, and shows each clone only when RedPointMgr reports that button's
    /// condition for the current item.
    /// </summary>
    private void SetRedPoint()
    {
        GameObject tmpOrg =  GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;
        GameObject point = null;
        GameObject parent = FindElementGo(mRoot, "GrpFrame/BtnChange");
        if (tmpOrg != null)
        {
            point = GameObject.Instantiate(tmpOrg) as GameObject;
            point.transform.SetParent(parent.transform);
            point.name = "redpoint";
            RectTransform tmpTransRect1 = point.transform.GetComponent<RectTransform>();
            RectTransform basePositionParent = parent.GetComponent<RectTransform>();
            // Offset by half the button's width and height from its local origin, plus the per-id
            // offset that RedPointMgr gives for this kind of red point.
            tmpTransRect1.localPosition = new Vector3(basePositionParent.rect.width / 2, basePositionParent.rect.height / 2) + RedPointMgr.Instance.GetRedPointPositon(ERedPointIDs.ERD_EQUIP_ITEM_IN_TEAM);
            tmpTransRect1.localScale = Vector3.one;
            RectTransform tmpTransRect2 = point.transform.Find("Image").GetComponent<RectTransform>();
        }

        if (point != null)
        {
            // The change button's point is keyed on the item's slot kind (EquipSeq) and quality,
            // not on the item's own id.
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TEAM_FELLOW_EQUIP, mCurrentEquip.EquipSeq, mCurrentEquip.EquipQuality))
            {
                point.SetActive(true);
            }
            else
            {
                point.SetActive(false);
            }
        }

        // point is reused for the second clone; the intensify button's point is keyed on the
        // item's own EquipID.
        parent = FindElementGo(mRoot, "GrpFrame/BtnIntensify");
        if (tmpOrg != null)
        {
            point = GameObject.Instantiate(tmpOrg) as GameObject;
            point.transform.SetParent(parent.transform);
            point.name = "redpoint";
            RectTransform tmpTransRect1 = point.transform.GetComponent<RectTransform>();
            RectTransform basePositionParent = parent.GetComponent<RectTransform>();
            tmpTransRect1.localPosition = new Vector3(basePositionParent.rect.width / 2, basePositionParent.rect.height / 2) + RedPointMgr.Instance.GetRedPointPositon(ERedPointIDs.ERD_EQUIP_UP_IN_TEAM);
            tmpTransRect1.localScale = Vector3.one;
            RectTransform tmpTransRect2 = point.transform.Find("Image").GetComponent<RectTransform>();
        }

        if (point != null)
        {
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_EQUIP_ITEM_LIST, mCurrentEquip.EquipID))
            {
                point.SetActive(true);
            }
            else
            {
                point.SetActive(false);
            }
        }

    }
    /// <summary>
    /// Fills the header: icon, frame, level, quality-colored name and, only when the item is worn,
    /// the wearer's name.
    /// </summary>
    private void FillInfo()
    {
        GameObject gGrpFrame = FindElementGo(mRoot, "GrpFrame");
        Image img = FindElement<Image>(gGrpFrame, "ImgIcon");
        Image imgframe = FindElement<Image>(gGrpFrame, "ImgIcon/ImgFrame");
        UIUtility.FillIcon(mCurrentEquip, img);
        UIUtility.FillFrame(mCurrentEquip, imgframe, true);
        Text lbLv = FindElement<Text>(gGrpFrame, "ImgIcon/LblLv");
        FillText(lbLv, mCurrentEquip.EquipLevel.ToString());
        Text lblName = FindElement<Text>(gGrpFrame, "GrpName/LblName");
        // Quality is 1-based here, so quality 1 reads ColorQualitiy[0]; the name is wrapped in a
        // rich-text color tag.
        FillText(lblName, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[mCurrentEquip.Quality - 1], mCurrentEquip.Name));

        GameObject gGrpUse = FindElementGo(gGrpFrame, "GrpUse");
        if (mCurrentEquip.IsEquipped)
        {
            string wearFellwName = PlayerActorUtil.GetRoleName(mCurrentEquip.WearFellow);
            Text lbluse = FindElement<Text>(gGrpUse, "LblUse");
            FillText(lbluse, wearFellwName);
            ActiveGo(gGrpUse);
        }
        else
        {
            DisActiveGo(gGrpUse);
        }
    }
    /// <summary>
    /// Fills the description, the common attribute list and the exclusive section; the exclusive
    /// section stays hidden unless the item has at least one exclusive value or scale entry.
    /// </summary>
    private void FillAttribute()
    {
        GameObject gAttribute = FindElementGo(mRoot, "GrpFrame/Mask/List");
        Text lbceshi = FindElement<Text>(gAttribute, "GrpStory/Container/Text");
        FillText(lbceshi, mCurrentEquip.Description);

        //属性
        GameObject gHad = FindElementGo(gAttribute, "GrpAttribute");
        FillCommonAtt(gHad);

        //专属属性
        GameObject gMore = FindElementGo(gAttribute, "GrpAttributeMore");
        Dictionary<int, float> dicExlValue = mCurrentEquip.ExclusiveAddValue;
        Dictionary<int, int> dicExlScale = mCurrentEquip.ExclusiveAddScale;
        int countAtt = dicExlValue.Count + dicExlScale.Count;
        if (countAtt > 0)
        {
            FillExclusiveAtt(gMore);
            ActiveGo(gMore);
            string fellowName = PlayerActorUtil.GetRoleName(mCurrentEquip.ExclusiveFellowID);
            Text wearName = FindElement<Text>(gMore, "Name");
            // The localized format receives a color string as argument 0 and the exclusive
            // fellow's name as argument 1.
            FillText(wearName, string.Format(KeywordsMgr.T("MSG_EQUIP_EXCLUSIVE_USER"), "#e4ab3e",fellowName));
        }
        else
        {
            DisActiveGo(gMore);
        }
    }

    /// <summary>
    /// Creates one row per regular attribute plus one per hidden attribute by cloning the inactive
    /// Item template. A clone stays inactive unless its total is above zero, so locked or
    /// zero-valued attributes are not shown.
    /// </summary>
    private void FillCommonAtt(GameObject parent)
    {
        GameObject goModel = FindElementGo(parent, "Item");
        DisActiveGo(goModel);
        for (int i = 0; i < mCurrentEquip.AttrCount + mCurrentEquip.HideAttrCount; i++)
        {
            GameObject goItem = GameObject.Instantiate(goModel) as GameObject;
            goItem.name = "Item" + i;
            goItem.transform.SetParent(parent.transform);
            goItem.transform.localScale = new Vector3(1, 1, 1);
            string des = string.Empty;//属性
            float numBase = 0;//基础值
            float numIntensify = 0;//强化
            float advance = 0;//进阶
            string tar = string.Empty;//符号
            float numTotal = 0;
            int hideID;
            if (i < mCurrentEquip.AttrCount)//常规属性
            {
                mCurrentEquip.GetAttr(mCurrentEquip.AttrHave[i], out numBase, out des, out tar);//基础
                mCurrentEquip.IntensifyBaseAdd.GetAttr(mCurrentEquip.AttrHave[i], out numIntensify, out des, out tar);//强化
                mCurrentEquip.StrengthAdd.GetAttr(mCurrentEquip.AttrHave[i], out advance, out des, out tar);//进阶

                // Base value, plus the intensify gain per refine, plus the advance gain per level
                // above 1. Example: base 10, intensify 2 with 3 refines, and advance 1.5 at level
                // 4 give 10 + 6 + 4.5 = 20.5.
                numTotal = numBase + numIntensify * mCurrentEquip.EquipRefineCount + advance * (mCurrentEquip.EquipLevel - 1);
            }
            else//隐藏属性
            {
                // Hidden attributes follow the regular ones, so index i maps to HideAttrHave[i -
                // AttrCount].
                hideID = mCurrentEquip.HideAttrHave[i - mCurrentEquip.AttrCount];
                // A hidden attribute counts only once the refine count has reached its opening
                // level; before that numTotal stays 0 and the row is left inactive.
                if (mCurrentEquip.EquipRefineCount - mCurrentEquip.OpenHideLevel[hideID] >= 0)
                {
                    mCurrentEquip.IntensifyHideBase.GetAttr(hideID, out numBase, out des, out tar);//基础
                    mCurrentEquip.IntensifyHideAdd.GetAttr(hideID, out numIntensify, out des, out tar);//强化

                    // Only refines past the opening level add. With refine 5, opening level 3,
                    // base 8 and gain 2, the total is 8 + 2 * 2 = 12.
                    numTotal = numBase + numIntensify * (mCurrentEquip.EquipRefineCount - mCurrentEquip.OpenHideLevel[hideID]);
                }
            }

            string attrValue = string.Empty;
            // An empty suffix prints the float in its default format; any other suffix switches to
            // two decimals, so 20.5 prints as +20.5 without a suffix and as +20.50 followed by the
            // suffix otherwise.
            if (tar == string.Empty)
            {
                attrValue = string.Format("+{0}{1}", numTotal, tar);
            }
            else
            {
                attrValue = string.Format("+{0:F2}{1}", numTotal, tar);
            }

            Text lbDes = FindElement<Text>(goItem, "Name");
            Text lbValue = FindElement<Text>(goItem, "Value");
            FillText(lbDes, des);
            FillText(lbValue, attrValue);
            if (numTotal > 0)
            {
                ActiveGo(goItem);
            }
        }
    }

    /// <summary>
    /// Rebuilds the exclusive rows, reusing clones named Item0, Item1, ... from earlier fills. All
    /// are hidden first, then value entries and scale entries are written with one running index,
    /// so scale rows continue after the last value row.
    /// </summary>
    private void FillExclusiveAtt(GameObject parent)
    {
        GameObject goModel = FindElementGo(parent, "Item");
        DisActiveGo(goModel);

        int childCount = parent.transform.childCount;
        int i;
        GameObject goInst;
        // Hides clones left from a previous fill; names that are not found come back null and are
        // skipped.
        for (i = 0; i < childCount; i++)
        {
            goInst = FindElementGo(parent, "Item" + i);
            if (goInst != null)
            {
                DisActiveGo(goInst);
            }
        }

        Dictionary<int, float> dicEPAV = mCurrentEquip.ExclusiveAddValue;
        Dictionary<int, int> dicEPAS = mCurrentEquip.ExclusiveAddScale;

        int countAtt = dicEPAV.Count + dicEPAS.Count;

        int index = 0;
        foreach (int att in dicEPAV.Keys)
        {
            GameObject goInst1 = FindElementGo(parent, "Item" + index);
            if (goInst1 == null)
            {
                goInst1 = GameObject.Instantiate(goModel) as GameObject;
                goInst1.name = goModel.name + index;
                goInst1.transform.SetParent(parent.transform);
                goInst1.transform.localScale = new Vector3(1, 1, 1);
                // A newly cloned row is placed at its anchor origin with unit scale.
                goInst1.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            }

            string des = string.Empty;
            mCurrentEquip.GetAttrDes(att, out des);

            string attrValue = string.Format("+{0:F2}", dicEPAV[att]);

            Text lbDes = FindElement<Text>(goInst1, "Name");
            Text lbValue = FindElement<Text>(goInst1, "Value");
            FillText(lbDes, des);
            FillText(lbValue, attrValue);

            // Rows use the exclusive colors only while the item is worn by its exclusive fellow;
            // otherwise both labels take the lock color.
            if (mCurrentEquip.ExclusiveFellowID == mCurrentEquip.WearFellow)
            {
                lbDes.color = mExclusiveDesColor;
                lbValue.color = mExclusiveAttColor;
            }
            else
            {
                lbDes.color = mLockColor;
                lbValue.color = mLockColor;
            }

            ActiveGo(goInst1);
            index++;
        }
        foreach (int att in dicEPAS.Keys)
        {
            GameObject goInst1 = FindElementGo(parent, "Item" + index);
            if (goInst1 == null)
            {
                goInst1 = GameObject.Instantiate(goModel) as GameObject;
                goInst1.name = goModel.name + index;
                goInst1.transform.SetParent(parent.transform);
                goInst1.transform.localScale = new Vector3(1, 1, 1);
                goInst1.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            }

            string des = string.Empty;
            mCurrentEquip.GetAttrDes(att, out des);

            // Scale entries are stored in hundredths of a percent, so 1250 prints as +12.50%.
            string attrValue = string.Format("+{0:F2}%", dicEPAS[att] / 100.0f);

            Text lbDes = FindElement<Text>(goInst1, "Name");
            Text lbValue = FindElement<Text>(goInst1, "Value");
            FillText(lbDes, des);
            FillText(lbValue, attrValue);

            if (mCurrentEquip.ExclusiveFellowID == mCurrentEquip.WearFellow)
            {
                lbDes.color = mExclusiveDesColor;
                lbValue.color = mExclusiveAttColor;
            }
            else
            {
                lbDes.color = mLockColor;
                lbValue.color = mLockColor;
            }

            ActiveGo(goInst1);
            index++;
        }
    }

    /// <summary>
    /// Fills the header first, then the set section (six member slots with wear state, plus the
    /// set-bonus rows), then the attribute sections.
    /// </summary>
    private void FillInfoPart()
    {
        FillInfo();//装备信息

        GameObject goBottom = FindElementGo(mRoot, "GrpFrame/Mask/List/GrpSuit");
        Text lbname = FindElement<Text>(goBottom, "Up/LblSuitName");

        List<EquipItemNew> equips = mEquip.AllEquipItem;
        // New lists on every fill, so set data from a previously viewed item does not carry over.
        mGroupID = new List<int>();
        mEquipState = new List<int>();
        // Number of set members found worn by the current item's wearer; each bonus row compares
        // its piece count against it.
        int wearCount = 0;
        EquipGroupTable curGroup = DataTableMgr.Instance.GetEquipGroupTable(mCurrentEquip.GroupID);
        if (curGroup != null)
        {
            FillText(lbname, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[mCurrentEquip.Quality - 1], curGroup.EquipGroupName));
            List<int> groupIds = curGroup.EquipGroupContain;
            for (int i = 0; i < groupIds.Count; i++)
            {
                mGroupID.Add(groupIds[i]);
            }
        }

        // The loop covers slots Equipment0 to Equipment5. Members beyond the sixth get no slot,
        // and slots past the set size are hidden.
        for (int i = 0; i < 6; i++)
        {
            GameObject goItem = FindElementGo(goBottom, "Up/Equipment" + i);
            if (i < mGroupID.Count)
            {
                // A level-1 item built from the member id only supplies the slot's icon and frame.
                EquipItemNew tmpEquip = new EquipItemNew(mGroupID[i], 1);

                // state starts at 4 and keeps that value if no owned item has this member's id.
                // The scan stops as soon as a copy worn by the current wearer is found. A free
                // copy sets CAN_WEAR, and a copy worn by someone else sets OTHERWEAR only if no
                // free copy was seen before.
                int state = 4;
                for (int j = 0; j < equips.Count && state != (int)EquipPageType.EPT_ALLREADY_WEAR; j++)//找出装备状态
                {
                    EquipItemNew equip = equips[j];
                    if (equip.ID == mGroupID[i])
                    {
                        if (mCurrentEquip.IsEquipped && equip.WearFellow == mCurrentEquip.WearFellow)//当前查看的装备已经穿戴且已穿戴的装备就是查看的装备
                        {
                            state = (int)EquipPageType.EPT_ALLREADY_WEAR;
                            wearCount++;
                        }
                        else if (equip.WearFellow == 0)
                        {
                            state = (int)EquipPageType.EPT_CAN_WEAR;
                        }
                        else
                        {
                            if (state != (int)EquipPageType.EPT_CAN_WEAR)
                            {
                                state = (int)EquipPageType.EPT_ALLREADY_OTHERWEAR;
                            }
                        }
                    }
                }
                mEquipState.Add(state);

                Image imgIcon = FindElement<Image>(goItem, "ImgEquipment");
                Image imgFrame = FindElement<Image>(goItem, "ImgFrame");
                UIUtility.FillIcon(tmpEquip, imgIcon);
                UIUtility.FillFrame(tmpEquip, imgFrame, true);
                Button btn = goItem.GetComponent<Button>();
                RemoveAllButtonListeners(btn);

                if (mCurrentEquip.IsEquipped)
                {
                    // The wear-state text is picked only for an equipped item; a state that
                    // matches no case here keeps the previous value of mAddText.
                    switch (state)
                    {
                        case (int)EquipPageType.EPT_ALLREADY_WEAR://这个装备已经被穿戴了
                            mAddText = KeywordsMgr.T("MSG_EQUIP_WEAR_STATE1");
                            break;
                        case (int)EquipPageType.EPT_CAN_WEAR://这个装备未被穿戴
                            mAddText = KeywordsMgr.T("MSG_EQUIP_WEAR_STATE2");
                            break;
                        case (int)EquipPageType.EPT_ALLREADY_OTHERWEAR://这个装备被其他人员穿戴了
                            mAddText = KeywordsMgr.T("MSG_EQUIP_WEAR_STATE3");
                            break;
                        case (int)EquipPageType.EPT_ALREADY_OTHERTEAM://这个装备因为其他队伍组成不能穿戴
                            mAddText = KeywordsMgr.T("MSG_EQUIP_WEAR_STATE4");
                            break;
                    }
                }

                // Copies to per-iteration locals because the lambda would otherwise see the shared
                // loop variable and the field as they stand after the loop.
                int idd = mGroupID[i];
                string addtext = mAddText;
                this.AddButtonEventListener(btn, (Button outBtn) =>
                {
                    OnCilckShowItemInfo(outBtn, idd, addtext);
                });

                // For an equipped item, members not worn by the same fellow are greyed; for an
                // unequipped item every slot keeps its normal material.
                if (mCurrentEquip.IsEquipped && state != (int)EquipPageType.EPT_ALLREADY_WEAR)
                {
                    UIUtility.FillGreyMaterial(imgIcon);
                    UIUtility.FillGreyMaterial(imgFrame);
                }
                else
                {
                    imgIcon.material = null;
                    imgFrame.material = null;
                }

                ActiveGo(goItem);
            }
            else
            {
                DisActiveGo(goItem);
            }
        }

        // Set-bonus rows: each key of data is a piece count, and each of its entries becomes one
        // Effect row. Rows reuse the Effect0, Effect1, ... clones or create them 30 units lower
        // per index below the template.
        EquipGroupResultTable groupResult = DataTableMgr.Instance.GetEquipGroupResultTable(mCurrentEquip.GroupID);
        if (groupResult != null)
        {
            GameObject goModel = FindElementGo(goBottom, "Bottom/Effect");
            DisActiveGo(goModel);
            // The child count is taken before any clone is made, for use by the cleanup loop after
            // the rows are filled.
            int childCount = goModel.transform.parent.childCount;

            int index = 0;
            foreach (int curNum in groupResult.data.Keys)
            {
                List<EquipGroupResultTable.stEquipGroupResultParam> results = groupResult.data[curNum];
                for (int j = 0; j < results.Count; j++)
                {
                    GameObject goInst = FindElementGo(goBottom, "Bottom/Effect" + index);
                    if (goInst == null)
                    {
                        goInst = GameObject.Instantiate(goModel) as GameObject;
                        goInst.name = goModel.name + index;
                        goInst.transform.SetParent(goModel.transform.parent);
                        goInst.transform.localPosition = new Vector3(goModel.transform.localPosition.x, goModel.transform.localPosition.y - 30 * index);
                        goInst.transform.localScale = goModel.transform.localScale;
                    }

                    Text lbAttEffct = FindElement<Text>(goInst, "Effect");
                    Text lbNumEffect = FindElement<Text>(goInst, "Text");
                    EquipGroupResultTable.stEquipGroupResultParam result = results[j];
                    List<int> onResult = result.EquipGroupOnResult;

                    int campId = result.FellowCampID;
                    int fellowId = result.FellowID;

                    string attrname = string.Empty;
                    // onResult is read as attribute id at [0], mode flag at [1] and amount at [2].
                    mCurrentEquip.GetAttrDes(onResult[0], out attrname);
                    string effectLbl = string.Empty;
                    // Mode 0 prints a flat amount, except for the listed percentage attributes,
                    // whose stored value is 8 times the percent: 40 prints as +5.0%.
                    if (onResult[1] == 0)
                    {
                        if ((onResult[0] >= (int)EquipAttDefine.EAD_LUCKY && onResult[0] <= (int)EquipAttDefine.EAD_HALF_ATTACK) || onResult[0] == (int)EquipAttDefine.EAD_ALL_PROPERTY_VALUE || onResult[0] == (int)EquipAttDefine.EAD_ALL_HP)//几个百分比的值表格里是放大8倍的
                        {
                            effectLbl = attrname + string.Format("+{0:F1}%", onResult[2] / 8.0f);
                        }
                        else
                        {
                            effectLbl = attrname + "+" + onResult[2];
                        }
                    }
                    else
                    {
                        // Any other mode divides the amount by 100 with integer division and
                        // appends a percent sign, so 1500 prints as +15%.
                        effectLbl = attrname + "+" + onResult[2] / 100 + "%";
                    }

                    // A camp id of 0 or one not listed adds nothing; a listed camp appends its
                    // localized name in parentheses, and a non-zero fellow id then appends that
                    // fellow's name.
                    switch (campId)
                    {
                        case (int)EquipCampType.EPAT_CARIBBEAN:
                            effectLbl += "(" + KeywordsMgr.T("MAIN_CAMP_CARIBBEAN") + ")";
                            break;
                        case (int)EquipCampType.EPAT_NAVY:
                            effectLbl += "(" + KeywordsMgr.T("MAIN_CAMP_NAVY") + ")";
                            break;
                        case (int)EquipCampType.EPAT_SEA_MONSTER:
                            effectLbl += "(" + KeywordsMgr.T("MAIN_CAMP_SEA_MONSTER") + ")";
                            break;
                        case (int)EquipCampType.EPAT_OTHER:
                            effectLbl += "(" + KeywordsMgr.T("MAIN_CAMP_OTHER") + ")";
                            break;
                        case 0:
                            break;
                    }

                    if (fellowId != 0)
                    {

                        effectLbl += "(" + PlayerActorUtil.GetRoleName(fellowId) + ")";
                    }

                    FillText(lbAttEffct, effectLbl);
                    FillText(lbNumEffect, string.Format(KeywordsMgr.T("MSG_EQUIP_WEAR_GROUP_NUMBER"), curNum));

                    if (mCurrentEquip.WearActor != null)
                    {
                        int actorID = mCurrentEquip.WearActor.ID;
                        int actorCampID = mCurrentEquip.WearActor.FellowCampID;

                        // A row is lit when its fellow and camp limits (0 meaning any) match the
                        // wearer, the item is worn, and enough set pieces are worn: a 2-piece row
                        // lights with wearCount 3 but not with 1.
                        if ((fellowId == actorID || fellowId == 0) && (campId == 0 || actorCampID == campId) && mCurrentEquip.IsEquipped && curNum <= wearCount)
                        {
                            lbNumEffect.color = new Color(251.0f / 255.0f, 219.0f / 255.0f, 84.0f / 255.0f);
                            lbAttEffct.color = new Color(251.0f / 255.0f, 219.0f / 255.0f, 84.0f / 255.0f);
                        }
                        else
                        {
                            lbNumEffect.color = new Color(175.0f / 255.0f, 173.0f / 255.0f, 163.0f / 255.0f);
                            lbAttEffct.color = new Color(175.0f / 255.0f, 173.0f / 255.0f, 163.0f / 255.0f);
                        }
                    }
                    else
                    {
                        lbNumEffect.color = new Color(175.0f / 255.0f, 173.0f / 255.0f, 163.0f / 255.0f);
                        lbAttEffct.color = new Color(175.0f / 255.0f, 173.0f / 255.0f, 163.0f / 255.0f);
                    }

                    ActiveGo(goInst);
                    index++;
                }
            }

            //移除上次打开拥有的效果激活收监控
            for (int i = index; i < childCount; i++)
            {
                // Rows from index up to the earlier child count belong to a previous fill that had
                // more bonuses, so they are hidden.
                GameObject goInst = FindElementGo(goBottom, "Bottom/Effect" + i);
                if (goInst != null)
                {
                    DisActiveGo(goInst);
                }
            }
        }

        FillAttribute();//装备属性
    }
    #region UI回调及界面操作
    /// <summary>
    /// Shows the detail popup for the set member's id, anchored at the clicked slot's
    /// RectTransform.
    /// </summary>
    private void OnCilckShowItemInfo(Button btn,int id,string addtext)
    {
        UIMessage.Instance.ShowDetailInfoByID(id,btn.gameObject.GetComponent<RectTransform>(), 1f);
    }
    

    private void OnClickClose()
    {
        Close();
    }

    /// <summary>
    /// Opens the intensify page with the same equip id and an open type, then closes this page.
    /// </summary>
    private void OnBtnEquipItemUp()
    {
        JSONObject data = new JSONObject();
        data.AddField("equipID", mCurrentEquipID);
        data.AddField("openType", (int)PageOpenType.EPOT1);
        UIManager.Instance.OpenPage((int)UIConfig.EquipIntensifyPage, data);

        Close();
    }

    /// <summary>
    /// Passes the slot kind and the item id to the change list page, then closes this page.
    /// </summary>
    private void OnBtnChangeEquip()
    {
        JSONObject data = new JSONObject();
        data.AddField("equipKind", mCurrentEquip.EquipSeq);
        data.AddField("equipID", mCurrentEquip.EquipID);
        UIManager.Instance.OpenPage(UIPageIDs.PID_EQUIP_CHANGE_LIST, data);

        Close();
    }

    private void OnBtnOffEquip()
    {
        // Unloading sends the wearer's id, 0 as the new equip and the current item's id to the
        // fight-team data, and does nothing for an item without a wearer. A loading overlay
        // appears only if the request was accepted, and OnEquipSwitch removes it.
        LocalPlayerInfoData info = GameMgr.Instance.LocalPlayerInfo;
        if (mCurrentEquip.WearActor == null)
        {
            return;
        }
        int switchResult = info.FightTeamData.SwitchActorEquipment(mCurrentEquip.WearActor.ID, 0L, mCurrentEquip.EquipID);

        if (switchResult == (int)EquipSwitchResult.EUSR_SUCCESS)
        {
            mIndexFightTeamData = UIManager.Instance.PopupAnimLoading();
        }
    }

    /// <summary>
    /// Index of the loading overlay from PopupAnimLoading; -1 until an unload request is accepted.
    /// </summary>
    private int mIndexFightTeamData = -1;
    private void OnEquipSwitch(CoreEvent evt)
    {
        // The event data is an object array whose first element is the switch result code.
        object[] e = (object[])evt.Data;
        int result = (int)e[0];

        // Only a positive index is cleaned, so a switch event that arrives without an accepted
        // unload from this page leaves the overlays alone.
        if (mIndexFightTeamData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndexFightTeamData);
        }

        // Closes on success; on any other result the page stays open with its current content.
        if (result == (int)EquipSwitchResult.EUSR_SUCCESS)
        {
            Close();
        }
    }
    #endregion
}
