/*
 * Shows the expedition battlefields and lets the player pick one and enter it. On setup the page
 * finds which entry of the shared expedition data is the current battlefield, raises that tile,
 * and fills the bottom bar with its name and reward items. It also fills every battlefield tile.
 * Tapping another tile makes that battlefield current and refreshes the bottom bar; tapping the
 * current tile again, or pressing Go, sends a scene-info request. The page listens for the reply
 * event from setup until Dispose, then runs a Lua map switch with the chosen index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;

public class UIExpeditionChooseBattlefieldPage : UIBasePage
{
    private GameObject mRoot = null;
    /// <summary>
    /// Shared expedition state from the local player; this page writes CurrentBattleField when a
    /// new tile is chosen, so the choice is kept in that object after the page closes.
    /// </summary>
    private ExpeditionData mExpeditionData;

    /// <summary>
    /// Index into Battlefields of the selected field. It is also the suffix of the tile name
    /// "Battlefield{n}" and the second argument of the Lua SwitchExpMap call.
    /// </summary>
    private int mCurIndex = 0;
    private GameObject mBottomGo = null;
    /// <summary>
    /// The tile now drawn on top; OnClickChooseBattlefield needs this old tile to play
    /// "Battlefield_up" on it before replacing it.
    /// </summary>
    private GameObject mCurGo = null;

    public static UIBasePage Creator()
    {
        UIExpeditionChooseBattlefieldPage uiExpedition = UIManager.Instance.UIRoot.AddComponent<UIExpeditionChooseBattlefieldPage>();
        uiExpedition.PageID = UIPageIDs.PAGE_ID_EXPEDITION_CHOOSE_BATTLEFIELD;
        uiExpedition.PageAnimInType = (int)UIAnimPlayScript.EAnimType.LOOK_AT_TWO_SIDE;
        uiExpedition.PageAnimOutType = UIBasePage.ANIM_NO;
        uiExpedition.IsLoadFromResource = false;
        uiExpedition.IsTop = true;
        uiExpedition.StrAssetBundle = new string[] { "ui/expedition:ExpeditionChooseBattlefieldUIPage" };
        return uiExpedition;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

    }

    public override void InitializePage()
    {
        base.InitializePage();
        // The reply to RequestGetSceneInfo arrives through this event, so the listener must exist
        // before any Go press; Dispose removes it.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_EXPEDITION_GET_SCENE_INFO, OnGetSceneInfo);
        mRoot = FindElementGo("ExpeditionChooseBattlefieldUIPage");
        mExpeditionData = GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr;
        //TopMenu
        GameObject topMenu = FindElementGo(mRoot, "TopMenu");
        InitAutoRefreshTopMenu(topMenu);

        //底部
        mBottomGo = FindElementGo(mRoot, "GrpBottomBar");
        Button btnTeam = FindElement<Button>(mBottomGo, "BtnTeam");
        AddButtonEventListener(btnTeam, OnClickTeam);

        Button btnShop = FindElement<Button>(mBottomGo, "BtnShop");
        AddButtonEventListener(btnShop, OnClickShop);

        Button btnRank = FindElement<Button>(mBottomGo, "BtnRank");
        AddButtonEventListener(btnRank, OnClickRank);

        Button btnGo = FindElement<Button>(mBottomGo, "BtnGo");
        AddButtonEventListener(btnGo, OnClickGoBattleField);
        Text lable = FindElement<Text>(mBottomGo, "BtnGo/Text");
        FillText(lable, KeywordsMgr.T("EXPEDITION_GO"));
        lable = FindElement<Text>(mBottomGo, "Text");
        FillText(lable, KeywordsMgr.T("EXPEDITION_MAYBE_DROP"));
        // FillBottom reads mBottomGo and mExpeditionData, so it must run after both are set above.
        FillBottom();
        GameObject goBattlefield = FindElementGo(mRoot, "GrpBattlefield");

        //找到当前战场的ID
        for (int i = 0; i < mExpeditionData.Battlefields.Length; i++)
        {
            // If no entry matches, mCurIndex keeps its earlier value, which is 0 on a first setup.
            if (mExpeditionData.CurrentBattleField == mExpeditionData.Battlefields[i])
            {
                mCurIndex = i;
                break;
            }
        }

        //置顶当前选择的战场图
        mCurGo = FindElementGo(goBattlefield, "Battlefield" + mCurIndex);
        // Only an open battlefield swaps to ImageOn and plays the lowering animation; a closed one
        // is only brought forward.
        if (mExpeditionData.CurrentBattleField.IsOpen)
        {
            DisActiveGo(FindElementGo(mCurGo, "ImageDown"));
            ActiveGo(FindElementGo(mCurGo, "ImageOn"));
            Animator anim = FindElement<Animator>(mCurGo, "ImageOn");
            anim.Play("Battlefield_down");
        }
        // In Unity UI the last sibling is drawn last, so the selected tile overlaps its
        // neighbours.
        mCurGo.transform.SetAsLastSibling();

        // FillBattlefieldInfo indexes Battlefields with the same j, so the array needs at least
        // EXPEDITION_SCENE_COUNT entries.
        for (int j = 0; j < ExpeditionData.EXPEDITION_SCENE_COUNT; j++)
        {
            int singleIndex = j;
            FillBattlefieldInfo(goBattlefield, singleIndex);
        }
    }

    public override void Dispose()
    {
        if (IsDisposed)
            return;

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_EXPEDITION_GET_SCENE_INFO, OnGetSceneInfo);

        mRoot = null;
        mExpeditionData = null;
        mBottomGo = null;
        base.Dispose();
    }

    public override void FillContent()
    {
        base.FillContent();


        Show();
    }

    /// <summary>
    /// Reuses the children named Item0, Item1, … under GrpDrop/List for the current battlefield's
    /// rewards. It clones Item0 when a slot is missing and hides slots past the reward count. Runs
    /// at setup and after each change of battlefield.
    /// </summary>
    private void FillBottom()
    {
        //填充文字
        Text Desc = FindElement<Text>(mBottomGo, "Name");
        FillText(Desc, mExpeditionData.CurrentBattleField.Name);

        GameObject goGrp = FindElementGo(mBottomGo, "GrpDrop/List");
        GameObject goItem0 = FindElementGo(goGrp, "Item0");

        ItemData[] rewards = mExpeditionData.CurrentBattleField.ShowReward;

        for (int i = 0; i < rewards.Length; i++)
        {
            ItemData item = rewards[i];
            GameObject go = FindElementGo(goGrp, "Item" + i.ToString());
            if (go == null)
            {
                // For example, 5 rewards with 3 existing slots clones Item0 twice, creating Item3
                // and Item4 with Item0's scale.
                go = Object.Instantiate(goItem0);
                go.transform.SetParent(goGrp.transform);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = goItem0.transform.localScale;
                go.name = "Item" + i.ToString();
            }
            //icon
            Image icon = FindElement<Image>(go, "ImgIcon");
            UIUtility.FillIcon(item.ID, icon);
            icon = FindElement<Image>(go, "ImgFrame");
            UIUtility.FillFrameByID(item.ID, icon);
            Text number = FindElement<Text>(go, "LblNumber");
            FillText(number, item.Count);
            Button theButton = go.GetComponent<Button>();
            if (theButton == null)
            {
                theButton = go.AddComponent<Button>();
            }
            else
            {
                // A reused slot still holds the listener from an earlier fill; clearing it stops
                // taps from firing several item-info calls.
                RemoveAllButtonListeners(theButton);
            }
            // The lambda captures the loop-local item, so each button reports its own item ID.
            AddButtonEventListener(theButton, (b) =>
            {
                OnCilckShowItemInfo(b, item.ID);

            });
            ActiveGo(go);
        }
        //处理超出道具信息
        int dataLength = rewards.Length;
        int objsCount = goGrp.transform.childCount;
        // For example, 2 rewards and 5 children hide Item2 through Item4; shown slots are
        // reactivated by the loop above on the next fill.
        for (int i = dataLength; i < objsCount; i++)
        {
            GameObject goItem = FindElementGo(goGrp, "Item" + i.ToString());
            if (goItem != null)
            {
                DisActiveGo(goItem);
            }
        }
    }

    private void FillBattlefieldInfo(GameObject parentGo, int index)
    {
        GameObject go = FindElementGo(parentGo, "Battlefield" + index);
        var battlefield = mExpeditionData.Battlefields[index];
        // For a null battlefield the tile's texts stay as they were, but the click listener below
        // is still attached.
        if (battlefield != null)
        {
            Text title = FindElement<Text>(go, "GrpTitle/Text");
            FillText(title, battlefield.Name);

            Image down = FindElement<Image>(go, "ImageDown");
            if (battlefield.IsOpen)
            {
                down.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
            else
            {
                // Closed battlefields draw ImageDown at alpha 100/255, about 0.39; open ones are
                // fully opaque.
                down.color = new Color(1.0f, 1.0f, 1.0f, 100.0f / 255.0f);
            }

            int length = battlefield.WeekTimes.Count;
            string times = string.Empty;
            // Builds the schedule text by joining the weekday keywords with commas and adding the
            // open suffix after the last one. For example, WeekTimes [1,3] gives
            // T("MSG_RESOURCE_WEEK_1") + "," + T("MSG_RESOURCE_WEEK_3") + T("MSG_RESOURCE_OPEN").
            // An empty list leaves the text empty.
            for (int i = 0; i < length; i++)
            {
                times += KeywordsMgr.T("MSG_RESOURCE_WEEK_" + battlefield.WeekTimes[i]);
                if (i != length - 1)
                {
                    times += ",";
                }
                else
                {
                    times += KeywordsMgr.T("MSG_RESOURCE_OPEN");
                }
            }

            Text time = FindElement<Text>(go, "BgImg/OpenTime");
            FillText(time, times);

            Text des = FindElement<Text>(go, "BgImg/IncreasedDamage");
            FillText(des, battlefield.DamageDes);
        }
        //函数回调
        Button button = FindElement<Button>(parentGo, "Battlefield" + index);
        // The tile index is passed as the listener parameter; OnClickChooseBattlefield casts it
        // back to int.
        AddButtonEventListener(button, OnClickChooseBattlefield, index);
    }

    private void OnClickTeam()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, null);
    }

    private void OnClickShop()
    {
        JSONObject param = new JSONObject();
        param.AddField("shopType", (int)EShopType.GLOBAL_ARENA);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SHOP, param);
    }

    private void OnClickRank()
    {
        JSONObject param = new JSONObject();
        param.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RANK, param);
    }

    private void OnClickChooseBattlefield(object param)
    {
        mCurIndex = (int)param;
        // Selecting a different field makes it current, lowers the old tile, raises the new one
        // and refills the bottom bar. A second tap on the current field acts as the Go button.
        if (mExpeditionData.CurrentBattleField != mExpeditionData.Battlefields[mCurIndex])
        {
            mExpeditionData.CurrentBattleField = mExpeditionData.Battlefields[mCurIndex];
            // ImageDown is shown again on the old tile and ImageOn plays its raising animation;
            // ImageOn itself is not deactivated here.
            ActiveGo(FindElementGo(mCurGo, "ImageDown"));
            Animator anim = FindElement<Animator>(mCurGo, "ImageOn");
            anim.Play("Battlefield_up");

            mCurGo = FindElementGo(mRoot, "GrpBattlefield/Battlefield" + mCurIndex);
            if (mExpeditionData.CurrentBattleField.IsOpen)
            {
                DisActiveGo(FindElementGo(mCurGo, "ImageDown"));
                ActiveGo(FindElementGo(mCurGo, "ImageOn"));
                anim = FindElement<Animator>(mCurGo, "ImageOn");
                anim.Play("Battlefield_down");
            }
            mCurGo.transform.SetAsLastSibling();

            FillBottom();
        }
        else
        {
            OnClickGoBattleField();
        }
    }

    private void OnClickGoBattleField()
    {
        if (mExpeditionData.CurrentBattleField.IsOpen)
        {
            // Throughout local hour 4, from 4:00 to 4:59, the request is not sent and a reset-time
            // message is shown instead.
            if (TimeSync.LocalDateTime.Hour == 4)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("EXPEDITION_BATTLEFIELD_IS_RESET_TIME"));
            }
            else
            {
                // The loading popup appears only when the request returns 0. Its id is kept in
                // mAnimActionId so that OnGetSceneInfo can close it.
                int result = mExpeditionData.RequestGetSceneInfo(mExpeditionData.CurrentBattleField.SceneID);
                if (result == 0)
                {
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
            }
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("EXPEDITION_BATTLEFIELD_NO_OPEN"));
        }
    }

    private void OnGetSceneInfo(CoreEvent evt)
    {
        // The loading popup is closed first, for success and for error replies alike.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        // Event data 0 means success; any other value is passed on as a server error code.
        if ((int)evt.Data == 0)
        {
            // The Lua call depends on two checks. With no "MainCity" GameObject in the scene it
            // goes through ExpWorldMgr; otherwise it goes through MainScreen. In both cases
            // isMainCity picks EXPEDITION_TO_MAINCITY or EXPEDITION_TO_PLAY.
            GameObject mainCity = GameObject.Find("MainCity");
            LuaTable theLuaTable = LuaScriptMgr.Instance.GetLuaTable("MainCity");
            theLuaTable = (LuaTable)theLuaTable["Instance"];
            // If MainCity.Instance is null in Lua, a successful reply switches no map.
            if (theLuaTable != null)
            {
                if (mainCity == null)
                {
                    if ((bool)theLuaTable["isMainCity"])
                    {
                        LuaScriptMgr.Instance.DoString(string.Format("ExpWorldMgr:GetInstance():SwitchExpMap({0},{1})", (int)GameMapType.EXPEDITION_TO_MAINCITY, mCurIndex));
                    }
                    else
                    {
                        LuaScriptMgr.Instance.DoString(string.Format("ExpWorldMgr:GetInstance():SwitchExpMap({0},{1})", (int)GameMapType.EXPEDITION_TO_PLAY, mCurIndex));
                    }
                }
                else if ((bool)theLuaTable["isMainCity"])
                {
                    LuaScriptMgr.Instance.DoString(string.Format("MainScreen.Instance:SwitchExpMap({0},{1})", (int)GameMapType.EXPEDITION_TO_MAINCITY, mCurIndex));
                }
                else
                {
                    LuaScriptMgr.Instance.DoString(string.Format("MainScreen.Instance:SwitchExpMap({0},{1})", (int)GameMapType.EXPEDITION_TO_PLAY, mCurIndex));
                }
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
}
