/*
 * Shows one badge's details in a pop-up: its name, stars, big image, current and max-level effect
 * text, and its enchant if it has one, with buttons to change, upgrade or unequip it. Creator sets
 * up the page. InitOpenParam reads the badge and the other-player flag, which InitializePage then
 * relies on to hide or show the button group. FillContent fills every widget from mBadgeItem and
 * ends by calling Show, which adds the upgrade red point. The badge-equip listener added in
 * InitializePage is removed in Dispose. The page closes itself when no badge was passed, on
 * unequip, and on any badge-equip event.
 */
using UnityEngine;
using UnityEngine.UI;

public class BadgeInfoUIPage : UIBasePage
{
    private const string element_path_btn_close = "TeamBadgeUIPage/ImgFrame/BtnClose";
    private const string element_path_item_name = "TeamBadgeUIPage/ImgFrame/GrpBadge/Name";
    /// <summary>
    /// The {0} slot is filled with indexes 0 to 5 in FillContent, giving Star0 through Star5.
    /// </summary>
    private const string element_path_item_star_i = "TeamBadgeUIPage/ImgFrame/GrpBadge/GrpStar/Star{0}";
    private const string element_path_item_bigimg = "TeamBadgeUIPage/ImgFrame/GrpBadge/ImgBadge";
    private const string element_path_item_tip = "TeamBadgeUIPage/ImgFrame/ImgDetailBG/Badge/GrpUp/Text";
    private const string element_path_item_title = "TeamBadgeUIPage/ImgFrame/ImgDetailBG/Badge/GrpUp/Level";
    private const string element_path_item_tip_upgrade_max = "TeamBadgeUIPage/ImgFrame/ImgDetailBG/Badge/GrpDown/Text";
    private const string element_path_item_title_upgrade_max = "TeamBadgeUIPage/ImgFrame/ImgDetailBG/Badge/GrpDown/Text";
    private const string element_path_enchant_have = "TeamBadgeUIPage/ImgFrame/ImgDetailBG/Logo/GrpHave";
    private const string element_path_enchant_havenot = "TeamBadgeUIPage/ImgFrame/ImgDetailBG/Logo/GrpNo";
    private const string element_path_enchant_havenot_tip = "TeamBadgeUIPage/ImgFrame/ImgDetailBG/Logo/GrpNo/Tip";
    private const string element_path_enchant_icon = "TeamBadgeUIPage/ImgFrame/ImgDetailBG/Logo/GrpHave/GrpLogo/ImgLogo";
    private const string element_path_enchant_frame = "TeamBadgeUIPage/ImgFrame/ImgDetailBG/Logo/GrpHave/GrpLogo/ImgFrame";
    private const string element_path_enchant_name = "TeamBadgeUIPage/ImgFrame/ImgDetailBG/Logo/GrpHave/Name";
    private const string element_path_enchant_tip = "TeamBadgeUIPage/ImgFrame/ImgDetailBG/Logo/GrpHave/Tip";
    private const string element_path_btn_change = "TeamBadgeUIPage/ImgFrame/GrpButton0/BtnChange";
    private const string element_path_btn_upgrade = "TeamBadgeUIPage/ImgFrame/GrpButton0/BtnIntensify";
    private const string element_path_btn_unequip = "TeamBadgeUIPage/ImgFrame/GrpButton0/BtnUnload";

    /// <summary>
    /// Set only from the "item" open parameter; if it is still null when FillContent runs, the page
    /// closes instead of drawing.
    /// </summary>
    private BadgeItem mBadgeItem;

    //是否为他人勋章
    private bool mIsOtherPlayer;

    public BadgeInfoUIPage()
    {}

