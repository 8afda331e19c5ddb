/*
 * Shows one adventure dungeon before battle: a title chosen by dungeon type, a "scene:dungeon"
 * name, the enemy roster, the drop list and a fight button. InitOpenParam reads sceneId, dungeonId
 * and isFirst from the open parameters and resolves the scene item, dungeon item, enemy list and
 * drop list. InitializePage then finds the widgets and wires them, and FillContent fills the enemy
 * and reward sections from that state. InitOpenParam must therefore run first, because the
 * fight-button tint and every fill read its results. The fight button writes the chosen scene and
 * dungeon into the shared adventure data before it starts the battle, and Dispose disposes every
 * entry of both lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
///  历练界面详细信息界面
/// </summary>

public class UIAdventureDetailPage : UIBasePage
{
    //上下文信息
    private LocalPlayerInfoData mLocalPlayerData;

    // 模块可选传入变量

    private TheWorldOfAdventureData mAdventureData;
    /// <summary>
    /// Stays 0 unless the open parameters carry sceneId; it keys both the scene lookup and the drop
    /// lookup.
    /// </summary>
    private int mSceneId;
    private int mDungeonId;
    /// <summary>
    /// Defaults to false when isFirst is absent and is forwarded only to the drop lookup, so it can
    /// change which drops are listed.
    /// </summary>
    private bool mIsFirst;

    /// <summary>
    /// Resolved once in InitOpenParam; the fill methods and the fight handler all read these two
    /// instead of looking them up again.
    /// </summary>
    private AdventureSceneItem mSceneItem;
    private AdventureDungeonItem mDungeonItem;

    /// <summary>
    /// The page owns both lists: Dispose calls Dispose on each non-null entry before it clears the
    /// list.
    /// </summary>
    private List<PlayerActor> mEnemyList;
    private List<VirtualItem> mDropItemList;

    // XUI变量

    private GameObject mGoRoot;

    //关闭按钮
    private Button mBtnClose;
    private Text mTextDungeonSign;
    private Text mTextDungeonName;

    //对手伙伴列表
    private GameObject mGoFellowList;
    /// <summary>
    /// Hidden template row for enemies; each enemy gets a clone under the template's parent.
    /// </summary>
    private GameObject mGoTempFellowItem;

    //结算奖励列表
    private GameObject mGoRewardList;
    /// <summary>
    /// Hidden template row for drops, cloned the same way as the enemy template.
    /// </summary>
    private GameObject mGoTempRewardItem;

    //详细信息的战斗按钮
    private Button mBtnFight;

    public UIAdventureDetailPage()
    {

    }

    /// <summary>
    /// 创建窗体
    /// </summary>
    public static UIBasePage Creator()
    {
        // create component UIAdventureDetailPage
        UIAdventureDetailPage p = UIManager.Instance.gameObject.AddComponent<UIAdventureDetailPage>();
        p.PageID = UIPageIDs.PAGE_ID_ADVENTURE_DETAIL_PAGE;
        p.IsLoadFromResource = false;
        p.IsAutoDispose = true;
        p.IsTop = true;
        p.PageAnimInType = 1;
        p.PageAnimOutType = 2;
        // The part after the colon matches the root object name that InitializePage looks up.
        p.StrAssetBundle = new string[] { "ui/adventure:AdventureDetailUIPage" };
        return p;
    }

    /// <summary>
    /// 与服务器失去连接，收到该事件的界面需要将自己的关闭
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);

        if (null != mAdventureData)
        {
            // Clears the request flag on the shared adventure data, so a request that can no
            // longer be answered does not leave it set.
            mAdventureData.BRequesting = false;
        }
    }

    // 强制代码分界线(Code Frozen Line)。
    // 以上代码都是有UI模块代码工具自动生成，禁止改动，
    // 以下代码都是交给UI模块代码工具导入后由手工来维护。
    public override void InitOpenParam()
    {
        base.InitOpenParam();

        //参数处理
        if (OpenPara.HasField("sceneId"))
        {
            // The JSON number field is a float, so the cast truncates any fraction.
            mSceneId = (int)OpenPara.GetField("sceneId").n;
        }

        if (OpenPara.HasField("dungeonId"))
        {
            mDungeonId = (int)OpenPara.GetField("dungeonId").n;
        }

        if (OpenPara.HasField("isFirst"))
        {
            mIsFirst = OpenPara.GetField("isFirst").b;
        }

        // mAdventureData is assigned only when local player info exists.
        mLocalPlayerData = GameMgr.Instance.LocalPlayerInfo;
        if (null != mLocalPlayerData)
        {
            mAdventureData = mLocalPlayerData.TheWorldOfAdventureData;
        }

        //数据获取
        mSceneItem = mAdventureData.GetAdventureSceneItemById(mSceneId);
        mDungeonItem = mAdventureData.GetAdventureDungeonItemById(mDungeonId);
        mEnemyList = TranscriptTool.Instance.GetEnemyListByDungeonId(mDungeonId);
        // The drop lookup takes the scene, the dungeon and the first-clear flag together.
        mDropItemList = TranscriptTool.Instance.GetDropVirtualListByDungeonId(mSceneId, mDungeonId, mIsFirst);
    }

    /// <summary>
    /// 页面初始化
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        RegisterEvent();

        mGoRoot = FindElementGo("AdventureDetailUIPage");

        mBtnClose = FindElement<Button>(mGoRoot, "ImgFrame/BtnClose");
        // Existing listeners are removed before one is added, so a reused button does not collect
        // duplicate handlers.
        UIBasePage.RemoveAllButtonListeners(mBtnClose);
        AddButtonEventListener(mBtnClose, delegate ()
            {
                OnBtnCloseClick();
            });
        mTextDungeonSign = FindElement<Text>(mGoRoot, "ImgFrame/Title");
        mTextDungeonName = FindElement<Text>(mGoRoot, "ImgFrame/Mask/GrpEnemy/GrpItem/GrpTitle/Name");

        mGoFellowList = FindElementGo(mGoRoot, "ImgFrame/Mask/GrpEnemy/GrpItem/ItemList");
        // The template is the child named "Item" under the list.
        mGoTempFellowItem = FindElementGo(mGoFellowList, "Item");

        mGoRewardList = FindElementGo(mGoRoot, "ImgFrame/Mask/GrpEnemy/GrpReward/GrpAnim/List");
        mGoTempRewardItem = FindElementGo(mGoRewardList, "Item");

        mBtnFight = FindElement<Button>(mGoRoot, "ImgFrame/Mask/BtnGo");
        UIBasePage.RemoveAllButtonListeners(mBtnFight);
        AddButtonEventListener(mBtnFight, delegate ()
            {
                OnBtnFightClick();
            });

        // Only status 1 passes true to SetButtonColor. Every other status, or a missing dungeon
        // item, leaves the button as the prefab set it.
        if (null != mDungeonItem && mDungeonItem.DungeonStatus == 1)
        {
            if (null != mBtnFight)
            {
                UIUtility.SetButtonColor(mBtnFight.gameObject, true);
            }
        }
    }

    //填充界面
    public override void FillContent()
    {
        base.FillContent();

        // Content is filled before Show, so the page appears already populated.
        FillInfo();

        Show();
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
        // Makes Dispose idempotent: a second call returns before it touches fields that were
        // already cleared.
        if (IsDisposed)
        {
            return;
        }

        UnregisterEvent();

        mGoRoot = null;

        mBtnClose = null;
        mTextDungeonSign = null;
        mTextDungeonName = null;
        mGoFellowList = null;
        mGoTempFellowItem = null;
        mGoRewardList = null;
        mGoTempRewardItem = null;
        mBtnFight = null;

        mLocalPlayerData = null;

        mAdventureData = null;
        mSceneItem = null;
        mDungeonItem = null;

        // Null entries are skipped. Each disposed slot is nulled, then the list is cleared and
        // dropped.
        if (null != mEnemyList)
        {
            for (int i = 0; i < mEnemyList.Count; ++i)
            {
                if (mEnemyList[i] != null)
                {
                    mEnemyList[i].Dispose();
                    mEnemyList[i] = null;
                }
            }
            mEnemyList.Clear();
            mEnemyList = null;
        }

        if (null != mDropItemList)
        {
            for (int i = 0; i < mDropItemList.Count; ++i)
            {
                if (mDropItemList[i] != null)
                {
                    mDropItemList[i].Dispose();
                    mDropItemList[i] = null;
                }
            }
            mDropItemList.Clear();
            mDropItemList = null;
        }

        // dispose parent resources
        base.Dispose();
    }

    #region Rpc信息相关

    /// <summary>
    /// The order matters. FillInfoEnemy resets the passed label and the drop group to their
    /// defaults, and FillInfoReward may then flip them for status 2. Swapping the calls would
    /// overwrite that flip.
    /// </summary>
    [NoToLua]
    void FillInfo()
    {
        //对手伙伴
        FillInfoEnemy();
        //掉落奖励
        FillInfoReward();
    }

    [NoToLua]
    void FillInfoEnemy()
    {
        if (null == mDungeonItem)
            return;

        // Default visibility: the passed label is hidden and the drop group is shown.
        UIUtility.SetVisible(PageBody.transform, "AdventureDetailUIPage/ImgFrame/Mask/GrpEnemy/GrpReward/LblPassed", false);
        UIUtility.SetVisible(PageBody.transform, "AdventureDetailUIPage/ImgFrame/Mask/GrpEnemy/GrpReward/GrpAnim", true);

        if (null != mSceneItem && null != mDungeonItem)
        {
            // Boss and Elite get their own title keys, and every other type uses the common one.
            if (mDungeonItem.DungeonItem.DungeonType == EnumInfo.DungeonMonsterType.Boss)
            {
                UIBasePage.FillText(mTextDungeonSign, string.Format(KeywordsMgr.T("ADVENTURE_SHOW_DUNGEON_BOSS")));
            }
            else if (mDungeonItem.DungeonItem.DungeonType == EnumInfo.DungeonMonsterType.Elite)
            {
                UIBasePage.FillText(mTextDungeonSign, string.Format(KeywordsMgr.T("ADVENTURE_SHOW_DUNGEON_ELITE")));
            }
            else
            {
                UIBasePage.FillText(mTextDungeonSign, string.Format(KeywordsMgr.T("ADVENTURE_SHOW_DUNGEON_COMMON")));
            }
            // For example, scene "Forest" and dungeon "Cave" give "Forest:Cave".
            UIBasePage.FillText(mTextDungeonName, string.Format("{0}:{1}", mSceneItem.SceneItem.Name, mDungeonItem.DungeonItem.Name));
        }

        if (null != mGoFellowList)
        {
            // All rows are hidden, the template included; each enemy below reactivates only its
            // own row, so rows from an earlier fill stay hidden.
            UIUtility.SetChildVisible(mGoFellowList.transform, false);
        }

        if (null != mEnemyList)
        {
            GameObject enemyItem = null;
            foreach (PlayerActor enemy in mEnemyList)
            {
                if (null == mGoTempFellowItem)
                    break;

                // Rows are found by name, so an enemy with ID 305 reuses "Enemy305" and a refill
                // does not spawn another copy. Enemies with the same ID share one row.
                enemyItem = FindElementGo(mGoFellowList, "Enemy" + enemy.ID);

                if (null == enemyItem)
                {
                    enemyItem = GameObject.Instantiate(mGoTempFellowItem) as GameObject;
                    enemyItem.name = "Enemy" + enemy.ID;
                    // The clone is parented beside the template so it joins the same layout, and
                    // it keeps the template's scale.
                    enemyItem.transform.SetParent(mGoTempFellowItem.transform.parent);
                    enemyItem.transform.localScale = mGoTempFellowItem.transform.localScale;
                }

                enemyItem.SetActive(true);
                // The skin is drawn onto the first child of the row's first child.
                UIUtility.FillFellowSkin(enemy, enemyItem.transform.GetChild(0).GetChild(0).gameObject, true, true, 0);

            }
        }
    }

    [NoToLua]
    void FillInfoReward()
    {
        if (null != mGoRewardList)
        {
            // All drop rows are hidden before the early return, so a missing list or dungeon still
            // leaves no stale rows visible.
            UIUtility.SetChildVisible(mGoRewardList.transform, false);
        }

        if (null == mDropItemList || null == mDungeonItem)
            return;

        // Status 2 shows the "passed" label in place of the drops. mDungeonItem is
        // null-checked just above.
        if (mDungeonItem.DungeonStatus == 2)
        {
            UIUtility.SetVisible(PageBody.transform, "AdventureDetailUIPage/ImgFrame/Mask/GrpEnemy/GrpReward/LblPassed", true);
            UIUtility.SetVisible(PageBody.transform, "AdventureDetailUIPage/ImgFrame/Mask/GrpEnemy/GrpReward/GrpAnim", false);
        }
        else
        {
            GameObject rewardItem = null;
            Button btn = null;
            foreach (VirtualItem item in mDropItemList)
            {
                if (null == mGoTempRewardItem)
                    break;

                // Same reuse by name as the enemies; for example, item ID 12 maps to "Drop12".
                rewardItem = FindElementGo(mGoRewardList, "Drop" + item.ID);

                if (null == rewardItem)
                {
                    rewardItem = GameObject.Instantiate(mGoTempRewardItem) as GameObject;
                    rewardItem.name = "Drop" + item.ID;
                    rewardItem.transform.SetParent(mGoTempRewardItem.transform.parent);
                    rewardItem.transform.localScale = mGoTempRewardItem.transform.localScale;
                }

                rewardItem.SetActive(true);

                btn = rewardItem.GetComponent<Button>();
                UIBasePage.RemoveAllButtonListeners(btn);
                // item.ID is the extra argument and reaches OnRewardItemClick as obj.
                AddButtonEventListener(btn, delegate(Button param1, object param2)
                {
                    OnRewardItemClick(param1, param2);
                }, item.ID);

                UIUtility.FillIcon(rewardItem.transform, "ImgIcon", item);
                UIUtility.FillFrame(item, FindElement<Image>(rewardItem, "ImgFrame"));
                // Only icon and frame are shown for drops; the count label is hidden.
                UIUtility.SetVisible(rewardItem.transform, "LblNumber", false);
            }
        }
    }

    #endregion

    /// <summary>
    /// 战利品奖励点击处理
    /// </summary>
    private void OnRewardItemClick(Button btn, object obj)
    {
        // obj is the boxed item ID that the listener attached, unboxed below.
        if (null == btn || null == obj)
        {
            return;
        }

        // The detail popup is anchored to the clicked row's RectTransform.
        UIMessage.Instance.ShowDetailInfoByID(
            (int)obj,
            btn.GetComponent<RectTransform>(),
            1);
    }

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
    }

    /// <summary>
    /// 注销事件
    /// </summary>
    [NoToLua]
    void UnregisterEvent()
    {
    }

    [NoToLua]
    void OnBtnFightClick()
    {
        // Without a dungeon item or a fight button, a click does nothing.
        if (null == mDungeonItem || null == mBtnFight)
            return;

        if (null != mDungeonItem)
        {
            // The fight proceeds for status 1, and also for status 2 when the dungeon is a boss.
            if (mDungeonItem.DungeonStatus == 1 || (mDungeonItem.DungeonStatus == 2 && mDungeonItem.DungeonItem.DungeonType == EnumInfo.DungeonMonsterType.Boss))
            {
                if (null == mSceneItem)
                    return;
                // The selection goes into the shared adventure data before StartBattle, and the
                // selected scene's SceneItem.Type is set to Adventure on that shared object.
                mAdventureData.CurrentSelectedScene = mSceneItem;
                mAdventureData.CurrentSelectedScene.SceneItem.Type = EnumInfo.BattleScentType.Adventure;
                mAdventureData.CurrentSelectedDungeon = mDungeonItem;
                // The battle manager comes from the local player info, not from the cached
                // mLocalPlayerData.
                BattleStartEndMgr startEndMgr = GameMgr.Instance.LocalPlayerInfo.BattleStartEndMgr;
                startEndMgr.StartBattle();
                return;
            }
        }

        // Only a non-boss dungeon with status 2 reaches here with a message; any other status ends
        // silently.
        if (null != mDungeonItem && mDungeonItem.DungeonStatus == 2)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("ADVENTURE_NOTICE_DUNGEON_HAD_PASSED"));
        }
    }

    #endregion
}
