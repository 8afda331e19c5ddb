/*
 * Applies item rewards, given as arrays or JSON, to the local player's data and shows the gained
 * amounts in popups. ProcessReward optionally merges repeated ids, then, when showing, computes
 * display amounts with GetDiffRewardsForShow before ProcessItemInfo writes each entry, because
 * those amounts come from comparing reward values with the player's current holdings.
 * ProcessItemInfo routes each entry by id or type to the currency, fellow, equip, badge, gem and
 * inventory handlers. The static tmp_new_fellow_id_list is shared state that collects fellows
 * newly added during one ProcessReward run.
 */
using System;
using System.Collections.Generic;


public sealed class RewardProcess
{
    public delegate void ShowRewardCallback(ProtoItemInfo[] rewards, int[] extraInfo);

    public delegate void SortItemInfoCallback(ProtoItemInfo[] items);

    public static bool ENABLE_REWARD_PROCESSOR = true;
    /// <summary>
    /// Filled by ProcessFellowItem with ids of fellows not owned before; ProcessReward clears it at
    /// start and end, so a showCb sees the new fellows of the current call.
    /// </summary>
    public static List<int> tmp_new_fellow_id_list = new List<int>();

    /// <summary>
    /// Each JSON entry is an array: element 1 is used as the equip instance key, element 0 as the
    /// item id and element 2 as the wearing fellow; an exception is logged and stops the loop,
    /// leaving earlier entries applied.
    /// </summary>
    public static void ProcessInitEquip(JSONObject json)
    {
        try
        {
            Log.D("ProcessInitEquip: {0}", json);
            for (int i = 0; i < json.Count; ++i)
            {
                GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(json[i][1].n, json[i][0].i);
                // The lookup uses the same key just added; when it returns null, the wear
                // assignment is skipped.
                EquipItemNew item = GameMgr.Instance.LocalPlayerInfo.Equip.GetEquipItemByEquipID(json[i][1].n);
                if (item != null)
                {
                    item.SetWearFellow(json[i][2].i);
                }
            }
        }
        catch (Exception e)
        {
            Log.E("{0}, {1}", e.StackTrace, e.Message);
        }
    }

    /// <summary>
    /// Parses a JSON reward array and applies it with the default popup, source Unknown; parse or
    /// apply failures are logged, not rethrown.
    /// </summary>
    public static void ProcessJsonReward(JSONObject json)
    {
        try
        {
            ProcessReward(RewardFrom.Unknown, ProtoItemInfo.ParseArray(json), true);
        }
        catch (Exception e)
        {
            Log.E("{0}, {1}", e.StackTrace, e.Message);
        }
    }

    /// <summary>
    /// Same as ProcessJsonReward, but with autoShow false no display amounts are computed and no
    /// popup opens.
    /// </summary>
    public static void ProcessJsonRewardNotShow(JSONObject json)
    {
        try
        {
            ProcessReward(RewardFrom.Unknown, ProtoItemInfo.ParseArray(json), false);
        }
        catch (Exception e)
        {
            Log.E("{0}, {1}", e.StackTrace, e.Message);
        }
    }

    /// <summary>
    /// These overloads fill omitted arguments with no callbacks, no extra info, no merge and
    /// totalExp 0.
    /// </summary>
    public static void ProcessReward(RewardFrom from, ProtoItemInfo[] rewards)
    {
        ProcessReward(from, rewards, true);
    }

    public static void ProcessReward(RewardFrom from, ProtoItemInfo[] rewards, bool autoShow)
    {
        ProcessReward(from, rewards, autoShow, null, null, null, false, 0);
    }

    public static void ProcessReward(RewardFrom from, ProtoItemInfo[] rewards, bool autoShow, ShowRewardCallback showCb)
    {
        ProcessReward(from, rewards, autoShow, showCb, null, null, false, 0);
    }

    public static void ProcessReward(RewardFrom from, ProtoItemInfo[] rewards, bool autoShow, ShowRewardCallback showCb,
                                     int[] extraInfo, SortItemInfoCallback sortCb)
    {
        ProcessReward(from, rewards, autoShow, showCb, extraInfo, sortCb, false, 0);
    }

