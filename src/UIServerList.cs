/*
 * Runs a two-column server picker page. The left column holds toggle rows: row 0 for the player's
 * own servers, row 1 for recommended servers, and later rows for numbered server ranges. The right
 * column is a reused grid of server items, filled for whichever left row is on. Opening the page
 * registers four event handlers and, if no server list has been fetched yet, starts a request; the
 * replies reach those handlers, which compute the row layout, fill the columns and pick a default
 * left toggle. mLeftToggleIndex is the shared switch that lets only the matching fill method draw
 * the right grid. Clicking a server item stores it as the current server and closes the page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIServerList : UIBasePage
{
    /// <summary>
    /// Range row number last requested, or -1 until a range row is clicked. The -1 value makes
    /// OnServerListGot treat its reply as the initial count-and-layout reply rather than a page of
    /// servers.
    /// </summary>
    private int mCurRow = -1;
    /// <summary>
    /// Number of server slots per range page, set from Constants.SERVER_ROWS_PER_PAGE in
    /// InitOpenParam. The range label arithmetic and FillServerList both rely on it matching that
    /// constant.
    /// </summary>
    private int ServerShowMax;

    private LocalPlayerInfoData mPlayerData;

    // data for player's servers every page
    private TeamData[] mAllUserInfo;

    // UI Elements
    private GameObject mRightServerListObj;
    private GameObject mLeftServerListObj;

    private GameObject mRightServerOrg;
    private GameObject mLeftServerOrg;

    private Toggle mMyServerTog;
    private Toggle mRecommendServerTog;

    /// <summary>
    /// Which left row is on: 0 for the player's servers, 1 for recommended, 2 and up for a range
    /// row. Each right-column fill method returns early unless this holds its own value, so a reply
    /// for one tab does not draw over another tab's items.
    /// </summary>
    private int mLeftToggleIndex;

    // store user's server id
    private List<string> mUserServerIDList;

    /// <summary>
    /// Left row labels and toggle listeners are written only on the first call of
    /// FillLeftServerRow. Later calls only make sure the row objects exist and are active.
    /// </summary>
    private bool FirstFill = true;

    /// <summary>
    /// Total server count from the initial reply; FillContent fills the left rows only when it is
    /// above zero.
    /// </summary>
    private int mServerCount;

    /// <summary>
    /// Total left rows, counting the two fixed rows for own and recommended servers.
    /// </summary>
    private int mLeftServerRow;

    /// <summary>
    /// Number of servers in the newest range, which row 2 shows; it is set to a full page when the
    /// count divides evenly.
    /// </summary>
    private int mLastRowServerNum;

    /// <summary>
    /// True while a server request is in flight; OnClickServerRow ignores clicks until
    /// OnServerListGot clears it.
    /// </summary>
    private bool mbRequesting;

    private int mAnimId;

    /// <summary>
    /// Factory for the UI manager: adds the page as a component on the UIManager's game object,
    /// then sets its page id, zero animation types and the asset bundle entry it loads from instead
    /// of Resources.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UIServerList>();
        page.PageID = UIPageIDs.PAGE_ID_SERVER_LIST;
        page.IsLoadFromResource = false;
        page.PageAnimInType = 0;
        page.PageAnimOutType = 0;
        page.StrAssetBundle = new string[]
        {
            "ui/servlistpage:ServerListUIPage"
        };

        return page;
    }

    /// <summary>
    /// Handlers are registered before any request is sent, so the reply cannot arrive unheard.
    /// Cached server data is cleared first. The request goes through NewGetServerUserInfo or by
    /// dispatching REQUEST_GUEST_SERVER, chosen by Constants.NEW_CHECKINGVERSION. When
    /// GotServerList is already true, no request is made and mbRequesting stays false.
    /// </summary>
    public override void InitOpenParam()
    {
        RegisterEvents();

        GameMgr.Instance.LocalPlayerInfo.CleanServersData();

        mPlayerData = GameMgr.Instance.LocalPlayerInfo;
        ServerShowMax = Constants.SERVER_ROWS_PER_PAGE;
        mUserServerIDList = new List<string>();
        if (GameMgr.Instance.GotServerList == false)
        {
            mbRequesting = true;
            // Turns on the network wait animation; OnServerListGot turns it off whatever its
            // result.
            UIManager.Instance.NetConnectAnim = true;
            if (Constants.NEW_CHECKINGVERSION)
                mPlayerData.NewGetServerUserInfo();
            else
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventType.REQUEST_GUEST_SERVER, 0));
        }
        base.InitOpenParam();
    }

    /// <summary>
    /// Finds the right grid, the left scroll content and their template items. The templates are
    /// hidden and only cloned, so they never show as entries.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        mRightServerListObj = FindElementGo("ServerListUIPage/ImgContent/GridServerContent");
        mLeftServerListObj = FindElementGo("ServerListUIPage/ImgServerList/ScrollRectServer/ScrollRectGridServer");

        mRightServerOrg = FindElementGo(mRightServerListObj, "itemContent");
        mRightServerOrg.SetActive(false);
        mLeftServerOrg = FindElementGo(mLeftServerListObj, "itemServer");
        mLeftServerOrg.SetActive(false);


        Button closeButton = FindElement<Button>("ServerListUIPage/ImgFrame/BtnClose");
        AddButtonEventListener(closeButton, OnClickClose);
    }

    /// <summary>
    /// Draws whatever data arrived before the page was shown: the left rows once the count is
    /// known, and the member list once player data is stored.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        if (mServerCount > 0)
        {
            FillLeftServerRow();
        }

        if (mAllUserInfo != null)
        {
            FillMemberList();
        }
        Show();
    }

    /// <summary>
    /// Creates or reuses one toggle row per left row, named "ServerRow" + i, and on the first fill
    /// gives each its label and listener. Range rows count down, so row 2 holds the newest servers.
    /// Example for a normal account with a page of 10 and 25 servers: mLeftServerRow is 5 and
    /// mLastRowServerNum is 5, so row 2 reads 21–25, row 3 reads 11–20 and row 4 reads 1–10.
    /// </summary>
    private void FillLeftServerRow()
    {
        if (mLeftServerListObj == null)
            return;

        // Offset for new accounts on an old channel: the old server count modulo the page size,
        // which shifts every range down so the oldest row is shorter than a full page.
        int mlastRowAddNum = GameMgr.Instance.LocalPlayerInfo.OldServerCount % Constants.SERVER_ROWS_PER_PAGE;

        for (int i = 0; i < mLeftServerRow; i++)
        {
            GameObject itemServer = FindElementGo(mLeftServerListObj, "ServerRow" + i);

            if (itemServer == null)
            {
                itemServer = Instantiate(mLeftServerOrg);
                itemServer.transform.SetParent(mLeftServerListObj.transform);
                itemServer.transform.localScale = mLeftServerOrg.transform.localScale;
            }
            itemServer.name = "ServerRow" + i;
            itemServer.SetActive(true);

            Text serverText = FindElement<Text>(itemServer, "LblServer");

            if (FirstFill)
            {
                if (i == 0)
                {
                    FillText(serverText, KeywordsMgr.T("MSG_SERVER_LIST_MY"));
                    Toggle tog = itemServer.GetComponent<Toggle>();
                    tog.onValueChanged.RemoveAllListeners();
                    AddToggleEventListener(tog, OnClickMy, i);

                    mMyServerTog = tog;
                }
                else if (i == 1)
                {
                    FillText(serverText, KeywordsMgr.T("MSG_SERVER_LIST_RECOMMEND"));
                    Toggle tog = itemServer.GetComponent<Toggle>();
                    tog.onValueChanged.RemoveAllListeners();
                    AddToggleEventListener(tog, OnClickRecommend, i);

                    // Setting isOn fires onValueChanged when the value changes. That runs
                    // OnClickRecommend and makes recommended servers the starting right-column
                    // view.
                    tog.isOn = true;
                    mRecommendServerTog = tog;
                }
                else
                {
                    // The shifted labels match the row count that OnServerListGot computed with
                    // the same offset added. Example with page 10, 25 servers and offset 3: there
                    // are 5 rows and a newest count of 8, so row 2 reads 18–25, row 3 reads 8–17
                    // and the last row reads 1–7.
                    if ((!GameMgr.Instance.LocalPlayerInfo.isOldAccount)
                        && GameMgr.Instance.LocalPlayerInfo.isOldChannel)
                    {
                        if (i == 2)
                        {
                            // When row 2 is also the last row there is a single range, from 1 to
                            // the newest count minus the offset.
                            if (i == mLeftServerRow - 1)
                            {
                                FillText(serverText, string.Format(KeywordsMgr.T("MSG_SERVER_LIST_AREA"),
                             1, mLastRowServerNum - mlastRowAddNum));
                            }
                            else
                            {
                                FillText(serverText, string.Format(KeywordsMgr.T("MSG_SERVER_LIST_AREA"),
                                  (mLeftServerRow - i - 1) * ServerShowMax + 1 - mlastRowAddNum,
                                  (mLeftServerRow - i - 1) * ServerShowMax - mlastRowAddNum + mLastRowServerNum));
                            }
                        }
                        else

                        {
                            if (i == mLeftServerRow - 1)
                            {
                                FillText(serverText, string.Format(KeywordsMgr.T("MSG_SERVER_LIST_AREA"),
                                 1, ServerShowMax - mlastRowAddNum));
                            }
                            else
                            {
                                FillText(serverText, string.Format(KeywordsMgr.T("MSG_SERVER_LIST_AREA"),
                                 (mLeftServerRow - i - 1) * ServerShowMax + 1 - mlastRowAddNum,
                                 (mLeftServerRow - i) * ServerShowMax - mlastRowAddNum));
                            }
                        }
                    }
                    else
                    {
                        if (i == 2)
                        {
                            FillText(serverText, string.Format(KeywordsMgr.T("MSG_SERVER_LIST_AREA"),
                            (mLeftServerRow - i - 1) * ServerShowMax + 1,
                            (mLeftServerRow - i - 1) * ServerShowMax + mLastRowServerNum));
                        }
                        else
                        {
                            FillText(serverText, string.Format(KeywordsMgr.T("MSG_SERVER_LIST_AREA"),
                            (mLeftServerRow - i - 1) * ServerShowMax + 1,
                            (mLeftServerRow - i) * ServerShowMax));
                        }
                    }

                    // The toggle carries (id, i). id = mLeftServerRow - i is the row number sent
                    // with the server request, counting up from 1 at the bottom row, and i becomes
                    // mLeftToggleIndex. With 5 rows, row 2 sends 3 and row 4 sends 1.
                    int id = mLeftServerRow - i;
                    Toggle tog = itemServer.GetComponent<Toggle>();
                    tog.onValueChanged.RemoveAllListeners();
                    Vector2 vec = new Vector2(id, i);
                    AddToggleEventListener(tog, OnClickServerRow, vec);
                }
            }
        }

        // Set after the loop whatever mLeftServerRow was, so labels are written on this pass only.
        FirstFill = false;
    }

    /// <summary>
    /// 将新列表数据同步给UI显示。
    /// </summary>
    private void FillRecommendList()
    {
        Log.w("mLeftToggleIndex:" + mLeftToggleIndex);

        // Draws only while the recommend row is on. Items are named "itemContent" + i and are
        // shared with the other right-column fills, so each fill rebinds and overwrites them.
        if (mRightServerListObj == null || mLeftToggleIndex != 1)
        {
            return;
        }

        //将新的数据现实在UI上
        List<ServerData> newServerList = GameMgr.Instance.LocalPlayerInfo.RecommendServerList;

        // Old listeners are removed before OnClickNewServer is bound to this item's ServerData, so
        // a reused item never fires another tab's handler.
        for (int i = 0; i < newServerList.Count; i++)
        {
            GameObject item = FindElementGo(mRightServerListObj, "itemContent" + i);
            if (item == null)
            {
                item = Instantiate(mRightServerOrg);
                item.name = "itemContent" + i;
                item.transform.SetParent(mRightServerListObj.transform);
                item.transform.localScale = mRightServerOrg.transform.localScale;
            }
            item.SetActive(true);
            Toggle tog = item.GetComponent<Toggle>();
            tog.onValueChanged.RemoveAllListeners();
            AddToggleEventListener(tog, OnClickNewServer, newServerList[i]);

            FillServer(item, newServerList[i]);
        }

        //隐藏掉多余的选项icon
        for (int i = newServerList.Count; i < mRightServerListObj.transform.childCount; i++)
        {
            // Hides numbered items left from a longer earlier list. The bound counts every child,
            // and names that don't exist are skipped by the null check.
            GameObject go = FindElementGo(mRightServerListObj, "itemContent" + i);
            if (go != null)
            {
                UIBasePage.DisActiveGo(go);
            }
        }
    }

    private void FillMemberList()
    {
        // Draws the player's own servers while row 0 is on. Each item shows its server plus a
        // portrait and level, and clicking it selects that team's server. If no player data is
        // stored, every numbered item is hidden.
        Log.w("FillMemberList");

        if (mRightServerListObj == null || mLeftToggleIndex != 0)
        {
            return;
        }

        if (mAllUserInfo != null)
        {
            for (int i = 0; i < mAllUserInfo.Length; i++)
            {
                GameObject item = FindElementGo(mRightServerListObj, "itemContent" + i);
                if (item == null)
                {
                    item = Instantiate(mRightServerOrg);
                    item.name = "itemContent" + i;
                    item.transform.SetParent(mRightServerListObj.transform);
                    item.transform.localScale = mRightServerOrg.transform.localScale;
                }
                item.SetActive(true);
                Toggle tog = item.GetComponent<Toggle>();
                tog.onValueChanged.RemoveAllListeners();

                AddToggleEventListener(tog, OnClickNewServer, mAllUserInfo[i].SvrInfo);

                FillMember(item, mAllUserInfo[i]);
            }

            //隐藏掉多余的选项icon
            for (int i = mAllUserInfo.Length; i < mRightServerListObj.transform.childCount; i++)
            {
                GameObject go = FindElementGo(mRightServerListObj, "itemContent" + i);
                if (go != null)
                {
                    UIBasePage.DisActiveGo(go);
                }
            }
        }
        else
        {

            //如果没有玩家数据，隐藏所有选项icon
            for (int i = 0; i < mRightServerListObj.transform.childCount; i++)
            {
                GameObject go = FindElementGo(mRightServerListObj, "itemContent" + i);
                if (go != null)
                {
                    UIBasePage.DisActiveGo(go);
                }
            }
        }
    }

    /// <summary>
    /// Sets the shared parts of one right-column item. The New tag follows ServerNew and the
    /// OwnFellow badge is hidden. The name color and status icon follow ServerState "1", "2" or
    /// "3"; any other value gives gray.
    /// </summary>
    private void FillServer(GameObject item, ServerData server)
    {
        GameObject tagNew = FindElementGo(item, "New");
        GameObject tagOwnFellow = FindElementGo(item, "OwnFellow");

        if (server.ServerNew)
        {
            ActiveGo(tagNew);
        }
        else
        {
            DisActiveGo(tagNew);
        }

        DisActiveGo(tagOwnFellow);

        Text lblServer = FindElement<Text>(item, "LblServerName");
        FillText(lblServer, server.ServerName);

        Image status = FindElement<Image>(item, "LblServerStatus");
        switch (server.ServerState)
        {
            case "1":
                lblServer.color = Color.green;
                FillImage(status, "res/atlas_login", "server_1");
                break;
            case "2":
                lblServer.color = Color.yellow;
                FillImage(status, "res/atlas_login", "server_2");
                break;
            case "3":
                lblServer.color = Color.red;
                FillImage(status, "res/atlas_login", "server_3");
                break;
            default:
                lblServer.color = Color.gray;
                FillImage(status, "res/atlas_login", "server_0");
                break;
        }

        // Maintenance overrides the state-based look with the gray color and icon.
        if (server.ServerMaintain)
        {
            lblServer.color = Color.gray;
            FillImage(status, "res/atlas_login", "server_0");
        }
    }

    /// <summary>
    /// 玩家的个人数据
    /// </summary>
    /// <param name="item"></param>
    /// <param name="team"></param>
    private void FillMember(GameObject item, TeamData team)
    {
        // FillServer runs first and hides the OwnFellow badge; this method then shows the badge
        // with the portrait and level.
        ServerData server = team.SvrInfo;
        FillServer(item, server);

        GameObject tagNew = FindElementGo(item, "New");
        GameObject tagOwnFellow = FindElementGo(item, "OwnFellow");

        if (team.SvrInfo.ServerNew)
        {
            ActiveGo(tagNew);
        }
        else
        {
            DisActiveGo(tagNew);
        }

        ActiveGo(tagOwnFellow);
        Image heroImage = FindElement<Image>(tagOwnFellow, "ImgMask/ImgPlayer");
        // IconID goes through int.Parse, which throws FormatException on text that isn't an
        // integer. A null sprite falls back to a default portrait.
        heroImage.sprite = PortraitData.Instance.LoadIcon(int.Parse(team.IconID));
        if (heroImage.sprite == null)
        {
            FillImage(heroImage, "ui/comm/herolib", "icon-9001");
        }
        Text txtLevel = FindElement<Text>(tagOwnFellow, "ImgLevel/LblLevel");
        FillText(txtLevel, team.TeamLevel);
    }

    private void FillServerList(int row)
    {
        // Fills up to ServerShowMax slots with one fetched range page, only while a range row is
        // on. Servers show newest first: with 10 servers, slot 0 shows server[9] and passes index
        // 9 to OnClickServer, which looks the server up by mCurRow and that index.
        Log.d("num:" + row);
        if (mRightServerListObj == null || mLeftToggleIndex <= 1)
        {
            return;
        }

        ServerData[] server = GameMgr.Instance.LocalPlayerInfo.GetServersByRow(row);

        for (int i = 0; i < ServerShowMax; i++)
        {
            GameObject item = FindElementGo(mRightServerListObj, "itemContent" + i);
            // Slots past the page's length are hidden, so a short page shows fewer items.
            if (i >= server.Length)
            {
                // revert
                DisActiveGo(item);
                continue;
            }
            if (item == null)
            {
                item = Instantiate(mRightServerOrg);
                // Clones are parented to the template's parent.
                item.transform.SetParent(mRightServerOrg.transform.parent);
                item.transform.localScale = mRightServerOrg.transform.localScale;

                item.name = "itemContent" + i;
            }

            Toggle tog = item.GetComponent<Toggle>();
            int index = (server.Length - 1) - i;
            tog.onValueChanged.RemoveAllListeners();
            AddToggleEventListener(tog, OnClickServer, index);

            FillServer(item, server[(server.Length - 1) - i]);
            item.SetActive(true);
        }

        // Hides numbered items beyond one page, left over from the member or recommend lists.
        for (int i = ServerShowMax; i < mRightServerListObj.transform.childCount; i++)
        {
            GameObject go = FindElementGo(mRightServerListObj, "itemContent" + i);
            if (go != null)
            {
                UIBasePage.DisActiveGo(go);
            }
        }
    }


    private void OnClickServer(bool IsOn, object param)
    {
        // Acts only when the toggle turns on; mCurRow must still be the row whose page is shown.
        if (IsOn)
        {
            ServerData server = mPlayerData.GetServer(mCurRow, (int)param);

            Log.d("serverid:" + server.ServerID);

            GameMgr.Instance.LocalPlayerInfo.SetCurServer(server);

            Close();
        }
    }

    private void OnClickClose()
    {
        // Dispatches GTE_COSE_ME so listeners of that event learn of the close before the page
        // goes.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventType.GTE_COSE_ME, 0));
        Close();
    }

    private void OnClickUser(bool IsOn, object param)
    {
        Log.d("team:", ((TeamData)param).TeamName);

        GameMgr.Instance.LocalPlayerInfo.SetCurServer(((TeamData)param).SvrInfo);

        Close();
    }

    private void OnClickNewServer(bool IsOn, object param)
    {
        // Selects the bound server and closes the page whatever the toggle's new value is.
        GameMgr.Instance.LocalPlayerInfo.SetCurServer((ServerData)param);

        Close();
    }

    /// <summary>
    /// 点击"推荐"后处理
    /// </summary>
    /// <param name="isOn"></param>
    /// <param name="index"></param>
    private void OnClickRecommend(bool isOn, object index)
    {
        Log.w("index:" + index);

        // Turning the row off is ignored; the stored index is 1, the value FillRecommendList
        // requires.
        if (isOn == true)
        {
            mLeftToggleIndex = (int)index;

            FillRecommendList();
        }
    }

    private void OnClickMy(bool isOn, object index)
    {
        Log.d("OnClickMy");

        // Stores index 0, which FillMemberList requires, then draws the member list.
        if (isOn == true)
        {
            mLeftToggleIndex = (int)index;
            FillMemberList();
        }
    }

    private void OnClickServerRow(bool isOn, object index)
    {
        // Clicks are dropped while a request runs, so only one request is out at a time. Its reply
        // comes back through OnServerListGot, which draws the page with FillServerList.
        if (mbRequesting)
            return;


        if (isOn == true)
        {
            Vector2 ind = (Vector2)index;

            // y is the row's position (2 and up) and x is its request number, as set in
            // FillLeftServerRow.
            mLeftToggleIndex = (int)ind.y;

            mCurRow = (int)ind.x;

            Log.d("OnClickServerRow" + mCurRow);

            mbRequesting = true;
            // NEW_CHECKINGVERSION picks between NewGetServerList and the getServerList coroutine,
            // which runs on this page's MonoBehaviour.
            if (Constants.NEW_CHECKINGVERSION)
                GameMgr.Instance.LocalPlayerInfo.NewGetServerList(mCurRow);
            else
                StartCoroutine(GameMgr.Instance.LocalPlayerInfo.getServerList(mCurRow, true));
        }
    }

    private void OnServerListGot(CoreEvent evt)
    {
        // Handles both the initial reply and per-row replies, told apart by mCurRow. The request
        // flag and wait animation are cleared whatever the result, and nothing is redrawn on
        // failure.
        mbRequesting = false;

        int result = (int)evt.Data;

        if (result == 0)
        {
            if (mCurRow == -1)
            {
                mServerCount = GameMgr.Instance.LocalPlayerInfo.ServerCount;
                // Two fixed rows, plus one per full page, plus one more for a partial page. At 10
                // per page, 25 servers gives 25/10 + 3 = 5 rows and 20 gives 20/10 + 2 = 4.
                mLeftServerRow = mServerCount % ServerShowMax == 0 ? (mServerCount / ServerShowMax + 2) : (mServerCount / ServerShowMax + 3);
                mLastRowServerNum = mServerCount % ServerShowMax;
                // New accounts on an old channel count the offset as extra servers, so rows and
                // the newest count come from count plus offset: 25 plus 3 gives 5 rows and a
                // newest count of 8.
                if ((GameMgr.Instance.LocalPlayerInfo.isOldChannel) && (!GameMgr.Instance.LocalPlayerInfo.isOldAccount))
                {
                    int mlastRowAddNum = GameMgr.Instance.LocalPlayerInfo.OldServerCount % Constants.SERVER_ROWS_PER_PAGE;
                    mLeftServerRow = (mServerCount + mlastRowAddNum) % ServerShowMax == 0
                        ? ((mServerCount + mlastRowAddNum) / ServerShowMax + 2)
                        : ((mServerCount + mlastRowAddNum) / ServerShowMax + 3);

                    mLastRowServerNum = (mServerCount + mlastRowAddNum) % ServerShowMax;

                }

                // An even split leaves 0, which would make row 2 an empty range, so a full page is
                // used instead.
                if (mLastRowServerNum == 0)
                {
                    mLastRowServerNum = Constants.SERVER_ROWS_PER_PAGE;
                }
            }
            else
            {
                FillServerList(mCurRow);
            }

            // Runs after the counts are set so the first fill can label rows; on later replies it
            // only reactivates rows.
            FillLeftServerRow();

            // CheckLeftRow runs only on the initial reply, so a range-row reply does not switch
            // tabs.
            if (mCurRow == -1)
            {
                CheckLeftRow();
            }
        }
        UIManager.Instance.NetConnectAnim = false;
    }

    private void OnGetUserServer(CoreEvent evt)
    {
        // Stores the player's servers, draws them if row 0 is on, then picks the default tab.
        int result = (int)evt.Data;
        if (result == 0)
        {
            mAllUserInfo = GameMgr.Instance.LocalPlayerInfo.AllUserInfo;
            FillMemberList();

            CheckLeftRow();
        }
    }

    private void OnGetRecommendServer(CoreEvent evt)
    {
        Log.w("OnGetRecommendServer:" + evt.Data.ToString());
        int result = (int)evt.Data;

        if (result == 0)
        {
            FillRecommendList();

            CheckLeftRow();
        }
    }

    private void CheckLeftRow()
    {
        // Turns on the own-servers row when the player has at least one entry, otherwise the
        // recommend row. Turning a row on runs its click handler, which redraws the right column;
        // setting a toggle that is already on does nothing.
        if (mAllUserInfo != null && mMyServerTog != null && mAllUserInfo.Length > 0)
        {
            mMyServerTog.isOn = true;
        }
        else if (mRecommendServerTog != null)
        {
            mRecommendServerTog.isOn = true;
        }
    }


    private void OnRefreshUserList(CoreEvent evt)
    {
        // Redraws from the stored mAllUserInfo array; AllUserInfo is not read again here.
        int result = (int)evt.Data;
        if (result == 0)
        {
            FillMemberList();
        }
    }

    public override void Dispose()
    {
        // A second call returns at once. Handlers are removed before references are cleared, so no
        // reply reaches the page after that.
        if (IsDisposed)
        {
            return;
        }

        UnregisterEvents();

        if (mUserServerIDList != null)
        {
            mUserServerIDList.Clear();
            mUserServerIDList = null;
        }
        mPlayerData = null;
        // UI Elements
        mRightServerListObj = null;
        mLeftServerListObj = null;

        mRightServerOrg = null;
        mLeftServerOrg = null;

        mMyServerTog = null;
        mRecommendServerTog = null;

        mAllUserInfo = null;

        base.Dispose();
    }

    private void RegisterEvents()
    {
        // Each handler is removed in UnregisterEvents by the same method group, which compares
        // equal as a delegate for this instance.
        EventMgr.Instance.AddEventListener((int)EventType.GUEST_SERVER, OnServerListGot);
        EventMgr.Instance.AddEventListener((int)EventType.PLAYER_SERVER_OK, OnGetUserServer);
        EventMgr.Instance.AddEventListener((int)EventType.REFRESH_USER_LIST, OnRefreshUserList);
        EventMgr.Instance.AddEventListener((int)EventType.RECOMMENDED_SERVER, OnGetRecommendServer);
    }

    private void UnregisterEvents()
    {
        EventMgr.Instance.RemoveEventListener((int)EventType.GUEST_SERVER, OnServerListGot);
        EventMgr.Instance.RemoveEventListener((int)EventType.PLAYER_SERVER_OK, OnGetUserServer);
        EventMgr.Instance.RemoveEventListener((int)EventType.REFRESH_USER_LIST, OnRefreshUserList);
        EventMgr.Instance.RemoveEventListener((int)EventType.RECOMMENDED_SERVER, OnGetRecommendServer);
    }
}
