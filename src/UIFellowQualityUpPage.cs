/*
 * Shows a fellow before and after an upgrade, side by side, with its combat power before and
 * after. InitOpenParam runs first and reads the fellow ID, the earlier combat power and the open
 * type, and it resolves the fellow from the local player's fellow inventory. InitializePage caches
 * the "before" and "after" groups and makes the black background close the page. FillContent then
 * fills the before side, then the after side, and shows the page. Both sides read the same fellow
 * object. A star-up opening is the only case where the two sides differ in stars: the before side
 * shows one star less and swaps the title image.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFellowQualityUpPage : UIBasePage
{
    /// <summary>
    /// Values the opener passes as "opentype". Only OpenStarUp changes what is drawn; any other
    /// value, or no value at all, takes the same path.
    /// </summary>
    public const int OpenStarUp = 1;
    public const int OpenQualityUp = 2;
    public const int OpenLevelUp = 3;
    private int mFellowID;
    private PlayerActor mCurFellow;
    /// <summary>
    /// The combat power before the upgrade, taken from "oldCombatPow". The after value is read from
    /// the fellow itself.
    /// </summary>
    private int mCombatPow;
    private int mOpenType;
    private GameObject GrpUpQualityAnte;
    private GameObject GrpUpQualityAfter;

    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<UIFellowQualityUpPage>();

        page.PageID = (int) (UIPageIDs.PID_FELLOW_QUALITY_UP);
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = PageAnimation.FellowPageIn;
        page.PageAnimOutType = PageAnimation.FellowPageOut;
        page.StrAssetBundle = new string[] { "ui/fellow:FellowUpQualityUI" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara.HasField("fellowID"))
        {
            mFellowID = (int)OpenPara["fellowID"].n;
            // Every fill method dereferences mCurFellow, so this page depends on "fellowID" being
            // present and found in the inventory.
            mCurFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mFellowID);
        }
        if (OpenPara.HasField("oldCombatPow"))
        {
            mCombatPow = (int)OpenPara["oldCombatPow"].n;
        }

        if (OpenPara.HasField("opentype"))
        {
            mOpenType = (int)OpenPara["opentype"].n;
        }
    }

	public override void InitializePage()
	{
		base.InitializePage();
	    // These two groups are cached here because FillContent looks up child elements relative to
	    // them.
	    GrpUpQualityAnte = FindElementGo("FellowUpQualityUI/GrpUpQualityUI/GrpUpQualityAnte");
	    GrpUpQualityAfter = FindElementGo("FellowUpQualityUI/GrpUpQualityUI/GrpUpQualityAfter");
        var btnClose = FindElement<Button>("FellowUpQualityUI/ImgBlackBg");
        AddButtonEventListener(btnClose, OnClickClose);
	}

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

	    mCurFellow = null;
        GrpUpQualityAnte = null;
        GrpUpQualityAfter = null;
        base.Dispose();
    }

    public override void FillContent()
    {
        base.FillContent();
        FillFellowBefore();
        FillFellowAfter();
        Show();
    }

    private void FillFellowBefore()
    {
        Image imgStarRank = FindElement<Image>("FellowUpQualityUI/GrpUpQualityUI/Image");
        int maxStar = mCurFellow.MaxStar;
        // One slot per possible star, named Star0 up to Star{MaxStar-1}. For example, a MaxStar of
        // 5 looks up Star0 to Star4 under StarRank.
        var stars = new GameObject[maxStar];
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i] = FindElementGo(GrpUpQualityAnte, string.Format("StarRank/Star{0}", i));
        }

        if (mOpenType == OpenStarUp)
        {
            FillImage(imgStarRank, "ui/comm/skin", "Text_StarUp");
            // Example: a fellow now at 4 stars, opened as a star-up, shows 3 stars here and 4 on
            // the after side.
            UIUtility.FillFellowStar(mCurFellow.Star - 1, stars);
        }
        else
            UIUtility.FillFellowStar(mCurFellow.Star, stars);

        Image imgFellowIconBefore = FindElement<Image>(GrpUpQualityAnte, "ImgIcon");
        UIUtility.FillIcon(mCurFellow, imgFellowIconBefore);

        Image imgFellowFrameBefore = FindElement<Image>(GrpUpQualityAnte, "ImgFrame");
        UIUtility.FillFrame(mCurFellow, imgFellowFrameBefore);

        Text txtFellowNameBefore = FindElement<Text>(GrpUpQualityAnte, "LblName");
        FillText(txtFellowNameBefore, mCurFellow.Name);
    }

    private void FillFellowAfter()
    {
        Image imgFellowIconAfter = FindElement<Image>(GrpUpQualityAfter, "ImgIcon");
        Image imgFellowFrameAfter = FindElement<Image>(GrpUpQualityAfter, "ImgFrame");
        Text txtFellowName = FindElement<Text>(GrpUpQualityAfter, "LblName");

        int maxStar = mCurFellow.MaxStar;
        var stars = new GameObject[maxStar];
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i] = FindElementGo(GrpUpQualityAfter, string.Format("StarRank/Star{0}", i));
        }

        // The after side always shows the fellow's current star count, whatever the open type.
        UIUtility.FillFellowStar(mCurFellow.Star, stars);

        UIUtility.FillIcon(mCurFellow, imgFellowIconAfter);
        UIUtility.FillFrame(mCurFellow, imgFellowFrameAfter);
        FillText(txtFellowName, mCurFellow.Name);

        txtFellowName = FindElement<Text>(GrpUpQualityAfter, "LblName");
        FillText(txtFellowName, mCurFellow.Name);

        // The fighting group sits outside both before and after groups, so it is searched from the
        // page root.
        GameObject grpFightingGo = FindElementGo("FellowUpQualityUI/GrpUpQualityUI/GrpFighting");
        Text txtCombatPow = FindElement<Text>(grpFightingGo, "NumFightingAnte");
        FillText(txtCombatPow, mCombatPow.ToString());
        Text txtCombatPowAfter = FindElement<Text>(grpFightingGo, "NumFightingAfter");
        FillText(txtCombatPowAfter, mCurFellow.CombatPower.ToString());

    }

	private void OnClickClose()
	{
		Close();
	}
}
