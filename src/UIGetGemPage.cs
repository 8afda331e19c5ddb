/*
 * Shows a popup describing one gem, chosen by the "id" open parameter. It fills in the gem's name,
 * its main and fight attribute names and values, two effects and a large icon loaded
 * asynchronously. InitOpenParam reads the id and re-arms the first-call flag, InitializePage finds
 * the root and wires the close button, and FillContent fills the display. A guide event is raised
 * on the first fill after each opening. Close clicks are ignored until the icon load reports back.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGetGemPage : UIBasePage
{
    private GameObject mRoot;

    private int mCurGemID;

    /// <summary>
    /// Set when the icon load starts and cleared in OnTextureLoaded; while true, OnClickClose does
    /// nothing.
    /// </summary>
    private bool mbLoadImage;
    /// <summary>
    /// Reset in InitOpenParam on every opening, so the guide event fires once per opening rather
    /// than on every FillContent call.
    /// </summary>
    private bool mbTheFirstCall = true;

    /// <summary>
    /// Factory that adds the page as a component on the UI manager's object, opens it with a
    /// scale-in and no exit animation, and takes its prefab from the treasure bundle.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIGetGemPage page = UIManager.Instance.gameObject.AddComponent<UIGetGemPage>() as UIGetGemPage;

        page.PageID = UIPageIDs.PAGE_ID_GET_GEM;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = UIBasePage.ANIM_NO;
        page.StrAssetBundle = new string[] { "ui/treasure:MakeTreasureUIPage" };

        return page;
    }

    public override void InitOpenParam()
    {
        mbTheFirstCall = true;
        base.InitOpenParam();

        if (OpenPara.HasField("id"))
        {
            // JSON numbers come back as the float field n and are truncated to int here.
            mCurGemID = (int)OpenPara.GetField("id").n;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();

        mRoot = FindElementGo("MakeTreasureUIPage");

        Button close = FindElement<Button>(mRoot, "BtnClose");
        AddButtonEventListener(close, OnClickClose);
    }

    public override void FillContent()
    {
        base.FillContent();

        Show();
        FillGrpInfo();

        if(mbTheFirstCall)
        {
            // Tells the guide system this page was shown, keyed by "STORY_GET_GEM_PAGE"; clearing
            // the flag afterwards makes later refills skip it.
            JSONObject tGuideJson = new JSONObject();
            tGuideJson.AddField("funcKey", "STORY_GET_GEM_PAGE");
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.GUIDE_EVENT, tGuideJson));
            mbTheFirstCall = false;
        }
    }

    private void FillGrpInfo()
    {
        GemItem item = new GemItem(mCurGemID, 0, 0L);
        if (item == null)
        {
            return;
        }

        GameObject GrpInfo = FindElementGo(mRoot, "ImgOBJList/GrpInfo");

        Text name = FindElement<Text>(GrpInfo, "GrpName/Text");
        UIUtility.FillGemName(item, name);

        name = FindElement<Text>(mRoot, "ImgOBJList/LblProperty0");
        FillText(name, PlayerActorUtil.GetAttrName(item.MainAttrType));
        name = FindElement<Text>(mRoot, "ImgOBJList/LblProperty0/LblNow");
        FillText(name, item.QualityMainAttr.ToString());

        name = FindElement<Text>(mRoot, "ImgOBJList/LblProperty1");
        FillText(name, PlayerActorUtil.GetAttrName(item.FightAttrType));
        name = FindElement<Text>(mRoot, "ImgOBJList/LblProperty1/LblNow");
        FillText(name, item.QualityFightAttr.ToString());

        GameObject GrpEffect = FindElementGo(mRoot, "ImgOBJList/fx_TreasureWakeUp_2_prefab");
        // Each effect gets its sorting order from the page's SortingOrder, with offset 1, before
        // it is activated.
        EffectUtility.Instance.SetEffectSortingOrder(GrpEffect, SortingOrder, 1);
        ActiveGo(GrpEffect);

        GrpEffect = FindElementGo(mRoot, "ImgOBJList/UI_MakeTreasureUI_prefab");
        EffectUtility.Instance.SetEffectSortingOrder(GrpEffect, SortingOrder, 1);
        ActiveGo(GrpEffect);

        // Raised before the request so a close click made while waiting for the callback is
        // ignored.
        mbLoadImage = true;
        ResMgr.Instance.LoadTextureAsset("ui/treasure", item.LargeIconName, OnTextureLoaded);
    }

    /// <summary>
    /// Callback for LoadTextureAsset. On success it shows the RawImage with the texture, and on
    /// failure it only logs. Either way it clears the loading flag so the page can be closed.
    /// </summary>
    private void OnTextureLoaded(Texture tex)
    {
        if (tex != null)
        {
            RawImage image = FindElement<RawImage>(mRoot, "ImgOBJList/Image");
            image.texture = tex;
            image.enabled = true;
        }
        else
        {
            Log.e("texture load failed");
        }
        mbLoadImage = false;
    }

    public override void Dispose()
    {
        // Makes a second Dispose call a no-op.
        if (IsDisposed)
            return;

        mRoot = null;
        base.Dispose();
    }

    private void OnClickClose()
    {
        if (mbLoadImage)
        {
            return;
        }

        Close(null);
    }
}
