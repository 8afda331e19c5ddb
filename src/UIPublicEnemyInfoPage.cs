/*
 * Popup page showing one enemy's profile and up to five team members from a ResourceShipItem
 * passed in the open parameter as enemyInfo. InitOpenParam stores that item and asks its team data
 * for the team, and InitializePage wires the close button and fills the fields. FillContent shows
 * the page. Clicking a member opens the team page on that slot, except for NPC teams, which get a
 * message instead.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIPublicEnemyInfoPage : UIBasePage
{
    GameObject mRoot;
    ResourceShipItem mCurShipInfo;


    public static UIBasePage Creator()
    {
        var ui = UIManager.Instance.gameObject.AddComponent<UIPublicEnemyInfoPage>();
        ui.PageID = UIPageIDs.PAGE_ID_PUBLIC_ENEMY_PAGE;
        ui.IsLoadFromResource = false;
        ui.IsAutoDispose = true;
        ui.IsTop = true;
        ui.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        ui.PageAnimOutType = PageAnimType.ScaleOut;
        ui.StrAssetBundle = new string[] { "ui/commprefab:PublicEnemyInfo" };

        return ui;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        // FillEnemyInfo reads mCurShipInfo without a null check, so the page must be opened with
        // an enemyInfo field.
        if (OpenPara != null && OpenPara.HasField("enemyInfo"))
        {
            mCurShipInfo = (ResourceShipItem)OpenPara["enemyInfo"].obj;
            mCurShipInfo.TeamData.RequestTeamInfo(mCurShipInfo.EnemyInfo.Cid);
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();
        mRoot = FindElementGo("PublicEnemyInfo");

        var btn = FindElement<Button>(mRoot, "ImgFrame/BtnClose");
        AddButtonEventListener(btn, OnBtnCloseClick);

        DisActiveGo(FindElementGo(mRoot, "ImgFrame/GrpUp/Text"));
        DisActiveGo(FindElementGo(mRoot, "ImgFrame/GrpUp/Guild"));

        FillEnemyInfo();
    }

    public override void FillContent()
    {
        base.FillContent();

        Show();
    }

    public override void Dispose()
    {
        if (IsDisposed)
            return;

        mCurShipInfo = null;

        base.Dispose();
    }

    void FillEnemyInfo()
    {
        GameObject goImgFrame = FindElementGo(mRoot, "ImgFrame");
        GameObject goGrpUp = FindElementGo(goImgFrame, "GrpUp");

        GameObject goServer = FindElementGo(goGrpUp, "GameObject_Server");
        ActiveGo(goServer);

        var enemyInfo = mCurShipInfo.EnemyInfo;
        // 名字
        var tex = FindElement<Text>(goGrpUp, "Name");
        FillText(tex, enemyInfo.Name);

        tex = FindElement<Text>(goGrpUp, "LevelText");
        FillText(tex, KeywordsMgr.T("MSG_PUBLIC_LEVLE"));

        // 战力
        tex = FindElement<Text>(goGrpUp, "Fight");
        FillText(tex, enemyInfo.Combat);

        // 等级
        tex = FindElement<Text>(goGrpUp, "Rank");
        FillText(tex, enemyInfo.Level);

        // 公会
        tex = FindElement<Text>(goGrpUp, "Guild");
        FillText(tex, enemyInfo.GuildName);

        // 区服名称
        tex = FindElement<Text>(goServer, "Text_ServerName");
        // A ServerID of 0 shows the NPC server label; any other value formats the server area,
        // looked up from the enemy's Cid, into the cross-server template.
        if (enemyInfo.ServerID == 0)
            FillText(tex, KeywordsMgr.T("MSG_GLOBAL_ARENA_NPC_SERVER_NAME"));
        else
            FillText(tex, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_SERVER"), DataTableMgr.Instance.GetServerAreaIdByCid(enemyInfo.Cid)));

        // 头像
        var img = FindElement<Image>(goGrpUp, "Head");
        UIUtility.FillPlayerIcon(enemyInfo.HeadID, img);

        GameObject goGrpDown = FindElementGo(goImgFrame, "GrpDown");
        GameObject goGrpFellow = FindElementGo(goGrpDown, "GrpFellow");

        // Five fixed slots, Item0 to Item4; a slot is hidden when its index is past TeamFellows or
        // its entry is null; for example, three fellows leave Item3 and Item4 hidden.
        for (int i = 0; i < 5; i++)
        {
            GameObject goItem = FindElementGo(goGrpFellow, "Item" + i);
            if (i >= mCurShipInfo.TeamFellows.Length || mCurShipInfo.TeamFellows[i] == null)
            {
                DisActiveGo(goItem);
                continue;
            }
            ActiveGo(goItem);

            GameObject goImgFrame2 = FindElementGo(goItem, "ImgFrame");
            GameObject goImgCaptain = FindElementGo(goItem, "ImgCaptain");

            // 天赋、头像
            GameObject goSkin = goImgFrame2.transform.GetChild(0).gameObject;
            UIUtility.FillFellowSkin(mCurShipInfo.TeamFellows[i], goSkin, true, false, 0);

            // 队长标识
            if (mCurShipInfo.TeamFellows[i].IsCaptain)
                ActiveGo(goImgCaptain);
            else
                DisActiveGo(goImgCaptain);

            // 查看
            var btnFellow = FindElementGo(goSkin, "ImgFellow");
            if (btnFellow != null)
            {
                var btn = btnFellow.GetComponent<Button>();
                // A Button is added if ImgFellow has none; an existing one loses its listeners
                // first, so refilling does not stack click handlers.
                if (btn == null)
                {
                    btn = btnFellow.AddComponent<Button>();
                }
                else
                {
                    RemoveAllButtonListeners(btn);
                }
                // The slot index is passed as the listener argument and unboxed in OnClickPlayer.
                int index = i;
                AddButtonEventListener(btn, OnClickPlayer, index);
            }
        }
    }

    public void OnClickPlayer(object obj)
    {
        if(mCurShipInfo.TeamData.IsNpc)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_NO_SEE_NPC"));
            return;
        }
        int index = (int)obj;
        // The team page receives the enemy's team data and name, the clicked slot as openIndex,
        // and hideAll set to true.
        JSONObject info = new JSONObject();
        info.AddField("OtherPlayerTeam", mCurShipInfo.TeamData);
        info.AddField("OtherPlayerName", mCurShipInfo.EnemyInfo.Name);
        info.AddField("openIndex", index);
        info.AddField("hideAll", true);

        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, info);
    }

    void OnBtnCloseClick()
    {
        Close();
    }
}
