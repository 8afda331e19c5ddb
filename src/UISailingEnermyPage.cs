/*
 * Shows a popup with an expedition enemy's profile and team. InitOpenParam takes the enemy object
 * from the open parameters and starts a team-info request for it. Fill writes the name, rank,
 * guild, server and head into the top group, and fills one slot per team fellow in the bottom
 * group. Tapping a fellow opens the team-view page at that slot, unless the enemy team is an NPC
 * team.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISailingEnermyPage : UIBasePage
{
    public UISailingEnermyPage() { }

    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UISailingEnermyPage>();
        page.PageID = UIPageIDs.PAGE_ID_SAILING_ENERMY;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new string[] { "ui/Expedition:SailingEnemyInfo" };
        return page;
    }

    /// <summary>
    /// Root of the popup; Fill and the close button are looked up beneath it.
    /// </summary>
    private GameObject _imgFrame;

    private ExpeditonEnemyItem _curEnermyInfo;

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null)
        {
            if(OpenPara.HasField("enermyInfo"))
            {
                // The enemy object is passed in as-is through the JSON obj field, and its team
                // info is requested by Cid as soon as the page opens.
                _curEnermyInfo = (ExpeditonEnemyItem)OpenPara["enermyInfo"].obj;
                _curEnermyInfo.TeamData.RequestTeamInfo(_curEnermyInfo.Cid);
            }
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();

        _imgFrame = FindElementGo("SailingEnemyInfo/ImgFrame");

        Button _btnClose = FindElement<Button>(_imgFrame, "BtnClose");
        AddButtonEventListener(_btnClose, OnClickClose);
    }

    public override void FillContent()
    {
        base.FillContent();
        
        Fill();
        
        Show();
    }

    private void Fill()
    {
        GameObject GrpUp = FindElementGo(_imgFrame, "GrpUp");
        Text Name = FindElement<Text>(GrpUp, "Name");
        UIBasePage.FillText(Name, _curEnermyInfo.Name);
        Name = FindElement<Text>(GrpUp, "Rank");
        // A rank of 0 shows the localized "none" text instead of a number.
        if (_curEnermyInfo.Rank == 0)
        {
            UIBasePage.FillText(Name, KeywordsMgr.T(TextConst.MSG_PLAYERINFO_NONE));
        }
        else
        {
            UIBasePage.FillText(Name, _curEnermyInfo.Rank);
        }
        Name = FindElement<Text>(GrpUp, "Guild");
        // A null or empty guild name also falls back to the "none" text.
        if (_curEnermyInfo.GuildName == string.Empty || _curEnermyInfo.GuildName == null)
        {
            UIBasePage.FillText(Name, KeywordsMgr.T(TextConst.MSG_PLAYERINFO_NONE));
        }
        else
        {
            UIBasePage.FillText(Name, _curEnermyInfo.GuildName);
        }
        Name = FindElement<Text>(GrpUp, "GameObject_Server/Text_ServerName");
        GameObject ser = FindElementGo(GrpUp, "GameObject_Server");
        // The server row appears only for a positive ServerID, and its area id is looked up from
        // the enemy's Cid.
        if (_curEnermyInfo.ServerID > 0)
        {
            UIBasePage.FillText(Name, string.Format(KeywordsMgr.T(TextConst.MSG_GLOBAL_ARENA_PLAYER_SERVER_AREA), 
                DataTableMgr.Instance.GetServerAreaIdByCid(_curEnermyInfo.Cid)));
            UIBasePage.ActiveGo(ser);
        }
        else
        {
            UIBasePage.DisActiveGo(ser);
        }
        Image icon = FindElement<Image>(GrpUp, "Head");
        UIUtility.FillPlayerIcon(_curEnermyInfo.HeadID, icon);

        GameObject bottomObject = FindElementGo(_imgFrame, "GrpDown/GrpFellow");
        // Each child of GrpFellow must be named Item0, Item1 and so on, since slots are looked up
        // by index; every slot is hidden first and shown again only if a fellow exists for that
        // index.
        for (int i = 0; i < bottomObject.transform.childCount; i++)
        {
            var child = FindElementGo(bottomObject, "Item" + i);
            UIBasePage.DisActiveGo(child);

            if (i < _curEnermyInfo.TeamFellows.Length)
            {
                GameObject icon_obj = FindElementGo(child, "ImgFrame");
                GameObject _obj = icon_obj.transform.GetChild(0).gameObject;

                UIUtility.FillFellowSkin(_curEnermyInfo.TeamFellows[i], _obj);

                GameObject captain_obj = FindElementGo(child, "ImgCaptain");
                if (_curEnermyInfo.TeamFellows[i].IsCaptain)
                {
                    UIBasePage.ActiveGo(captain_obj);
                }
                else
                {
                    UIBasePage.DisActiveGo(captain_obj);
                }

                GameObject buttonObject = FindElementGo(_obj, "ImgFellow");
                if (buttonObject != null)
                {
                    Button button = buttonObject.GetComponent<Button>();
                    // A Button is added when the fellow image has none; otherwise its old
                    // listeners are cleared, so filling again does not stack click handlers.
                    if (button == null)
                        button = buttonObject.AddComponent<Button>();
                    else
                        RemoveAllButtonListeners(button);

                    // The loop variable is copied so that each listener keeps its own slot number.
                    int index = i;
                    AddButtonEventListener(button, OnClickPlayer,index);
                }

                UIBasePage.ActiveGo(child);
            }
        }

    }

    public override void Dispose()
    {
        _imgFrame = null;

        _curEnermyInfo = null;

        base.Dispose();
    }

    /// <summary>
    /// Opens the team-selection page in view mode with the enemy's team, name and the tapped slot;
    /// NPC teams get a message instead.
    /// </summary>
    public void OnClickPlayer(object obj)
    {
        if (_curEnermyInfo.TeamData.IsNpc)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_NO_SEE_NPC"));
            return;
        }

        int index = (int)obj;

        JSONObject jsonData = new JSONObject();
        jsonData.AddField("OtherPlayerTeam", _curEnermyInfo.TeamData);
        jsonData.AddField("OtherPlayerName", _curEnermyInfo.Name);
        jsonData.AddField("openIndex", index);
        jsonData.AddField("hideAll", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, jsonData);
    }

    void OnClickClose()
    {
        Close();
    }
}