    public static void ProcessReward(RewardFrom from, ProtoItemInfo[] rewards, bool autoShow, ShowRewardCallback showCb,
                                     int[] extraInfo)
    {
        ProcessReward(from, rewards, autoShow, showCb, extraInfo, null, false, 0);
    }

    public static void ProcessReward(RewardFrom from, ProtoItemInfo[] rewards, bool autoShow, ShowRewardCallback showCb,
                                     int[] extraInfo, SortItemInfoCallback sortCb, bool autoMerge)
    {
        ProcessReward(from, rewards, autoShow, showCb, extraInfo, sortCb, autoMerge, 0);
    }

    /// <summary>
    /// The diff step must run before ProcessItemInfo updates the player, since
    /// GetDiffRewardsForShow subtracts the player's current holdings; after applying, it would
    /// compare against already updated values.
    /// </summary>
    public static void ProcessReward(RewardFrom from, ProtoItemInfo[] rewards, bool autoShow, ShowRewardCallback showCb,
                                     int[] extraInfo, SortItemInfoCallback sortCb, bool autoMerge, int totalExp)
    {
        tmp_new_fellow_id_list.Clear();
        // With autoMerge, the merged array is the one both displayed and applied.
        var ls = !autoMerge ? rewards : MergeReward(rewards);
        ProtoItemInfo[] diffArray = null;

        if (autoShow)
        {
            diffArray = GetDiffRewardsForShow(ls, sortCb, from, totalExp);
        }

        foreach (var one in ls)
        {
            ProcessItemInfo(one);
        }
        // A showCb replaces the default popup and receives extraInfo; diffArray can be shorter
        // than ls because hidden ids are filtered out.
        if (autoShow)
        {
            if (showCb != null)
            {
                showCb(diffArray, extraInfo);
            }
            else
            {
                ShowReward(from, diffArray);
            }
        }
        // Cleared again so new fellow ids don't carry into the next call.
        tmp_new_fellow_id_list.Clear();
    }

    /// <summary>
    /// Same compute-then-apply order as ProcessReward, without merging, sorting or callback, ending
    /// in the quick battle popup with the battle record.
    /// </summary>
    public static void ProcessQuickBattleReward(RewardFrom from, ProtoItemInfo[] rewards, bool isWon, JSONObject recordJson)
    {
        ProtoItemInfo[] diffArray = GetDiffRewardsForShow(rewards, null, from, 0);
        foreach (var one in rewards)
        {
            ProcessItemInfo(one);
        }
        ShowQuickBattleReward(from, diffArray, recordJson, isWon);
    }

    public static void ShowQuickBattleReward(RewardFrom from, ProtoItemInfo[] rewards, JSONObject recordJson, bool isWon)
    {
        // Only null is skipped here; an empty array still opens the popup, unlike ShowReward.
        if (null == rewards)
        {
            return;
        }
        switch (from)
        {
            case RewardFrom.Task:
            case RewardFrom.TaskAll:
                UIManager.Instance.MessageQuickBattlePopupItemInfos(rewards, UIQuickBattlePopupGetPage.OpenTypeTask, recordJson, isWon);
                break;
            case RewardFrom.BadgeCombine:
                UIManager.Instance.MessageQuickBattlePopupItemInfos(rewards, UIQuickBattlePopupGetPage.OpenTypeBadge, recordJson, isWon);
                break;
            case RewardFrom.CrystalCombine:
                UIManager.Instance.MessageQuickBattlePopupItemInfos(rewards, UIQuickBattlePopupGetPage.OpenTypeCrystal, recordJson, isWon);
                break;
            case RewardFrom.ExpeditionQuick:
                UIManager.Instance.MessageQuickBattlePopupItemInfos(rewards, UIQuickBattlePopupGetPage.OpenTypeExpeditionQuick, recordJson, isWon);
                break;

            default:
                // Every other source, ShippingTrade included, uses the common open type here.
                UIManager.Instance.MessageQuickBattlePopupItemInfos(rewards, UIQuickBattlePopupGetPage.OpenTypeCommon, recordJson, isWon);
                break;
        }
    }