    public static UIBasePage Creator()
    {
        // The component is added to the UI manager's own game object, and the layout comes from
        // the "ui/badge" bundle entry, not from Resources.
        BadgeInfoUIPage ret = UIManager.Instance.gameObject.AddComponent<BadgeInfoUIPage>();

        ret.PageID = UIPageIDs.PAGE_ID_BADGE_INFO;
        ret.IsLoadFromResource = false;
        ret.IsAutoDispose = true;
        ret.IsTop = true;

        ret.PageAnimInType = (int)UIBasePage.ANIM_FADEIN;
        ret.PageAnimOutType = (int)EUIPageAnimationType.EAT_FADE_OUT_NONE;

        ret.StrAssetBundle = new string[] { "ui/badge:TeamBadgeUIPage" };

        return ret;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // Each key is read only if present, so a missing key leaves the field at its default: null
        // for the badge, false for the flag.
        if (OpenPara != null && OpenPara.HasField("item"))
        {
            // The "item" value must hold a BadgeItem object; any other object type makes this cast
            // throw.
            mBadgeItem = (BadgeItem)OpenPara["item"].obj;
        }
        if (OpenPara != null && OpenPara.HasField("isOtherPlayer"))
        { 
            mIsOtherPlayer = OpenPara["isOtherPlayer"].b;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();
        SetButtonEventListener(FindElement<Button>(element_path_btn_close), () =>
        {
            Close();
        });

        GameObject btn_group = FindElementGo("TeamBadgeUIPage/ImgFrame/GrpButton0");

        // For another player's badge the whole button group is hidden, so change, upgrade and
        // unequip cannot be reached.
        if (mIsOtherPlayer)
        {
            DisActiveGo(btn_group);
        }
        else
        { 
            ActiveGo(btn_group);
        }

        // OnBadgeEquip closes the page on every such event, whichever badge it concerns; Dispose
        // must remove this same handler.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BADGE_EQUIP, OnBadgeEquip);
    }

    public override void Dispose()
    {
        // The listener goes before base disposal so the page gets no equip events once it is torn
        // down.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BADGE_EQUIP, OnBadgeEquip);
        mBadgeItem = null;
        base.Dispose();
    }

    public override void FillContent()
    {
        base.FillContent();

        // Returning here keeps the code below from dereferencing a null badge.
        if (mBadgeItem == null)
        {
            Close();
            return;
        }

        UIUtility.FillText(PageBody.transform, element_path_item_name, ColorInfo.QualityString(mBadgeItem.FullName, mBadgeItem.Quality));
        UIUtility.FillImage(PageBody.transform, element_path_item_bigimg, mBadgeItem.LoadBigImage());
        // Slot i shows when i < Star: a 4-star badge shows Star0 to Star3 and hides Star4 and
        // Star5; stars past six have no slot.
        for (int i = 0; i < 6; i++)
        {
            UIUtility.SetVisible(PageBody.transform, string.Format(element_path_item_star_i, i), i < mBadgeItem.Star);
        }
        UIUtility.FillText(PageBody.transform, element_path_item_tip, mBadgeItem.DetailString);
        // For a level-3 badge this reads as the MSG_NOW keyword followed by "+3".
        UIUtility.FillText(PageBody.transform, element_path_item_title, KeywordsMgr.T("MSG_NOW") + "+" + mBadgeItem.Level);

        // MaxDetailString gives the effect text at level 10, or the current text if the badge is
        // already there.
        UIUtility.FillText(PageBody.transform, element_path_item_tip_upgrade_max, mBadgeItem.MaxDetailString);

        if (mBadgeItem.EnchantId > 0)
        {
            ActiveGo(FindElementGo(element_path_enchant_have));
            DisActiveGo(FindElementGo(element_path_enchant_havenot));

            // With a nonzero EnchantId this property always returns an EnchantItem built for that
            // id.
            EnchantItem enchant = mBadgeItem.EnchantItem;
            UIUtility.FillImage(PageBody.transform, element_path_enchant_icon, enchant.LoadItemIconSprite());
            UIUtility.FillFrameByQuality(enchant.Quality, FindElement<Image>(element_path_enchant_frame));
            UIUtility.FillText(PageBody.transform, element_path_enchant_name, ColorInfo.QualityString(enchant.Name, enchant.Quality));
            UIUtility.FillText(PageBody.transform, element_path_enchant_tip, enchant.Description);
        }
        else
        {
            DisActiveGo(FindElementGo(element_path_enchant_have));
            ActiveGo(FindElementGo(element_path_enchant_havenot));

            // The tip shows for badges under 4 stars, the same cut-off as BadgeItem.CanEnchant
            // (Star > 3).
            UIUtility.SetVisible(PageBody.transform, element_path_enchant_havenot_tip, mBadgeItem.Star < 4);
        }

        // Listeners are set on each fill, even when the group is hidden for another player.
        SetButtonEventListener(FindElement<Button>(element_path_btn_change), OnClickChange);
        SetButtonEventListener(FindElement<Button>(element_path_btn_upgrade), OnClickUpgrade);
        SetButtonEventListener(FindElement<Button>(element_path_btn_unequip), OnClickUnEquip);
        Show();
    }

    public override void Show()
    {
        base.Show();
        // Another player's badge gets no red point on the upgrade button.
        if (mIsOtherPlayer)
        {
            return;
        }

        GameObject btn_upgrade = FindElementGo(element_path_btn_upgrade);
        // The red point is keyed by this badge's instance id, so each badge tracks its own
        // level-up mark.
        RedPointMgr.Instance.AddRedPoint(btn_upgrade, btn_upgrade.GetComponent<RectTransform>(), ERedPointIDs.ERD_TEAM_BADGE_LEVEL_UP,
            ERedPointIDs.ERD_TEAM_BADGE, mBadgeItem.InstanceId);
    }

    void OnClickChange()
    {
        // The list page receives the fellow this badge belongs to as "current_fellow".
        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BADGE_LIST, new JSONObject(delegate(JSONObject ojb)
        {
            ojb.AddField("current_fellow", mBadgeItem.FellowId);
        }));
    }

    void OnClickUpgrade()
    { 
        // Here "item" carries the instance id, not the BadgeItem object this page itself expects
        // under that key.
        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BADGE_DETAIL, new JSONObject(delegate(JSONObject obj)
        {
            obj.AddField("item", mBadgeItem.InstanceId);
        }));
    }

    void OnClickGlyph()
    { 
        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BADGE_DETAIL, new JSONObject(delegate(JSONObject obj)
        {
            obj.AddField("item", mBadgeItem.InstanceId);
        }));
    }

    void OnClickUnEquip()
    {
        // Sends the badge's fellow id and its instance id cast to int, with 0 as the last
        // argument, then closes right away without waiting for a reply.
        BadgeManager.Instance.RequestChangeFellowBadge(mBadgeItem.FellowId, (int)mBadgeItem.InstanceId, 0);
        Close();
    }

    void OnBadgeEquip(CoreEvent ev)
    {
        Close();
    }

}
