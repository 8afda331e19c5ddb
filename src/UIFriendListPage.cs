/*
 * Shows the local player's friend data in a page with four tabbed panels, plus a delete panel
 * reached from the friend list. InitializePage caches the FriendData and the panel roots, then
 * wires the buttons, the four tab toggles and the EID_UI_REFRESH listener that Dispose later
 * removes. FillContent fills the top menu and the friend list and shows the page. Turning a tab on
 * swaps the tab highlights, refills that tab's panel and leaves only that panel active. Every
 * panel fill reuses rows named Item0, Item1 and so on, clones missing ones from a hidden template
 * and hides leftovers, and FillFriendMember fills each row and binds its buttons by list type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIFriendListPage : UIBasePage
{
    /// <summary>
    /// Tabs are Tab0 to Tab3 under TabAll; the delete panel (value 4) has no tab and is opened
    /// through the friend list's BtnDelete.
    /// </summary>
    private const int TOG_COUNT = 4;
    /// <summary>
    /// These values are passed as listType to FillFriendMember, and 0 to 3 also equal the tab
    /// indexes handled in OnToggleChanged.
    /// </summary>
    public const int FriendListPart = 0; //好友列表界面
    public const int FriendInteractPart = 1; //交互界面
    public const int FriendAskPart = 2; //请求列表界面
    public const int FriendRecommendPart = 3; //推荐界面
    public const int FriendDeletePart = 4; //删除界面

    private FriendData mFriend;
    /// <summary>
    /// Read only in InitializePage to pick which tab starts on; as an unassigned int field it is 0,
    /// so Tab0 (friend list) starts on.
    /// </summary>
    private int mCurToggleType;
    private GameObject mFriendListGo = null;
    private GameObject mFriendDeleteGo = null;
    private GameObject mFriendRecommendGo = null;
    private GameObject mFriendInteractGo = null;
    private GameObject mFriendAskGo = null;

    /// <summary>
    /// Factory that adds the page as a component on the UIManager's GameObject and sets its page
    /// ID, display flags, open/close animations and asset bundle entry.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIFriendListPage page = UIManager.Instance.gameObject.AddComponent<UIFriendListPage>();
        page.PageID = UIPageIDs.PAGE_ID_FRIEND_LIST;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsShow3DBackground = false;
        page.IsAutoDispose = true;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = UIBasePage.ANIM_NO;
        page.StrAssetBundle = new string[] { "ui/friend:FriendUIPage" };

        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void Dispose()
    {
        // Guards against a second dispose, so the listener removal and base.Dispose run once.
        if (IsDisposed)
            return;
        // Removes the same handler added in InitializePage, so refresh events no longer reach this
        // page after disposal.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChage);
        mFriend = null;
        mFriendListGo = null;
        mFriendDeleteGo = null;
        mFriendRecommendGo = null;
        mFriendInteractGo = null;
        mFriendAskGo = null;
        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();
        // Paired with the RemoveEventListener call in Dispose.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChage);
        // Held by reference, so every later refill reads whatever the friend collections hold at
        // that moment.
        mFriend = GameMgr.Instance.LocalPlayerInfo.Friend;
        GameObject menuGo = FindElementGo("FriendUIPage/TopMenu");
        InitMenu(menuGo);

        Button btnBack = FindElement<Button>(menuGo, "BtnBack");
        AddButtonEventListener(btnBack, OnClickClose);
        mFriendListGo = FindElementGo("FriendUIPage/ImgFrame/FriendList");
        mFriendDeleteGo = FindElementGo("FriendUIPage/ImgFrame/FriendDelete");
        mFriendRecommendGo = FindElementGo("FriendUIPage/ImgFrame/FriendRecommend");
        mFriendInteractGo = FindElementGo("FriendUIPage/ImgFrame/FriendInteract");
        mFriendAskGo = FindElementGo("FriendUIPage/ImgFrame/FriendAsk");

        // The delete panel's BtnBack returns to the friend list, while the recommend panel's
        // BtnBack below is bound to OnClickChangeRecommend instead.
        Button btnReturnList = FindElement<Button>(mFriendDeleteGo, "BtnBack");
        AddButtonEventListener(btnReturnList, OnClickReturnList);
        Button btnDeleteFriend = FindElement<Button>(mFriendListGo, "BtnDelete");
        AddButtonEventListener(btnDeleteFriend, OnClickDeleteFriend);
        Button btnAddFriend = FindElement<Button>(mFriendListGo, "BtnAdd");
        AddButtonEventListener(btnAddFriend, OnClickAddFriend);
        Button btnGetAll = FindElement<Button>(mFriendListGo, "BtnGetAll");
        AddButtonEventListener(btnGetAll, OnClickGetAll);
        Button btnGiveAll = FindElement<Button>(mFriendListGo, "BtnGiveAll");
        AddButtonEventListener(btnGiveAll, OnClickGiveAll);
        Button btnChangeRecommend = FindElement<Button>(mFriendRecommendGo, "BtnBack");
        AddButtonEventListener(btnChangeRecommend, OnClickChangeRecommend);
        Button btnAgreeAll = FindElement<Button>(mFriendAskGo, "HaveAsk/BtnYesAll");
        AddButtonEventListener(btnAgreeAll, OnClickAgreeAll);
        Button btnIgnoreAll = FindElement<Button>(mFriendAskGo, "HaveAsk/BtnNoAll");
        AddButtonEventListener(btnIgnoreAll, OnClickIgnoreAll);

        for (int i = 0; i < TOG_COUNT; i++)
        {
            // Each tab toggle gets its own index as the listener parameter; it returns boxed as
            // the object param of OnToggleChanged.
            Toggle toggle = FindElement<Toggle>("FriendUIPage/TabAll/Tab" + i);
            int j = i;
            AddToggleEventListener(toggle, OnToggleChanged, j);

            // Only the toggle at mCurToggleType starts on; the other three are set off.
            if (i == mCurToggleType)
            {
                toggle.isOn = true;
            }
            else
            {
                toggle.isOn = false;
            }
        }

    }

    public override void FillContent()
    {
        // Runs after InitializePage, so the panel roots and mFriend used by the fills are already
        // cached.
        base.FillContent();
        FillTopMenu();
        FillFriendList();
        Show();
    }

    /// <summary>
    /// 填充列表成员显示
    /// </summary>
    /// <param name="itemGo"></param>
    /// <param name="member"></param>
    /// <param name="listType">0：好友列表 1：好友互动 2：友情要求列表  3：推荐列表 4：删除界面</param>
    private void FillFriendMember(GameObject itemGo, FriendItem member, int listType)
    {
        // Online members show the localized online keyword in green; offline members show
        // LastTimeOnLine in grey, both through rich-text color tags.
        Text stateTxt = FindElement<Text>(itemGo, "State");
        if (member.OnLine)
        {
            FillText(stateTxt, string.Format("<color=#95f519ff>{0}</color>", KeywordsMgr.T("MSG_GUILD_MEMBER_ONLINE")));
        }
        else
        {
            FillText(stateTxt, string.Format("<color=#777d6eff>{0}</color>", member.LastTimeOnLine));
        }

        Image TouxiangImg = FindElement<Image>(itemGo, "GrpPortrait/ImgShadow/ImgPortrait");
        UIUtility.FillPortrait(member.IconId, TouxiangImg);

        // The same variable is reused for the portrait frame image, filled from FrameId.
        TouxiangImg = FindElement<Image>(itemGo, "GrpPortrait/ImgPortraitFrame");
        UIUtility.FillPortraitFrame(member.FrameId, TouxiangImg);

        Text NameTxt = FindElement<Text>(itemGo, "Name");
        FillText(NameTxt, member.Name);

        Text levelTxt = FindElement<Text>(itemGo, "LblLevel/Amount");
        FillText(levelTxt, member.Level);

        Text combatPowerTxt = FindElement<Text>(itemGo, "LblFight/Amount");
        FillText(combatPowerTxt, member.CombatPower);

        // Only the buttons of the given list type are touched. Rows are reused between fills, so
        // each branch removes old listeners before binding this member; otherwise a reused row
        // would also fire for the member it showed before.
        if (listType == UIFriendListPage.FriendListPart)
        {
            Button btnGet = FindElement<Button>(itemGo, "BtnGet");
            Button btnGot = FindElement<Button>(itemGo, "BtnGot");
            Button btnGive = FindElement<Button>(itemGo, "BtnGive");
            Button btnGived = FindElement<Button>(itemGo, "BtnGived");

            // Once given, only BtnGived shows; otherwise BtnGive shows and is bound to this
            // member.
            if (member.IsGive == true)
            {
                ActiveGo(btnGived.gameObject);
                DisActiveGo(btnGive.gameObject);
            }
            else
            {
                DisActiveGo(btnGived.gameObject);
                ActiveGo(btnGive.gameObject);
                RemoveAllButtonListeners(btnGive);
                AddButtonEventListener(btnGive, OnClickGiveBtn, member);
            }

            // Receive buttons appear only when the friend has sent a gift: BtnGot if already
            // received, else BtnGet. For example IsGiveFromFriend true and IsReceive false shows
            // BtnGet bound to this member.
            if (member.IsGiveFromFriend == false)
            {
                DisActiveGo(btnGot.gameObject);
                DisActiveGo(btnGet.gameObject);
            }
            else
            {
                if (member.IsReceive == true)
                {
                    ActiveGo(btnGot.gameObject);
                    DisActiveGo(btnGet.gameObject);
                }
                else
                {
                    DisActiveGo(btnGot.gameObject);
                    ActiveGo(btnGet.gameObject);
                    RemoveAllButtonListeners(btnGet);
                    AddButtonEventListener(btnGet, OnClickGetBtn, member);
                }
            }
        }
        else if (listType == UIFriendListPage.FriendInteractPart)
        {
            Button btnChat = FindElement<Button>(itemGo, "BtnChat");
            RemoveAllButtonListeners(btnChat);
            AddButtonEventListener(btnChat, OnClickChatBtn, member);

            Button btnFight = FindElement<Button>(itemGo, "BtnFight");
            RemoveAllButtonListeners(btnFight);
            AddButtonEventListener(btnFight, OnClickFightBtn, member);
        }
        else if (listType == UIFriendListPage.FriendAskPart)
        {
            Button btnAgree = FindElement<Button>(itemGo, "BtnYes");
            RemoveAllButtonListeners(btnAgree);
            AddButtonEventListener(btnAgree, OnClickAgreeBtn, member);

            Button btnIgnore = FindElement<Button>(itemGo, "BtnNo");
            RemoveAllButtonListeners(btnIgnore);
            AddButtonEventListener(btnIgnore, OnClickIgnoreBtn, member);
        }
        else if (listType == UIFriendListPage.FriendRecommendPart)
        {
            Button btnAsk = FindElement<Button>(itemGo, "BtnApply");
            Button btnAlready = FindElement<Button>(itemGo, "BtnApplyAlready");

            if (member.IsApply == true)
            {
                ActiveGo(btnAlready.gameObject);
                DisActiveGo(btnAsk.gameObject);
            }
            else
            {
                DisActiveGo(btnAlready.gameObject);
                ActiveGo(btnAsk.gameObject);
                RemoveAllButtonListeners(btnAsk);
                AddButtonEventListener(btnAsk, OnClickApplyBtn, member);
            }
        }
        else if (listType == UIFriendListPage.FriendDeletePart)
        {
            Button btnDelete = FindElement<Button>(itemGo, "BtnDelete");
            RemoveAllButtonListeners(btnDelete);
            AddButtonEventListener(btnDelete, OnClickDeleteBtn, member);
        }

        // Rows cloned from the template start inactive because the template is deactivated before
        // cloning, so the row is activated last.
        ActiveGo(itemGo);
    }

    private void FillFriendList()
    {
        Text FriendAmountTxt = FindElement<Text>(mFriendListGo, "FriendAmount/Amount");
        // Shows the friend count over a cap of 50, the same cap OnClickAddFriend checks.
        FillText(FriendAmountTxt, "" + mFriend.AllFriends.Count + "/" + 50);
        // The row named plain "Item" is a template: it is hidden and cloned whenever a row "Item"
        // + i does not exist yet.
        GameObject templeGo = FindElementGo(mFriendListGo, "Mask/List/Item");
        DisActiveGo(templeGo);
        // Counted before any cloning and including the template. Example: template plus Item0 to
        // Item4 gives 6; with 3 friends, Item0 to Item2 are filled, then indexes 3 to 5 hide Item3
        // and Item4, and Item5 is not found and skipped.
        int AllItemCount = templeGo.transform.parent.childCount;
        for (int i = 0; i < mFriend.AllFriends.Count; i++)
        {
            GameObject friendMemberGo = FindElementGo(mFriendListGo, "Mask/List/Item" + i);
            if (friendMemberGo == null)
            {
                friendMemberGo = UnityEngine.Object.Instantiate(templeGo);
                // Reparenting can change the clone's scale, so the template's local scale is
                // copied back afterwards.
                friendMemberGo.transform.SetParent(templeGo.transform.parent);
                friendMemberGo.transform.localScale = templeGo.transform.localScale;
                // The name is how later fills find this row again by index.
                friendMemberGo.name = "Item" + i;
            }

            FriendItem member = mFriend.AllFriends[i];
            FillFriendMember(friendMemberGo, member, UIFriendListPage.FriendListPart);
        }

        // Hides rows beyond the current count that are left over from an earlier, longer fill.
        for (int i = mFriend.AllFriends.Count; i < AllItemCount; i++)
        {
            GameObject tempPostInfo = FindElementGo(mFriendListGo, "Mask/List/Item" + i);
            if (tempPostInfo != null)
            {
                DisActiveGo(tempPostInfo);
            }
        }
    }

    /// <summary>
    /// Same row reuse as FillFriendList, but in the delete panel, where each row binds only its
    /// BtnDelete.
    /// </summary>
    private void FillFriendDeleteList()
    {
        Text FriendAmountTxt = FindElement<Text>(mFriendDeleteGo, "FriendAmount/Amount");
        FillText(FriendAmountTxt, "" + mFriend.AllFriends.Count + "/" + 50);
        GameObject templeGo = FindElementGo(mFriendDeleteGo, "Mask/List/Item");
        DisActiveGo(templeGo);
        int AllItemCount = templeGo.transform.parent.childCount;
        for (int i = 0; i < mFriend.AllFriends.Count; i++)
        {
            GameObject friendMemberGo = FindElementGo(mFriendDeleteGo, "Mask/List/Item" + i);
            if (friendMemberGo == null)
            {
                friendMemberGo = UnityEngine.Object.Instantiate(templeGo);
                friendMemberGo.transform.SetParent(templeGo.transform.parent);
                friendMemberGo.transform.localScale = templeGo.transform.localScale;
                friendMemberGo.name = "Item" + i;
            }

            FriendItem member = mFriend.AllFriends[i];
            FillFriendMember(friendMemberGo, member, UIFriendListPage.FriendDeletePart);
        }

        for (int i = mFriend.AllFriends.Count; i < AllItemCount; i++)
        {
            GameObject tempPostInfo = FindElementGo(mFriendDeleteGo, "Mask/List/Item" + i);
            if (tempPostInfo != null)
            {
                DisActiveGo(tempPostInfo);
            }
        }
    }

    /// <summary>
    /// Switches between the NoAsk and HaveAsk groups by request count; with no requests, the
    /// request rows are left untouched and only NoAsk shows.
    /// </summary>
    private void FillFriendAskList()
    {
        Text FriendAmountTxt = FindElement<Text>(mFriendAskGo, "FriendAmount/Amount");
        FillText(FriendAmountTxt, "" + mFriend.AllFriends.Count + "/" + 50);

        GameObject noAsk = FindElementGo(mFriendAskGo, "NoAsk");
        GameObject haveAsk = FindElementGo(mFriendAskGo, "HaveAsk");
        if (mFriend.AskFriends.Count == 0)
        {
            ActiveGo(noAsk);
            DisActiveGo(haveAsk);
        }
        else
        {
            DisActiveGo(noAsk);
            ActiveGo(haveAsk);

            // Request rows live under HaveAsk, so the template and row lookups use haveAsk as
            // their root.
            GameObject templeGo = FindElementGo(haveAsk, "Mask/List/Item");
            DisActiveGo(templeGo);
            int AllItemCount = templeGo.transform.parent.childCount;
            for (int i = 0; i < mFriend.AskFriends.Count; i++)
            {
                GameObject friendMemberGo = FindElementGo(haveAsk, "Mask/List/Item" + i);
                if (friendMemberGo == null)
                {
                    friendMemberGo = UnityEngine.Object.Instantiate(templeGo);
                    friendMemberGo.transform.SetParent(templeGo.transform.parent);
                    friendMemberGo.transform.localScale = templeGo.transform.localScale;
                    friendMemberGo.name = "Item" + i;
                }

                FriendItem member = mFriend.AskFriends[i];
                FillFriendMember(friendMemberGo, member, UIFriendListPage.FriendAskPart);
            }

            for (int i = mFriend.AskFriends.Count; i < AllItemCount; i++)
            {
                GameObject tempPostInfo = FindElementGo(haveAsk, "Mask/List/Item" + i);
                if (tempPostInfo != null)
                {
                    DisActiveGo(tempPostInfo);
                }
            }
        }
    }

    /// <summary>
    /// Fills the interact panel from AllFriends, with each row binding chat and fight buttons.
    /// </summary>
    private void FillFriendInteractList()
    {
        Text FriendAmountTxt = FindElement<Text>(mFriendInteractGo, "FriendAmount/Amount");
        FillText(FriendAmountTxt, "" + mFriend.AllFriends.Count + "/" + 50);
        GameObject templeGo = FindElementGo(mFriendInteractGo, "Mask/List/Item");
        DisActiveGo(templeGo);
        int AllItemCount = templeGo.transform.parent.childCount;
        for (int i = 0; i < mFriend.AllFriends.Count; i++)
        {
            GameObject friendMemberGo = FindElementGo(mFriendInteractGo, "Mask/List/Item" + i);
            if (friendMemberGo == null)
            {
                friendMemberGo = UnityEngine.Object.Instantiate(templeGo);
                friendMemberGo.transform.SetParent(templeGo.transform.parent);
                friendMemberGo.transform.localScale = templeGo.transform.localScale;
                friendMemberGo.name = "Item" + i;
            }

            FriendItem member = mFriend.AllFriends[i];
            FillFriendMember(friendMemberGo, member, UIFriendListPage.FriendInteractPart);
        }

        for (int i = mFriend.AllFriends.Count; i < AllItemCount; i++)
        {
            GameObject tempPostInfo = FindElementGo(mFriendInteractGo, "Mask/List/Item" + i);
            if (tempPostInfo != null)
            {
                DisActiveGo(tempPostInfo);
            }
        }
    }

    /// <summary>
    /// Rows here come from RecommendFriends, so both the fill loop and the hiding loop use its
    /// count.
    /// </summary>
    private void FillFriendRecommendList()
    {
        Text FriendAmountTxt = FindElement<Text>(mFriendRecommendGo, "FriendAmount/Amount");
        FillText(FriendAmountTxt, "" + mFriend.AllFriends.Count + "/" + 50);
        GameObject templeGo = FindElementGo(mFriendRecommendGo, "Mask/List/Item");
        DisActiveGo(templeGo);
        int AllItemCount = templeGo.transform.parent.childCount;
        for (int i = 0; i < mFriend.RecommendFriends.Count; i++)
        {
            GameObject friendMemberGo = FindElementGo(mFriendRecommendGo, "Mask/List/Item" + i);
            if (friendMemberGo == null)
            {
                friendMemberGo = UnityEngine.Object.Instantiate(templeGo);
                friendMemberGo.transform.SetParent(templeGo.transform.parent);
                friendMemberGo.transform.localScale = templeGo.transform.localScale;
                friendMemberGo.name = "Item" + i;
            }

            FriendItem member = mFriend.RecommendFriends[i];
            FillFriendMember(friendMemberGo, member, UIFriendListPage.FriendRecommendPart);
        }

        for (int i = mFriend.RecommendFriends.Count; i < AllItemCount; i++)
        {
            GameObject tempPostInfo = FindElementGo(mFriendRecommendGo, "Mask/List/Item" + i);
            if (tempPostInfo != null)
            {
                DisActiveGo(tempPostInfo);
            }
        }
    }

    private void OnClickReturnList()
    {
        // Refills before showing, so the list reflects any change made while the delete panel was
        // open.
        FillFriendList();
        ActiveGo(mFriendListGo);
        DisActiveGo(mFriendDeleteGo);
    }

    private void OnClickDeleteFriend()
    {
        // The delete rows are filled before the panel is switched in, so it never shows stale
        // rows.
        FillFriendDeleteList();
        DisActiveGo(mFriendListGo);
        ActiveGo(mFriendDeleteGo);
    }

    private void OnClickAddFriend()
    {
        // Refuses at 50 friends with a localized popup; otherwise opens the search page with an
        // "overlap" flag set to true.
        if (mFriend.AllFriends.Count >= 50)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FRIEND_COUNT_MAX"));
            return;
        }
        JSONObject jsonData = new JSONObject();
        jsonData.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FRIEND_SEARCH, jsonData);
    }

    private void OnClickGetAll()
    {
        //拿全部
        bool canReceive = false;
        // Stops at the first friend whose gift was sent but not yet received; if no friend
        // matches, a popup reports there is nothing to receive.
        for (int i = 0; canReceive == false && i < mFriend.AllFriends.Count; i++)
        {
            if (mFriend.AllFriends[i].IsGiveFromFriend == true && mFriend.AllFriends[i].IsReceive == false)
            {
                canReceive = true;
            }
        }
        if (canReceive == false)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FRIEND_NO_RECEIVE_FRIEND_POINT"));
            return;
        }
    }

    private void OnClickGiveAll()
    {
        bool canReceive = false;
        // Stops at the first friend not yet given to; if every friend has IsGive set, or the list
        // is empty, a popup reports that.
        for (int i = 0; canReceive == false && i < mFriend.AllFriends.Count; i++)
        {
            if (mFriend.AllFriends[i].IsGive == false)
            {
                canReceive = true;
            }
        }
        if (canReceive == false)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FRIEND_NO_GIVE_IN_FRIEND_LIST"));
            return;
        }
    }

    private void OnClickAgreeAll()
    {
    }

    private void OnClickIgnoreAll()
    {
    }

    private void OnClickGiveBtn(object param)
    {
        FriendItem friendInfo = (FriendItem)param;

    }

    private void OnClickGetBtn(object param)
    {
        FriendItem friendInfo = (FriendItem)param;
      
    }

    private void OnClickDeleteBtn(object param)
    {
        FriendItem friendInfo = (FriendItem)param;

        // Formats the friend's name into the localized confirm text; the callback forwards the
        // dialog's button code and the captured friendInfo to the two-argument
        // OnClickDeleteFriend.
        UIManager.Instance.MessageDialog(string.Format(KeywordsMgr.T("MSG_FRIEND_DELETE_COMMIT"), friendInfo.Name), KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"),
            (btnCode) =>
            {
                OnClickDeleteFriend(btnCode, friendInfo);
            }, true);
    }

    private void OnClickChatBtn(object param)
    {
        FriendItem member = (FriendItem)param;
    }

    private void OnClickFightBtn(object param)
    {
        FriendItem member = (FriendItem)param;

        // Opens the enemy-info page for this friend, passing member.ID as "friendID" with the
        // "overlap" flag.
        JSONObject jsonData = new JSONObject();
        jsonData.AddField("overlap", true);
        jsonData.AddField("friendID", member.ID);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FRIEND_ENEMY_INFO, jsonData);
    }

    private void OnClickApplyBtn(object param)
    {
        FriendItem member = (FriendItem)param;

    }

    private void OnClickAgreeBtn(object param)
    {
        FriendItem member = (FriendItem)param;

    }

    private void OnClickIgnoreBtn(object param)
    {
        FriendItem member = (FriendItem)param;
    }

    private void OnClickChangeRecommend()
    {
    }

    private void OnClickDeleteFriend(int btnCode, FriendItem friend)
    {
        if (btnCode == 1)
        {
        }
    }

    private void OnClickClose()
    {
        Close();
    }

    private void FillTopMenu()
    {
        // Looks the top menu up again on each call; used by FillContent and by the refresh event.
        GameObject menuGo = FindElementGo("FriendUIPage/TopMenu");
        FillMenu(menuGo);
    }

    /// <summary>
    /// Acts only when a toggle turns on, so the off event from the previously selected tab is
    /// ignored; index 4 never comes from a tab and falls to default.
    /// </summary>
    private void OnToggleChanged(bool IsOn, object param)
    {
        int index = (int)param;
        if (IsOn)
        {
            // Tab highlights are swapped before the chosen panel is filled and shown.
            SetToggleState(index);
            switch (index)
            {
                // Each case refills its panel, then activates it and deactivates the other four,
                // so the delete panel is also closed when a tab is picked.
                case 0:
                    {
                        FillFriendList();
                        ActiveGo(mFriendListGo);
                        DisActiveGo(mFriendDeleteGo);
                        DisActiveGo(mFriendRecommendGo);
                        DisActiveGo(mFriendInteractGo);
                        DisActiveGo(mFriendAskGo);
                        break;
                    }
                case 1:
                    {
                        FillFriendInteractList();
                        DisActiveGo(mFriendListGo);
                        DisActiveGo(mFriendDeleteGo);
                        DisActiveGo(mFriendRecommendGo);
                        ActiveGo(mFriendInteractGo);
                        DisActiveGo(mFriendAskGo);
                        break;
                    }
                case 2:
                    {
                        FillFriendAskList();
                        DisActiveGo(mFriendListGo);
                        DisActiveGo(mFriendDeleteGo);
                        DisActiveGo(mFriendRecommendGo);
                        DisActiveGo(mFriendInteractGo);
                        ActiveGo(mFriendAskGo);
                        break;
                    }
                case 3:
                    {
                        FillFriendRecommendList();
                        DisActiveGo(mFriendListGo);
                        DisActiveGo(mFriendDeleteGo);
                        ActiveGo(mFriendRecommendGo);
                        DisActiveGo(mFriendInteractGo);
                        DisActiveGo(mFriendAskGo);
                        break;
                    }
                default:
                    break;
            }
        }
    }

    private void SetToggleState(int tabIndex)
    {
        for (int i = 0; i < TOG_COUNT; i++)
        {
            // A missing tab is skipped, but a tab missing either image child stops the whole loop,
            // leaving later tabs as they were.
            GameObject itemGo = FindElementGo("FriendUIPage/TabAll/Tab" + i);

            if (itemGo == null)
                continue;

            GameObject backGo = FindElementGo(itemGo, "ImgUnchecked");
            GameObject frontGo = FindElementGo(itemGo, "ImgChecked");

            if (frontGo == null || backGo == null)
                return;

            // The selected tab shows ImgChecked and hides ImgUnchecked; every other tab shows the
            // reverse.
            if (tabIndex == i)
            {
                frontGo.SetActive(true);
                backGo.SetActive(false);
            }
            else
            {
                frontGo.SetActive(false);
                backGo.SetActive(true);
            }
        }
    }

    private void OnMoneyChage(CoreEvent evt)
    {
        // Event data is an int code: 0 refreshes the top menu, and any other value is passed to
        // DealServerErrorMessage.
        if ((int)evt.Data == 0)
        {
            FillTopMenu();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
}
