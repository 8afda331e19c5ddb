/*
 * Shows the guild battle preparation screen with its rules, the player's guild activity and rank,
 * last champion and rank rewards. Opening runs InitOpenParam, then InitializePage, then
 * FillContent. FillContent shows static content and asks for base info. The reply comes back as an
 * event, and only then is the guild info and reward list filled in. Once a second, at most, Update
 * polls the battle date, and when the score ranking stage is reached it swaps this page for the
 * battle list.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildBattlePreparePage : UIBasePage
{
    /// <summary>
    /// Root of the frame that FillInfo and FillGuildInfoPart search under, so it must be found
    /// before the first base info event is handled.
    /// </summary>
    GameObject mGrpFrame;
    GuildBattleData mGuildBattleData;
    GuildItem mMyGuild;

    /// <summary>
    /// Factory that adds the page as a component on the UI root and sets its ID, scale-in animation
    /// and asset bundle path.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIGuildBattlePreparePage page = UIManager.Instance.UIRoot.AddComponent<UIGuildBattlePreparePage>();
        page.PageID = UIPageIDs.PAGE_GUILD_BATTLE_PREPARE;
        page.PageAnimInType = (int)UIAnimPageType.UIAnim_SCALE;
        page.PageAnimOutType = (int)UIAnimPageType.UIAnim_None;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.StrAssetBundle = new string[] { "ui/guild:GuildFightReadyUIPage" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // Both references are cached here and used by every fill method, so they must be set
        // before FillContent.
        mMyGuild = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
        mGuildBattleData = GameMgr.Instance.LocalPlayerInfo.GuildBattleData;
    }

    public override void InitializePage()
    {
        // The listener is added before base initialisation so no base info reply can arrive
        // unheard.
        RegisterEvents();
        base.InitializePage();

        mGrpFrame = FindElementGo("GuildFightReadyUIPage/ImgFrame");

        GameObject topMenu = FindElementGo("GuildFightReadyUIPage/TopMenu");
        InitMenu(topMenu);

        Button btnBack = FindElement<Button>(topMenu, "BtnBack");
        AddButtonEventListener(btnBack, OnClickClose);
    }

    public override void FillContent()
    {
        base.FillContent();
        FillTopMenu();
        FillRule();
        Show();
        // Guild and reward data are filled only when OnBaseInfoEvt receives the reply to this
        // request.
        mGuildBattleData.RequestBaseInfo();
    }

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        // Removing the listener stops later base info events from calling FillInfo on a disposed
        // page with null data.
        UnregisterEvents();

        mGrpFrame = null;
        mGuildBattleData = null;
        mMyGuild = null;

        base.Dispose();
    }

    void RegisterEvents()
    {
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_BATTLE_BASE, OnBaseInfoEvt);
    }

    void UnregisterEvents()
    {
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_BATTLE_BASE, OnBaseInfoEvt);
    }

    /// <summary>
    /// Seconds since the last date check, so the check runs once every 5 seconds instead of every
    /// frame.
    /// </summary>
    float mRunTime = 0;
    /// <summary>
    /// Latches after the first switch so the list page is opened only once, even if Update runs
    /// again before the page closes.
    /// </summary>
    bool dayPassed = false;
    void Update()
    {
        mRunTime += Time.deltaTime;
        if (mRunTime >= 5)
        {
            // Compares enum values as ints, so any date at or after the score ranking stage counts
            // as passed.
            if (!dayPassed && (int)mGuildBattleData.Date >= (int)GuildBattleDateType.EDATE_SCORE_RANK)
            {
                dayPassed = true;
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_GUILD_BATTLE_LIST, null);
                OnClickClose();
            }

            mRunTime = 0;
        }
    }

    void FillTopMenu()
    {
        GameObject topMenu = FindElementGo("GuildFightReadyUIPage/TopMenu");
        FillMenu(topMenu);
    }

    void FillRule()
    {
        Text rule = FindElement<Text>("GuildFightReadyUIPage/ImgFrame/Rule");
        if (rule != null)
        {
            string ruleText = mGuildBattleData.GetRule();
            // Turns escape sequences in the rule string, such as a backslash followed by n, into
            // real characters before display.
            ruleText = Regex.Unescape(ruleText);
            rule.text = ruleText;
        }
    }

    void FillInfo()
    {
        FillGuildInfoPart();
        GameObject grpChampion = FindElementGo(mGrpFrame, "Champion");
        Text txtElement;
        // With no last champion name the champion group is hidden.
        if (mGuildBattleData.LastChampionName != string.Empty)
        {
            ActiveGo(grpChampion);
            txtElement = FindElement<Text>(mGrpFrame, "Champion/Name");
            FillText(txtElement, mGuildBattleData.LastChampionName);
        }
        else
        {
            DisActiveGo(grpChampion);
        }
        GameObject ItemList = FindElementGo(mGrpFrame, "GrpItem/Mask/List");
        // Item0 is the template, and further items are cloned from it as needed.
        GameObject ItemModel = FindElementGo(ItemList, "Item0");
        if (ItemModel != null)
        {
            List<GuildRankReward> rewards = mGuildBattleData.Rewards;
            for (int i = 0; i < rewards.Count; ++i)
            {
                // Items are looked up by name, so a repeated fill reuses the objects already made
                // instead of cloning again.
                GameObject itemInstance = FindElementGo(ItemList, "Item" + i);
                if (itemInstance == null)
                {
                    itemInstance = GameObject.Instantiate(ItemModel);
                    itemInstance.transform.SetParent(ItemList.transform);
                    itemInstance.transform.localScale = Vector3.one;
                    itemInstance.name = "Item" + i;
                }

                Button item = itemInstance.GetComponent<Button>();
                if (item != null)
                {
                    // Clearing old listeners keeps a refill from stacking several click handlers
                    // on one item.
                    item.onClick.RemoveAllListeners();
                    int index = i;
                    AddButtonEventListener(item, OnClickReward, index);
                }

                FillItem(itemInstance, rewards[i]);
                ActiveGo(itemInstance);
            }
        }
    }

    void FillGuildInfoPart()
    {
        GameObject infoPart = FindElementGo(mGrpFrame, "InfoPart");
        Text txtElement = FindElement<Text>(infoPart, "Name");
        FillText(txtElement, mMyGuild.Name);

        txtElement = FindElement<Text>(infoPart, "Liveness/Amount");
        FillText(txtElement, mGuildBattleData.ActivePoint);

        txtElement = FindElement<Text>(infoPart, "Rank/Amount");
        // Ranks up to 16 show just the number. A rank of 20 shows "20" followed by the out-of-rank
        // text.
        if (mGuildBattleData.ActiveRank <= 16)
        {
            FillText(txtElement, mGuildBattleData.ActiveRank);
        }
        else
        {
            FillText(txtElement, mGuildBattleData.ActiveRank + KeywordsMgr.T("MSG_GUILD_BATTLE_OUT_RANK"));
        }
    }

    void FillItem(GameObject item, GuildRankReward reward)
    {
        Image icon = FindElement<Image>(item, "ImgItem");
        UIUtility.FillIcon(reward, icon);

        icon = FindElement<Image>(item, "ImgItem/ImgFrame");
        UIUtility.FillFrame(reward, icon);
    }

    void OnClickReward(object param)
    {
        List<GuildRankReward> rewards = mGuildBattleData.Rewards;
        if (rewards == null)
        {
            return;
        }
        int index = (int)param;
        // The index is checked against the current list, since the rewards may have changed since
        // the items were built.
        if (index >= 0 && index < rewards.Count)
        {
            JSONObject jsonObject = new JSONObject();
            jsonObject.AddField("boxId", rewards[index].ID);
            jsonObject.AddField("overlap", true);
            jsonObject.AddField("title", rewards[index].Name);
            UIManager.Instance.OpenPage((int)EPageType.EPT_BoxItem, jsonObject);
        }
    }

    void OnClickClose()
    {
        Close(null);
    }

    void OnBaseInfoEvt(CoreEvent evt)
    {
        // The event data carries the server result code for the base info request.
        int retval = (int)(evt.Data);

        if (retval == (int)LC.Protocal.ErrorType.EET_OK)
        {
            FillInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(retval);
        }
    }
}
