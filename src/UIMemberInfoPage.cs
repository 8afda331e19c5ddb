/*
 * Shows a popup with one guild member's profile, taken from the local player's current guild.
 * InitOpenParam keeps the "ID" open parameter as a string. InitializePage parses it to find the
 * member, binds Close and hides the add-friend, whisper and fight buttons. FillContent then writes
 * the member's icon, frame and text fields into the panel and shows it. The captain and kick
 * handlers send requests with the same id.
 */
using UnityEngine;
using UnityEngine.UI;

class UIMemberInfoPage : UIBasePage
{
    /// <summary>
    /// Stays null when the open parameters have no "ID" field. long.Parse then throws in
    /// InitializePage, so the field is required.
    /// </summary>
    private string mMemberId;
    private GuildMemberData curMember;
    private GameObject GrpMemberInfo;
    private int OperatePos;

    #region UI 相关

    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.UIRoot.AddComponent<UIMemberInfoPage>();
        page.PageID = UIPageIDs.PAGE_ID_MEMBER_INFOR;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.IsTop = true;
        page.IsLoadFromResource = false;
        page.StrAssetBundle = new string[] { "ui/commprefab:PopupPlayerInfo" };
        return page;
    }

    public override void InitOpenParam()
    {
        if (OpenPara.HasField("ID"))
            mMemberId = OpenPara.GetField("ID").str;
        base.InitOpenParam();
    }

    public override void Dispose()
    {
        if (IsDisposed)
            return;
        this.curMember = null;
        GrpMemberInfo = null;
        base.Dispose();
    }


    public override void InitializePage()
    {
        // Looked up once here and read later by FillMemberInfo. This step has to run before
        // FillContent, which dereferences the member without a null check.
        this.curMember = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.GetMember(long.Parse(mMemberId));

        GrpMemberInfo = FindElementGo("PopupPlayerInfo/ImgPlayerInfoBG");

        var btnClose = FindElement<Button>(GrpMemberInfo, "BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);

        var btnAddFriend = FindElement<Button>(GrpMemberInfo, "BtnAddFriends");
        var btnViewWhisper = FindElement<Button>(GrpMemberInfo, "BtnViewWhisper");
        var btnFight = FindElement<Button>(GrpMemberInfo, "BtnFight");

        // These three buttons are always hidden for guild members, leaving only the close button
        // active.
        btnAddFriend.gameObject.SetActive(false);
        btnViewWhisper.gameObject.SetActive(false);
        btnFight.gameObject.SetActive(false);
    }

    private void OnBtnUpOrDown()
    {
        GuildItem thisGuild = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
        var changeDetail = FindElementGo("PopupPlayerInfo/ImgBackground/GrpMemberInfo/GrpChangeDetail");
        // Only the GrpChangeDetail panel is hidden here. The guild reference is fetched but no
        // request is sent.
        changeDetail.gameObject.SetActive(false);
    }

    private void OnBtnBeCaptain()
    {
        GuildItem thisGuild = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
        // The stored id is parsed as an int here, so it has to fit in int range or int.Parse
        // throws. After the request, the detail panel is hidden and the popup closes.
        thisGuild.CurrentMember.RequestReplacePos(int.Parse(mMemberId));
        var changeDetail =
            FindElementGo("PopupPlayerInfo/ImgBackground/GrpMemberInfo/GrpChangeDetail");
        changeDetail.gameObject.SetActive(false);
        Close ();
    }

    private void OnBtnKick()
    {
        GuildItem thisGuild = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
        // The request also uses the int-parsed id. The popup stays open after it is sent.
        thisGuild.RequestKickMemberOut(int.Parse(mMemberId));
    }
    #endregion



    public override void FillContent()
    {
        FillMemberInfo(GrpMemberInfo);
        Show();
    }


    private void FillMemberInfo(GameObject itemGo)
    {
        GuildMemberData data = this.curMember;

        var imgRole = FindElement<Image>(itemGo, "ImgBasisInfoBG/ImgMask/Image");
        // The icon sprite name is "picon-" plus the icon id, for example IconId 205 gives
        // "picon-205". If no sprite is set after loading, "picon-101" is loaded instead. The frame
        // below uses the same pattern with "pframe-".
        FillImage(imgRole, "ui/comm/herolib", "picon-" + data.IconId);
        if (imgRole.sprite == null)
            FillImage(imgRole, "ui/comm/herolib", "picon-101");

        imgRole = FindElement<Image>(itemGo, "ImgBasisInfoBG/ImgFrame");
        FillImage(imgRole, "ui/comm/framelib", "pframe-" + data.FrameId);
        if (imgRole.sprite == null)
            FillImage(imgRole, "ui/comm/framelib", "pframe-101");
        Log.d("icon:" + data.IconId + "frame" + data.FrameId);
        // 玩家VIP等级
        var txt = FindElement<Text>(itemGo, "ImgBasisInfoBG/LblVIPLv");
        FillText(txt, "VIP" + data.VIPLevel);

        // 玩家名字
        txt = FindElement<Text>(itemGo, "ImgBasisInfoBG/ImgNameBG/Name");
        FillText(txt, data.Name);
        // 玩家ID
        txt = FindElement<Text>(itemGo, "ImgBasisInfoBG/LblPlayerID/PlayerID");
        // Concatenating with "" turns the numeric id into the display string.
        FillText(txt, data.ID + "");
        // 玩家等级
        txt = FindElement<Text>(itemGo, "ImgMinuteInfoBG/LblPlayerLv/PlayerLv");
        FillText(txt, data.Level.ToString());
        // 军团名称
        txt = FindElement<Text>(itemGo, "ImgMinuteInfoBG/LblPlayerGuild/PlayerGuild");
        // The guild name comes from the local player's current guild, not from the member record.
        FillText(txt, GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.Name);
        // 伙伴数目
        txt = FindElement<Text>(itemGo, "ImgMinuteInfoBG/LblPlayerHeroNum/PlayerHeroNum");
        // 邀请码
        txt = FindElement<Text>(itemGo, "ImgMinuteInfoBG/LblPlayerInvite/PlayerInvite");
        FillText(txt, data.InvitationCode);
        // Looked up under GrpMemberInfo rather than the itemGo parameter. The two are the same
        // object when called from FillContent.
        txt = FindElement<Text>(GrpMemberInfo, "ImgMinuteInfoBG/LblPlayerLoginTime/PlayerLoginTime");
        FillText(txt, curMember.LastTimeOnLine);

    }


    #region Private Method


    private void OnClickClose()
    {
        Close();
    }
    #endregion
}
