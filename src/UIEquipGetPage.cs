/*
 * Shows a popup for one newly obtained equipment item, chosen by the "equipId" open parameter.
 * InitOpenParam reads the ID and InitializePage finds the root element. FillContent then shows the
 * page, fills the name, the exclusive-hero group and two particle effects, and starts an
 * asynchronous texture load. One second later it wires the close button. While the texture is
 * loading, mbLoadImage makes close clicks do nothing; a successful close also asks the lobby to
 * refresh its news menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UIEquipGetPage类
/// </summary>
public class UIEquipGetPage : UIBasePage
{
    GameObject mRoot;
    /// <summary>
    /// Keeps its previous value when "equipId" is missing, which is 0 on a fresh page.
    /// </summary>
    int mCurEquipID;

    /// <summary>
    /// Set just before the texture request and cleared in OnTextureLoaded, whether the load
    /// succeeds or fails.
    /// </summary>
    bool mbLoadImage;

    bool mbTheFirstCall = true;

    public UIEquipGetPage()
    {
    }

    /// <summary>
    /// Adds the page as a component on UIManager's GameObject; the bundle string ends with the root
    /// element name that InitializePage looks up.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIEquipGetPage page = UIManager.Instance.gameObject.AddComponent<UIEquipGetPage>();
        page.PageID = UIPageIDs.PAGE_ID_EQUIP_GET;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new string[] { "ui/equipment:" + "EquipmentCombineUIPage" };
        return page;
    }
    
    public override void InitOpenParam()
    {
        mbTheFirstCall = true;

        base.InitOpenParam();
        if(OpenPara.HasField("equipId"))
        {
            // The parameter's numeric field is cast to int, so any fractional part is dropped.
            mCurEquipID = (int)OpenPara.GetField("equipId").n;
        }
    }
    
    public override void InitializePage()
    {
        base.InitializePage();

        mRoot = FindElementGo("EquipmentCombineUIPage");
    }
    public override void FillContent()
    {
        base.FillContent();
        Show();
        FillGrpInfo();
        // The close listener is only added after a one-second wait, so taps during that first
        // second do nothing.
        StartCoroutine(DelayClose());
    }

    System.Collections.IEnumerator DelayClose()
    {
        yield return new WaitForSeconds(1f);
        Button btn = this.FindElement<Button>(mRoot, "BtnClose");
        AddButtonEventListener(btn, OnClickClose);
    }

    void FillGrpInfo()
    {
        EquipItemNew item = new EquipItemNew(mCurEquipID, 1);

        if (item == null)
        {
            return;
        }
        GameObject root = FindElementGo(mRoot, "ImgOBJList");
        Text txt = this.FindElement<Text>(root, "GrpInfo/GrpName/Text");
        // Quality is 1-based, so Quality 1 uses rank[0] and Quality 3 uses rank[2] to colour the
        // name.
        FillText(txt, string.Format("<color={0}>{1}</color>", ColorInfo.rank[item.Quality-1], item.Name));

        txt = this.FindElement<Text>(root, "GrpSpecial/GrpName/Text");
        // An ExclusiveFellowID of 0 means no exclusive hero, so the group is hidden rather than
        // left showing an old name.
        if(item.ExclusiveFellowID != 0)
        {
            string hero = PlayerActorUtil.GetRoleName(item.ExclusiveFellowID);
            FillText(txt, hero);
            ActiveGo(FindElementGo(root, "GrpSpecial"));
        }
        else
        {
            DisActiveGo(FindElementGo(root, "GrpSpecial"));
        }

        // 两种特效
        GameObject effectObj = FindElementGo(root, "fx_TreasureWakeUp_2_prefab");
        // An effect already under root is reused and moved to SortingOrder + 1; otherwise
        // EffectCfg, when present, spawns it at SortingOrder.
        if(effectObj == null)
        {
            if(EffectCfg != null)
                EffectCfg.ShowEffect("fx_TreasureWakeUp_2_prefab", root.transform, SortingOrder);
        }
        else
        {
            UIUtility.SetParticleSortingOrder(effectObj.transform, SortingOrder + 1);
        }

        effectObj = FindElementGo(root, "UI_MakeTreasureUI_prefab");
        if (effectObj == null)
        {
            if(EffectCfg != null)
                EffectCfg.ShowEffect("UI_MakeTreasureUI_prefab", root.transform, SortingOrder);
        }
        else
        {
            UIUtility.SetParticleSortingOrder(effectObj.transform, SortingOrder + 1);
        }
        
        // image
        mbLoadImage = true;
        // The texture arrives through OnTextureLoaded, which clears mbLoadImage.
        ResMgr.Instance.LoadTextureAsset("res/bigequips", item.ImageName, OnTextureLoaded);

    }
    void OnTextureLoaded(Texture tex)
    {
        if(tex != null)
        {
            // The RawImage is enabled only once a texture has been assigned.
            RawImage rawImg = this.FindElement<RawImage>(mRoot, "ImgOBJList/Image");
            rawImg.texture = tex;
            rawImg.enabled = true;
        }
        else
        {
            Log.e("texture load failed");
        }
        // Cleared even after a failed load, so the page can still be closed.
        mbLoadImage = false;
    }
    public override void Dispose()
    {
        mRoot = null;
        base.Dispose();
    }

    private void OnClickClose()
    {
        // A click during loading is simply dropped, and the user must tap again.
        if(mbLoadImage)
        {
            return;
        }

        Close();
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.LOBBY_REFRESH_NEWSMENU, 0));
    }
}
