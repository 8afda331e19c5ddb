/*
 * Drives the guild building screen. When the page fills, it requests building info from the
 * current guild's building data and shows a loading animation. When the reply event arrives, it
 * builds one cloned row per building. Each row's check and donate buttons carry the row index,
 * which later selects a building into mCurBuidling for the detail panel or the donate panel. The
 * detail panel steps through levels by creating fresh items for the same building ID. The donate
 * panel checks the remaining donations and the player's currency before sending a request, and
 * listeners added in InitializePage are removed in Dispose.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildBuildingPage : UIBasePage
{
    /// <summary>
    /// Building state taken from the current guild in InitializePage; the building list, the
    /// remaining donation count and the requesting flag are all read from it.
    /// </summary>
    private GuildContrabuteData BuildingData;
    /// <summary>
    /// Building shown in the detail or donate panel. It is set from the list by a row index, but
    /// while browsing detail levels it is replaced by a new item, so it need not be an entry of
    /// BuildingData.Buildings.
    /// </summary>
    private GuildBuildingItem mCurBuidling;
    /// <summary>
    /// Panels are looked up lazily on first use and stay null until then, so their button wiring in
    /// InitInfoPart and InitDonatePart runs only once.
    /// </summary>
    private GameObject InfoPart;
    private GameObject DonatePart;
    private int IndexUp;
    /// <summary>
    /// Loading animation handles; -1 means none is shown, and the handlers only clear a handle
    /// above zero.
    /// </summary>
    private int mLoadingIndexBuildData = -1;
    private int mLoadingIndexBuildItem = -1;
    /// <summary>
    /// Level currently shown in the detail panel; the back and next buttons keep it between 1 and
    /// the building's MaxLevel.
    /// </summary>
    private int mNowCheckingLevel = -1;
    private int mIndex2 = -1;

    public static UIBasePage Creator()
    {
        // Factory: attaches the page to the UI root and sets its ID, scale-in animation and the
        // asset bundle entry its layout loads from.
        UIGuildBuildingPage page =
            UIManager.Instance.UIRoot.AddComponent<UIGuildBuildingPage>();
        page.PageID = UIPageIDs.PAGE_ID_GUILD_BUILDING;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.IsTop = true;
        page.IsLoadFromResource = false;
        page.StrAssetBundle = new string[] { "ui/guild:GuildBulidUIPage" };
        return page;
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Clears the requesting flags on a lost connection; otherwise they would stay as they were
        // when the reply was lost.
        BuildingData.IsRequesting = false;
        if (mCurBuidling != null)
        {
            mCurBuidling.IsRequesting = false;
        }
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    //处理UI信息
    public override void InitializePage()
    {
        base.InitializePage();
        // Listeners are registered here, before FillContent sends any request, and are removed
        // again in Dispose.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_Get_Building_Info, OnBuildingInfoEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_Guild_Donate_Info, OnDonateEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_Guild_Donate_Result, OnDonateResultEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnUIFreshEvt);
        BuildingData = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.BuildingData;
        Button btnClose = this.FindElement<Button>(this.TopMenu, "BtnBack");
        AddButtonEventListener(btnClose, OnClickClose);
        // Hides the add button on the guild currency display of the top menu.
        GameObject btnGuildMoney = FindElementGo(TopMenu, "GrpCurrency/GrpGuild/ButAdd");
        DisActiveGo(btnGuildMoney);
    }

    public override void FillContent()
    {
        base.FillContent();
        FillTopMenu();
        // A zero result means the request went out, so only then is a loading animation shown;
        // OnBuildingInfoEvt clears it and fills the list.
        int error = BuildingData.RequestBuildingInfo();
        if(error == 0){ mLoadingIndexBuildData = UIManager.Instance.PopupAnimLoading();}
        Show();
    }
    void FillTopMenu()
    {
        FillMenu(this.TopMenu);        
    }
    public override void Dispose()
    {
        // Makes a second Dispose a no-op, so listeners are not removed twice and base.Dispose runs
        // once.
        if (IsDisposed){return;}
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_Get_Building_Info, OnBuildingInfoEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_Guild_Donate_Info, OnDonateEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_Guild_Donate_Result, OnDonateResultEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnUIFreshEvt);
        BuildingData = null;
        mCurBuidling = null;
        InfoPart = null;
        DonatePart = null;
        base.Dispose();
    }
    void OnUIFreshEvt(CoreEvent evt)
    {
        // Any UI refresh event redraws the top menu.
        FillTopMenu();
    }
    //关闭界面
    void OnClickClose()
    {
        Close();
    }

    //填充建筑列表
    void FillBuildingList()
    {
        // Rows are reused by name. The first fill clones the "Group" template as Building0,
        // Building1 and so on, and later fills find them again, so button listeners are added only
        // when a row is created. All children are hidden first and only rows up to the list count
        // are shown again.
        GameObject go = FindElementGo("GuildBulidUIPage/AnimeMidRect/ImgFrame/Mask");
        GameObject goListParent = FindElementGo(go, "List");
        GameObject orige = FindElementGo(goListParent, "Group");
        if (orige == null)
        {
            return;
        }
        HideChild(goListParent.transform);
        List<GuildBuildingItem> items = BuildingData.Buildings;
        for (int i = 0; i < items.Count; i++)
        {
            GameObject building = FindElementGo(goListParent, "Building" + i);
            if (building == null)
            {
                building = GameObject.Instantiate(orige);
                building.transform.SetParent(goListParent.transform);
                building.transform.localScale = orige.transform.localScale;
                building.name = "Building" + i;
                Button btn = this.FindElement<Button>(building, "GrpUnlock/BtnCheck");
                int index = i;
                // The index passed with the listener later picks the building from
                // BuildingData.Buildings; all three buttons of a row share it.
                AddButtonEventListener(btn, OnClickCheck, index);
                btn = this.FindElement<Button>(building, "GrpUnlock/ Not full level/BtnDonate");
                AddButtonEventListener(btn, OnClickDonate, index);
                btn = this.FindElement<Button>(building, "GrpLock/BtnCheck");
                AddButtonEventListener(btn, OnClickCheck, index);
            }
            ActiveGo(building);
            FillBuilding(building, items[i]);
        }
        // The mask component is reset after the rows are rebuilt.
        MaskUI maskUI = go.GetComponent<MaskUI>();
        if(maskUI != null)
        {
            maskUI.Reset();
        }
    }

    void FillBuilding(GameObject building, GuildBuildingItem data)
    {
        // The Show trigger plays only for buildings whose LevelChanged flag is set.
        if (data.LevelChanged)
        {
            Animator animator = building.GetComponent<Animator>();
            if(animator != null)
            {
                animator.SetTrigger("Show");
            }
        }
        Image image = this.FindElement<Image>(building, "Image");
        FillBuildingIcon(data, image);

        Image left = this.FindElement<Image>(building, "GrpTitle/Left");
        FillNameFrame(left, data.Level);
        Image right = this.FindElement<Image>(building, "GrpTitle/Right");
        FillNameFrame(right, data.Level);
        Text txt = this.FindElement<Text>(building, "GrpTitle/LblTitle");
        FillText(txt, data.Name);

        txt = this.FindElement<Text>(building, "GrpTitle/Image/Text");
        FillText(txt, data.Level);

        GameObject ungo = FindElementGo(building, "GrpUnlock");
        GameObject golock = FindElementGo(building, "GrpLock");

        GameObject fullLevel = FindElementGo(ungo, " Full level");
        GameObject notFullLevel = FindElementGo(ungo, " Not full level");
        // Unlocked buildings show either the full-level group or the next-level progress; locked
        // ones show only the lock description.
        if (data.UnLocked)
        {
            DisActiveGo(golock);
            ActiveGo(ungo);
            if (data.IsLevelMax)
            {
                DisActiveGo(notFullLevel);
                ActiveGo(fullLevel);
            }
            else
            {
                ActiveGo(notFullLevel);
                DisActiveGo(fullLevel);
                Text before = this.FindElement<Text>(notFullLevel, "arrow/Before");
                Text after = this.FindElement<Text>(notFullLevel, "arrow/After");
                FillText(before, "Lv." + data.Level);
                FillText(after, "Lv." + (data.Level + 1));
                Slider slider = this.FindElement<Slider>(notFullLevel, "Progress");
                // Multiplying by 1.0f forces float division: 30 of 120 contribution gives 0.25,
                // where integer division would give 0.
                slider.value = (data.ContributionValue * 1.0f) / data.NextNeedContribution;
                FillText(this.FindElement<Text>(notFullLevel, "Progress/text"), 
                    data.ContributionValue + "/" + data.NextNeedContribution);
            }
        }
        else
        {
            DisActiveGo(ungo);
            ActiveGo(golock);
            txt = this.FindElement<Text>(golock, "Image/LblLevel");
            FillText(txt, data.LockDes);
        }
    }

    void FillNameFrame(Image img, int level)
    {
        if (img != null)
        {
            // Levels below 1 are treated as 1. If the sprite is still null after loading the
            // level's frame, the level 1 frame is used instead; for example, level 0 loads
            // Guild_BuildingName1, and level 7 tries Guild_BuildingName7 first.
            if (level <= 0)
            {
                level = 1;
            }
            FillImage(img, "res/guildatlas", "Guild_BuildingName" + level);
            if(img.sprite == null)
            {
                FillImage(img, "res/guildatlas", "Guild_BuildingName1");
            }
        }
    }

    //填充需求列表
    void FillMaterial(GameObject orige, GameObject parent, ContributeItem item, int index)
    {
        // Finds or clones the template as "item" plus the index under parent and shows it. An
        // existing button has its listeners cleared, and a missing one is added, so the slot keeps
        // no listeners from a previous fill.
        GameObject go = FindElementGo(parent, "item" + index);
        if(go == null)
        {
            go = GameObject.Instantiate(orige);
            go.transform.SetParent(parent.transform);
            go.transform.localScale = orige.transform.localScale;
            go.name = "item" + index;
        }
        ActiveGo(go);
        Button btn = go.GetComponent<Button>();
        if (btn == null)
        {
            btn = go.AddComponent<Button>();
        }
        else
        {
            RemoveAllButtonListeners(btn);
        }
    }
    //初始化详情界面
    void InitInfoPart()
    {
        // Runs once, when the detail panel is first found; these buttons act on mCurBuidling and
        // mNowCheckingLevel.
        Button btn = this.FindElement<Button>(InfoPart, "ImgFrame/BtnBack");
        AddButtonEventListener(btn, OnClickInfoBack);
        btn = this.FindElement<Button>(InfoPart, "ImgFrame/BtnNext");
        AddButtonEventListener(btn, OnClickInfoNext);
        btn = this.FindElement<Button>(InfoPart, "ImgFrame/BtnClose");
        AddButtonEventListener(btn, OnClickCloseInfoPart);
    }

    void OnClickInfoBack()
    {
        if(mCurBuidling == null)
        {
            return;
        }
        // Level 1 is the lowest level that can be viewed.
        if(mNowCheckingLevel <= 1)
        {
            return;
        }
        mNowCheckingLevel--;
        // A new item for the same building ID at the chosen level supplies that level's texts and
        // icon; it replaces mCurBuidling, so the field no longer points at the list entry.
        mCurBuidling = new GuildBuildingItem(mCurBuidling.ID, mNowCheckingLevel, true);
        FillInfoPart();
    }
    void OnClickInfoNext()
    {
        if (mCurBuidling == null)
        {
            return;
        }
        // Stops at MaxLevel: at level 3 of 5 next moves to 4, and at 5 it does nothing.
        if (mNowCheckingLevel == mCurBuidling.MaxLevel)
        {
            return;
        }
        mNowCheckingLevel++;
        mCurBuidling = new GuildBuildingItem(mCurBuidling.ID, mNowCheckingLevel, true);
        FillInfoPart();
    }
    void OnClickCloseInfoPart()
    {
        DisActiveGo(InfoPart);
    }
    //填充建筑详情
    void FillInfoPart()
    {
        ActiveGo(InfoPart);
        Text Descript = this.FindElement<Text>(InfoPart, "ImgFrame/Scroll/LblDetail");
        FillText(Descript, this.mCurBuidling.Des);
        Descript = this.FindElement<Text>(InfoPart, "ImgFrame/LblName");
        FillText(Descript, this.mCurBuidling.Name);
        Image img = this.FindElement<Image>(InfoPart, "ImgFrame/Image");
        FillBuildingIcon(mCurBuidling, img);
        GameObject go = FindElementGo(InfoPart, "ImgFrame/BtnNext");
        // Next and back are hidden at the ends of the range, matching the guards in
        // OnClickInfoNext and OnClickInfoBack.
        if(mNowCheckingLevel == mCurBuidling.MaxLevel)
        {
            DisActiveGo(go);
        }
        else
        {
            ActiveGo(go);
        }
        go = FindElementGo(InfoPart, "ImgFrame/BtnBack");
        if(mNowCheckingLevel == 1)
        {
            DisActiveGo(go);
        }
        else
        {
            ActiveGo(go);
        }
        go = FindElementGo(InfoPart, "ImgFrame/LblLevel");
        // Unlocked items show the viewed level and hide the lock label; locked ones hide the level
        // and show the lock description instead.
        if (mCurBuidling.UnLocked)
        {
            UIUtility.SetVisible(InfoPart.transform, "ImgFrame/LblLock", false);
            UIUtility.FillText(InfoPart.transform, "ImgFrame/LblLevel", "Lv." + mNowCheckingLevel, true);
        }else
        {
            UIUtility.SetVisible(InfoPart.transform, "ImgFrame/LblLevel", false);
            UIUtility.FillText(InfoPart.transform, "ImgFrame/LblLock", mCurBuidling.LockDes, true);
        }
    }
 
    void OnClickCheck(object param)
    {
        if (InfoPart == null)
        {
            InfoPart = FindElementGo("GuildBulidUIPage/InfoPart");
            InitInfoPart();
        }
       
        // The parameter is the row index set in FillBuildingList; viewing starts at the building's
        // current level.
        this.mCurBuidling = BuildingData.Buildings[(int)param];
        mNowCheckingLevel = mCurBuidling.Level;
        FillInfoPart();
    }
    
    //初始化捐赠界面
    void InitDonatePart()
    {
        Button btnClose = this.FindElement<Button>(DonatePart, "ImgFrame/BtnClose");
        AddButtonEventListener(btnClose, OnClickCloseDonatePart);
    }

    //开始捐赠
    void FillDonatePart()
    {
        ActiveGo(DonatePart);
        GameObject bigFrame = FindElementGo(DonatePart, "ImgFrame");
        Text times = this.FindElement<Text>(bigFrame, "LblTimes");
        // The remaining donation count comes from the shared building data, not from the selected
        // building.
        FillText(times, (string.Format(KeywordsMgr.T("MSG_GUILD_REMAIN_DONATE_COUNT"), BuildingData.DonateCount)));
        //初始化道具列表
        GameObject go = FindElementGo(bigFrame, "Mask/List");
        if(go != null)
        {
            // All slots are hidden first and only those for the current materials are shown again.
            HideChild(go.transform);
        }
        
        ContributeItem[] items = mCurBuidling.Materials;
        // item0 is the template for extra slots. Every fill clears and rewires each donate button,
        // so a reused slot commits only its current index.
        GameObject orige = FindElementGo(go, "item0");
        for (int i = 0; i < items.Length; i++)
        {
            GameObject curgo = FindElementGo(go, "item" + i);
            if(curgo == null)
            {
                curgo = GameObject.Instantiate(orige);
                curgo.transform.SetParent(go.transform);
                curgo.transform.localScale = orige.transform.localScale;
                curgo.name = "item" + i;
            }
            Button btn = this.FindElement<Button>(curgo, "BtnDonate");
            GameObject okGo = FindElementGo(curgo, "OK");
            RemoveAllButtonListeners(btn);
            int index = i;
            AddButtonEventListener(btn, OnClickDonateCommit, index);
            ActiveGo(curgo);
            FillDonateItem(items[i], curgo);       
        }
    }

    void OnClickDonateCommit(object param)
    {
        // Checks run in order: donations left, cost configuration present, then enough of the
        // first cost's currency. The request is sent only when all pass, and a loading animation
        // is shown only if it returned zero.
        if(BuildingData.DonateCount > 0)
        {
            ContributeItem citem = mCurBuidling.Materials[(int)param];
            if(citem == null || citem.Cost == null || citem.Cost.Length == 0)
            {
                Log.e("确少配置信息，请求失败");
                return;
            }
            // Only the first cost entry is checked; a cost of 100 with 80 owned goes to the
            // shortage branch.
            int count = GameMgr.Instance.LocalPlayerInfo.GetBaseMoney(citem.Cost[0].ID);
            if(count >= citem.Cost[0].Count)
            {
                int error = mCurBuidling.RequestDonate((int)param);
                if(error == 0)
                {
                    mLoadingIndexBuildItem = UIManager.Instance.PopupAnimLoading();
                }
            }
            else
            {
                //货币不足
                if(citem.Cost[0].ID == (int)EItemID.GOLD)
                {
                    UITipsMgr.Instance.ShowBuyGoldDlg(true);
                }else if(citem.Cost[0].ID == (int)EItemID.DIAMOND)
                {
                    UITipsMgr.Instance.ShowPayDlg();
                }      
                else if(citem.Cost.Length > 0)
                {
                    VirtualItem vi = VirtualItem.Creator(citem.Cost[0].ID);
                    UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("SOMETHING_NOT_ENOUGH"), vi.Name));
                }
            }
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_DONATE_COUNT_N_ENOUGH"));
        }
    }

    void FillDonateItem(ContributeItem item, GameObject go)
    {
        // Fills the rewards for one donation option, then, when it has a cost, the first cost's
        // currency icon, amount and name label.
        if (item == null || go == null)
        {
            return;
        }
        Text Descript = this.FindElement<Text>(go, "Donate/Amount");
        FillText(Descript, item.ContributeValue);
        Descript = this.FindElement<Text>(go, "Contribution/Amount");
        FillText(Descript, item.HonorNum);
        Descript = this.FindElement<Text>(go, "badge/Amount (1)");
        FillText(Descript, item.GuildCoinGot);
        if (item.Cost.Length > 0)
        {
            VirtualItem vi = VirtualItem.Creator(item.Cost[0].ID, item.Cost[0].Type, item.Cost[0].Count);
            Image img = this.FindElement<Image>(go, "BtnDonate/Image");
            Descript = this.FindElement<Text>(go, "BtnDonate/Text");
            UIUtility.FillCurrency(vi, img, Descript);
            Descript = this.FindElement<Text>(go, "Image/Amount ");
            FillText(Descript, vi.Name + KeywordsMgr.T("MSG_DONATE"));
        }
    }
    void FillBigMaterialIcon(ContributeItem item, Image img)
    {
        if(item != null && img != null)
        {
            
        }
    }
    void OnClickCloseDonatePart()
    {
        DisActiveGo(DonatePart);
    }


    void OnClickDonate(object param)
    {
        // The building is chosen before the panel lookup because FillDonatePart reads
        // mCurBuidling's materials.
        this.mCurBuidling = BuildingData.Buildings[(int)param];
        if (DonatePart == null)
        {
            DonatePart = FindElementGo("GuildBulidUIPage/DonatePart");
            InitDonatePart();
        }
        FillDonatePart();
    }

    void OnBuildingInfoEvt(CoreEvent evt)
    {
        // Clears the loading animation from FillContent, then fills the list for a zero reply code
        // or passes any other code to the server error handler.
        if(mLoadingIndexBuildData > 0){ UIManager.Instance.CleanAnimLoading(mLoadingIndexBuildData);}
        int ret = (int)evt.Data;
        if(ret == 0)
        {
            FillBuildingList();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(ret);
        }
    }

    void OnDonateEvt(CoreEvent evt)
    {
        if (mIndex2 > 0) { UIManager.Instance.CleanAnimLoading(mIndex2); }
        // A zero reply code refills the donate panel; any other code goes to the server error
        // handler.
        int ret = (int)evt.Data;
        if (ret == 0)
        {
            FillDonatePart();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(ret);
        }
    }
    void OnDonateResultEvt(CoreEvent evt)
    {
        if (mLoadingIndexBuildItem > 0) { UIManager.Instance.CleanAnimLoading(mLoadingIndexBuildItem); }
        // A null payload stops after the loading animation is cleared.
        if (evt.Data == null)
        {
            return;
        }
        int ret = (int)evt.Data;
        if (ret == 0)
        {
            // On success, a building that levelled up shows a level-up message and closes the
            // donate panel. Otherwise its donation message shows and the panel refills with the
            // updated count. Either way, the list and top menu are redrawn.
            if(mCurBuidling != null && mCurBuidling.LevelChanged)
            {
                UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_GUILD_LEVEL_UP_TO"), mCurBuidling.Name, mCurBuidling.Level));
                DisActiveGo(DonatePart);
            }
            else
            {
                UIManager.Instance.MessagePopUp(mCurBuidling.DonateDes);
                FillDonatePart();
            }       
            FillBuildingList();
            FillTopMenu();
        }else if(ret == 390)
        {
            //建筑已满级
            UIManager.Instance.DealServerErrorMessage(390);
            // The donate panel is closed and the list refreshed so the row shows its current
            // state, and then a message is shown.
            DisActiveGo(DonatePart);
            FillBuildingList();
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_BUIDING_HAS_BUILD"));

        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(ret);
        }
    }
    void FillBuildingIcon(GuildBuildingItem item,Image img)
    {
        // Does nothing when the item or the image is missing.
        if(item != null && img != null)
        {
            FillImage(img, "res/guildatlas", item.IconName);
        }      
    }
}
