/*
 * Popup page for one book buff id that shows its star level, the active bonus text and the fellows
 * it involves. InitOpenParam reads buffId and an optional sortingOrder, and InitializePage looks
 * up the fellow list and the reached star from the book data. FillContent then plays two effects
 * and starts a delayed coroutine that fills the panel and only afterwards enables closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBookBuffActivePage : UIBasePage
{
    private GameObject mRoot;
    private int mBuffID;
    private List<int> mFellowList;
    public int fellowBuffId;
    public int fellowBuffStar;

    private LocalPlayerInfoData mLocalPlayer;
    private BookData mBookData;

    private int sortingOrder;  

    /// <summary>
    /// Adds the page as a component on the UIManager's GameObject and configures it as a top page
    /// with its own in and out animations, loaded from the listed bundle entry. The page is
    /// auto-disposed unless it is a resident page.
    /// </summary>
    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<UIBookBuffActivePage>();
        page.PageID = UIPageIDs.PAGE_ID_BOOK_BUFF_ACTIVE;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsAutoDispose = !page.IsResidentPage;
        page.IsShow3DBackground = false;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new[] {"ui/fellow:BookBuffOnUIPage"};
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("buffId"))
            mBuffID = (int)OpenPara.GetField("buffId").n;

        if (OpenPara != null && OpenPara.HasField("sortingOrder"))
        {
            // Show ignores a value of 0 or less, which leaves the page's default sorting order.
            sortingOrder = (int)OpenPara["sortingOrder"].n;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();
        
        fellowBuffId = 0;

        mRoot = FindElementGo("BookBuffOnUIPage");
        mLocalPlayer = GameMgr.Instance.LocalPlayerInfo;
        mBookData = mLocalPlayer.Book;

        mFellowList = mBookData.GetHeroicIllustrationsFellowList(mBuffID);
        List<List<int>> buffList = mBookData.GetHeroicIllustrationsBuff(mBuffID);
        // A star of 0 leaves fellowBuffId at 0. Otherwise the first value of row star-1 of the
        // buff list is taken, so star 3 reads row 2.
        fellowBuffStar = mBookData.GetCalculateSpecialBuffStar(mBuffID);
        if (fellowBuffStar != 0)
            fellowBuffId = mBookData.GetHeroicIllustrationsBuff(mBuffID)[fellowBuffStar - 1][0];
    }

    public override void Dispose()
    {
        // This guard makes a second Dispose call do nothing.
        if (IsDisposed)
            return;
        mRoot = null;
        mLocalPlayer = null;
        mBookData = null;
        base.Dispose();
    }

    public override void FillContent()
    {
        base.FillContent();

        StartCoroutine(ShowBookBuff());
        Show();
        EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "fx_TreasureWakeUp_2_prefab", SortingOrder, true);
        EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "fx_hero_zhanshi_prefab", SortingOrder, true);
    }

    public override void Show()
    {
        base.Show();
        if (sortingOrder > 0)
        {
            SortingOrder = sortingOrder;
        }
    }

    /// <summary>
    /// 关闭本页面
    /// </summary>
    void OnClickClose()
    {
        Close(null);
    }

    /// <summary>
    /// 显示羁绊buff信息
    /// </summary>
    /// <returns></returns>
    IEnumerator ShowBookBuff()
    {
        // The contents appear after 0.1 seconds, and the close listener is attached 0.5 seconds
        // after that. A tap on the background can therefore close the page only about 0.6 seconds
        // after opening.
        yield return new WaitForSeconds(0.1f);

        GameObject grpGo = FindElementGo(mRoot, "ImgFrame/GrpAnim");
        ActiveGo(grpGo);

        FillBuffOn(grpGo);
        yield return new WaitForSeconds(0.5f);

        var btnClose = FindElement<UnityEngine.UI.Button>(mRoot, "ImgBackground");
        AddButtonEventListener(btnClose, OnClickClose);
    }

    /// <summary>
    /// 填充羁绊buff信息
    /// </summary>
    /// <param name="grpGo"></param>
    void FillBuffOn(GameObject grpGo)
    {
        GameObject grpStar = FindElementGo(grpGo, "GrpStar");
        ActiveGo(grpStar);
        int nowStar = mBookData.GetCalculateBuffStar(mBuffID);
        int i;
        GameObject starGo;
        // Fills six star slots, Star0 to Star5, each given the current star count and its own
        // index.
        for (i = 0; i < 6; i++)
        {
            starGo = FindElementGo(grpStar, "Star" + i);
            UIUtility.FillNewBookStar(starGo, nowStar, i);
        }

        //填充属性

        UnityEngine.UI.Text attribute = FindElement<UnityEngine.UI.Text>(grpGo, "Attribute");

        if (fellowBuffId != 0)
        {

            string content = DataTableMgr.Instance.GetRoleBuffTable(fellowBuffId).Description;
            FillText(attribute, content);
        }
        else
        {
            // With no active bonus, the text is cleared.
            FillText(attribute, string.Empty);
        }
        
        //填充解锁奖励
        GameObject templeteItem = FindElementGo(grpGo, "Reward/item");
        GameObject reward = FindElementGo(grpGo, "Reward");
        ActiveGo(FindElementGo(templeteItem, "GrpFellow"));
        Transform fellow = templeteItem.transform.Find("GrpFellow");
        // Rows left from earlier fills are hidden first, and rows for current fellows are
        // reactivated below, so fellows no longer listed stay hidden.
        foreach (Transform child in reward.transform)
        {
            if (child.name.StartsWith("actor"))
                DisActiveGo(child.gameObject);
        }
        for (i = 0; i < mFellowList.Count; i++)
        {
            var newItemName = String.Format("actor{0}", mFellowList[i]);
            // Rows are named "actor" plus the fellow id and reused when found, so each fellow
            // keeps one row however often the panel is refilled.
            var itemGo = FindElementGo(reward, newItemName);
            if (itemGo == null)
            {
                itemGo = UnityEngine.Object.Instantiate(templeteItem);
                itemGo.name = newItemName;
                itemGo.transform.SetParent(reward.transform);
                itemGo.transform.localScale = templeteItem.transform.localScale; ;
            }
            ActiveGo(itemGo);

            PlayerActor ta = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mFellowList[i]);
            UIUtility.FillFellowSkin(ta, itemGo.transform.GetChild(0).GetChild(0).gameObject, true, true, 0);
        }

        // The template is hidden only after cloning, so the clones were copied while its GrpFellow
        // child was active.
        DisActiveGo(templeteItem);
    }
}
