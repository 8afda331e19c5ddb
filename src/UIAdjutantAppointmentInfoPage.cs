/*
 * Shows one adjutant cabin of a fellow as a pop-up page. The left side shows the fellow seated in
 * the cabin, or an empty slot. The right side shows the cabin's name, level and attribute
 * percentage, plus what the next level needs. InitOpenParam resolves the team, fellow and cabin
 * from the open parameters; InitializePage subscribes to events and wires the buttons; FillContent
 * draws the title, left and right parts. Button handlers send seat, removal or level-up requests,
 * or open the fellow detail and fellow change pages. The results come back as events whose
 * handlers clear the loading animation and redraw from the shared cabin item.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class UIAdjutantAppointmentInfoPage : UIBasePage
{
    GameObject mRoot;
    GameObject mLeftGo;
    GameObject mRightGo;
    /// <summary>
    /// Success panel shown after a cabin level-up; it stays null until the asset first loads and is
    /// then reused.
    /// </summary>
    GameObject mCabinLevelUpSuccessPart;

    LocalPlayerInfoData mLocalPlayerData;
    FightTeamData mTeamData;
    TeamMember[] mMembers;
    FightTeamPrefab mTeamPrefab;

    /// <summary>
    /// Team, member and cabin indices are resolved once when the page opens and are sent with every
    /// level-up, seat and removal request.
    /// </summary>
    int mTeamIndex;
    int mTeamMemberIndex;
    int mCabinIndex;
    int mFellowID;

    AdjutantCabinItem mCabinItem;
    FellowAdjutant mAdjutantData;
    /// <summary>
    /// Number of free fellows, counted once in InitializePage; FillLeft uses it to choose whether
    /// the empty slot shows its image.
    /// </summary>
    int mFreeFellowNum;

    public UIAdjutantAppointmentInfoPage() { }

    /// <summary>
    /// Factory that adds the page as a component on the UI manager's object, then sets its id,
    /// top-level pop-up animations and asset name before returning it.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIAdjutantAppointmentInfoPage page = UIManager.Instance.gameObject.AddComponent<UIAdjutantAppointmentInfoPage>();
        page.PageID = UIPageIDs.PAGE_ID_ADJUTANT_APPOINTMENT_INFO;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = (int)ConstUI.AnimationType.BIG_POPUP;
        page.PageAnimOutType = (int)ConstUI.AnimationType.BIG_POPUP_OUT;
        page.StrAssetBundle = new string[] { "ui/adjutant:AdjutantAppointmentInfoUIPage" };
        return page;
    }

    /// <summary>
    /// Resolves the data the page draws from OpenPara. The active team prefab is used, or the first
    /// team prefab when none is active. fellowID must be read before the cabinIndex block, because
    /// that block looks the fellow up by it. mAdjutantData and mCabinItem are set only when
    /// cabinIndex is present and the fellow exists in the inventory.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();

        mLocalPlayerData = GameMgr.Instance.LocalPlayerInfo;
        mTeamData = mLocalPlayerData.FightTeamData;
        mTeamPrefab = mTeamData.CurrentActiveTeamPrefab;

        if (mTeamPrefab == null)
        {
            mTeamPrefab = mTeamData.FightTeamPrefabs[0];
        }

        if (mTeamPrefab != null)
        {
            mTeamIndex = mTeamPrefab.TeamIndex;
        }

        mMembers = mTeamPrefab.TeamActors;

        if (OpenPara != null && OpenPara.HasField("fellowID"))
        {
            mFellowID = (int)OpenPara["fellowID"].n;
        }

        if (OpenPara != null && OpenPara.HasField("cabinIndex"))
        {
            mCabinIndex = (int)OpenPara["cabinIndex"].n;

            var fellowActor = mLocalPlayerData.FellowInventory.GetFellow(mFellowID);

            if (fellowActor != null)
            {
                mAdjutantData = fellowActor.AdjutantData;
                mCabinItem = mAdjutantData.CurAdjutantCabinItems[mCabinIndex];

                // Finds the fellow's slot in the team by actor id and stops at the first match. If
                // no member matches, mTeamMemberIndex keeps its previous value, which is 0 on a
                // freshly created page.
                for (int i = 0; i < mMembers.Length; ++i)
                {
                    if (mMembers[i].ActorId == mFellowID)
                    {
                        mTeamMemberIndex = i;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Subscribes to the seat-change, cabin level-up and fellow-detail-close events; Dispose
    /// removes the same three listeners. Then it finds the left and right groups, wires their
    /// buttons and fills the static labels of the right side.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        EventMgr.Instance.AddEventListener((int)CEvent.REQUEST_ADJUTANT_CHANGE, OnRequestAdjutantChange);
        EventMgr.Instance.AddEventListener((int)CEvent.REQUEST_CABIN_LEVELUP, OnRequestCabinLevelUp);
        EventMgr.Instance.AddEventListener((int)CEvent.UI_FELLOW_INFORMATION_CLOSE, OnFellowDetailCloseEvt);

        mRoot = FindElementGo("AdjutantAppointmentInfoUIPage/ImgFrame");
        mLeftGo = FindElementGo(mRoot, "GrpLeft");
        mRightGo = FindElementGo(mRoot, "GrpRight");

        // close
        Button closeBtn = FindElement<Button>(mRoot, "BtnClose");
        AddButtonEventListener(closeBtn, OnBtnCloseClick);

        // left
        var btnChange = FindElement<Button>(mLeftGo, "BtnChange");
        AddButtonEventListener(btnChange, OnBtnChangeAdjutant);

        var btnDown = FindElement<Button>(mLeftGo, "BtnDown");
        AddButtonEventListener(btnDown, OnBtnCancelAdjutant);

        var btnCabin = FindElement<Button>(mLeftGo, "BtnCabin");
        AddButtonEventListener(btnCabin, OnBtnChooseAdjutant);

        // right
        var btnLevelUp = FindElement<Button>(mRightGo, "NoMax/BtnGo");
        AddButtonEventListener(btnLevelUp, OnBtnLevelUp);

        // Counted here only, so a change in free fellows while the page is open does not update
        // the empty-slot image until the page is built again.
        mFreeFellowNum = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFreeFellowNum();

        Text tex;

        tex = FindElement<Text>(mRightGo, "GrpName/Text");
        FillText(tex, KeywordsMgr.T("MSG_ADJUTANT_CABIN_NAME"));

        tex = FindElement<Text>(mRightGo, "GrpLevel/Text");
        FillText(tex, KeywordsMgr.T("MSG_ADJUTANT_CABIN_LEVEL"));

        tex = FindElement<Text>(mRightGo, "GrpProportion/Text");
        FillText(tex, KeywordsMgr.T("MSG_ADJUTANT_CABIN_EFFECT"));
    }

    /// <summary>
    /// Shows the page, then draws the title and formula, the fellow side and the cabin side, in
    /// that order.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();

        Show();
        FillTop();
        FillLeft();
        FillRight();
    }

    /// <summary>
    /// The IsDisposed guard makes a second Dispose return early, so the listeners are removed only
    /// once and base.Dispose is not run twice.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        EventMgr.Instance.RemoveEventListener((int)CEvent.REQUEST_ADJUTANT_CHANGE, OnRequestAdjutantChange);
        EventMgr.Instance.RemoveEventListener((int)CEvent.REQUEST_CABIN_LEVELUP, OnRequestCabinLevelUp);
        EventMgr.Instance.RemoveEventListener((int)CEvent.UI_FELLOW_INFORMATION_CLOSE, OnFellowDetailCloseEvt);

        mRoot = null;
        mLocalPlayerData = null;
        mCabinItem = null;

        mLeftGo = null;
        mRightGo = null;

        mCabinLevelUpSuccessPart = null;

        base.Dispose();
    }

    /// <summary>
    /// Dispatches a REQUEST_CABIN_INTRO_FELLOWHEAD_FRAME event with data 0 before the base close
    /// runs, so listeners hear of it on every close path, including the close button and the close
    /// after removing the fellow.
    /// </summary>
    public override int Close(JSONObject parameter)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CEvent.REQUEST_CABIN_INTRO_FELLOWHEAD_FRAME, 0));
        return base.Close(parameter);
    }

    /// <summary>
    /// Builds the title and the formula line. The title key is the prefix plus the cabin id; for
    /// example, CabinID 3 gives "MSG_CABIN_POSITION3".
    /// </summary>
    void FillTop()
    {
        string position = KeywordsMgr.T("MSG_CABIN_POSITION" + mCabinItem.CabinID);

        Text tex = FindElement<Text>(mRoot, "Title");
        FillText(tex, position);

        string strAttrType;
        AttributeStruct curAttr = mCabinItem.CurrentAttribute;

        strAttrType = EquipAttributeDate.GetAttrName(curAttr.AttributeType);

        string desc = string.Empty;

        // With a seated fellow the description comes from the cabin item. An empty cabin uses the
        // "player is null" text instead.
        if (mCabinItem.AdjutantFellow != null)
        {
            desc = mCabinItem.GetAddAttributeDes();
        }
        else
        {
            desc = KeywordsMgr.T("MSG_ADJUTANT_PALYER_IS_NULL");
        }

        tex = FindElement<Text>(mRoot, "CalculationFormula");
        // The formula is the title followed by the localized pattern, filled with {0} the
        // description, {1} the attribute name and {2} the title again.
        FillText(tex, position + string.Format(KeywordsMgr.T("MSG_ADJUTANT_CALCULATION_FORMULA"), desc, strAttrType, position));
    }

    /// <summary>
    /// Draws the fellow side. Returns without changes when no cabin item was resolved. The frame
    /// and background are filled in both cases. Then one of two layouts is chosen: the seated
    /// fellow, with change and remove buttons, or the empty slot.
    /// </summary>
    void FillLeft()
    {
        if (mCabinItem == null)
        {
            return;
        }

        GameObject btnChange = FindElementGo(mLeftGo, "BtnChange");
        GameObject btnDown = FindElementGo(mLeftGo, "BtnDown");

        GameObject imgCabinItem = FindElementGo(mLeftGo, "BtnCabin/ImgCabinItem");
        GameObject imgNo = FindElementGo(mLeftGo, "BtnCabin/ImgNo");
        GameObject imgLock = FindElementGo(imgNo, "Image");

        Text tex;
        Text tex1;
        Text tex2;

        // font
        tex = FindElement<Text>(mLeftGo, "FellowName");
        tex1 = FindElement<Text>(mLeftGo, "FellowAttr");
        tex2 = FindElement<Text>(mLeftGo, "Value");

        FillText(tex1, KeywordsMgr.T("MSG_ADJUTANT_FELLOW") + EquipAttributeDate.GetAttrName(mCabinItem.CurrentAttribute.AttributeType) + ":");

        // Cabin
        {
            Image mImGFrame = FindElement<Image>(mLeftGo, "BtnCabin/ImgFrame");
            UIUtility.FillCabinFrame(mCabinItem, mImGFrame);
        }

        // Cabin BG
        {
            Image mImGBg = FindElement<Image>(mLeftGo, "BtnCabin/ImgNo");
            UIUtility.FillCabinBg(mCabinItem, mImGBg);
        }

        if (mCabinItem.AdjutantFellow != null)
        {
            ActiveGo(btnChange);
            ActiveGo(btnDown);
            ActiveGo(imgCabinItem);
            DisActiveGo(imgNo);

            UIUtility.FillFellowName(mCabinItem.AdjutantFellow, tex);
            // Shows the seated fellow's own value of the cabin's attribute type, truncated to an
            // int; for example, 152.8 is shown as 152.
            FillText(tex2, (int)mCabinItem.AdjutantFellow.GetOwnAttr(mCabinItem.CurrentAttribute.AttributeType));   // get value

            GameObject fellowUpGo = FindElementGo(imgCabinItem, "GrpFellowUp");
            Button upBtn = FindElement<Button>(imgCabinItem, "GrpFellowUp");
            GameObject fellowStarMarkGo = FindElementGo(fellowUpGo, "Star");
            GameObject fellowQualityMarkGo = FindElementGo(fellowUpGo, "Quality");
            GameObject fellowLevelMarkGo = FindElementGo(fellowUpGo, "Level");
            // Star-up is checked before quality-up, so when both red points are set, only the star
            // mark shows. The extra listener argument, 1 for star or 0 for quality, is forwarded
            // by OnClickUpButton as the detail page's "opentype". Listeners are cleared first in
            // every branch so that repeated redraws do not stack handlers.
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_START_UP, mCabinItem.AdjutantFellowID))
            {
                RemoveAllButtonListeners(upBtn);
                AddButtonEventListener(upBtn, OnClickUpButton, 1);
                ActiveGo(fellowUpGo);
                ActiveGo(fellowStarMarkGo);
                DisActiveGo(fellowQualityMarkGo);
                DisActiveGo(fellowLevelMarkGo);
            }
            else if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_QUALITY_UP, mCabinItem.AdjutantFellowID))
            {
                RemoveAllButtonListeners(upBtn);
                AddButtonEventListener(upBtn, OnClickUpButton, 0);
                ActiveGo(fellowUpGo);
                DisActiveGo(fellowStarMarkGo);
                ActiveGo(fellowQualityMarkGo);
                DisActiveGo(fellowLevelMarkGo);
            }
            else
            {
                RemoveAllButtonListeners(upBtn);
                DisActiveGo(fellowUpGo);
            }

            GameObject goGrpFellow = FindElementGo(imgCabinItem, "GrpFellow");
            // The skin is drawn into the first child of GrpFellow, so that group must have at
            // least one child.
            UIUtility.FillFellowSkin(mCabinItem.AdjutantFellow, goGrpFellow.transform.GetChild(0).gameObject, true, true);
        }
        else
        {
            DisActiveGo(btnChange);
            DisActiveGo(btnDown);
            DisActiveGo(imgCabinItem);
            ActiveGo(imgNo);

            // In the empty layout, the image under ImgNo is shown only while at least one free
            // fellow exists.
            if (mFreeFellowNum > 0)
            {
                ActiveGo(imgLock);
            }
            else
            {
                DisActiveGo(imgLock);
            }

            FillText(tex, KeywordsMgr.T("MSG_ADJUTANT_NEED_ADJUTNT"));
            FillText(tex2, KeywordsMgr.T("MSG_ADJUTANT_PALYER_IS_NULL"));
        }
    }

    /// <summary>
    /// Draws the cabin side. Attribute values are stored in hundredths of a percent: 1250 is shown
    /// as "12.50%".
    /// </summary>
    void FillRight()
    {
        Text tex;
        Text tex1;
        Text tex2;

        // cabin
        tex = FindElement<Text>(mRightGo, "GrpName/Text/Value");
        FillText(tex, mCabinItem.Name);

        tex1 = FindElement<Text>(mRightGo, "GrpLevel/Text/Value");
        FillText(tex1, mCabinItem.LevelName);

        tex2 = FindElement<Text>(mRightGo, "GrpProportion/Text/Value");
        FillText(tex2, string.Format("{0:F2}%", mCabinItem.CurrentAttribute.AttributeValue/100f));

        GameObject maxGo = FindElementGo(mRightGo, "Max");
        GameObject noMaxGo = FindElementGo(mRightGo, "NoMax");
        GameObject goGrpProportionNext = FindElementGo(mRightGo, "GrpProportion/Text/Next");
        tex2 = FindElement<Text>(mRightGo, "GrpProportion/Text/Next");
        // At or above the max level, the max group shows and the next-value label and cost group
        // are hidden. Otherwise the gain is the difference to the next level's value; for example,
        // 1500 - 1250 = 250 is shown as "+2.50%". The cost part is then filled.
        if(mCabinItem.Level >= mCabinItem.MaxLevel)
        {
            DisActiveGo(goGrpProportionNext);
            ActiveGo(maxGo);
            DisActiveGo(noMaxGo);
        }
        else
        {
            DisActiveGo(maxGo);
            ActiveGo(noMaxGo);
            ActiveGo(goGrpProportionNext);
            FillText(tex2, string.Format("+{0:F2}%", (mCabinItem.NextAttribute.AttributeValue - mCabinItem.CurrentAttribute.AttributeValue)/100f));

            FillLevelUpPart(noMaxGo);
        }
    }

    /// <summary>
    /// Fills the money cost, the level requirement, the material slots and the upgrade button. Only
    /// the player level decides whether BtnGo or BtnNo shows. Missing money or materials only
    /// change label colors and the click target of each slot.
    /// </summary>
    void FillLevelUpPart(GameObject noMaxGo)
    {
        bool canUpgradeCabin = true;

        Image icon = null;
        Text tex = null;

        // cost
        GameObject costGo = FindElementGo(noMaxGo, "GrpCost");

        GameObject btnGo = FindElementGo(noMaxGo, "BtnGo");      // upgrade
        GameObject btnNo = FindElementGo(noMaxGo, "BtnNo");      // cannot upgrade

        // cost
        ItemData items;
        // A level without a money cost hides the cost group entirely.
        if (mCabinItem.NeedMoney != null)
        {
            ActiveGo(costGo);

            icon = FindElement<Image>(noMaxGo, "GrpCost/Image");
            UIUtility.FillSpesialIcon(mCabinItem.NeedMoney.ID, icon);

            tex = FindElement<Text>(noMaxGo, "GrpCost/LblNum");
            items = mCabinItem.NeedMoney;
            FillCostVirtualItemText(tex, items);
        }
        else
        {
            DisActiveGo(costGo);
        }

        // level
        tex = FindElement<Text>(btnNo, "Text");
        int needLevel = mCabinItem.NextNeedLevel;

        // The red requirement text is written to the BtnNo label only when the player is below the
        // needed level, which is also the only case that shows BtnNo.
        if (mLocalPlayerData.Level < needLevel)
        {
            canUpgradeCabin = false;
            FillText(tex, string.Format("<color={0}>{1}</color>", "#f43e35", string.Format(KeywordsMgr.T("MSG_ADJUTANT_CABIN_UP_NEED_LEVEL"), needLevel)));
        }

        // Material slots are named GrpPotionKind0, GrpPotionKind1 and so on, next to a hidden
        // template named GrpPotionKind. The child count is taken before any clone is added, so it
        // includes the template.
        GameObject potGo = FindElementGo(noMaxGo, "GrpPotion/ScrollRectContent/GridContent");
        GameObject goPotionKind = FindElementGo(potGo, "GrpPotionKind");
        DisActiveGo(goPotionKind);
        int children = potGo.transform.childCount;

        List<ItemData> materialList = mCabinItem.NeedMaterial;
        for (int i = 0; i < materialList.Count; ++i)
        {
            ItemData item = materialList[i];
            GameObject go = FindElementGo(potGo, "GrpPotionKind" + i);
            if (go == null)
            {
                // A missing slot is cloned from the template under the same parent with the
                // template's scale. It is renamed so the next redraw finds and reuses it instead
                // of cloning again.
                go = GameObject.Instantiate(goPotionKind);
                go.transform.SetParent(goPotionKind.transform.parent);
                go.transform.localScale = goPotionKind.transform.localScale;
                go.name = "GrpPotionKind" + i;
            }

            ActiveGo(go);

            icon = FindElement<Image>(go, "ImgPotion");
            UIUtility.FillIcon(item.ID, icon);

            icon = FindElement<Image>(go, "ImgFrame");
            UIUtility.FillFrameByID(item.ID, icon);

            int needCount = item.Count;

            int itemCount = mLocalPlayerData.GetItemCount(item.ID);

            tex = FindElement<Text>(go, "LblAmount");
            GameObject goImgPlus = FindElementGo(go, "ImgPlus");
            // When the player has enough of an item, a click shows the item's detail tip anchored
            // to the button. Otherwise the owned count is red, the plus image shows, and a click
            // opens the find-path dialog for the needed count.
            if (itemCount >= needCount)
            {
                FillText(tex, string.Format("{0}/{1}", UIUtility.ShowItemCount(itemCount), needCount.ToString()));
                DisActiveGo(goImgPlus);
                Button btn = go.GetComponent<Button>();
                if (btn != null)
                {
                    RemoveAllButtonListeners(btn);
                    AddButtonEventListener(btn, OnClickShowTip, new object[] { item.ID, btn });
                }
            }
            else
            {
                ActiveGo(goImgPlus);
                FillText(tex, string.Format("<color={0}>{1}</color>/{2}", "#f43e35", UIUtility.ShowItemCount(itemCount), needCount.ToString()));
                Button btn = go.GetComponent<Button>();
                if (btn != null)
                {
                    RemoveAllButtonListeners(btn);
                    AddButtonEventListener(btn, OnClickShowPath, item);
                }
            }
        }
        // Hides slots beyond the current material list. For example, with 2 materials and 5
        // children, indices 2 to 4 are checked. A name that does not exist, such as the fourth
        // when only three were ever cloned, gives null and is skipped.
        for (int i = materialList.Count; i < children; ++i)
        {
            GameObject go = FindElementGo(potGo, "GrpPotionKind" + i);
            if (go != null)
            {
                DisActiveGo(go);
            }
        }

        if (!canUpgradeCabin)
        {
            DisActiveGo(btnGo);
            ActiveGo(btnNo);
        }
        else
        {
            Text textUpgrade = FindElement<Text>(btnGo, "Text");
            // The same button reads "evolution" or "level up" depending on the cabin item's
            // IsEvolution flag.
            if (mCabinItem.IsEvolution)
            {
                FillText(textUpgrade, KeywordsMgr.T("MSG_ADJUTANT_EVOLUTION"));
            }
            else
            {
                FillText(textUpgrade, KeywordsMgr.T("MSG_ADJUTANT_LEVEL_UP"));
            }
            ActiveGo(btnGo);
            DisActiveGo(btnNo);
        }
    }


    /// <summary>
    /// The parameter is the array built in FillLevelUpPart: index 0 is the item id, and index 1 is
    /// the button whose RectTransform anchors the tip.
    /// </summary>
    void OnClickShowTip(object p)
    {
        var param = (object[])p;
        var btn = (Button)param[1];
        UIMessage.Instance.ShowDetailInfoByID((int)param[0], btn.GetComponent<RectTransform>());
    }

    void OnClickShowPath(object p)
    {
        var item = (ItemData)p;
        UITipsMgr.Instance.ShowFindPathDlg(item.ID, item.Count, true); ;
    }

    /// <summary>
    /// Returns whether the player owns at least the needed count of the item, looked up by id and
    /// type. It always shows the needed count, white when enough and red when not. It also tints an
    /// attached GradientWithShadow the same way when the label has one.
    /// </summary>
    bool FillCostVirtualItemText(Text lb, ItemData item)
    {
        int itemCount = GameMgr.Instance.LocalPlayerInfo.GetItemCount(item.ID, item.Type);

        if (itemCount >= item.Count)
        {
            FillText(lb, string.Format("<color={0}>{1}</color>", "#ffffff", item.Count.ToString()));
            if(lb != null)
            {
                GradientWithShadow grad = lb.gameObject.GetComponent<GradientWithShadow>();
                if (grad != null)
                {
                    grad.SetTopAndBottomColor(Color.white);
                }
            }
            return true;
        }
        else
        {
            FillText(lb, string.Format("<color={0}>{1}</color>", "#f43e35", item.Count.ToString()));
            if(lb != null)
            {
                GradientWithShadow grad = lb.gameObject.GetComponent<GradientWithShadow>();
                if (grad != null)
                {
                    grad.SetTopAndBottomColor(Color.red);
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Hides this page and opens the fellow detail page for the seated fellow. param is the 1 or 0
    /// bound in FillLeft, passed on as "opentype". Does nothing when the cabin has no fellow.
    /// </summary>
    void OnClickUpButton(object param)
    {
        if (mCabinItem == null || mCabinItem.AdjutantFellow == null)
        {
            return;
        }
        Hide();
        JSONObject jsonClass = new JSONObject();
        jsonClass.AddField("ID", mCabinItem.AdjutantFellowID);
        jsonClass.AddField("opentype", (int)param);
        jsonClass.AddField("skipCloseAnimation", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_DETAIL, jsonClass);
    }

    void OnBtnCloseClick()
    {
        Close(null);
    }

    /// <summary>
    /// With no money cost, owned and needed are both 0, and 0 &gt;= 0 lets the request go ahead.
    /// </summary>
    void OnBtnLevelUp()
    {
        // A cabin level without a money cost needs no money check.
        ItemData vItem = mCabinItem.NeedMoney;
        int ownCount = vItem != null ? GameMgr.Instance.LocalPlayerInfo.GetItemCount(vItem.ID, vItem.Type) : 0;
        int needCount = vItem != null ? vItem.Count : 0;
        if (ownCount >= needCount)
        {
            // The loading animation is started only when the request is accepted locally. Its id
            // is kept so OnRequestCabinLevelUp can clear it.
            int ret = mCabinItem.RequestLevelUp(mTeamIndex, mTeamMemberIndex, mCabinIndex);

            if (ret == (int)ErrorCode.NONE)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
        else
        {
            UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.GOLD_NOT_ENOUGH, null);
        }
    }

    /// <summary>
    /// Clicking the cabin slot opens the fellow detail page when a fellow is seated, with opentype
    /// fixed at 1. On an empty slot it opens the fellow change page in adjutant mode with the same
    /// fields as OnBtnChangeAdjutant.
    /// </summary>
    void OnBtnChooseAdjutant()
    {
        if (mCabinItem.AdjutantFellow != null)
        {
            Hide();
            JSONObject jsonClass = new JSONObject();
            jsonClass.AddField("ID", mCabinItem.AdjutantFellowID);
            jsonClass.AddField("opentype", 1);
            jsonClass.AddField("skipCloseAnimation", true);
            
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_DETAIL, jsonClass);
        }
        else
        {
            JSONObject jsonClass = new JSONObject();
            jsonClass.AddField("Adjutant", true);
            if (mCabinItem != null)
            {
                jsonClass.AddField("mPrevAdjutantId", mCabinItem.AdjutantFellowID);
            }
            else
            {
                jsonClass.AddField("mPrevAdjutantId", 0);
            }

            jsonClass.AddField("mTeamIndex", mTeamIndex);
            jsonClass.AddField("mTeamMemberIndex", mTeamMemberIndex);
            jsonClass.AddField("mCabinIndex", mCabinIndex);
            jsonClass.AddField("mFellowId", mFellowID);

            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_CHANGE, jsonClass);
        }
    }

    /// <summary>
    /// Opens the fellow change page in adjutant mode. It passes the current occupant's id and the
    /// team, member, cabin and fellow indices so that page can send the seat request for this
    /// cabin.
    /// </summary>
    void OnBtnChangeAdjutant()
    {
        JSONObject jsonClass = new JSONObject();
        jsonClass.AddField("Adjutant", true);
        if (mCabinItem != null)
        {
            jsonClass.AddField("mPrevAdjutantId", mCabinItem.AdjutantFellowID);
        }
        else
        {
            jsonClass.AddField("mPrevAdjutantId", 0);
        }

        jsonClass.AddField("mTeamIndex", mTeamIndex);
        jsonClass.AddField("mTeamMemberIndex", mTeamMemberIndex);
        jsonClass.AddField("mCabinIndex", mCabinIndex);
        jsonClass.AddField("mFellowId", mFellowID);

        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_CHANGE, jsonClass);
    }

    /// <summary>
    /// Requests seating fellow id 0 in this cabin in place of the current occupant, which empties
    /// it. On local success the remove button is disabled until OnRequestAdjutantChange answers,
    /// and that handler enables it again on an error code.
    /// </summary>
    void OnBtnCancelAdjutant()
    {
        int ret = mAdjutantData.RequestEditCabin(mTeamIndex, mTeamMemberIndex, mCabinIndex, 0, mCabinItem.AdjutantFellowID);

        if (ret == (int)ErrorCode.NONE)
        {
            Button btnDown = FindElement<Button>(mLeftGo, "BtnDown");
            btnDown.enabled = false;
            mAnimActionId = UIManager.Instance.PopupAnimLoading();       //wait for response
        }
    }

    /// <summary>
    /// Handles the seat-change result. Event data is an object array: error code, team index and
    /// team position, in that order. On success with an empty cabin the page closes after clearing
    /// all loading animations. With a fellow still seated, the title and left side are redrawn.
    /// </summary>
    void OnRequestAdjutantChange(CoreEvent eventData)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        object[] datas = (object[])eventData.Data;
        int errorCode = (int)datas[0];
        int teamIndex = (int)datas[1];
        int teamPos = (int)datas[2];

        if(errorCode == (int)ErrorCode.NONE)
        {
            if (mCabinItem.AdjutantFellow == null)
            {
                UIManager.Instance.CleanAllAnimLoading();
                Close(null);
            }
            else
            {
                FillTop();
                FillLeft();

                // check has new star master
                if (mAdjutantData.BeforeStarMasterLevel < mAdjutantData.CurrentStarMasterLevel)
                {
                    JSONObject jsonClass = new JSONObject();
                    jsonClass.AddField("level_before", mAdjutantData.BeforeStarMasterLevel);
                    jsonClass.AddField("level_after", mAdjutantData.CurrentStarMasterLevel);
                    UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_STAR_MASTER_LEVEL_UP, jsonClass);
                }
            }
        }
        else
        {
            Button btnDown = FindElement<Button>(mLeftGo, "BtnDown");
            btnDown.enabled = true;
            UIManager.Instance.DealServerErrorMessage((int)errorCode);
        }
    }

    /// <summary>
    /// Handles the level-up result, whose event data is a bare int error code. On success all three
    /// parts are redrawn before the success panel is shown. The panel asset is loaded on the first
    /// success, and later successes reuse the loaded object.
    /// </summary>
    void OnRequestCabinLevelUp(CoreEvent eventData)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        int errorCode = (int)eventData.Data;

        if (errorCode == (int)ErrorCode.NONE)
        {
            FillTop();
            FillLeft();
            FillRight();

            if (mCabinLevelUpSuccessPart == null)
            {
                ResMgr.Instance.LoadGameObjectAsset("ui/adjutant", "CabinUpgradeSuccessfulUIPage", OnLevelUpSuccessPartLoad);
            }
            else
            {
                FillCabinLevelUpSuccessPart();
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)errorCode);
        }
    }

    /// <summary>
    /// The fellow detail page reports its result as an int error code. Only a success redraws the
    /// title and the left side, since the seated fellow's values may have changed.
    /// </summary>
    void OnFellowDetailCloseEvt(CoreEvent evt)
    {
        int errorCode = (int)evt.Data;

        if (errorCode == (int)ErrorCode.NONE)
        {
            FillTop();
            FillLeft();
        }
    }

    /// <summary>
    /// Attaches the loaded panel under the page body at unit scale and zero local position. The
    /// close listener is added here, once per loaded object, which is why the reuse path in
    /// OnRequestCabinLevelUp adds none. A null load only logs an error and leaves the field null.
    /// </summary>
    void OnLevelUpSuccessPartLoad(GameObject go)
    {
        if(go != null)
        {
            mCabinLevelUpSuccessPart = go;
            go.transform.SetParent(PageBody.transform);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            FillCabinLevelUpSuccessPart();

            Button btn = go.GetComponent<Button>();
            AddButtonEventListener(btn, OnClickCloseLevelUpSuccessPart);
        }
        else
        {
            Log.e("load CabinLevelUpSuccessPart failed");
        }
    }

    /// <summary>
    /// Hides the panel. If the train master level rose, it opens that level-up page with the before
    /// and after levels.
    /// </summary>
    void OnClickCloseLevelUpSuccessPart()
    {
        UIBasePage.DisActiveGo(mCabinLevelUpSuccessPart);
        if(mAdjutantData.BeforeTrainMasterLevel < mAdjutantData.CurrentTrainMasterLevel)
        {
            JSONObject jsonClass = new JSONObject();
            jsonClass.AddField("level_before", mAdjutantData.BeforeTrainMasterLevel);
            jsonClass.AddField("level_after", mAdjutantData.CurrentTrainMasterLevel);
            UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_TRAIN_MASTER_LEVEL_UP, jsonClass);
        }
    }

    /// <summary>
    /// Fills the before and after slots of the success panel. The first slot and value are taken
    /// with the cabin level lowered by one, and the second slot and nextValue after restoring it.
    /// For example, at level 5 the panel shows level 4's value, the gain and level 5's value. The
    /// panel button is blocked until the coroutine below re-enables it one second later.
    /// </summary>
    void FillCabinLevelUpSuccessPart()
    {
        Button btn = mCabinLevelUpSuccessPart.GetComponent<Button>();
        btn.interactable = false;
        GameObject item0 = FindElementGo(mCabinLevelUpSuccessPart, "ImgFrame/GrpItem0");
        mCabinItem.Level -= 1;
        FillSuccessCabinItem(item0);
        int value = mCabinItem.CurrentAttribute.AttributeValue;
        GameObject item1 = FindElementGo(mCabinLevelUpSuccessPart, "ImgFrame/GrpItem1");
        mCabinItem.Level += 1;
        FillSuccessCabinItem(item1);
        int nextValue = mCabinItem.CurrentAttribute.AttributeValue;
        int attrType = mCabinItem.CurrentAttribute.AttributeType;
        int vType = mCabinItem.CurrentAttribute.AttributeModel;
        GameObject goRoot = FindElementGo(mCabinLevelUpSuccessPart, "ImgFrame/GrpAttribute/ItemUp");
        Text tex = FindElement<Text>(goRoot, "Left/LblName");
        FillText(tex, KeywordsMgr.T("MSG_ADJUTANT_CABIN_EFFECT"));
        tex = FindElement<Text>(goRoot, "Left/LblValue");
        FillText(tex, PlayerActorUtil.GetAttrValueDes(attrType, value, vType));
        tex = FindElement<Text>(goRoot, "Left/LblAdd");
        FillText(tex, "+" + PlayerActorUtil.GetAttrValueDes(attrType, nextValue - value, vType));
        tex = FindElement<Text>(goRoot, "Right/LblValue");
        FillText(tex, PlayerActorUtil.GetAttrValueDes(attrType, nextValue, vType));
        UIBasePage.ActiveGo(mCabinLevelUpSuccessPart);

        StartCoroutine(DelayEnableCloseCabinLevelUpBtn(1f));
    }

    /// <summary>
    /// Fills one slot of the success panel with the cabin item's image and name at the cabin item's
    /// current level.
    /// </summary>
    void FillSuccessCabinItem(GameObject itemGo)
    {
        Image img = FindElement<Image>(itemGo, "ImgFrame");
        UIUtility.FillCabinItem(mCabinItem, img);

        Text tex = FindElement<Text>(itemGo, "LalItemName");
        UIUtility.FillCabinName(mCabinItem, tex);
    }

    /// <summary>
    /// Re-enables the success panel's button after the delay, using the panel held in the field
    /// when the wait ends.
    /// </summary>
    IEnumerator DelayEnableCloseCabinLevelUpBtn(float delay)
    {
        yield return new WaitForSeconds(delay);
        Button btn = mCabinLevelUpSuccessPart.GetComponent<Button>();
        btn.interactable = true;
    }
}