    /// <summary>
    /// Only ids whose table has MaxCount 1 are unmergeable; a missing table is logged but the id is
    /// still treated as mergeable.
    /// </summary>
    private static bool CanMerge(int itemid)
    {
        ItemTable table = DataTableMgr.Instance.GetItemTable(itemid);
        if (table == null)
            Log.e("ItemID:{0} Can not null", itemid);

        if (table != null && table.MaxCount == 1)
            return false;

        return true;
    }

    /// <summary>
    /// Keeps one entry per mergeable id: a repeated LEAGUE_EXP takes the later entry, other ids
    /// keep the larger item_num, ties keep the earlier. A replaced entry moves to the end, e.g.
    /// [A:5, B:1, A:8] gives [B:1, A:8]; unmergeable entries are always kept.
    /// </summary>
    public static ProtoItemInfo[] MergeReward(ProtoItemInfo[] rewards)
    {
        List<ProtoItemInfo> ls = new List<ProtoItemInfo>();
        for (int i = 0; i < rewards.Length; i++)
        {
            if (!CanMerge(rewards[i].item_id))
            {
                ls.Add(rewards[i]);
                continue;
            }
            int index = ls.FindIndex(a => a.item_id == rewards[i].item_id);
            if (index >= 0)
            {
                var item = ls[index];
                if (item.item_id == (int)EItemID.LEAGUE_EXP)
                {
                    ls.RemoveAt(index);
                }
                else
                {
                    if (ls[index].item_num >= rewards[i].item_num)
                    {
                        continue;
                    }
                    ls.RemoveAt(index);
                }
            }
            ls.Add(rewards[i]);
        }
        return ls.ToArray();
    }
		
    /// <summary>
    /// Copies level and exp from server data onto fellows the player owns; unknown fellow ids are
    /// ignored.
    /// </summary>
    public static void ProcessFellows(ProtoFellowInfo[] fellows)
    {
        var fellowData = GameMgr.Instance.LocalPlayerInfo.FellowInventory;
        var fellowList = fellowData.ExpOverflowFellowIDs;
        for (int i = 0; i < fellows.Length; i++)
        {
            var fellow = fellowData.GetFellow(fellows[i].fellow_id);
            if (fellow != null)
            {
                fellow.Level = fellows[i].lv;
                fellow.Exp = fellows[i].exp;
                // ExpMax must be recomputed for the new level before the overflow check; e.g.
                // ExpMax 100 with exp 130 clamps Exp to 100 and records the id once.
                fellow.SetMaxExp(fellow.Level);
                if (fellow.Exp > fellow.ExpMax)
                {
                    if (!fellowList.Contains(fellow.ID))
                        fellowData.ExpOverflowFellowIDs.Add(fellow.ID);
                    fellow.Exp = fellow.ExpMax;
                }
            }
        }
    }

    /// <summary>
    /// Null or empty arrays show nothing; ShippingTrade opens its own page instead of the generic
    /// popup.
    /// </summary>
    public static void ShowReward(RewardFrom from, ProtoItemInfo[] rewards)
    {
        if (null == rewards || 0 == rewards.Length)
        {
            return;
        }

        switch (from)
        {
            case RewardFrom.Task:
            case RewardFrom.TaskAll:
                UIManager.Instance.MessagePopupItemInfos(rewards, UIPopupGetPage.OpenTypeTask);
                break;
            case RewardFrom.BadgeCombine:
                UIManager.Instance.MessagePopupItemInfos(rewards, UIPopupGetPage.OpenTypeBadge);
                break;
            case RewardFrom.CrystalCombine:
                UIManager.Instance.MessagePopupItemInfos(rewards, UIPopupGetPage.OpenTypeCrystal);
                break;
            case RewardFrom.ShippingTrade:
                ShowShippingReward(rewards);
                break;
            default:
                UIManager.Instance.MessagePopupItemInfos(rewards, UIPopupGetPage.OpenTypeCommon);
                break;
        }
    }

