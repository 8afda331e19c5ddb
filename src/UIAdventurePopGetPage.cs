/*
 * Shows the rewards of an adventure settlement one row at a time. InitOpenParam reads rewardType
 * and proto_items and picks the prefab: the box layout for types 0, 1, 2 and 4, and the sweep
 * layout for type 3. InitializePage and FillInfo branch on the same groups, so the root they
 * search for matches the loaded prefab. A coroutine reveals each reward in turn. When a reward is
 * a fellow, it opens the fellow-get page and polls isstop until an event handler sets it, while
 * mHeroID2Peace carries that fellow's ID between the handlers. After the last reward, a multi-get
 * badge is shown or hidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 历练结算界面
/// </summary>
public class UIAdventurePopGetPage : UIBasePage
{
    //玩家信息
    private LocalPlayerInfoData mLocalPlayerData;

    // 模块可选变量

    //结算奖励
    private ProtoItemInfo[] mProtoItems;

    //结算类型 玩法类型为15，1：章节懵回 2：副本通关 4：副本开宝箱 3：扫荡 0：关闭显示
    private int mRewardType;

    // 控件

    //根节点
    private GameObject mGoRoot;
    //点击蒙版关闭
    private Button mBtnClose;
    //宝箱名称
    private Text mTextBoxShowTitle;

    //物品列表
    private GameObject mGoBoxList;
    //物品临时列表
    private GameObject mGoBoxTempItem;


    /// <summary>
    /// Effect prefab names handed to ShowEffectByVirtualItem for the template row and for every
    /// revealed reward.
    /// </summary>
    private string[] mEffectPONames = new string[]
        {
            "EFX_battleendvictory_huodewupin_purple_prefab",
            "EFX_battleendvictory_huodewupin_yellow_prefab",
            "EFX_taskreward_huode_s_prefab",
            "EFX_taskreward_huode_ss_prefab"
        };

    /// <summary>
    /// Handle of the running reveal coroutine, set when it starts and cleared when the reveal loop
    /// finishes.
    /// </summary>
    private Coroutine mShow;

    /// <summary>
    /// 用于播放yichangfellow特殊动画的变量
    /// </summary>
    private bool isstop = false;

    // 因为弹出伙伴界面那个协议发出去之后一直不回来
    private int mHeroID2Peace = 0;

    public UIAdventurePopGetPage()
    {

    }

    /// <summary>
    /// 创建窗体
    /// </summary>
    public static UIBasePage Creator()
    {
        UIAdventurePopGetPage p = UIManager.Instance.gameObject.AddComponent<UIAdventurePopGetPage>();
        p.PageID = UIPageIDs.PAGE_ID_ADVENTURE_POP_GET;
        p.IsLoadFromResource = false;
        p.IsAutoDispose = true;
        p.IsTop = true;
        p.PageAnimInType = 1;
        p.PageAnimOutType = 2;
        // InitOpenParam replaces this default for the rewardType groups it recognises.
        p.StrAssetBundle = new string[] { "ui/adventure:AdventureBoxUIPage" };
        return p;
    }

    /// <summary>
    /// 与服务器失去连接，收到该事件的界面需要将自己的关闭
    /// </summary>
    public override void ConnectionLost(int type)
    {
        // Nothing beyond the base handling is done here.
        base.ConnectionLost(type);
    }

    // 强制代码分界线(Code Frozen Line)。
    // 以上代码都是有UI模块代码工具自动生成，禁止改动，
    // 以下代码都是交给UI模块代码工具导入后由手工来维护。

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        //参数处理(可选项)
        if (null != OpenPara)
        {
            //结算类型
            if (OpenPara.HasField("rewardType"))
            {
                // Truncates the JSON float to an int.
                mRewardType = (int)OpenPara["rewardType"].n;
            }

            //结算奖励
            if (OpenPara.HasField("proto_items"))
            {
                mProtoItems = ProtoItemInfo.ParseArray(OpenPara["proto_items"]);
            }
            else
            {
                // With no items, FillInfo only sets the title and reveals nothing.
                mProtoItems = null;
            }
        }

        // Any value outside 0–4 keeps the bundle set by Creator.
        if (mRewardType == 0 ||
            mRewardType == 1 ||
            mRewardType == 2 ||
            mRewardType == 4)
        {
            StrAssetBundle = new string[] { "ui/adventure:AdventureBoxUIPage" };
        }
        else if (mRewardType == 3)
        {
            StrAssetBundle = new string[] { "ui/adventure:AdventureSweepUIPage" };
        }

        //数据获取
        mLocalPlayerData = GameMgr.Instance.LocalPlayerInfo;
    }

    /// <summary>
    /// 页面初始化
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        RegisterEvent();

        // Same grouping as InitOpenParam, so this root name matches the bundle loaded for that
        // type.
        if (mRewardType == 0 ||
            mRewardType == 1 ||
            mRewardType == 2 ||
            mRewardType == 4)
        {
            mGoRoot = FindElementGo("AdventureBoxUIPage");
            mBtnClose = FindElement<Button>(mGoRoot, "ImgBackground");
            mTextBoxShowTitle = FindElement<Text>(mGoRoot, "ImgOBJList/Text");
            if (null != mTextBoxShowTitle)
            {
                // Type 0 hides the title; every other box type shows it.
                if (mRewardType == 0)
                {
                    UIUtility.SetGameObjectActive(mTextBoxShowTitle.gameObject, false);
                }
                else
                {
                    UIUtility.SetGameObjectActive(mTextBoxShowTitle.gameObject, true);
                }
            }
            //伙伴
            mGoBoxList = FindElementGo(mGoRoot, "ImgOBJList/Mask/List");
            // The template is the child "item" under the list, and clones are parented beside it.
            mGoBoxTempItem = FindElementGo(mGoRoot, "ImgOBJList/Mask/List/item");
        }
        else if (mRewardType == 3)
        {
            mGoRoot = FindElementGo("AdventureSweepUIPage");
            mBtnClose = FindElement<Button>(mGoRoot, "ImgBackground");
            //伙伴
            mGoBoxList = FindElementGo(mGoRoot, "ImgOBJList/Mask/List");
            mGoBoxTempItem = FindElementGo(mGoRoot, "ImgOBJList/Mask/List/item");
        }

        // Runs the effect helper on the template with no item, before any row is cloned from it.
        EffectUtility.Instance.ShowEffectByVirtualItem(mGoBoxTempItem, null, EffectCfg, mEffectPONames, SortingOrder, true);

        // Existing listeners are removed before one is added, so handlers do not stack.
        RemoveAllButtonListeners(mBtnClose);
        AddButtonEventListener(mBtnClose, delegate ()
        {
            OnBtnCloseClick();
        });
    }

    //填充界面
    public override void FillContent()
    {
        base.FillContent();

        // Show runs before FillInfo here, so the page is already visible while the coroutine
        // reveals rewards.
        Show();
        FillInfo();
    }

    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// 销毁界面
    /// </summary>
    public override void Dispose()
    {
        UnregisterEvent();

        mGoRoot = null;
        mBtnClose = null;
        mTextBoxShowTitle = null;
        mGoBoxList = null;
        mGoBoxTempItem = null;

        mEffectPONames = null;

        mLocalPlayerData = null;

        // Each ProtoItemInfo is disposed before the array is dropped.
        if (null != mProtoItems)
        {
            for (int i = 0; i < mProtoItems.Length; ++i)
            {
                mProtoItems[i].Dispose();
            }
            mProtoItems = null;
        }

        // dispose parent resources
        base.Dispose();
    }

    #region Rpc信息相关

    [NoToLua]
    void FillInfo()
    {
        // Same type grouping as InitOpenParam and InitializePage.
        if (mRewardType == 0 ||
            mRewardType == 1 ||
            mRewardType == 2 ||
            mRewardType == 4)
        {
            FillInfoAdventureBox();
        }
        else if (mRewardType == 3)
        {
            FillInfoAdventureSweep();
        }
    }

    private void FillInfoAdventureBox()
    {
        // Only types 1 and 4 set title text; type 0 hid the title, and type 2 keeps the prefab's
        // text.
        if (mRewardType == 1)
        {
            UIBasePage.FillText(mTextBoxShowTitle, KeywordsMgr.T("ADVENTURE_SHOW_SCENE_REWARD"));
        }
        else if (mRewardType == 4)
        {
            UIBasePage.FillText(mTextBoxShowTitle, KeywordsMgr.T("ADVENTURE_SHOW_DUNGEON_REWARD"));
        }

        if (null == mProtoItems)
            return;

        mShow = StartCoroutine(ShowAdventureBoxReward());
    }

    private IEnumerator ShowAdventureBoxReward()
    {
        // Any missing widget or item array ends the reveal before anything is shown.
        if (null == mGoBoxList || null == mGoBoxTempItem || null == mProtoItems)
            yield break;

        // All rows are hidden first, including rows from an earlier reveal and the template.
        UIUtility.SetChildVisible(mGoBoxList.transform, false);

        for (int i = 0; i < mProtoItems.Length; ++i)
        {
            // Rows are keyed by index, so the third reward reuses "RewordItem2" on a later reveal.
            GameObject item = FindElementGo(mGoBoxList, "RewordItem" + i);

            if (null == item)
            {
                item = GameObject.Instantiate(mGoBoxTempItem) as GameObject;
                item.transform.SetParent(mGoBoxTempItem.transform.parent);
                item.transform.localScale = mGoBoxTempItem.transform.localScale;
                item.name = "RewordItem" + i;
            }

            // The row stays hidden until FillBoxReward activates it, so rows appear one by one.
            item.SetActive(false);

            // Yielding on the nested coroutine makes the next reward wait until this one finishes,
            // including any wait for the fellow popup.
            yield return StartCoroutine(FillBoxReward(item, mProtoItems[i])); ;
        }

        GameObject multiGo = FindElementGo(mGoRoot, "ImgOBJList/MultiGet");
        // A result above zero picks the badge sprite by number, so 2 gives "thefestival_icon_2_a";
        // otherwise the badge is hidden.
        int multi = mLocalPlayerData.CheckMultiGetState((int)PlayType.Adventure, true);
        if (multi > 0)
        {
            Image img = FindElement<Image>(mGoRoot, "ImgOBJList/MultiGet");
            UIBasePage.FillImage(img, "res/atlas_newcommon", "thefestival_icon_" + multi + "_a");
            ActiveGo(multiGo);
        }
        else
        {
            DisActiveGo(multiGo);
        }

        mShow = null;
    }

    private IEnumerator FillBoxReward(GameObject go, ProtoItemInfo item)
    {
        if (null == go)
            yield break;

        // Icon, frame and count are filled from the raw item before any fellow handling.
        go.SetActive(true);

        UIUtility.FillIcon(item.item_id, FindElement<Image>(go, "ImgIcon"));
        UIUtility.FillFrameByID(item.item_id, FindElement<Image>(go, "ImgFrame"));
        UIUtility.FillText(go.transform, "LblNumber", item.item_num.ToString(), true);

        // A fellow reward records its ID, clears isstop and opens the fellow-get page with overlap
        // set. Every other type sets isstop at once, so the wait below is skipped.
        if (item.item_type == (int)EnumInfo.ResouceItemType.Fellow)
        {
            isstop = false;
            JSONObject jsonObj = new JSONObject(); ;
            jsonObj.AddField("overlap", true);
            jsonObj.AddField("fellowID", item.item_id);

            FillHeroPanel(item.item_id);
            UIManager.Instance.OpenPage(UIPageIDs.PID_FELLOW_GET, jsonObj);
        }
        else
        {
            isstop = true;
        }

        // Yielding 1 resumes on the next frame; the loop polls until an event handler sets isstop.
        while (!isstop)
        {
            yield return 1;
        }

        int itemId = item.item_id;

        #region 当获得的伙伴已存在并且可以炼化时
        //stoneicon stoneframe stonenum
        if (mLocalPlayerData.FellowInventory.ContainsID(itemId)
            && mLocalPlayerData.FellowInventory.AllFellowToPeaceID.Contains(itemId))
        {
            // An owned fellow that is in AllFellowToPeaceID is redrawn after 0.2 s as a stone
            // item. Its ID is 10000 plus the fellow ID (fellow 305 gives 10305), and its count
            // comes from the hero-combine table.
            yield return new WaitForSeconds(0.2f);

            int count = DataTableMgr.Instance.GetHeroCombineStoneNum(itemId);
            VirtualItem soulStone = VirtualItem.Creator(10000 + itemId);
            soulStone.Count = count;
            UIUtility.FillIcon(soulStone, FindElement<Image>(go, "ImgIcon"));
            UIUtility.FillFrame(soulStone, FindElement<Image>(go, "ImgFrame"));
            UIUtility.FillText(go.transform, "LblNumber", string.Empty + soulStone.Count, true);
            EffectUtility.Instance.ShowEffectByVirtualItem(go, soulStone, EffectCfg, mEffectPONames, SortingOrder, true);
        }
        else
        {
            // Any other reward gets its effect from the original item ID.
            EffectUtility.Instance.ShowEffectByVirtualItem(go, VirtualItem.Creator(itemId), EffectCfg, mEffectPONames, SortingOrder, true);
        }
        #endregion
        // A short pause separates one revealed row from the next.
        yield return new WaitForSeconds(0.1f);
    }

    #region 修改伙伴界面关闭的服务器协议并且如果是已经合成过的伙伴将其拆掉 还有那种不是已经没合成的 又不能拆掉的伙伴的表现
    private void OnCloseFellowGetPage(CoreEvent evt)
    {
        // Code 0 releases the wait and forgets the recorded fellow; any other code goes to the
        // server error handler and leaves isstop unchanged.
        if ((int)evt.Data == 0)
        {
            isstop = true;
            mHeroID2Peace = 0;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnRequestCloseHeroPeace(CoreEvent evt)
    {
        // Like OnCloseFellowGetPage, except mHeroID2Peace is kept.
        if ((int)evt.Data == 0)
        {
            isstop = true;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// 点击伙伴界面关闭的事件
    /// </summary>
    private void OnFellowGetScrollCloseEvt(CoreEvent evt)
    {
        // On success, a recorded fellow in the peace list gets the peace panel, and any other
        // recorded fellow gets the fellow-get page again. The record is cleared in both cases.
        if ((int)evt.Data == 0)
        {
            // 如果已经合成过的卡 需要将其关闭掉
            if (mHeroID2Peace != 0 && (GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(mHeroID2Peace)))
            {
                UIMessage.Instance.ShowGetHeroToPeace(mHeroID2Peace, 0);
            }
            //还有那张卡还没合过 弹出小面板提示合成
            else if (mHeroID2Peace != 0)
            {
                JSONObject jsonObj = new JSONObject(); ;
                jsonObj.AddField("overlap", true);
                jsonObj.AddField("fellowID", mHeroID2Peace);
                UIManager.Instance.OpenPage(UIPageIDs.PID_FELLOW_GET, jsonObj);
            }

            mHeroID2Peace = 0;

        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);

        }
    }
    #endregion

    /// <summary>
    /// 记录第几位置的伙伴 用于应对再次弹出伙伴合成界面 点击关闭之后将其关闭
    /// </summary>
    private void FillHeroPanel(int FellowID)
    {
        // Stored so the close-event handlers know which fellow to act on.
        mHeroID2Peace = FellowID;
    }

    private void FillInfoAdventureSweep()
    {
        if (null == mProtoItems)
            return;

        // Sweep uses the same reveal as the box layout; only the prefab and the absence of a title
        // differ.
        mShow = StartCoroutine(ShowAdventureBoxReward());
    }
    #endregion

    #region 用户事件响应函数
    [NoToLua]
    void OnBtnCloseClick()
    {
        Close();
    }

    #endregion

    #region 客户端事件响应函数
    /// <summary>
    /// 注册事件 
    /// </summary>
    [NoToLua]
    void RegisterEvent()
    {
        // Added in InitializePage and removed in Dispose through UnregisterEvent; the two lists
        // must stay paired.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FELLOW_GET_CLOSE, OnCloseFellowGetPage);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_HERO_PEACE, OnRequestCloseHeroPeace);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);
    }

    /// <summary>
    /// 注销事件
    /// </summary>
    [NoToLua]
    void UnregisterEvent()
    {
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FELLOW_GET_CLOSE, OnCloseFellowGetPage);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_HERO_PEACE, OnRequestCloseHeroPeace);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);
    }
    #endregion
}
