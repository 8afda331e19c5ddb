/*
 * Shows a resource ship's details, either the player's own ship or an enemy's, chosen by the
 * isMyShip open parameter. InitializePage subscribes to three events and requests ship data;
 * OnGetShipInfo then stores the ship in mCurShipInfo, sizes the frame for the chosen mode, fills
 * rewards through FillEnemyInfo and starts the countdown. Own ships get an accelerate button and
 * enemy ships a rob button. Robbing prepares a scene and starts a battle, and the dungeon-auth
 * event closes the page and either simulates or plays it. Update counts down the sailing time and
 * closes the page at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICrossServiceResourceShipInfoPage : UIBasePage
{    
    private LocalPlayerInfoData mLocalData;
    
    private GameObject mRoot;
    private GameObject mFrameGo;
    private GameObject mUpGo;
    /// <summary>
    /// Set only after a successful ship-info or sea-info response; every handler below reads it
    /// without a null check, so they must not run before one of those responses.
    /// </summary>
    private ResourceShipItem mCurShipInfo;
    /// <summary>
    /// Defaults to false, so a page opened without the isMyShip field shows an enemy ship.
    /// </summary>
    private bool mIsMyShip = false;
    
    private Text mTimeLbl;
    /// <summary>
    /// Whole seconds of sailing left, computed from EndSailingTime minus server time and then
    /// decremented locally once per second by Update.
    /// </summary>
    private long mRestTime;
    
    /// <summary>
    /// Gates Update so the countdown does not run before mCurShipInfo and mRestTime exist.
    /// </summary>
    private bool mbInitialized = false;
    /// <summary>
    /// Starts at 1 so the first Update after initialization updates the label immediately instead
    /// of waiting a full second.
    /// </summary>
    private float mUpdateSeconds = 1.0f;
    
    /// <summary>
    /// Factory that attaches the page to the UI root and sets its animation, layering, disposal and
    /// asset-bundle options before returning it.
    /// </summary>
    public static UIBasePage Creator()
    {
        UICrossServiceResourceShipInfoPage kPage = UIManager.Instance.UIRoot.AddComponent<UICrossServiceResourceShipInfoPage>();
        kPage.PageID = UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SHIP_INFO;
        kPage.PageAnimInType = 1;
        kPage.PageAnimOutType = UIBasePage.ANIM_NO;
        kPage.IsLoadFromResource = false;
        kPage.IsTop = true;
        kPage.IsAutoDispose = true;
        kPage.StrAssetBundle = new string[]{"ui/resource:CrossServiceResourceShipInfoUIPage"};
        
        return kPage;
    }

    /// <summary>
    /// InitializePage reads mIsMyShip when it sends the ship request, so this flag must be set
    /// before that call.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        
        if (OpenPara != null)
        {
            if (OpenPara.HasField("isMyShip"))
            {
                mIsMyShip = OpenPara["isMyShip"].b;
            }
        }
    }

    /// <summary>
    /// Listeners added here are removed in Dispose with the same delegates; keep the two lists in
    /// step.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();
        
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CROSS_SERVICE_RESOURCE_GET_SEA_INFO, OnGetSeaInfo);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CROSS_SERVICE_RESOURCE_GET_SHIP_INFO, OnGetShipInfo);
        EventMgr.Instance.AddEventListener((int)GameEventType.DUNGEON_AUTH_OK, OnRequestEnterDungeon);

        mLocalData = GameMgr.Instance.LocalPlayerInfo;
        
        mRoot = FindElementGo("CrossServiceResourceShipInfoUIPage");
        mFrameGo = FindElementGo(mRoot, "ImgFrame");
        mUpGo = FindElementGo(mFrameGo, "GrpUp");

        mTimeLbl = FindElement<Text>(mUpGo, "GrpRestTime/Time");

        Button closeBtn = FindElement<Button>(mFrameGo, "BtnClose");
        AddButtonEventListener(closeBtn, OnClickClose);

        Button enemyInfoBtn = FindElement<Button>(mUpGo, "ImgWay");
        AddButtonEventListener(enemyInfoBtn, OnClickEnemyInfo);

        // The loading animation is shown only when the request is accepted locally; OnGetShipInfo
        // clears it with the same mAnimActionId.
        int errorCode = mLocalData.CrossServiceResourceMgr.RequestGetShipInfo(mIsMyShip);
        if (errorCode == (int)PlayerServerErrorCode.OK)
        {
            this.mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    public override void Dispose()
    {
        // Guard keeps a second Dispose from removing listeners or clearing the base twice.
        if (this.IsDisposed)
            return;

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CROSS_SERVICE_RESOURCE_GET_SEA_INFO, OnGetSeaInfo);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CROSS_SERVICE_RESOURCE_GET_SHIP_INFO, OnGetShipInfo);
        EventMgr.Instance.RemoveEventListener((int)GameEventType.DUNGEON_AUTH_OK, OnRequestEnterDungeon);

        mRoot = null;
        mFrameGo = null;
        mUpGo = null;

        // base
        base.Dispose();
    }


    public override void FillContent()
    {
        base.FillContent();

        Show();
    }
    
    /// <summary>
    /// Fills the header and reward grid from mCurShipInfo, which must already be set. Robbery
    /// effects use RESOURCE_ROB_SCALE in ten-thousandths: each successful robbery keeps (10000 -
    /// scale) / 10000 of an amount, rounded down.
    /// </summary>
    private void FillEnemyInfo()
    {
        Image shipBG = FindElement<Image>(mUpGo, "shipImg");
        UIBasePage.FillImage(shipBG, "ui/icon/ship", mCurShipInfo.ImgName);
        
        ResourceEnemyItem enemyInfo = mCurShipInfo.EnemyInfo;

        Text fightText = FindElement<Text>(mUpGo, "GrpFight/Fight");
        UIBasePage.FillText(fightText, enemyInfo.Combat);

        Text levelText = FindElement<Text>(mUpGo, "GrpPlayer/Level");
        UIBasePage.FillText(levelText, "LV" + enemyInfo.Level);

        Text nameText = FindElement<Text>(mUpGo, "GrpPlayer/Name");
        UIBasePage.FillText(nameText, enemyInfo.Name);

        Text robCountText = FindElement <Text>(mUpGo, "GrpRobCount/Count");
        Text robCountDescText = FindElement<Text>(mUpGo, "GrpRobCount/Text");
        Text titleText = FindElement<Text>(mUpGo, "GrpTitle/Text");
        
        ItemData[] profits = null;
        GameObject robCount2GO = FindElementGo(mUpGo, "GrpRobCount_2");
        // An enemy ship shows how many robberies it can still take; an own ship shows how often it
        // has been robbed and what it lost.
        if (mIsMyShip == false)
        {
            UIBasePage.DisActiveGo(robCount2GO);
            
            profits = mLocalData.CrossServiceResourceMgr.GetEnemyCurrentProfit();
            UIBasePage.FillText(robCountText, mCurShipInfo.RestBeRobbedNum + "/" + CrossServiceResourceData.RESOURCE_SHIP_CAN_BE_ROBBED_NUM);
            UIBasePage.FillText(robCountDescText, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_CAN_BE_ROBBED"));
            UIBasePage.FillText(titleText, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_ROB_TITLE_BY_OTHER"));
        }
        else
        {
            UIBasePage.ActiveGo(robCount2GO);
            
            profits = mLocalData.CrossServiceResourceMgr.GetCurrentProfit();

            string robNumStr = string.Empty;
            // Only the first profit entry contributes to the loss text, so profits must hold at
            // least one item in this mode.
            for (int i = 0; i < 1; i++)
            {
                if (i != 0)
                    robNumStr += ",";
                
                ItemData item = profits[i];
                
                string itemName = string.Empty;
                ItemTable itemTable = DataTableMgr.Instance.GetItemTable(item.ID);
                if (itemTable != null)
                    itemName = itemTable.Name;

                int usedNum = item.Count;
                // With a scale of 2000 and Count 1000, two successful robberies give 800 then 640,
                // so the loss shown is 360.
                for (int j = 0; j < mCurShipInfo.BeRobbedSuccessNum; j++)
                {
                    usedNum = (int)Mathf.Floor((10000 - CrossServiceResourceData.RESOURCE_ROB_SCALE) / 10000.0f * usedNum);
                }

                robNumStr = robNumStr + itemName + "*" + (item.Count - usedNum);
            }
            
            UIBasePage.FillText(robCountText, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_BE_ROBBED_ITEM"), mCurShipInfo.BeRobbedNum));
            
            UIBasePage.FillText(FindElement<Text>(robCount2GO, "Count"), robNumStr);
            UIBasePage.FillText(FindElement<Text>(robCount2GO, "Text"), KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_LOSS"));
            UIBasePage.FillText(robCountDescText, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_HAVE_BE_ROBBED"));
            UIBasePage.FillText(titleText, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_ROB_TITLE_BY_ME"));
        }        

        GameObject content = FindElementGo(mUpGo, "Mask/GridContent");
        GameObject item0Template = FindElementGo(content, "Item0");
        // Grid cells are reused by name "Item" plus index; missing ones are cloned from Item0,
        // which must exist in the prefab.
        for (int i = 0; i < profits.Length; i++)
        {
            ItemData itemData = profits[i];
            GameObject item = FindElementGo(content, "Item" + i);
            if (item == null)
            {
                item = GameObject.Instantiate(item0Template);
                item.transform.SetParent(content.transform);
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = item0Template.transform.localScale;
                item.name = "Item" + i;
            }

            Image iconBG = FindElement<Image>(item, "ImgItem");
            UIUtility.FillIcon(itemData.ID, iconBG);

            iconBG = FindElement<Image>(item, "ImgFrame");
            UIUtility.FillFrameByID(itemData.ID, iconBG);

            Text amountText = FindElement<Text>(item, "LblAmount");
            int amount = 0;
            if (mIsMyShip == false)
            {
                amount = itemData.Count;
                // For an enemy, the first reward (and the score item) is first reduced by earlier
                // robberies, then cut to the robbed share: with Count 1000, scale 2000 and one
                // prior robbery, 1000 becomes 800, and floor(800 * 0.2) gives 160.
                if (i == 0 || itemData.ID == (int)EItemID.CrossServiceResouceScore)  //对手
                {
                    for (int j = 0; j < mCurShipInfo.BeRobbedSuccessNum; j++)
                    {
                        amount = (int)Mathf.Floor((10000 - CrossServiceResourceData.RESOURCE_ROB_SCALE) / 10000.0f * amount);
                    }    
                }

                amount = (int)Mathf.Floor(amount * (CrossServiceResourceData.RESOURCE_ROB_SCALE / 10000.0f));
            }
            else    //自己
            {
                amount = itemData.Count;
                // For an own ship only the first reward is reduced, showing what remains after
                // robberies.
                if (i == 0)
                {
                    for (int j = 0; j < mCurShipInfo.BeRobbedSuccessNum; j++)
                    {
                        amount = (int)Mathf.Floor((10000 - CrossServiceResourceData.RESOURCE_ROB_SCALE) / 10000.0f * amount);
                    }
                }
            }
            
            UIBasePage.FillText(amountText, amount);

            Button btn = item.GetComponent<Button>();
            if (btn == null)
            {
                btn = item.AddComponent<Button>();
            }
            else
            {
                // FillEnemyInfo can run again on a sea-info update, so old listeners are removed
                // before adding a new one to avoid stacked handlers.
                RemoveAllButtonListeners(btn);
            }
            
            // itemData is declared inside the loop, so each closure captures its own item ID.
            AddButtonEventListener(btn, (Button b) =>
            {
                OnCilckShowItemInfo(b, itemData.ID);
            });

            UIBasePage.ActiveGo(item);
        }

        // Hides leftover cells from an earlier, longer reward list; the loop bound is the child
        // count, and names are looked up by index.
        for (int i = content.transform.childCount, j = profits.Length; j < i; j++)
        {
            GameObject item = FindElementGo(content, "Item" + j);
            if (item != null)
            {
                UIBasePage.DisActiveGo(item);
            }
        }
    }
    
    /// <summary>
    /// Checks the VIP accelerate limit, then credit against the cost of the next acceleration,
    /// before sending the speed-up request.
    /// </summary>
    private void OnClickAccelerate()
    {
        CrossServiceResourceData crossServiceMgr = mLocalData.CrossServiceResourceMgr;

        // AccelerateNumber counts accelerations already used and is also the index passed to the
        // cost lookup.
        if (crossServiceMgr.AccelerateNumber >= mLocalData.VIP.CurVipItem.CrossServiceResourceAccelerateTimes)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_NO_HAVE_ACCELERATE_TIMES"));
            return;
        }

        if (mLocalData.Credit < mLocalData.VIP.GetBuyFreightAccelerateCost(crossServiceMgr.AccelerateNumber))
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
            return;
        }

        int errorCode = crossServiceMgr.RequestSpeedUp();
        if (errorCode == (int)PlayerServerErrorCode.OK)
        {
            this.mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    /// <summary>
    /// Rejects the rob in this order: ship no longer sailing, already robbed by this player, ship
    /// has no robberies left, player has no robs left.
    /// </summary>
    private void OnClickRob()
    {
        if (mCurShipInfo.EndSailingTime <= TimeSync.ServerTimeSeconds)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_NO_SHIP_IS_SAILING"));
            return;
        }

        if (mCurShipInfo.IsBeRobbed == true)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_HAVE_BE_ROBED_BY_ME"));
            return;
        }

        if (mCurShipInfo.RestBeRobbedNum <= 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_NO_BE_ROBBED_NUMBER"));
            return;
        }

        if (mLocalData.CrossServiceResourceMgr.RestRobNumber <= 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_NO_ROB_NUM"));
            return;
        }

        // The scene and dungeon are set on SceneMgr before StartBattle.
        SceneItem tmpScene = new SceneItem(19001, SceneType.SceneType_19);
        DungeonItem tmpDungeon = new DungeonItem(19001, 1900101);
        mLocalData.SceneMgr.CurSceneItem = tmpScene;
        mLocalData.SceneMgr.CurSceneItem.CurrentDungeon = tmpDungeon;
        
        // Cleared so the battle counts as a normal rob rather than a revenge.
        mLocalData.CrossServiceResourceMgr.IsRevenge = false;

        BattleStartEndMgr battleStartMgr = mLocalData.BattleStartEndMgr;
        //3.请求战斗
        battleStartMgr.StartBattle();
    }

    private void OnClickEnemyInfo()
    {
        JSONObject jso = new JSONObject();
        jso.AddField("overlap", true);
        jso.AddField("enemyInfo", mCurShipInfo);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PUBLIC_ENEMY_PAGE, jso);
    }

    
    private void OnClickClose()
    {
        Close();
    }

    /// <summary>
    /// On success, picks CurrentShip or EnemyShip by mode, resizes the frame (580 high with the top
    /// group raised 40 for own ships, 500 otherwise) and toggles accelerate versus rob controls.
    /// </summary>
    private void OnGetShipInfo(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        int errorCode = (int)evt.Data;
        if (errorCode == (int)PlayerServerErrorCode.OK)
        {
            GameObject accelerateGroup = this.FindElementGo(mFrameGo, "GrpAccelerate");
            GameObject robBtn = this.FindElementGo(mFrameGo, "BtnRob");

            RectTransform frameRectTrans = mFrameGo.GetComponent<RectTransform>();
            RectTransform upRectTrans = mUpGo.GetComponent<RectTransform>();
            if (mIsMyShip == true)
            {
                mCurShipInfo = mLocalData.CrossServiceResourceMgr.CurrentShip;

                frameRectTrans.sizeDelta = new Vector2(frameRectTrans.sizeDelta.x, 580);
                upRectTrans.anchoredPosition = new Vector2(0, 40);
                UIBasePage.ActiveGo(accelerateGroup);
                UIBasePage.DisActiveGo(robBtn);

                Button accelerateBtn = this.FindElement<Button>(accelerateGroup, "BtnBtnAccelerate");
                AddButtonEventListener(accelerateBtn, OnClickAccelerate);

                Text costText = this.FindElement<Text>(accelerateGroup, "BtnBtnAccelerate/Cost");
                UIBasePage.FillText(costText, mLocalData.VIP.GetBuyFreightAccelerateCost(mLocalData.CrossServiceResourceMgr.AccelerateNumber));

                costText = this.FindElement<Text>(accelerateGroup, "BG/Text");
                UIBasePage.FillText(costText, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_ACCELERATE"), CrossServiceResourceData.RESOURCE_ROB_ACCELERATE_MINUTE));
            }
            else
            {
                mCurShipInfo = mLocalData.CrossServiceResourceMgr.EnemyShip;

                frameRectTrans.sizeDelta = new Vector2(frameRectTrans.sizeDelta.x, 500);
                upRectTrans.anchoredPosition = Vector2.zero;
                UIBasePage.DisActiveGo(accelerateGroup);
                UIBasePage.ActiveGo(robBtn);

                Button actionBtn = FindElement<Button>(mFrameGo, "BtnRob");
                AddButtonEventListener(actionBtn, OnClickRob);
            }
            
            FillEnemyInfo();

            mRestTime = mCurShipInfo.EndSailingTime - (long)TimeSync.ServerTimeSeconds;

            // Set last so Update only starts counting once mRestTime is valid.
            mbInitialized = true;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(errorCode);
        }
    }

    /// <summary>
    /// The page closes on every result, success or error, before the battle begins.
    /// </summary>
    private void OnRequestEnterDungeon(CoreEvent evt)
    {
        Close();

        int errorCode = (int)evt.Data;
        if (errorCode == (int)PlayerServerErrorCode.OK)
        {
            PlayerActor[] enemys = mLocalData.CrossServiceResourceMgr.EnemyShip.TeamFellows;
            FightTeamPrefab teamPrefab = mLocalData.FightTeamData.CurrentActiveTeamPrefab;
            PlayerActor[] actors = teamPrefab.Actors;
            if (mLocalData.CrossServiceResourceMgr.IsSkipBattle)
            {
                JSONObject battleParam = BattleShareData.SimulateBattle(19001, 1900101, teamPrefab.Actors, enemys,
                    teamPrefab.CaptainID, mLocalData.CrossServiceResourceMgr.EnemyShip.TeamCaptain,
                    mLocalData.FightPower, mLocalData.CrossServiceResourceMgr.EnemyShip.EnemyInfo.Combat);

                int isWin = 0;

                // The simulation's first entry decides the outcome: any value above zero is a win
                // (1), zero or below a loss (0).
                if (battleParam[0].i <= 0)
                    isWin = 0;
                else
                    isWin = 1;

                mLocalData.CrossServiceResourceMgr.RequestEndBattle(isWin, battleParam);
            }
            else
            {
                BattleShareData.PlayBattle(19001, 1900101, enemys, GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr.EnemyShip.TeamData.CaptainID, null, true, false);
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(errorCode);
        }
    }

    /// <summary>
    /// Refreshes from CurrentShip whatever the page mode, updating the countdown, the next
    /// accelerate cost and the reward grid.
    /// </summary>
    private void OnGetSeaInfo(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        int errorCode = (int)evt.Data;
        if (errorCode == (int)PlayerServerErrorCode.OK)
        {
            mCurShipInfo = mLocalData.CrossServiceResourceMgr.CurrentShip;

            mRestTime = mCurShipInfo.EndSailingTime - (long)TimeSync.ServerTimeSeconds;
            Text costText = this.FindElement<Text>(mFrameGo, "GrpAccelerate/BtnBtnAccelerate/Cost");
            UIBasePage.FillText(costText, mLocalData.VIP.GetBuyFreightAccelerateCost(mLocalData.CrossServiceResourceMgr.AccelerateNumber));

            FillEnemyInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(errorCode);
        }
    }
    
    private void Update()
    {
        if (mbInitialized == false)
            return;
    
        mUpdateSeconds += Time.deltaTime;
        
        if (mUpdateSeconds >= 1.0f)
        {
            // The decrement happens before the check, so the page closes on the tick after zero
            // has been shown.
            mRestTime--;
            if (mRestTime < 0)
            {
                Close();
                return;
            }
            
            // Formats seconds as hours, minutes and seconds; 3725 becomes 01:02:05.
            UIBasePage.FillText(mTimeLbl, string.Format("{0:D2}:{1:D2}:{2:D2}", mRestTime / 3600, (mRestTime % 3600) / 60, mRestTime % 60));
            mUpdateSeconds = 0.0f;
        }
    }
}
