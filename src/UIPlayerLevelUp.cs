/*
 * Shows the player level-up popup: the new level, stamina and stamina limit before and after, and
 * the reward items. InitOpenParam reads the old and new values and the reward list from the open
 * parameters. FillContent then fills the widgets, marks level-based tasks as done, shows the page,
 * places its effects and sends a function-open notice. The close button stays disabled for 1.5
 * seconds. Closing the popup triggers an automatic fellow level-up request, and hiding it destroys
 * the component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩家升级界面
/// </summary>
public class UIPlayerLevelUp:UIBasePage
{
    private GameObject GrpLevelUpInfo;

    private List<GameObject> itemGoList;  //奖励物品列表

    private LocalPlayerInfoData player;

    /// <summary>
    /// A value of 0 means the open parameters had no old level. FillContent then uses one less than
    /// the new level.
    /// </summary>
    private int mOldLevel = 0;
    private int mLevel = 0;

    private int mOldStamina = 0;
    private int mStamina = 0;

    /// <summary>
    /// Reward items built from the open parameters. FillRewards empties the list after showing
    /// them, and Dispose disposes whatever is still in it.
    /// </summary>
    private List<VirtualItem> mItems = null;

    /// <summary>
    /// Becomes true only after the DelayClose wait, so early clicks on the close button do nothing.
    /// </summary>
    private bool CanClose;

    /// <summary>
    /// Marked as top-most, as a notify page and as auto-disposed, with no entry animation.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIPlayerLevelUp page = (UIPlayerLevelUp)UIManager.Instance.UIRoot.AddComponent(typeof(UIPlayerLevelUp));
        page.PageID = UIPageIDs.PAGE_ID_PLAYER_LEVEL_UP;
        page.PageAnimInType = UIBasePage.ANIM_NO;
        page.IsTop = true;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/pages:LegionLevelUpUIPage" };
        page.mIsNotify = true;
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (this.OpenPara != null)
        {
            if (this.OpenPara.HasField("oldlevel"))
            {
                mOldLevel = (int)this.OpenPara.GetField("oldlevel").n;
            }

            if (this.OpenPara.HasField("newlevel"))
            {
                mLevel = (int)this.OpenPara.GetField("newlevel").n;
            }

            if (this.OpenPara.HasField("oldstamina"))
            {
                mOldStamina = (int)this.OpenPara.GetField("oldstamina").n;
            }

            if (this.OpenPara.HasField("newstamina"))
            {
                mStamina = (int)this.OpenPara.GetField("newstamina").n;
            }

            if (this.OpenPara.HasField("items"))
            {
                JSONObject item = this.OpenPara.GetField("items");
                
                // The list is created only when there are items and none exists yet. If this
                // method runs again, new items are added to the same list.
                if (item.Count > 0 && mItems == null)
                {
                    mItems = new List<VirtualItem>(item.Count);
                }
                for (int i = 0; i < item.Count; i++)
                {
                   // Each entry is an array of [goodId, goodType, count], and Creator takes them
                   // as (type, id, count). For example, the entry [1001, 2, 5] becomes type 2, id
                   // 1001, count 5.
                   int goodId = (int)item[i][0].n;
                   int goodType = (int)item[i][1].n;
                   int count = (int)item[i][2].n;
                   VirtualItem vitem = VirtualItem.Creator(goodType,goodId,count);
                    mItems.Add(vitem);
                }
            }
        }
    }

    public override void Dispose()
    {
        if (this.IsDisposed == true)
        {
            return;
        }

        this.GrpLevelUpInfo = null;

        if (this.itemGoList != null)
        {
            for (int i = 0; i < this.itemGoList.Count; i++)
            {
                this.itemGoList[i] = null;
            }
            this.itemGoList.Clear();
            this.itemGoList = null;
        }

        // Each item is disposed before its slot is cleared, because this page owns the items it
        // created.
        if(mItems != null)
        {
            for(int i = 0; i < mItems.Count; i++)
            {
                mItems[i].Dispose();
                mItems[i] = null;
            }
            mItems.Clear();
            mItems = null;
        }

        this.player = null;
        base.Dispose();
    }

    public override void InitializePage()
    {
        Button close = FindElement<Button>("LegionLevelUpUIPage/BtnClose");
        AddButtonEventListener(close, this.OnClickClose);

        GrpLevelUpInfo = FindElementGo("LegionLevelUpUIPage/ImgBackground/GrpLegionLevelUp/GrpLevelUpInfo");

        base.InitializePage();

        // Starts after base initialization and locks the close button for the first part of the
        // popup.
        this.StartCoroutine(DelayClose(close));
    }

    /// <summary>
    /// For each named effect, if it already sits under its parent, it is moved to this page's
    /// SortingOrder. Otherwise it is spawned asynchronously at that order, but only if EffectCfg
    /// exists. This keeps the effects layered with the page and avoids spawning duplicates when the
    /// page is filled again.
    /// </summary>
    private void SetEffectOrder()
    {
        GameObject go = FindElementGo("LegionLevelUpUIPage");
        GameObject effectGo = FindElementGo(go, "fx_zhuangbeishengjibao_prefab");
        if (effectGo == null)
        {
            if (EffectCfg != null)
            {
                EffectCfg.ShowEffectAsync("fx_zhuangbeishengjibao_prefab", go.transform, SortingOrder);
            }
        }
        else
        {
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder);
        }

        go = FindElementGo("LegionLevelUpUIPage/ImgBackground");
        effectGo = FindElementGo(go, "fx_TreasureWakeUp_2_prefab");
        if (effectGo == null)
        {
            if (EffectCfg != null)
            {
                EffectCfg.ShowEffectAsync("fx_TreasureWakeUp_2_prefab", go.transform, SortingOrder);
            }
        }
        else
        {
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder);
        }

        effectGo = FindElementGo(GrpLevelUpInfo, "fx_zhanduishengjilight_prefab");
        if (effectGo == null)
        {
            if (EffectCfg != null)
            {
                EffectCfg.ShowEffectAsync("fx_zhanduishengjilight_prefab", GrpLevelUpInfo.transform, SortingOrder);
            }
        }
        else
        {
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder);
        }

        effectGo = FindElementGo(GrpLevelUpInfo, "fx_zhanduishengjilight_prefab (1)");
        if (effectGo == null)
        {
            if (EffectCfg != null)
            {
                EffectCfg.ShowEffectAsync("fx_zhanduishengjilight_prefab (1)", GrpLevelUpInfo.transform, SortingOrder);
            }
        }
        else
        {
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder);
        }

        effectGo = FindElementGo(GrpLevelUpInfo, "fx_zhanduishengjilight_prefab (2)");
        if (effectGo == null)
        {
            if (EffectCfg != null)
            {
                EffectCfg.ShowEffectAsync("fx_zhanduishengjilight_prefab (2)", GrpLevelUpInfo.transform, SortingOrder);
            }
        }
        else
        {
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder);
        }

        effectGo = FindElementGo(GrpLevelUpInfo, "fx_zhanduishengjilight_prefab (3)");
        if (effectGo == null)
        {
            if (EffectCfg != null)
            {
                EffectCfg.ShowEffectAsync("fx_zhanduishengjilight_prefab (3)", GrpLevelUpInfo.transform, SortingOrder);
            }
        }
        else
        {
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder);
        }
    }

    /// <summary>
    /// Disables the button component for 1.5 seconds of scaled time, then sets CanClose and enables
    /// the button again.
    /// </summary>
    IEnumerator DelayClose(Button close)
    {
        close.enabled = false;
        yield return new WaitForSeconds(1.5f);
        CanClose = true;
        close.enabled = true;
    }

    public override void FillContent()
    {
        base.FillContent();

        LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;
        // With newlevel 10 and no oldlevel, mOldLevel becomes 9, and the limit before the level-up
        // is read for level 9.
        if(mOldLevel == 0)
        {
            mOldLevel = mLevel - 1;
        }

        Text NubLegionLevelAfter = FindElement<Text>(GrpLevelUpInfo, "GrpLegionLevel/NubLegionLevelAfter");
        NubLegionLevelAfter.text = mLevel.ToString();

        Text NubStrengthBefore = FindElement<Text>(GrpLevelUpInfo, "GrpStrength/NubStrengthBefore");
        Text NubStrengthAfter = FindElement<Text>(GrpLevelUpInfo, "GrpStrength/NubStrengthAfter");

        FillText(NubStrengthBefore, mOldStamina.ToString());

        FillText(NubStrengthAfter, mStamina.ToString());
        // Writes the new stamina back to the shared player data, not just to the screen.
        player.CurrentStamina = mStamina;

        Text NubStrengthLimitBefore = FindElement<Text>(GrpLevelUpInfo, "GrpStrengthLimit/NubStrengthLimitBefore");
        FillText(NubStrengthLimitBefore, player.GetMaxStamina(mOldLevel).ToString());

        Text NubStrengthLimitAfter = FindElement<Text>(GrpLevelUpInfo, "GrpStrengthLimit/NubStrengthLimitAfter");
        FillText(NubStrengthLimitAfter, player.GetMaxStamina(mLevel).ToString());

        FillRewards();

        bool isRefresh = false;
        // For both daily level-up task types, each task's progress is set to the new level, and a
        // task is marked done when its target is at or below that level. For example, targets 5
        // and 12 at level 10 mark only the first task.
        List<TaskItem> levelList = TaskMgr.Instance.GetTask((int)TaskTypeEnum.Day_PlayerLevelUp);
        for (int i = 0, length = levelList.Count; i < length; i++)
        {
            levelList[i].Data = mLevel;
            if (levelList[i].Target <= mLevel)
            {
                levelList[i].IsDone = true;
                isRefresh = true;
            }
        }

        List<TaskItem> levelList2 = TaskMgr.Instance.GetTask((int)TaskTypeEnum.Day_PlayerLevelUp2);
        for (int i = 0, length = levelList2.Count; i < length; i++)
        {
            levelList2[i].Data = mLevel;
            if (levelList2[i].Target <= mLevel)
            {
                levelList2[i].IsDone = true;
                isRefresh = true;
            }
        }

        // The task list is re-sorted only when at least one task was marked done.
        if (isRefresh)
        {
            TaskMgr.Instance.TaskSort();
        }

        this.Show();
        // Runs after Show, so the effects use the page's final sorting order.
        SetEffectOrder();

        JSONObject lvJson = new JSONObject();
        lvJson.AddField("funcKey", "STORY_LEVELUP");
        JSONObject dataJson = new JSONObject();
        // The notice carries player.Level from the shared data, not the mLevel read from the open
        // parameters.
        dataJson.AddField("level", player.Level);
        lvJson.AddField("paramStr", dataJson);

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.EVT_FUNCOPEN_NOTICE, lvJson));
    }

    /// <summary>
    /// Hiding also destroys this component, so the page is not reused after it is hidden.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        UnityEngineExtends.Destroy(this);
    }

    /// <summary>
    /// Works only after the delay has passed. The page closes first, then the fellow auto level-up
    /// request is sent.
    /// </summary>
    private void OnClickClose()
    {
        if (CanClose)
        {
            this.Close();
            GameMgr.Instance.LocalPlayerInfo.FellowInventory.RequestAutoLevelUpFellowList();
        }
    }

    //填充奖励信息
    private void FillRewards()
    {
        // Without a template item, the method returns and mItems is left as it was.
        GameObject rewardsItem = this.FindElementGo(GrpLevelUpInfo, "Reward/Item");
        if (rewardsItem == null)
        {
            return;
        }

        if (this.itemGoList == null)
        {
            this.itemGoList = new List<GameObject>();
        }

        GameObject itemGo = null;
        int count = 0;

        // Any exception while filling is swallowed, including when mItems was never created
        // because there were no items. In that case the template stays as it is and only the items
        // filled so far are shown.
        try
        {
            for(int i = 0; i < mItems.Count; i++)
            {
                VirtualItem item = mItems[i];
                // The first reward uses the template object itself, and later rewards are copies
                // under the same parent. Three rewards give the template, item1 and item2.
                if (count == 0)
                {
                    itemGo = rewardsItem;
                }
                else
                {
                    itemGo = UnityEngine.GameObject.Instantiate(rewardsItem);
                    itemGo.transform.SetParent(rewardsItem.transform.parent);
                    itemGo.transform.localScale = Vector3.one;
                    itemGo.name = "item" + count;
                }
                this.itemGoList.Add(itemGo);

                FillVirtualItem(itemGo, item);

                count++;
            }
            // The list is emptied only after every reward is drawn. If a reward throws, the list
            // is left as it was.
            mItems.Clear();
        }
        catch
        {
        }
    }

    //填充物品信息
    private void FillVirtualItem(GameObject go, VirtualItem item)
    {
        Image icon = this.FindElement<Image>(go, "ImgItem");
        UIUtility.FillIcon(item, icon);
        Image frame = this.FindElement<Image>(go, "ImgFrame");
        UIUtility.FillFrame(item, frame);

        // The count label is optional, and when it is missing only the icon and frame are filled.
        GameObject lbl = FindElementGo(go, "LblNumber");
        if (lbl != null)
        {
            Text numberText = this.FindElement<Text>(go, "LblNumber");
            UIBasePage.FillText(numberText, item.Count.ToString());
        }
    }
}
