/*
 * Shows a newly obtained fellow. The open parameters supply the fellow ID and an optional sorting
 * order. The panel is filled from the role table, and the shared hero-show scene is switched into
 * an overlay mode by hiding its platform and background camera. A coroutine loads the avatar
 * through a callback, parents it under the scene's "Show" node and raises the camera depth. After
 * further delays it enables the panel button that closes the page. A click close or Dispose puts
 * the hero-show scene back, and the static CurrentFellowGetPage decides which instance may do so
 * on dispose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIFellowGetPage : UIBasePage
{
    /// <summary>
    /// Read from the "fellowID" open parameter. It is used to look up the inventory fellow and also
    /// the role table row in FillFellowInfo.
    /// </summary>
    int mFellowID;
    PlayerActor mCurFellow;
    GameObject mHeroPanel;

    //播放动作相关
    GameObject SceneParent;
    GameObject mFellowInstance;
    /// <summary>
    /// Handle of the running LoadAvatar coroutine, null when none runs. InitScene uses it to avoid
    /// starting a second load, and Dispose uses it to stop a load in flight.
    /// </summary>
    Coroutine mLoadAvartar;
    /// <summary>
    /// Starts true and is cleared only by OnAvatarLoaded. LoadAvatar polls it every frame, and
    /// OnClickClose ignores clicks while it is set, including before any load has begun.
    /// </summary>
    bool IsLoadingAvatar = true;
    bool bLoadAvatar = true;
    /// <summary>
    /// Holds the most recently initialized instance. Dispose restores the shared hero-show scene
    /// only while this is still the current page, so an older page disposing late does not undo a
    /// newer page's setup.
    /// </summary>
    static UIFellowGetPage CurrentFellowGetPage = null;
    /// <summary>
    /// Optional override from the "sortingOrder" open parameter. When it is absent it stays zero,
    /// and Show then keeps the page's own SortingOrder.
    /// </summary>
    int sortingOrder;

    public UIFellowGetPage()
    {

    }

    public static UIBasePage Creator()
    {
        UIFellowGetPage mUIPage = UIManager.Instance.gameObject.AddComponent<UIFellowGetPage>();
        mUIPage.PageID = UIPageIDs.PID_FELLOW_GET;
        mUIPage.IsLoadFromResource = false;
        mUIPage.IsAutoDispose = true;
        mUIPage.IsTop = true;

        mUIPage.PageAnimInType = 1;
        mUIPage.PageAnimOutType = 2;
        mUIPage.StrAssetBundle = new string[1] { "ui/fellow:GetHeroUIPage" };
        return mUIPage;
    }


    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara.HasField("fellowID"))
        {
            // JSON numbers are read from the float field n, hence the int cast.
            mFellowID = (int)OpenPara["fellowID"].n;
            mCurFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mFellowID);
        }
        if (OpenPara.HasField("sortingOrder"))
        {
            sortingOrder = (int)OpenPara["sortingOrder"].n;
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FELLOW_GET_OPEN, 0));
    }

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        if (null != mFellowInstance)
        {
            GameObject.Destroy(mFellowInstance);
            mFellowInstance = null;
        }

        // Mirrors the restore in OnClickClose: depth back to 2, hero show hidden, platform and
        // background camera reactivated, and the camera back to SolidColor with shadows enabled.
        if (CurrentFellowGetPage == this && null != UIGameObjectPool.HeroShow)
        {
            SetCameraDepth(2);
            UIGameObjectPool.VisibleHeroShow = false;

            Transform ShowTrans = UIGameObjectPool.HeroShow.transform.Find("Show");
            UIBasePage.ActiveGo(FindElementGo(ShowTrans.gameObject, "Hero_platform"));
            Camera cam = FindElement<Camera>(ShowTrans.gameObject, "Camera");
            if (null != cam)
            {
                cam.clearFlags = CameraClearFlags.SolidColor;
                UIGameObjectPool.EnableHeroShowShadow = true;
            }
            UIBasePage.ActiveGo(FindElementGo(ShowTrans.gameObject, "BGCamera"));
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FELLOW_GET_CLOSE, 0));

        // Removes the listener added in InitializePage, so a disposed page no longer reacts to the
        // relation page closing.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FELLOW_RELATION_ACTIVE_CLOSE, OnCloseRelationActivePage);
        mCurFellow = null;
        mHeroPanel = null;
        SceneParent = null;
        // Stops a load that is still waiting, so the coroutine does not resume and touch
        // SceneParent or the camera depth after disposal.
        if (null != mLoadAvartar)
        {
            StopCoroutine(mLoadAvartar);
            mLoadAvartar = null;
        }
        base.Dispose();
    }
    public override void InitializePage()
    {
        base.InitializePage();
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FELLOW_RELATION_ACTIVE_CLOSE, OnCloseRelationActivePage);
        mHeroPanel = FindElementGo("GetHeroUIPage/HeroPanel");
        mHeroPanel.SetActive(true);
        Button btnHeroPanel = mHeroPanel.GetComponent<Button>();
        // The button is added disabled. SetClose enables it only after the avatar has loaded and
        // both waits have passed, so the close click cannot fire during the reveal.
        btnHeroPanel.enabled = false;
        AddButtonEventListener(btnHeroPanel, OnClickClose);
        InitPlatForm();
        CurrentFellowGetPage = this;
    }

    public override void FillContent()
    {
        base.FillContent();
        FillFellowInfo();
        Show();
    }
    public override void Show()
    {
        base.Show();

        // Applied after base.Show. A value of zero or below keeps the current SortingOrder.
        if(sortingOrder > 0)
        {
            SortingOrder = sortingOrder;
        }
        // On the first Show each effect is created asynchronously under the panel. On later calls
        // it already exists, so only its particle order is refreshed. SortingOrder + 1 draws the
        // particles one step above the page, for example order 10 gives 11.
        GameObject go = FindElementGo(mHeroPanel, "UI_yingxiongfaguang_prefab");
        if( null == go)
        {
            if (null != EffectCfg)
            {
                EffectCfg.ShowEffectAsync("UI_yingxiongfaguang_prefab", mHeroPanel.transform, SortingOrder + 1);
            }            
        }
        else
        {
            UIUtility.SetParticleSortingOrder(go.transform, SortingOrder + 1);
        }
        go = FindElementGo(mHeroPanel, "fx_jiubeipengzhuang_prefab");
        if(null == go)
        {
            if (null != EffectCfg)
            {
                EffectCfg.ShowEffectAsync("fx_jiubeipengzhuang_prefab",mHeroPanel.transform, SortingOrder + 1);
            }
        }
        else
        {
             UIUtility.SetParticleSortingOrder(go.transform, SortingOrder + 1);
        }
    }

    /// <summary>
    /// Does nothing without a pooled hero-show object. In that case no avatar load starts, so
    /// SetClose never runs from here.
    /// </summary>
    void InitPlatForm()
    {
        if (null != UIGameObjectPool.HeroShow)
        {
            UIGameObjectPool.VisibleHeroShow = true;
            SceneParent = FindElementGo(UIGameObjectPool.HeroShow, "Show");
            if (null != SceneParent)
            {
                DisActiveGo(FindElementGo(SceneParent, "Hero_platform"));
                Camera cam = FindElement<Camera>(SceneParent, "Camera");
                if(null != cam)
                {
                    // Depth-only clearing lets the UI behind show through instead of a solid
                    // background fill. Shadows are turned off while the platform is hidden.
                    cam.clearFlags = CameraClearFlags.Depth;
                    UIGameObjectPool.EnableHeroShowShadow = false;
                }
                UIBasePage.DisActiveGo(FindElementGo(SceneParent, "BGCamera"));
            }
            ActiveGo(SceneParent);
            InitScene();
        }
    }

    void InitScene()
    {
        if(bLoadAvatar && mLoadAvartar == null)
        {
            mLoadAvartar = StartCoroutine(LoadAvatar());
        }
    }

    /// <summary>
    /// Destroys any earlier instance and requests the assets with OnAvatarLoaded as the callback.
    /// It then yields one frame at a time until that callback clears IsLoadingAvatar.
    /// </summary>
    IEnumerator LoadAvatar()
    {
        if (null != mFellowInstance)
        {
            GameObject.Destroy(mFellowInstance);
            mFellowInstance = null;
        }

        IsLoadingAvatar = true;
        PlayerActorExtend.LoadHeroShowAssets(mCurFellow, PageID, OnAvatarLoaded);
        while (IsLoadingAvatar)
            yield return 0;
        // If the callback delivered no object, placement is skipped, but the camera depth and
        // close timer below still run.
        if (null != mFellowInstance)
        {
            mFellowInstance.transform.SetParent(SceneParent.transform);
            AvatarSizeData.Instance.SetAvatarOffsetPosition(PageID, mFellowInstance.name, mFellowInstance);
            AvatarSizeData.Instance.SetAvatarRotation(mFellowInstance.name, mFellowInstance);
            ActiveGo(mFellowInstance);
        }

        mLoadAvartar = null;

        // With no dialog on top, the pool depth is set to 11 directly. Otherwise 11 is recorded on
        // the top dialog's ShowCamDepth instead. Dispose and OnClickClose later put the pool depth
        // back to 2.
        UIDialogPage mostTopDlg = UIManager.Instance.GetMostTopDlg();
        if (null == mostTopDlg)
        {
            SetCameraDepth(11);
        }
        else
        {
            mostTopDlg.ShowCamDepth = 11;
        }
        UIGameObjectPool.VisibleHeroShow = true;
        // Two seconds here plus the one-second delay passed to SetClose: the close button becomes
        // clickable about three seconds after the avatar is placed.
        yield return new WaitForSeconds(2.0f);
        StartCoroutine(SetClose(1));
    }

    /// <summary>
    /// Keeps the avatar inactive until LoadAvatar has parented, offset and rotated it.
    /// </summary>
    void OnAvatarLoaded(GameObject avatar)
    {
        UIBasePage.DisActiveGo(avatar);
        mFellowInstance = avatar;
        IsLoadingAvatar = false;
    }

    void FillFellowInfo()
    {
        RoleTable role = DataTableMgr.Instance.GetRoleTable(mFellowID);
        UIBasePage.FillText(FindElement<Text>(mHeroPanel, "ImgFrame/GrpInfo/GrpName/Text"), role.Name);
        Image fellowMark = FindElement<Image>(mHeroPanel, "ImgFrame/GrpInfo/GrpKind0/Image");
        UIUtility.FillFellowMark(mFellowID, fellowMark);
        int star = role.Star;
        int i;
        // Uses five fixed star slots. For example, Star 3 shows ImgFellowStar0 to 2 and hides 3
        // and 4, and any Star of 5 or more shows all five.
        for (i = 0; i < 5; i++)
        {
            if(i < star)
            {
                UIBasePage.ActiveGo(FindElementGo(mHeroPanel, "ImgFrame/GrpFellowStar/ImgFellowStar" + i));
            }
            else
            {
                UIBasePage.DisActiveGo(FindElementGo(mHeroPanel, "ImgFrame/GrpFellowStar/ImgFellowStar" + i));
            }
        }
        fellowMark = FindElement<Image>(mHeroPanel, "ImgFrame/GrpKind/GrpKind/Image");
        UIUtility.FillFellowMainType(role.CharacterType, fellowMark);
        Text special = FindElement<Text>(mHeroPanel, "ImgFrame/GrpKind/GrpName/Text");
        FillText(special, role.SpecialDesc);
    }

    void OnClickClose()
    {
        // Ignores the click while the avatar is still loading or before the page has been shown.
        if(IsLoadingAvatar || !mIsShowed)
        {
            return;
        }

        if(null != mFellowInstance)
        {
            GameObject.DestroyImmediate(mFellowInstance);
        }
        if (null != UIGameObjectPool.HeroShow)
        {
            SetCameraDepth(2);
            UIGameObjectPool.VisibleHeroShow = false;
        }

        Transform ShowTrans = UIGameObjectPool.HeroShow.transform.Find("Show");
        UIBasePage.ActiveGo(FindElementGo(ShowTrans.gameObject, "Hero_platform"));
        Camera cam = FindElement<Camera>(ShowTrans.gameObject, "Camera");
        if (null != cam)
        {
            cam.clearFlags = CameraClearFlags.SolidColor;
            UIGameObjectPool.EnableHeroShowShadow = true;
        }
        UIBasePage.ActiveGo(FindElementGo(ShowTrans.gameObject, "BGCamera"));

        // This event ID differs from the EID_FELLOW_GET_CLOSE that Dispose dispatches.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GET_FELLOW_CLOSE, 0));
        Close(null);
    }

    /// <summary>
    /// Enables the panel button wired to OnClickClose once delay seconds have passed.
    /// </summary>
    IEnumerator SetClose(float delay)
    {
        yield return new WaitForSeconds(delay);
        Button btnBackHero = mHeroPanel.GetComponent<Button>();
        btnBackHero.enabled = true;
    }

    /// <summary>
    /// Writes the shared pool camera depth. This page uses 2 to put the scene back behind and 11 to
    /// raise it while the avatar is shown.
    /// </summary>
    void SetCameraDepth(int depth)
    {
        UIGameObjectPool.CamDepth = depth;
    }

    void CheckRelationActive()
    {
        FightTeamData team = GameMgr.Instance.LocalPlayerInfo.FightTeamData;
        FightTeamPrefab prefab = team.CurrentActiveTeamPrefab;
        if (null == prefab)
        {
            prefab = team.FightTeamPrefabs[0];
        }
        if (null != prefab && prefab.IsContainsRelationID(mFellowID))
        {
            SetCameraDepth(2);
            var jsonData = new JSONObject();
            jsonData.AddField("overlap", true);
            jsonData.AddField("relationItemID", mFellowID);
            jsonData.AddField("sortingOrder", SortingOrder + 1);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_RELATION_ACTIVE, jsonData);
        }
        StartCoroutine(SetClose(1));
    }

    /// <summary>
    /// Raises the hero-show camera back to 11 when the relation activation page reports it has
    /// closed.
    /// </summary>
    void OnCloseRelationActivePage(CoreEvent eventData)
    {
        SetCameraDepth(11);
    }
}
