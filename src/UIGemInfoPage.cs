/*
 * Shows one gem's details as a popup: its icon, a quality-coloured name, its main and fight
 * attributes, star-gated bonus effects and its story text. Unless the gem belongs to another
 * player, the page also offers strengthen, bless, change and unequip actions. InitOpenParam reads
 * the gem and the other-player flag from the open parameters, and InitializePage then uses that
 * flag to hide or wire the function buttons, so the two must run in that order. FillContent calls
 * Show, and Show repaints everything through FillGemInfo. An unequip request keeps a loading
 * animation up until the gem-change event clears it, then either closes the page or reports the
 * error code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGemInfoPage : UIBasePage
{
    // Generated: Start

    #region public function
    public UIGemInfoPage() { }

    public static UIBasePage Creator()
    {
        // The component is added to the shared UIManager object, so each call creates a new page
        // instance; the prefab name after the colon in StrAssetBundle matches the root that
        // InitializePage looks up by name.
        var newPage = UIManager.Instance.gameObject.AddComponent<UIGemInfoPage>();
        newPage.PageID = UIPageIDs.PAGE_ID_GEM_INFO;
        newPage.IsLoadFromResource = false;
        newPage.IsAutoDispose = true;
        newPage.IsTop = true;
        newPage.PageAnimInType = 1;
        newPage.PageAnimOutType = 2;

        // Assemble the resource file path
        newPage.StrAssetBundle = new string[] { "ui/dungeon:TeamTreasureUIPage" };
        return newPage;
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        // Both keys are optional; a missing "gem" leaves mGemItem unset, and a missing
        // "isOtherPlayer" keeps the flag's current value, false on a new page.
        if (OpenPara != null && OpenPara.HasField("gem"))
        {
            mGemItem = (GemItem)OpenPara["gem"].obj;
        }

        if (OpenPara != null && OpenPara.HasField("isOtherPlayer"))
        {
            mIsOtherPlayer = OpenPara["isOtherPlayer"].b;
        }

        mLocalPlayerData = GameMgr.Instance.LocalPlayerInfo;

        // Resetting this makes Update keep pinning the detail scroll to the top until
        // NotifyAnimEnd runs.
        mIsAnimEnd = false;
    }

    public override void InitializePage()
    {
        base.InitializePage();

        mRoot = FindElementGo("TeamTreasureUIPage");
        mBtnClose = this.FindElement<Button>(mRoot, "ImgFrame/BtnClose");
        // Bind event listeners
        AddButtonEventListener(mBtnClose, OnBtnCloseClick);

        GameObject gemfunctions = FindElementGo(mRoot, "ImgFrame/GrpFunctionButton");
        // The same flag also makes FillGemInfo stop before adding red points, so another player's
        // gem is shown read-only.
        if (mIsOtherPlayer)
        {
            DisActiveGo(gemfunctions);
        }
        else
        {
            ActiveGo(gemfunctions);
            // One local is reused for all four buttons, each found by its child name under
            // GrpFunctionButton.
            Button btnStrengThen = this.FindElement<Button>(gemfunctions, "BtnStrengthening");
            AddButtonEventListener(btnStrengThen, OnClickStrngthGem);

            btnStrengThen = this.FindElement<Button>(gemfunctions, "Blessing");
            AddButtonEventListener(btnStrengThen, OnClickBlessGem);

            btnStrengThen = this.FindElement<Button>(gemfunctions, "BtnChange");
            AddButtonEventListener(btnStrengThen, OnClickChangeGem);

            btnStrengThen = this.FindElement<Button>(gemfunctions, "BtnDisembarking");
            AddButtonEventListener(btnStrengThen, OnClickUnEquipGem);
        }

        // 详情滚动条
        mScroll = this.FindElement<ScrollRect>(mRoot, "ImgFrame/ImgDetailBG/Mask");

        // Dispose removes this same handler, so the page stops reacting to gem changes once it is
        // gone.
        EventMgr.Instance.AddEventListener(ET.ON_GEM_CHANGE, OnGemChangeEvt);
    }

    public override void FillContent()
    {
        base.FillContent();

        Show();
    }

    public override void Show()
    {
        base.Show();

        FillGemInfo();
    }

    public override void Dispose()
    {
        // The guard lets Dispose be called more than once without removing the listener or
        // clearing fields again.
        if (IsDisposed)
        {
            return;
        }

        // 取消事件响应
        EventMgr.Instance.RemoveEventListener(ET.ON_GEM_CHANGE, OnGemChangeEvt);

        // References are dropped after the listener is removed, and base.Dispose runs last.
        mBtnClose = null;
        mRoot = null;
        mScroll = null;
        mLocalPlayerData = null;
        mGemItem = null;

        base.Dispose();
    }
    #endregion

    #region UGUI Callback
    #endregion

    #region Event Callback

    public override void NotifyAnimEnd()
    {
        base.NotifyAnimEnd();
        // From here on Update stops forcing the scroll position, so the player can scroll freely.
        mIsAnimEnd = true;
    }
    #endregion

    // Generated: End

    #region private logic

    void Update()
    {
        // A ScrollRect position of 1 is its top edge, so during the entry animation every frame
        // snaps the detail list back to the start.
        if (!mIsAnimEnd && null != mScroll)
        {
            mScroll.verticalNormalizedPosition = 1;
        }
    }

    void OnGemChangeEvt(CoreEvent evt)
    {
        // The loading animation started by an unequip is cleared first on both paths.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        // Data carries a result code: 0 closes the page, and any other value goes to the
        // server-error handler.
        if ((int)evt.Data == 0)
        {
            Close();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// 点击强化宝石
    /// </summary>
    void OnClickStrngthGem()
    {
        // Strengthen and bless open the same page and differ only in the opentype value passed
        // with the gem id.
        JSONObject para = new JSONObject();
        para.AddField("id", mGemItem.GemID);
        para.AddField("opentype", (int)GemWashOpenType.GEM_GROW_VIEW);

        UIManager.Instance.OpenPage((int)EGamePage.GEM_WASH_STRENGTH, para);
    }

    void OnClickBlessGem()
    {
        JSONObject para = new JSONObject();
        para.AddField("id", mGemItem.GemID);
        para.AddField("opentype", (int)GemWashOpenType.GEM_AWAKE_VIEW);

        UIManager.Instance.OpenPage((int)EGamePage.GEM_WASH_STRENGTH, para);
    }

    /// <summary>
    /// 点击卸下按钮
    /// </summary>
    void OnClickUnEquipGem()
    {
        //unequip gem
        if (0 != mGemItem.WearFellow)
        {
            // Passing 0 as the second argument requests removal from the wearer; a loading
            // animation starts only when the call returns 0, and the gem-change event later clears
            // it. When WearFellow is 0 the click does nothing.
            int errorCode = GameMgr.Instance.LocalPlayerInfo.FightTeamData.SwitchActorGem(mGemItem.WearFellow, 0, mGemItem.GemID);
            if (errorCode == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    /// <summary>
    /// 点击更换宝石
    /// </summary>
    void OnClickChangeGem()
    {
        // 请求宝石列表
        JSONObject para = new JSONObject();
        // The list page receives the wearer and the current gem id, and this page closes right
        // after opening it.
        para.AddField("actorid", mGemItem.WearFellow);
        para.AddField("prevgemid", mGemItem.GemID);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CHANGE_GEM_LIST, para);

        Close();
    }

    /// <summary>
    /// 宝石信息显示
    /// </summary>
    void FillGemInfo()
    {
        // With no gem, nothing on the page is filled, including buttons and red points.
        if (mGemItem == null)
        {
            return;
        }

        Transform grpGem = this.FindElement<Transform>(mRoot, "ImgFrame/GrpTreasure");
        Transform grpInfo = null;
        if (grpGem != null)
        {
            // The image is assigned later in OnGemTextureLoaded, while the name text is filled
            // immediately.
            ResMgr.Instance.LoadTextureAsset(
                "ui/treasure",
                mGemItem.LargeIconName,
                OnGemTextureLoaded);


            // Quality is 1-based against the colour table: quality 1 uses entry 0.
            UIUtility.FillText(grpGem, "Name",
                string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[mGemItem.Quality - 1], mGemItem.Name));
        }

        // 宝石详情
        Transform grpDetail = this.FindElement<Transform>(mRoot, "ImgFrame/ImgDetailBG/Mask/List");
        Transform itemTemplate = null;
        if (grpDetail != null)
        {
            // 属性详情
            grpInfo = grpDetail.Find("Attribute/GrpAttribute");
            // The template child "Item" is only cloned and never shown; the two rows named Item0
            // and Item1 are created once and found by name on later calls to Show.
            UIUtility.SetChildVisible(grpInfo, false);
            itemTemplate = grpDetail.Find("Attribute/GrpAttribute/Item");
            if (grpInfo != null && itemTemplate != null)
            {
                Transform mainAttr = grpInfo.Find("Item0");
                Transform subAttr = grpInfo.Find("Item1");
                // 实例化item
                if (mainAttr == null)
                {
                    mainAttr = UnityEngine.GameObject.Instantiate(itemTemplate) as Transform;
                    mainAttr.name = "Item0";
                    mainAttr.transform.SetParent(itemTemplate.transform.parent);
                    mainAttr.transform.localScale = itemTemplate.transform.localScale;
                }

                if (subAttr == null)
                {
                    subAttr = UnityEngine.GameObject.Instantiate(itemTemplate) as Transform;
                    subAttr.name = "Item1";
                    subAttr.transform.SetParent(itemTemplate.transform.parent);
                    subAttr.transform.localScale = itemTemplate.transform.localScale;
                }

                mainAttr.gameObject.SetActive(true);
                subAttr.gameObject.SetActive(true);

                // 填充数据
                UIUtility.FillText(mainAttr, "Kind", PlayerActorUtil.GetAttrName(mGemItem.MainAttrType));
                UIUtility.FillText(mainAttr, "LblProperty", PlayerActorUtil.GetAttrValueDes(mGemItem.MainAttrType, mGemItem.GetAttr(mGemItem.MainAttrType)));

                UIUtility.FillText(subAttr, "Kind", PlayerActorUtil.GetAttrName(mGemItem.FightAttrType));
                UIUtility.FillText(subAttr, "LblProperty", PlayerActorUtil.GetAttrValueDes(mGemItem.FightAttrType, mGemItem.GetAttr(mGemItem.FightAttrType)));
            }

            // 加成效果
            grpInfo = grpDetail.Find("Intensify/GrpIntensify");
            if (grpInfo != null)
            {
                GameObject itemTemplateObj = FindElementGo(grpInfo.gameObject, "Item0");
                // Each bonus row is named "Item" plus its index; the existing Item0 is both the
                // first row and the clone source for missing rows.
                for (int i = 0; i < mGemItem.ExtraAttrStar.Count; i++)
                {
                    GameObject attr = FindElementGo(grpInfo.gameObject, "Item" + i);
                    if (attr == null)
                    {
                        attr = GameObject.Instantiate(itemTemplateObj) as GameObject;
                        attr.transform.SetParent(itemTemplateObj.transform.parent);
                        attr.transform.localPosition = Vector3.zero;
                        attr.transform.localScale = Vector3.one;
                        attr.name = "Item" + i;
                    }

                    string desc = mGemItem.GetExtraAttrDes(mGemItem.ExtraAttrStar[i]);
                    LayoutElement layout = attr.GetComponent<LayoutElement>();
                    // The height grows by 30 for every 15 characters: a 20-character description
                    // gives (20/15+1)*30 = 60, and a 14-character one gives 30.
                    layout.preferredHeight = (desc.Length / 15 + 1) * 30;

                    Text levelText = this.FindElement<Text>(attr, "Level");
                    FillText(levelText,
                        String.Format(KeywordsMgr.T("MSG_GEM_ACTIVE_LEVEL"), mGemItem.ExtraAttrStar[i]));
                    // A bonus counts as active once the gem's level reaches its required star,
                    // which switches both texts to the active colour.
                    SetTextColor(levelText, mGemItem.Level >= mGemItem.ExtraAttrStar[i]);

                    Text attrDesText = this.FindElement<Text>(attr, "LblProperty");
                    FillText(attrDesText, desc);
                    SetTextColor(attrDesText, mGemItem.Level >= mGemItem.ExtraAttrStar[i]);

                    ActiveGo(attr);
                }

                // Rows left over from a gem with more bonuses are hidden: with 3 bonuses and 5
                // children, Item3 and Item4 are deactivated.
                int allChildCount = itemTemplateObj.transform.parent.childCount;
                for (int i = mGemItem.ExtraAttrStar.Count; i < allChildCount; i++)
                {
                    GameObject attr = FindElementGo(grpInfo.gameObject, "Item" + i);
                    if (attr != null)
                    {
                        DisActiveGo(attr);
                    }
                }
            }

            grpInfo = grpDetail.Find("Story/GrpStory");
            UIUtility.FillText(grpInfo, "Text", mGemItem.Description);
        }

        // Another player's gem has no action buttons, so red points are skipped.
        if (mIsOtherPlayer)
        {
            return;
        }

        // 操作按钮状态
        GameObject btnStrengThenObj = FindElementGo(mRoot, "ImgFrame/GrpFunctionButton/BtnStrengthening");
        // The strengthen button's red point follows both the grow and awake ids, each keyed by
        // this gem's id.
        RedPointMgr.Instance.AddRedPoint(
            btnStrengThenObj,
            btnStrengThenObj.GetComponent<RectTransform>(),
            ERedPointIDs.ERD_TREASURE_LIST_GREW, ERedPointIDs.ERD_TEAM_GEM_AWAKE, mGemItem.GemID);

        GameObject btnChangeObj = FindElementGo(mRoot, "ImgFrame/GrpFunctionButton/BtnChange");
        RedPointMgr.Instance.AddRedPoint(
            btnChangeObj,
            btnChangeObj.GetComponent<RectTransform>(),
            ERedPointIDs.ERD_TEAM_GEM_CHANGE, mGemItem.GemID);
    }

    private void SetTextColor(Text text, bool isActive)
    {
        if (text == null)
        {
            return;
        }

        if (isActive)
        {
            // Active text is dark brown and inactive text is grey; a null text is ignored.
            text.color = new Color(0.16f, 0.1f, 0.02f);
        }
        else
        {
            text.color = new Color(0.54f, 0.53f, 0.5f);
        }
    }

    /// <summary>
    /// 加载宝石图片
    /// </summary>
    [NoToLua]
    void OnGemTextureLoaded(UnityEngine.Texture tex)
    {
        if (tex != null)
        {
            // The image is looked up when the texture arrives, and a null texture leaves the
            // current image unchanged.
            RawImage imgGem = this.FindElement<RawImage>(mRoot, "ImgFrame/GrpTreasure/ImgTreasure");
            if (imgGem != null)
            {
                imgGem.texture = tex;
            }
        }
    }

    #endregion

    #region Method

    #region UGUI Callback

    [NoToLua]
    private void OnBtnCloseClick()
    {
        this.Close();
    }
    #endregion

    #region Event Callback
    #endregion

    #endregion

    private GameObject mRoot;
    private LocalPlayerInfoData mLocalPlayerData;

    private int mGemID = -1;
    private GemItem mGemItem;

    private Button mBtnClose;
    private ScrollRect mScroll;

    // 入场动画播放标记，关闭回弹
    private bool mIsAnimEnd;
    /// <summary>
    /// Set only from the open parameters; it decides both button visibility and whether red points
    /// are added.
    /// </summary>
    private bool mIsOtherPlayer;
}