    /// <summary>
    /// Calls GetDiffRewardsForShow with every default: no sort, source Unknown, beforeTotalExp 0.
    /// </summary>
    public static ProtoItemInfo[] LuaGetDiffRewardsForShow(ProtoItemInfo[] rewards)
    {
        return GetDiffRewardsForShow(rewards);
    }

    /// <summary>
    /// Treats each reward's item_num as a new total and replaces it in the copy with the difference
    /// from what the player holds, then drops hidden ids unless the source is Lottery. Unmergeable
    /// entries keep their numbers untouched.
    /// </summary>
    public static ProtoItemInfo[] GetDiffRewardsForShow(ProtoItemInfo[] rewards, SortItemInfoCallback sortCb = null,
                                                        RewardFrom from = RewardFrom.Unknown, int beforeTotalExp = 0)
    {
        var player = GameMgr.Instance.LocalPlayerInfo;
        ProtoItemInfo[] returnArray = new ProtoItemInfo[rewards.Length];
        rewards.CopyTo(returnArray, 0);
        int count = 0;
        for (int i = 0; i < returnArray.Length; ++i)
        {
            Log.D("item info {0},{1},{2}", returnArray[i].item_id, returnArray[i].item_type, returnArray[i].item_num);
            if (!CanMerge(returnArray[i].item_id))
            {
                count++;
                continue;
            }
            
            int previousNum = 0;
            bool isPreviousItem = false;
            // 获取前面的物品数量
            for (int j = 0; j < i; ++j)
            {
                // 相同id
                if (returnArray[i].item_id == rewards[j].item_id)
                {
                    isPreviousItem = true;
                    previousNum = rewards[j].item_num;
                    Log.D("before reward num {0}", previousNum);
                    continue;
                }

                // 伙伴石头累计
                if(rewards[j].item_type == (int)EItemType.FELLOW && rewards[j].item_id + 10000 == returnArray[i].item_id &&
                    GameMgr.Instance.LocalPlayerInfo.FellowInventory.ContainsID(rewards[j].item_id))
                {
                    try
                    {
                        isPreviousItem = true;
                        if (previousNum == 0)
                        {
                            previousNum = player.GetItemCount(returnArray[i].item_id, returnArray[i].item_type) +
                                          DataTableMgr.Instance.GetHeroCombineStoneNum(rewards[j].item_id);
                        }
                        else
                        {
                            previousNum += DataTableMgr.Instance.GetHeroCombineStoneNum(rewards[j].item_id);
                        }
                        
                    }
                    catch (Exception e)
                    {
                        Log.E("{0}, {1}", e.StackTrace, e.Message);
                    }
                }
            }

            //跨服这个数值社会上
            if (returnArray[i].item_id == (int)EItemID.CrossServiceResouceScore)
            {
                // The score is diffed against the current score with no sign handling, so the
                // result can be negative.
                returnArray[i].item_num -= player.CrossServiceResourceMgr.CurrentScore;
            }
            else if (returnArray[i].item_id != (int)EItemID.LEAGUE_EXP)
            {
                int currentNum = previousNum;
                if (!isPreviousItem)
                {
                    currentNum = returnArray[i].item_type != (int)EItemType.GEM_FRAGMENT
                        ? player.GetItemCount(returnArray[i].item_id, returnArray[i].item_type)
                        : player.GemMgr.GetFragmentCount(returnArray[i].item_id);
                }
                Log.D("cur num {0}", currentNum);

                // 计算增加数量
                if (returnArray[i].item_num >= currentNum)
                {
                    returnArray[i].item_num -= currentNum;
                }
                else if (returnArray[i].item_num < currentNum)
                {
                    returnArray[i].item_num = currentNum - returnArray[i].item_num;
                }
            }
            else
            {
                // For league exp, item_num is taken as exp within a level plus the previous
                // level's TotalExp. E.g. previous TotalExp 1000 and CurrentExp 200 give before
                // 1200; a value of 50 gives 1050, which is lower, so the current level's table
                // (say 1500) is used, total 1550, delta 350, and player.Level rises by one here,
                // before the reward is applied. Without a table, totalExp stays 0 and the result
                // is -beforeTotalExp.
                int totalExp = 0;
                // 经验的特殊处理
                RoleLevelTable table =
                    DataTableMgr.Instance.GetRoleLevelTable(player.Level - 1);
                if (beforeTotalExp == 0 && null != table)
                {
                    beforeTotalExp = player.CurrentExp + table.TotalExp;
                }

                if (null != table)
                {
                    totalExp = returnArray[i].item_num + table.TotalExp;
                    if (totalExp < beforeTotalExp)
                    {
                        table = DataTableMgr.Instance.GetRoleLevelTable(player.Level);
                        totalExp = returnArray[i].item_num + table.TotalExp;
                        Log.d("此时升级了,原等级为" + player.Level + "，升级前总经验为" + beforeTotalExp + "升级后为" + totalExp + "差值为" + (totalExp - beforeTotalExp));
                        player.Level += 1;
                        Log.d("升级后等级为" + player.Level);
                    }
                }
                returnArray[i].item_num = totalExp - beforeTotalExp; 
            }

            if (CanShowReward(returnArray[i].item_id))
            {
                count++;
            }
        }

        // Sorting happens in place before filtering, so the result keeps the callback's order.
        if (sortCb != null) sortCb(returnArray);

        // Lottery keeps the full array, hidden TaskScore entries included.
        if (count != returnArray.Length && from != RewardFrom.Lottery)
        {
            ProtoItemInfo[] resultArray = new ProtoItemInfo[count];
            int j = 0;
            for (int i = 0; i < returnArray.Length; ++i)
            {
                if (CanShowReward(returnArray[i].item_id))
                {
                    resultArray[j] = returnArray[i];
                    ++j;
                }
            }
            return resultArray;
        }
        return returnArray;
    }

