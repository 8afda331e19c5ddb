/*
 * Shows a page where the player resets one fellow's level, quality, potential or skill and
 * previews the items that come back. InitOpenParam picks the fellow from the "fellowID" open
 * parameter. InitializePage then wires the toggles and buttons, subscribes to two events and asks
 * for the return data. A successful data event unlocks resetting and fills the item grid.
 * mResetFunc and mbUseDiamond are shared by FillData, FillBottom and OnClickReset. The reset reply
 * refreshes the whole page and shows the rewards, and Dispose removes both listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIFellowResetPage : UIBasePage
{
    /// <summary>
    /// Fellow being reset, set only in InitOpenParam when "fellowID" is present; the fill and reset
    /// methods use it without a null check.
    /// </summary>
    private HeroPlayerActor mCurActor;

    private GameObject GrpFrame;

    /// <summary>
    /// Diamond mode flag flipped by OnClickChoose. FillData passes its negation to the ResetData
    /// getters, and FillBottom shows BtnFresh when it is true and BtnFreshFree when it is false.
    /// </summary>
    private bool mbUseDiamond;

    /// <summary>
    /// Stays false until a successful FELLOW_GET_DATA_NOTIFY arrives, so reset clicks made before
    /// the return data loads are ignored.
    /// </summary>
    private bool mbGoResetInfo;

    /// <summary>
    /// Selected reset kind as set by the toggles: 1 quality, 2 level, 3 potential, 4 skill. It
    /// starts at 2, the level kind.
    /// </summary>
    private int mResetFunc = 2;

    /// <summary>
    /// Handle returned by PopupAnimLoading; OnReSetEvt clears the animation only when the handle is
    /// greater than 0, so -1 means nothing to clear.
    /// </summary>
    private int mIndex1 = -1;


    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<UIFellowResetPage>();
        page.PageID = UIPageIDs.PAGE_ID_FELLOW_RESET;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new[] { AssetsCatalogConfig.UI_FELLOW + AbPathMgr.UNITY_SEPARATOR + AssetsCatalogConfig.FELLOW_FRESH_UI_PAGE };
        return page;
    }


    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);

        // OnClickReset pops a loading animation only while IsRequesting is false, so clearing it
        // here lets the next click show one again.
        mCurActor.IsRequesting = false;
    }

    /// <summary>
    /// 初始化打开窗口时的参数
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (OpenPara != null && OpenPara.HasField("fellowID"))
        {
            // The field's numeric value is truncated to int before the inventory lookup.
            int tmpID = (int)OpenPara["fellowID"].n;
            mCurActor = (HeroPlayerActor)GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(tmpID);
            // Opening for a fellow locks resetting again until that fellow's return data arrives.
            mbGoResetInfo = false;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // Both listeners are removed in Dispose; the IDs and handlers must match there.
        EventMgr.Instance.AddEventListener((int)ENUM_EVENT.FELLOW_GET_DATA_NOTIFY, OnDataEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FELLOW_RESET, OnReSetEvt);

        GrpFrame = FindElementGo("FellowFreshUIPage/ImgFrame");

        GameObject tmpGo = FindElementGo(GrpFrame, "GrpChoose");
        var tmpTog = FindElement<Toggle>(tmpGo, "BtnLevel");
        AddToggleEventListener(tmpTog, OnClickToggleLevel);
        tmpTog = FindElement<Toggle>(tmpGo, "BtnQuality");
        AddToggleEventListener(tmpTog, OnClickToggleQuality);
        tmpTog = FindElement<Toggle>(tmpGo, "BtnPotential");
        AddToggleEventListener(tmpTog, OnClickTogglePotential);
        tmpTog = FindElement<Toggle>(tmpGo, "BtnSkill");
        AddToggleEventListener(tmpTog, OnClickToggleSkill);

        var tmpBtn = FindElement<Button>(GrpFrame, "NoDamage/BtnChoose");
        AddButtonEventListener(tmpBtn, OnClickChoose);

        tmpBtn = FindElement<Button>(GrpFrame, "BtnFresh");
        // The extra argument reaches OnClickReset as type: 2 for the diamond button and 1 for the
        // free button, and it is forwarded to RequestReset.
        AddButtonEventListener(tmpBtn, OnClickReset, 2);

        tmpBtn = FindElement<Button>(GrpFrame, "BtnFreshFree");
        AddButtonEventListener(tmpBtn, OnClickReset, 1);

        tmpBtn = FindElement<Button>(GrpFrame, "BtnClose");
        AddButtonEventListener(tmpBtn, OnClickClose);

        if (mCurActor != null)
        {
            // The item grid is not filled here; OnDataEvt fills it when FELLOW_GET_DATA_NOTIFY
            // reports success.
            mCurActor.ResetData.RequestBackData();
        }
    }

    public override void FillContent()
    {
        base.FillContent();

        FillInfo();
        FillBottom();

        Show();
    }

    private void FillInfo()
    {
        //名字
        Text tmpLblName = FindElement<Text>(GrpFrame, "Fellow/Name");
        UIUtility.FillFellowName(mCurActor, tmpLblName);
        //武将
        GameObject tmpImgPortrait = FindElementGo(GrpFrame, "Fellow/GrpFellow");
        // The skin goes onto the first child of GrpFellow, so the portrait is left untouched when
        // that group has no children.
        if (tmpImgPortrait != null && tmpImgPortrait.transform.childCount > 0)
            UIUtility.FillFellowSkin(mCurActor, tmpImgPortrait.transform.GetChild(0).gameObject, true, true);
    }

    void OnClickToggleLevel(bool b)
    {
        // Each toggle handler ignores its bool, sets the kind and refills the grid. It refreshes
        // the bottom only in diamond mode, because the cost label is shown only then.
        mResetFunc = 2;
        FillData();
        if (mbUseDiamond)
            FillBottom();
    }

    void OnClickToggleQuality(bool b)
    {
        mResetFunc = 1;
        FillData();
        if (mbUseDiamond)
            FillBottom();
    }

    void OnClickTogglePotential(bool b)
    {
        mResetFunc = 3;
        FillData();
        if (mbUseDiamond)
            FillBottom();
    }

    void OnClickToggleSkill(bool b)
    {
        mResetFunc = 4;
        FillData();
        if (mbUseDiamond)
            FillBottom();
    }

    void FillData()
    {
        List<PlayerActorResetData.ItemStruct> tmpList = null;
        // mResetFunc is only ever set to 1–4, so one branch always assigns tmpList.
        switch (mResetFunc)
        {
            case 2:
                tmpList = mCurActor.ResetData.GetLevelBackData(!mbUseDiamond);
                break;
            case 1:
                tmpList = mCurActor.ResetData.GetQualityBackData(!mbUseDiamond);
                break;
            case 3:
                tmpList = mCurActor.ResetData.GetPotentialBackData(!mbUseDiamond);
                break;
            case 4:
                tmpList = mCurActor.ResetData.GetSkillBackData(!mbUseDiamond);
                break;
        }

        GameObject tmpContent = FindElementGo(GrpFrame, "GrpItem/Mask/GridContent");
        if (tmpContent == null)
            return;

        // Grid slots are named Item0, Item1 and so on. Missing slots are cloned from Item0, and
        // slots beyond the list are hidden. With 3 children and 5 entries, Item3 and Item4 are
        // cloned. With 6 children and 4 entries, Item4 and Item5 are hidden.
        int tmpLen1 = tmpContent.transform.childCount;
        int tmpLen2 = tmpList.Count;
        // Item0 is the clone template, so the prefab must contain it.
        GameObject tmpItem0 = FindElementGo(tmpContent, string.Format("Item{0}", 0));
        for (int i = 0; i < tmpLen2; i++)
        {
            GameObject tmpItemGo = FindElementGo(tmpContent, string.Format("Item{0}", i));
            if (tmpItemGo == null)
            {
                tmpItemGo = Instantiate(tmpItem0);
                tmpItemGo.transform.SetParent(tmpContent.transform);
                tmpItemGo.transform.localScale = Vector3.one;
                tmpItemGo.name = string.Format("Item{0}", i);
            }

            // A slot may have been hidden by an earlier fill, so it is activated first; FillItem
            // hides it again when its count is not positive.
            ActiveGo(tmpItemGo);
            FillItem(tmpItemGo, tmpList[i]);
        }

        if ((tmpLen1 - tmpLen2) > 0)
        {
            for (int i = tmpLen2; i < tmpLen1; i++)
            {
                GameObject tmpItemGo = FindElementGo(tmpContent, string.Format("Item{0}", i));
                DisActiveGo(tmpItemGo);
            }
        }
    }

    void FillItem(GameObject itemGo, PlayerActorResetData.ItemStruct item)
    {
        // Entries with a zero or negative count get no icon and their slot is hidden.
        if (item.Count <= 0)
        {
            DisActiveGo(itemGo);
            return;
        }

        var tmpImgItem = FindElement<Image>(itemGo, "ImgItem");
        UIUtility.FillIcon(item.ID, tmpImgItem);
        //背景
        tmpImgItem = FindElement<Image>(itemGo, "ImgFrame");
        UIUtility.FillFrameByID(item.ID, tmpImgItem);
        //数量
        var tmpLblAmount = FindElement<Text>(itemGo, "LblAmount");
        FillNumber(tmpLblAmount, item.Count);
    }

    void FillBottom()
    {
        //使用钻石
        GameObject tmpGrp = FindElementGo(GrpFrame, "NoDamage");
        GameObject tmpImgCheckmark = FindElementGo(tmpGrp, "Checkmark");
        if (tmpImgCheckmark != null)
            tmpImgCheckmark.SetActive(mbUseDiamond);

        GameObject tmpBtn1 = FindElementGo(GrpFrame, "BtnFresh");
        GameObject tmpBtn2 = FindElementGo(GrpFrame, "BtnFreshFree");
        if (tmpBtn1 != null && tmpBtn2 != null)
        {
            tmpBtn1.SetActive(mbUseDiamond);
            tmpBtn2.SetActive(!mbUseDiamond);
        }

        if (mbUseDiamond)
        {
            Text tmpLblAmount = FindElement<Text>(tmpBtn1, "Amount");
            // The cost depends on the selected reset kind, which is why the toggles refresh this
            // in diamond mode.
            FillNumber(tmpLblAmount, mCurActor.ResetData.GetDataBackCost(mResetFunc));
        }
    }

    void OnClickChoose()
    {
        // The grid is refilled because the getters take !mbUseDiamond and so return a different
        // list.
        mbUseDiamond = !mbUseDiamond;
        FillBottom();
        FillData();
    }

    void OnClickReset(object type)
    {
        if (!mbGoResetInfo)
            return;

        // Local checks run before any request is sent. Level 1 or quality 1 means there is nothing
        // to reset, and for potential and skill the actor itself decides.
        if (mResetFunc == 2)
        {
            if (mCurActor.Level == 1)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FELLOW_NORESET"));
                return;
            }
        }
        else if (mResetFunc == 1)
        {
            if (mCurActor.Quality == 1)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FELLOW_NORESET"));
                return;
            }
        }
        else if (mResetFunc == 3)
        {
            if (!mCurActor.PotentialData.IsNeedReset())
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FELLOW_NORESET"));
                return;
            }
        }
        else if (mResetFunc == 4)
        {
            if (!mCurActor.IsNeedResetSkill())
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FELLOW_NORESET"));
                return;
            }
        }

        // When a request is already pending, no new loading animation is popped, but the request
        // is still sent.
        if (!mCurActor.IsRequesting)
            mIndex1 = UIManager.Instance.PopupAnimLoading();

        mCurActor.RequestReset(mResetFunc, (int)type);
    }

    void OnDataEvt(CoreEvent evt)
    {
        if (evt != null)
        {
            // evt.Data carries an error code, and ENUM_ERROR.NONE means success.
            int evtError = (int)evt.Data;
            if (evtError == (int)ENUM_ERROR.NONE)
            {
                mbGoResetInfo = true;
                FillData();
            }
            else
            {
                UIManager.Instance.DealServerErrorMessage(evtError);
            }
        }
    }

    void OnReSetEvt(CoreEvent evt)
    {
        if (mIndex1 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex1);
        }

        if (evt != null)
        {
            int evtError = (int)evt.Data;
            if (evtError == (int)ENUM_ERROR.NONE)
            {
                // A reset changes the fellow, so the name, portrait, grid and cost are all
                // redrawn. A non-empty ResetRewards list gets the item popup; otherwise a plain
                // success message is shown.
                FillInfo();
                FillData();
                FillBottom();
                if (mCurActor.ResetRewards.Count > 0)
                {
                    UIManager.Instance.MessagePopupGet(mCurActor.ResetRewards);
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FELLOW_RESET_SUCCESS"));
                }
            }
            else
            {
                UIManager.Instance.DealServerErrorMessage(evtError);
            }
        }
    }

    public override void Dispose()
    {
        // Guards against a second dispose removing the listeners twice.
        if (IsDisposed)
        {
            return;
        }

        mCurActor = null;
        GrpFrame = null;

        // remove event listeners
        EventMgr.Instance.RemoveEventListener((int)ENUM_EVENT.FELLOW_GET_DATA_NOTIFY, OnDataEvt);
        // Listeners are removed before base.Dispose so that no event reaches the page after its
        // fields are cleared.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FELLOW_RESET, OnReSetEvt);

        base.Dispose();
    }

    void OnClickClose()
    {
        Close();
    }
}
