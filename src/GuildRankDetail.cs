/*
 * Shows one guild's summary in the ranking detail popup and handles its join button. Setting
 * DetailData redraws every field at once. Start wires the join button through BelongPage, so
 * BelongPage must be assigned before Start runs, and it listens for the join-result event until
 * the object is destroyed. A join click sends the request via the player's guild manager. The
 * event reply closes the loading popup and either opens the guild page or shows the server's
 * error.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuildRankDetail : MonoBehaviour
{
    GuildRankDetailData data;

    /// <summary>
    /// Starts at -1, so OnJoinGuild only clears a loading popup once one has been opened.
    /// </summary>
    int mIndex1 = -1;

    void Start()
    {
        Button btnIn = UIUtility.GetComponentByPath<Button>(transform, "BtnIn");
        // When the AppleCheck flag is set the join button is hidden and never wired.
        if (GameMgr.Instance.AppleCheck)
        {
            btnIn.gameObject.SetActive(false);
        }
        else 
        {
            BelongPage.SetButtonEventListener(btnIn, OnClickJoin);
        }

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_Join_Guild, OnJoinGuild);
    }

    void OnDestroy()
    {
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_Join_Guild, OnJoinGuild);
    }

    void OnClickJoin()
    {
        // Only a player with no guild who passes CanReqJoinGuild may send a request; DetailData
        // must already be set.
        if (GameMgr.Instance.LocalPlayerInfo.GuildID == 0 && GameMgr.Instance.LocalPlayerInfo.CanReqJoinGuild())
        {
            // The loading popup is shown only when no join request is pending, but the request
            // call is made either way.
            if (!GameMgr.Instance.LocalPlayerInfo.GuildMgr.IsRequesting)
            {
                mIndex1 = UIManager.Instance.PopupAnimLoading();
            }

            GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestJionGuild(DetailData.guildId);
        }
    }

    void OnJoinGuild(CoreEvent evt)
    {
        if (mIndex1 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex1);
        }

        // The event payload is the server result code; 0 means the join succeeded.
        int hr = (int)evt.Data;
        if (hr == 0)
        {
            if (gameObject.activeInHierarchy)
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD, null);
            }
            UIUtility.DisableButton(UIUtility.GetComponentByPath<Button>(gameObject, "BtnIn"));
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(hr);
        }
    }

    public GuildRankDetailData DetailData
    {
        get { return data; }
        set
        {
            data = value;
            // The setter redraws immediately, so the detail view's child objects must exist when
            // it is assigned.
            ValidateData();
        }
    }
    public UIBasePage BelongPage
    {
        get;
        set;
    }

    void ValidateData()
    {
        UIUtility.FillText(transform, "GrpUp/GuildName", data.guildName);
        UIUtility.FillText(transform, "GrpUp/Fight", data.fightingValue.ToString());
        UIUtility.FillText(transform, "GrpUp/LblLevel/LblLevel", data.guildLevel.ToString());
        UIUtility.FillText(transform, "GrpUp/LblGuildPeople/GuildPeople", data.currentMemberCount + "/" + data.maxMemberCount);
        UIUtility.FillText(transform, "GrpUp/LblActive/Active", data.activeValue.ToString());
        // A limit of 0 or less shows the unlimited text; otherwise the level number is followed by
        // the level keyword.
        UIUtility.FillText(transform, "GrpUp/LblJoinLimit/JoinLimit", data.joinLimitLevel <= 0
                                   ? KeywordsMgr.T("NSG_UNLIMITED")
                                   : data.joinLimitLevel + KeywordsMgr.T("MSG_LEVEL"));
        
        UIUtility.SetVisible(transform, "GrpUp/ImgLogo", false);
        
        Transform icon = transform.Find("GrpUp/GrpFlag");
        UIUtility.SetVisible(transform, "GrpUp/GrpFlag", true);

        var logo = UIUtility.GetComponentByPath<Image>(icon, "Logo");
        var bg = UIUtility.GetComponentByPath<Image>(icon, "bg");
        UIUtility.FillGuildFlag(logo, bg, data.guildIconId, data.guildColorId);

        var dec = UIUtility.GetComponentByPath<Image>(icon, "Dec");
        UIUtility.FillGuildAchievementIcon(dec, bg, data.guildAchievementLevel);

        // star
        Transform grpStar = transform.Find("GrpUp/GrpFlag/GrpStar");
        Transform starRef = transform.Find("GrpUp/GrpFlag/GrpStar/Star");
        if (starRef != null)
        {
            GameObject go = starRef.gameObject;
            int count = grpStar.childCount;
            // Same star rule as the ranking list: level mod 3 with 0 mapped to 3, so level 5 shows
            // 2 stars.
            int starCount = data.guildAchievementLevel % 3;
            if (starCount == 0) starCount = 3;
            for (int i = 0; i < starCount; i++)
            {
                Transform star_i = grpStar.Find("Star" + i);
                if (star_i == null)
                {
                    star_i = Object.Instantiate(go).transform;
                    star_i.name = "Star" + i;
                    star_i.SetParent(grpStar);
                    star_i.localScale = go.transform.localScale;
                }
                if (star_i != null) star_i.gameObject.SetActive(true);
            }
            for (int i = starCount; i < count; i++)
            {
                Transform star_i = grpStar.Find("Star" + i);
                if (star_i != null) star_i.gameObject.SetActive(false);
            }
            go.SetActive(false);
        }

        UIUtility.FillText(transform, "GrpDown/LblNotice", data.notice);

        // Joining is blocked when the player already has a guild, the guild feature is locked, the
        // player's level is below the limit, or requestingFlag is nonzero.
        if (GameMgr.Instance.LocalPlayerInfo.GuildID > 0
            || !UIManager.Instance.CheckFunction(FunctionID.Guild)
            || GameMgr.Instance.LocalPlayerInfo.Level < data.joinLimitLevel
            || data.requestingFlag != 0)
        {
            UIUtility.DisableButton(UIUtility.GetComponentByPath<Button>(gameObject, "BtnIn"));
        }
        else
        {
            UIUtility.EnableButton(UIUtility.GetComponentByPath<Button>(gameObject, "BtnIn"));
        }
    }
}