    /// <summary>
    /// TaskScore is the only id hidden from display.
    /// </summary>
    private static bool CanShowReward(int itemId)
    {
        if (itemId == (int)EItemID.TaskScore)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// TaskScore is matched by id before any type check and only ever raises the stored score.
    /// FESTIVAL_SCORE is ignored; HeroTicket writes exp from extra[0] and level from extra[1].
    /// </summary>
    public static void ProcessItemInfo(ProtoItemInfo itemInfo)
    {
        if(itemInfo.item_id == (int)EItemID.TaskScore)
        {
            if (TaskMgr.Instance.TaskScore < itemInfo.item_num)
            {
                TaskMgr.Instance.TaskScore = itemInfo.item_num;
            }
        }
        else if (itemInfo.item_type == (int)EItemType.BASE)
        {
            ProcessBaseItem(itemInfo);
        }
        else if (itemInfo.item_type == (int)EItemType.FELLOW)
        {
            ProcessFellowItem(itemInfo);
        }
        else if (itemInfo.item_type == (int)EItemType.EQUIP)
        {
            ProcessEquipItem(itemInfo);
        }
        else if (itemInfo.item_type == (int)EItemType.BADGE_ITEM)
        {
            ProcessBadgeItem(itemInfo);
        }
        else if (itemInfo.item_type == (int)EItemType.GEM)
        {
            ProcessGemItem(itemInfo);
        }
        else if (itemInfo.item_type == (int)EItemType.GEM_FRAGMENT)
        {
            ProcessGemFragmentItem(itemInfo);
        }
        else if (itemInfo.item_type == (int)EItemType.FESTIVAL_SCORE)
        {
            return;
		}
		else if(itemInfo.item_type == (int)ShareItemType.HeroTicket)
		{
			if (itemInfo.extra != null && itemInfo.extra.Length > 1)
			{
				GameMgr.Instance.LocalPlayerInfo.Level = itemInfo.extra[1];
				GameMgr.Instance.LocalPlayerInfo.CurrentExp = itemInfo.extra[0];
			}
		}
        else
        {
            // Entries whose extra[0] is zero or less are skipped when item_num is positive;
            // otherwise the count is set, not added.
            if (itemInfo.extra != null && itemInfo.extra.Length > 0 && itemInfo.extra[0] <= 0 && itemInfo.item_num > 0)
                return;

            GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem(itemInfo.item_id, itemInfo.item_type, itemInfo.item_num);
        }
    }

    private static void ProcessGemFragmentItem(ProtoItemInfo itemInfo)
    {
        // Sets the fragment count outright, matching the totals used by the diff step.
        GameMgr.Instance.LocalPlayerInfo.GemMgr.SetFragment(itemInfo.item_id, itemInfo.item_num);
    }

    private static void ProcessGemItem(ProtoItemInfo itemInfo)
    {
        GameMgr.Instance.LocalPlayerInfo.GemMgr.AddGem(new GemItem(itemInfo.item_id, itemInfo.GemLevel, itemInfo.GemID), false);
    }

    private static void ProcessEquipItem(ProtoItemInfo itemInfo)
    {
        Log.e("实例ID为"+itemInfo.UID+"物品ID为"+itemInfo.item_id);
        GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(itemInfo.UID, itemInfo.item_id);
    }

    private static void ProcessBadgeItem(ProtoItemInfo itemInfo)
    {
        BadgeManager.Instance.ProcessItemInfo(itemInfo);
    }

    private static void ProcessBaseItem(ProtoItemInfo itemInfo)
    {
        ProcessCurrency(itemInfo.item_id, itemInfo.item_num);
    }

    /// <summary>
    /// An owned fellow is converted to stones: its combine stone count is added to SOUL item 10000
    /// + id, the offset GetDiffRewardsForShow relies on, and the id is recorded in
    /// AllFellowToPeaceID. A new fellow is added, reported through tpSDKUpdateRole and announced
    /// with a fellow-get event.
    /// </summary>
    private static void ProcessFellowItem(ProtoItemInfo itemInfo)
    {
        var player = GameMgr.Instance.LocalPlayerInfo;
        Log.D("item id: {0}", itemInfo.item_id);
        if (GameMgr.Instance.LocalPlayerInfo.FellowInventory.ContainsID(itemInfo.item_id))
        {
            try
            {
                GameMgr.Instance.LocalPlayerInfo.Inventory.AddItem(10000 + itemInfo.item_id, (int)EItemType.SOUL,
                                                               DataTableMgr.Instance.GetHeroCombineStoneNum(
                                                                   itemInfo.item_id));
                Log.D("add fellow stone: {0} {1}", 10000 + itemInfo.item_id,
                      DataTableMgr.Instance.GetHeroCombineStoneNum(itemInfo.item_id));
                player.FellowInventory.AllFellowToPeaceID.Add(itemInfo.item_id);
            }
            catch (Exception e)
            {
                Log.E("{0}, {1}", e.StackTrace, e.Message);
            }
        }
        else
        {
            tmp_new_fellow_id_list.Add(itemInfo.item_id);
            player.FellowInventory.AddFellow(itemInfo.item_id);
            GameMgr.Instance.tpSDKUpdateRole("get_fellow", itemInfo.item_id.ToString());
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_FELLOW_GET, 0));
        }
    }

    /// <summary>
    /// Sends the summarized rewards under "proto_items" with overlap true to the ship trade reward
    /// page.
    /// </summary>
    public static void ShowShippingReward(ProtoItemInfo[] rewards)
    {
        JSONObject json = new JSONObject();
        json.AddField("proto_items", ProtoItemInfo.SummaryArrayToJson(rewards));
        json.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PID_SHIP_TRADE_REWARD, json);
    }


    /// <summary>
    /// Every case assigns total rather than adding; ids not listed are logged and ignored. Through
    /// ProcessItemInfo, TaskScore never reaches this switch.
    /// </summary>
    public static void ProcessCurrency(int id, int total)
    {
        var player = GameMgr.Instance.LocalPlayerInfo;
        VirtualItem item = null;
        switch ((EItemID)id)
        {
            case EItemID.TaskScore:
                if (TaskMgr.Instance.TaskScore < total)
                {
                    TaskMgr.Instance.TaskScore = total;
                }
                break;
            case EItemID.AdventureMap:
            case EItemID.CrossServiceArenaLowCoin:
            case EItemID.CrossServiceArenaHighCoin:
            case EItemID.ExpeditionLowCoin:
            case EItemID.ExpeditionHighCoin:
                {
                    GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem(VirtualItem.Creator(id, (int)EItemType.CONSUMABLE, total));
                }
                break;
            case EItemID.DIAMOND:
                player.Credit = total;
                break;
            case EItemID.GOLD:
                player.Gold = total;
                break;
            case EItemID.STAMINA:
                // The overflow flag is set only when crossing into 10000 or more, e.g. 9990 to
                // 10020 sets it, 10010 to 10020 does not.
                if (total >= 10000 && player.CurrentStamina < 10000)
                {
                    player.IsShowStaminaOverflow = true;
                }

                player.CurrentStamina = total;
                break;
            case EItemID.ENEGY:
                player.Energy = total;
                break;
            case EItemID.LEAGUE_EXP:
                player.CurrentExp = total;
                break;
            case EItemID.SHIPFAME:
                player.ShipFame = total;
                break;
            case EItemID.PRESTIGE:
                player.AlliCoin = total;
                break;
            case EItemID.MEDAL_OF_HONOUR:
                player.ArenaCoin = total;
                break;
            case EItemID.GemLowCoin:
                player.TreasureLowCoin = total;
                break;
            case EItemID.GemHighCoin:
                player.TreasureHighCoin = total;
                break;
            case EItemID.HeroCoin:
            case EItemID.GuildFight:
                // Creator can return null, in which case nothing is stored.
                item = VirtualItem.Creator(id);
                if (item != null)
                {
                    item.Count = total;
                    player.Inventory.SetItem(item);
                }
                break;
            case EItemID.VIP_EXP:
                player.TotalVipExp = total;
                break;
            case EItemID.WAKE_DUST:
                player.WakeDust = total;
                break;
            default:
                Log.E("unknown currency id:" + id);
                break;
        }
    }

    /// <summary>
    /// Returns null for null input; each entry gets only id, count and type, with no extra data.
    /// </summary>
    [NoToLua]
    public static ProtoItemInfo[] TransformVirtualItemListToProtoItemInfoArray(List<VirtualItem> rewardList)
    {
        if (rewardList == null)
        {
            return null;
        }
        ProtoItemInfo[] infoList = new ProtoItemInfo[rewardList.Count];
        for (int i = 0; i < rewardList.Count; i++)
        {
            ProtoItemInfo info = new ProtoItemInfo();
            info.item_id = rewardList[i].ID;
            info.item_num = rewardList[i].Count;
            //d原本Cs端的type转为了lua端使用的vip物品type，现在向服务器发送的应该是服务器使用的type
            info.item_type = rewardList[i].Type;
            infoList[i] = info;
        }
        return infoList;
    }

    /// <summary>
    /// Null or empty input yields an empty list, never null.
    /// </summary>
    [NoToLua]
    public static List<VirtualItem> TransformProtoItemInfoArrayToVirtualItemList(ProtoItemInfo[] protos)
    {
        List<VirtualItem> items = new List<VirtualItem>();
        if (protos != null && protos.Length > 0)
        {
            foreach (var item in protos)
            {
                items.Add(VirtualItem.Creator(item.item_id, item.item_type, item.item_num));
            }
        }
        return items;
    }

    /// <summary>
    /// Display amounts are computed on a merged copy before ProcessReward applies the items with
    /// autoMerge on, so both use the same merged view; isShow additionally opens the popup, which
    /// computes its own amounts.
    /// </summary>
    public static List<VirtualItem> AddRewardVirtualItemListReturnDifferent(ProtoItemInfo[] items, bool isShow = false)
    {
        List<VirtualItem> returnList = new List<VirtualItem>();
        var newItems = GetDiffRewardsForShow(MergeReward(items));
        ProcessReward(RewardFrom.TheWorldOfAdventure, items, isShow, null, null, null, true);

        if (newItems != null && newItems.Length > 0)
        {
            foreach (var item in newItems)
            {
                returnList.Add(VirtualItem.Creator(item.item_id, item.item_type, item.item_num));
            }
        }
        return returnList;
    }
}
