/*
 * Shows the gems that can be built from fragments, the stats and six fragment slots of the
 * selected gem, and lets the player snatch a missing fragment or combine a full set. InitData
 * builds one GemItem per ID in the player's FragmentGem array, and a vertical looping list draws
 * them. mCurGem and mCurGemID hold the selection that FillGemInfo and FillFragment render.
 * Combining sends a request whose completion arrives as the EID_GEM_CONBINE_FRAGMENT event, which
 * plays an effect, opens the obtained-gem page and refreshes the page. When the page was opened
 * from battle, leaving it returns to the main city or world map instead of closing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISnatchFragmentPage : UIBasePage
{
    private GameObject mRoot;
    LocalPlayerInfoData mPlayerData;
    GemItem mCurGem;
    /// <summary>
    /// ID of the selected gem. It decides which list cell is highlighted and where the list first
    /// scrolls to.
    /// </summary>
    int mCurGemID;
    int mCurFramementID;

    /// <summary>
    /// One GemItem per fragment gem ID, created with zero for the other two constructor arguments.
    /// List cell indices index into this array.
    /// </summary>
    GemItem[] Gems;
    GameObject mFragmentOrige;
    GameObject mHighLightGo;

    bool mbFromBattle;
    LoopVerticalScrollRect mScrollRect;
    /// <summary>
    /// Index in Gems of the gem matching mCurGemID. If no ID matches, it keeps its previous value,
    /// which starts at 0.
    /// </summary>
    int showIndex = 0;

    /// <summary>
    /// Set while the large icon texture loads and cleared in OnTextureLoaded.
    /// </summary>
    bool mbLoadImage = false;
    /// <summary>
    /// True while the combine effect plays, and fragment slot clicks are ignored meanwhile.
    /// </summary>
    bool mbPlayAnim;

    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UISnatchFragmentPage>();
        page.PageID = UIPageIDs.PAGE_ID_SNATCH_FRAGMENT;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = UIBasePage.ANIM_TOPIN;
        page.PageAnimOutType = UIBasePage.ANIM_NO;
        page.IsShow3DBackground = false;
        page.StrAssetBundle = new string[] { "ui/treasure:GetTreasureUIPage" };
        return page;
    }
    public override void InitOpenParam()
    {
        if (OpenPara.HasField("id"))
        {
            mCurGemID = (int)OpenPara.GetField("id").n;
        }

        // frombattle works as a presence flag, and its value is never read.
        if (OpenPara.HasField("frombattle"))
        {
            mbFromBattle = true;
        }

        // framementId overrides id. The gem ID is its integer quotient by 100, so 1203 gives 12.
        if (OpenPara.HasField("framementId"))
        {
            this.mCurFramementID = (int)OpenPara.GetField("framementId").n;
            this.mCurGemID = this.mCurFramementID / 100;
        }

        base.InitOpenParam();
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Clears the gem manager's request flag so a request cut off by the drop doesn't leave it
        // set.
        GameMgr.Instance.LocalPlayerInfo.GemMgr.IsRequesting = false;
    }

    public override void InitializePage()
    {
        base.InitializePage();
        // Both listeners are removed in Dispose. The refresh event only redraws the top menu.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GEM_CONBINE_FRAGMENT, OnFragmentConbineEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnMenuFreshEvt);

        mRoot = FindElementGo("GetTreasureUIPage");
        mPlayerData = GameMgr.Instance.LocalPlayerInfo;

        InitData();

        GameObject fragmentGo = FindElementGo(mRoot, "ImgEquipment");
        Button btn = FindElement<Button>(mRoot, "TopMenu/BtnBack");
        AddButtonEventListener(btn, OnClickClose);
        // Six fixed fragment slots. Each button passes its slot index, which OnClickFragment maps
        // to an entry of the current gem's Fragment array.
        for (int i = 0; i < 6; i++)
        {
            btn = FindElement<Button>(fragmentGo, "ImgNoHave" + i);
            int idx = i;
            AddButtonEventListener(btn, OnClickFragment, idx);
        }
        btn = FindElement<Button>(mRoot, "ImgEquipment/BtnGo");
        AddButtonEventListener(btn, OnClickCompound);

        GameObject TopMenu = FindElementGo(mRoot, "TopMenu");
        InitMenu(TopMenu);
        GameObject contentGo = FindElementGo(mRoot, "ImgFrame/ScrollRectContent");
        mScrollRect = contentGo.GetComponent<LoopVerticalScrollRect>();
        mScrollRect.CellCallback = OnUpdateItemData;
    }

    void InitData()
    {
        // Rebuilds Gems from the manager's current IDs and records where mCurGemID sits. For
        // example, IDs {301, 302, 305} with mCurGemID 305 give showIndex 2.
        int[] id = mPlayerData.GemMgr.FragmentGem;
        this.Gems = new GemItem[id.Length];
        for (int i = 0; i < id.Length; i++)
        {
            this.Gems[i] = new GemItem(id[i], 0, 0);
            if (mCurGemID == id[i])
            {
                showIndex = i;
            }
        }
    }

    public override void FillContent()
    {
        base.FillContent();

        // The list is filled first so that mCurGem is set, by a matching cell or by the fallback
        // to Gems[showIndex], before FillGemInfo and FillFragment read it.
        FillFragGemList();
        FillTopMenu();
        FillGemInfo();
        FillFragment();

        // Show is overridden to run FillFragment again.
        Show();

        // Index 0 is already the start of the list, so no scroll is needed.
        if (this.mScrollRect != null && this.showIndex > 0)
            this.mScrollRect.MoveTo(this.showIndex);

        // After a battle in which no fragment was obtained, the snatch page is opened again with
        // the frombattle flag.
        if (mbFromBattle)
        {
            SnatchData SnatchMgr = GameMgr.Instance.LocalPlayerInfo.SnatchMgr;
            if (!SnatchMgr.HasGotFragment)
            {
                JSONObject param = new JSONObject();
                param.AddField("frombattle", true);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SNATCH, param);
            }
        }
    }

    void OnMenuFreshEvt(CoreEvent evt)
    {
        this.FillTopMenu();
    }

    void FillTopMenu()
    {
        GameObject menu = FindElementGo(mRoot, "TopMenu");
        FillMenu(menu);
    }

    /// <summary>
    /// 填充gem信息
    /// </summary>
    void FillGemInfo()
    {
        // Fills the name and the main and fight attribute rows of mCurGem, then starts an
        // asynchronous load of its large icon. The image appears only once OnTextureLoaded runs.
        GameObject GrpInfo = FindElementGo(mRoot, "ImgGBInfo/GrpInfo");
        Text name = FindElement<Text>(GrpInfo, "GrpName/Text");
        UIUtility.FillGemName(mCurGem, name);

        GameObject ImgFrameRight = FindElementGo(mRoot, "ImgFrameRight/GrpLevelMax");

        GameObject GrpProperty = FindElementGo(ImgFrameRight, "GrpProperty/GridContent");
        name = FindElement<Text>(GrpProperty, "Property0/LblProperty0");
        FillText(name, PlayerActorUtil.GetAttrName(mCurGem.MainAttrType));
        name = FindElement<Text>(GrpProperty, "Property0/LblProperty0/LblNow");
        FillText(name, mCurGem.QualityMainAttr.ToString());
        name = FindElement<Text>(GrpProperty, "Property1/LblProperty0");
        FillText(name, PlayerActorUtil.GetAttrName(mCurGem.FightAttrType));
        name = FindElement<Text>(GrpProperty, "Property1/LblProperty0/LblNow");
        FillText(name, mCurGem.QualityFightAttr.ToString());

        mbLoadImage = true;
        ResMgr.Instance.LoadTextureAsset("ui/treasure", mCurGem.LargeIconName, OnTextureLoaded);
    }
    void OnTextureLoaded(Texture tex)
    {
        // On failure the previous texture stays in place and only a log entry is written.
        if (tex != null)
        {
            RawImage icon = FindElement<RawImage>(mRoot, "ImgEquipment");
            icon.texture = tex;
            icon.enabled = true;
        }
        else
        {
            Log.e("texture load failed");
        }

        mbLoadImage = false;
    }

    void FillFragGemList()
    {
        // Setting totalCount and refreshing makes the view request its cells through
        // OnUpdateItemData.
        mScrollRect.totalCount = this.Gems.Length;
        mScrollRect.RefreshCells();

        // The fallback applies only while no gem is current; once set, mCurGem is changed only by
        // selection code.
        if (mCurGem == null && this.Gems.Length > 0)
        {
            this.mCurGem = this.Gems[this.showIndex];
        }
    }
    void FillFragGem(GameObject fragmentGo, int dataIdx)
    {
        GemItem gem = this.Gems[dataIdx];
        // Cells are reused, so listeners are cleared before this cell's index is bound. The Level
        // and ImgBar markers are always hidden, and only ImgLight varies.
        Button btn = fragmentGo.GetComponent<Button>();
        UIUtility.RemoveButtonAllListsners(btn);
        AddButtonEventListener(btn, OnClickFragGem, dataIdx);
        fragmentGo.name = "fragment" + gem.ID;

        Image icon = FindElement<Image>(fragmentGo, "ImgEquipment");
        UIUtility.FillIcon(gem, icon);
        icon = FindElement<Image>(fragmentGo, "ImgEquipment/ImgFrame");
        UIUtility.FillFrame(gem, icon);
        GameObject selectFlag = FindElementGo(fragmentGo, "ImgEquipment/Level");
        DisActiveGo(selectFlag);
        selectFlag = FindElementGo(fragmentGo, "ImgEquipment/ImgBar");
        DisActiveGo(selectFlag);
        selectFlag = FindElementGo(fragmentGo, "ImgEquipment/ImgLight");
        // The cell matching mCurGemID becomes the current gem, and its ImgLight is kept as
        // mHighLightGo so a later selection can turn it off.
        if (mCurGemID == gem.ID)
        {
            mCurGem = gem;
            mHighLightGo = selectFlag;
            ActiveGo(mHighLightGo);
        }
        else
        {
            DisActiveGo(selectFlag);
        }
    }
    void OnClickFragGem(Button btn, object data)
    {
        int idx = (int)data;
        GameObject selectFlag = FindElementGo(btn.gameObject, "ImgEquipment/ImgLight");
        // Acts only when the clicked cell has an ImgLight child. The previous highlight is hidden
        // before the new one is shown.
        if (selectFlag!=null)
        {
            DisActiveGo(mHighLightGo);
            mHighLightGo = selectFlag;
            ActiveGo(mHighLightGo);
            mCurGem = Gems[idx];
            this.mCurGemID = this.mCurGem.ID;
            // Refilling the list rebinds cells and reapplies the highlight from the new mCurGemID.
            FillFragGemList();
            FillGemInfo();
            FillFragment();
        }
        
    }

    void FillFragment()
    {

        List<FragmentItem> fragment = null;
        // fragment stays null when no gem is selected or the manager returns none for it.
        if (mCurGem != null)
            fragment = mPlayerData.GemMgr.GetFragment(mCurGem.ID);

        GameObject FragmentParent = FindElementGo(mRoot, "ImgEquipment");

        // All six slots start hidden and framed by the current gem. The loop below reveals only
        // the slots the player holds fragments for.
        for (int i = 0; i < 6; i++)
        {
            GameObject slotGo = FindElementGo(FragmentParent, "ImgEquipment" + i);
            DisActiveGo(slotGo);

            Image img = FindElement<Image>(FragmentParent, string.Format("ImgEquipment{0}/ImgFrame", i));
            UIUtility.FillFrame(mCurGem, img);
        }

        // With nothing to show for the current gem, Gems is rebuilt and the first gem is tried. If
        // Gems is empty or that gem has no fragments either, the content panels give way to GrpNo.
        if (fragment == null)
        {
            InitData();

            if (this.Gems != null && this.Gems.Length > 0)
            {
                fragment = mPlayerData.GemMgr.GetFragment(this.Gems[0].ID);
                mCurGem = this.Gems[0];
                mCurGemID = mCurGem.ID;
            }

            if (fragment == null)
            {
                HideAll();
                return;
            }
            else
            {
                // Repaints the info panel for the gem switched to above.
                FillGemInfo();
            }
        }
        if (fragment != null)
        {
            for (int i = 0; i < fragment.Count; i++)
            {
                // Fragment positions start at 1 while slot names start at 0, so Pos 1 maps to
                // ImgEquipment0 and Pos 6 to ImgEquipment5. A slot that can't be found is skipped.
                GameObject slotGo = FindElementGo(FragmentParent, string.Format("ImgEquipment{0}", fragment[i].Pos - 1));
                ActiveGo(slotGo);

                if (slotGo == null)
                {
                    continue;
                }
                Image icon = FindElement<Image>(slotGo, "ImgHave");
                UIUtility.FillIcon(fragment[i], icon);

                icon = FindElement<Image>(FragmentParent, string.Format("ImgEquipment{0}/ImgFrame", (fragment[i].Pos - 1)));
                UIUtility.FillFragmentFrame(fragment[i].Quality, icon);

                Text desc = FindElement<Text>(slotGo, "ImgHave/ImgAmount/LblAmount");
                FillText(desc, fragment[i].Count.ToString()); ;

            }
        }

        GameObject CompositeBtn = FindElementGo(FragmentParent, "BtnGo");
        GameObject noFragment = FindElementGo(FragmentParent, "LblNo");
        // Exactly one of the combine button and the LblNo label is shown, chosen by
        // CanCompoundFragment.
        if (mPlayerData.GemMgr.CanCompoundFragment(mCurGem.ID))
        {
            ActiveGo(CompositeBtn);
            DisActiveGo(noFragment);
        }
        else
        {
            DisActiveGo(CompositeBtn);
            ActiveGo(noFragment);
        }
    }
    void OnClickFragment(object param)
    {
        if (mbPlayAnim)
            return;
        
        // The slot index selects from the current gem's Fragment array. The chosen fragment is
        // stored on the snatch manager before the snatch page opens without parameters.
        int[] fragments = mCurGem.Fragment;

        Log.d("index:{0}", param);
        mPlayerData.SnatchMgr.CurFragment = fragments[(int)param];
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SNATCH, null);
        Log.d("index:{0}", param);
    }

    void OnClickCompound()
    {

        if (mPlayerData.GemMgr.CanCompoundFragment(mCurGem.ID))
        {
            int ret = mPlayerData.GemMgr.RequestCompoundFragment(mCurGem.ID);
            // Only a return of 0 shows the loading animation. Its ID is kept so
            // OnFragmentConbineEvt can remove it.
            if (ret == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GEM_FRAGMENT_NOTENOUGH"));
        }

    }

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        // These match the listeners added in InitializePage.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GEM_CONBINE_FRAGMENT, OnFragmentConbineEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnMenuFreshEvt);

        mRoot = null;
        mCurGem = null;
        if (Gems != null)
        {
            // Each GemItem created by InitData is disposed here.
            for (int i = 0; i < Gems.Length; i++)
            {
                Gems[i].Dispose();
            }
            Gems = null;
        }
        mFragmentOrige = null;
        mHighLightGo = null;
        mScrollRect = null;
        mPlayerData = null;
        base.Dispose();
    }

    public override void Show()
    {
        base.Show();
        // Fragment slots are refilled every time the page is shown.
        FillFragment();
    }

    void OnFragmentConbineEvt(CoreEvent evt)
    {
        // Removes the loading animation started in OnClickCompound, then rebuilds Gems from the
        // manager's data.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        InitData();

        StartCoroutine(ShowEffect());
    }

    IEnumerator ShowEffect()
    {
        // For one second the Show trigger and the UI effect play while all six slots are hidden.
        // The animator is then disabled, the obtained-gem page opens in overlap mode for the
        // current gem, and the page is refilled. mbPlayAnim blocks slot clicks the whole time.
        mbPlayAnim = true;

        Animator anim = FindElement<Animator>(mRoot, "ImgEquipment");
        if (anim != null)
        {
            anim.enabled = true;
            anim.SetTrigger("Show");
        }

        GameObject FragmentParent = FindElementGo(mRoot, "ImgEquipment");
        for (int i = 0; i < 6; i++)
        {
            GameObject slotGo = FindElementGo(FragmentParent, "ImgEquipment" + i);
            DisActiveGo(slotGo);
        }

        GameObject effect = FindElementGo(FragmentParent, "FX_GetTrasureUI_prefab");
        EffectUtility.Instance.SetEffectSortingOrder(effect, SortingOrder, 1);
        EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effect);

        yield return new UnityEngine.WaitForSeconds(1);

        if (anim != null)
        {
            anim.enabled = false;
        }
        JSONObject param = new JSONObject();
        param.AddField("id", mCurGem.ID);
        param.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GET_GEM, param);
        FillFragment();
        FillFragGemList();
        FillGemInfo();

        mbPlayAnim = false;
    }

    void OnClickClose()
    {
        // Leaving a page opened from battle goes to the main city or world map instead of closing
        // the page.
        if (mbFromBattle)
        {
            TranscriptTool.Instance.ReturnToMainCityOrWorldMap();
        }
        else
        {
            Close();
        }
    }

    private void HideAll()
    {
        // Empty state: the four content panels are hidden and GrpNo is shown.
        GameObject go = FindElementGo(mRoot, "ImgGBInfo");
        DisActiveGo(go);

        go = FindElementGo(mRoot, "ImgEquipment");
        DisActiveGo(go);

        go = FindElementGo(mRoot, "ImgFrame");
        DisActiveGo(go);

        go = FindElementGo(mRoot, "ImgFrameRight");
        DisActiveGo(go);

        go = FindElementGo(mRoot, "GrpNo");
        ActiveGo(go);
    }

    void OnUpdateItemData(GameObject item, int dataIdx)
    {
        FillFragGem(item, dataIdx);
    }

    public override void NotifyDeviceBackClicked()
    {
        // The device back button behaves like BtnBack.
        OnClickClose();
    }
}
