/*
 * Keeps the client-side list of the player's badges, loads it from the server, and applies each
 * server reply so the list and each fellow's equipped badge stay in step. Requests go through
 * ProtocolProxy, and each has a private callback that updates badgeItems, links or unlinks
 * PlayerActor.BadgeItem, and dispatches CoreEvent notifications such as BADGE_LIST_REFRESH for the
 * UI. Only one request is in flight at a time: the isRequesting flag blocks new requests until a
 * callback or a connection event clears it. While a request is in flight, tempData holds the ids
 * that the matching callback reads back.
 */
using System.Collections.Generic;

public class BadgeManager
{
    /// <summary>
    /// Lazily created by Instance and set back to null by Dispose, so the next Instance access
    /// builds a fresh manager.
    /// </summary>
    private static BadgeManager instance;
    private bool isRequesting;
    private bool hasRequestBadgeList;
    public bool hasGetItemInfo;
    /// <summary>
    /// Ids saved by the request in flight for its callback to read: the consumed instance ids for
    /// merge, { toLevelUp, toConsume } for level-up, and { fellowid, old, new } for a fellow
    /// change.
    /// </summary>
    private int[] tempData;
    private List<BadgeItem> badgeItems = new List<BadgeItem>();

    private BadgeManager(){
        this.hasRequestBadgeList = false;
        // Any connection event clears isRequesting, so requests can be sent again after it.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, new CoreEvent.EventCallback(this.OnConnectionLost));
    }

    public static BadgeManager Instance{
        get{
            if (instance == null){
                instance = new BadgeManager();
            }
            return instance;
        }
    }

    public void Dispose(){
        // Nothing happens if the singleton was already cleared; otherwise every item is disposed
        // and the list and singleton are dropped.
        if (instance == null){
            return;
        }

        if (this.badgeItems != null){
            for (int i = 0; i < this.badgeItems.Count; i++)
            {
                this.badgeItems [i].Dispose ();
            }
            this.badgeItems.Clear();
            this.badgeItems = null;
        }

        this.tempData = null;
        instance = null;
    }

    private void OnConnectionLost(CoreEvent ev){
        this.isRequesting = false;
    }

    public List<BadgeItem> BadgeItems{
        get{
            return this.badgeItems;
        }
    }

    /// <summary>
    /// Returns true if at least one badge has FellowId 0, meaning no fellow wears it. Returns false
    /// for an empty or null list.
    /// </summary>
    public bool HaveNotEquipBadge(){
        bool ret = false;
        if (this.badgeItems != null){
			foreach(BadgeItem item in badgeItems){
				if(item.FellowId == 0){
					ret = true;
				}
			}
        }
        return ret;
    }

    /// <summary>
    /// Returns only the unequipped badges (FellowId 0) in a new list, ordered by SortVal ascending,
    /// then Star descending, then ID ascending, then Level descending.
    /// </summary>
    public List<BadgeItem> SortAllBadgeItemsForInventory()
    {
        List<BadgeItem> emptyList = new List<BadgeItem>();
        if (this.badgeItems != null)
        {
            for (int i = 0; i < this.badgeItems.Count; i++)
            {
                if (this.badgeItems[i].FellowId == 0)
                {
                    emptyList.Add(this.badgeItems[i]);
                }
            }

            // Exchange sort: for each slot i, every later j that should come first is swapped in,
            // so slot i ends up holding the first badge in the order. For example, SortVal 2 and
            // SortVal 1 swap. With equal SortVal, Star 3 goes ahead of Star 5 only if it is
            // swapped, so the higher star comes first.
            for (int i = 0; i < emptyList.Count - 1; i++)
            {
                for (int j = i + 1; j < emptyList.Count; j++)
                {
                    if (emptyList[i].SortVal > emptyList[j].SortVal)
                    {
                        BadgeItem temp = emptyList[i];
                        emptyList[i] = emptyList[j];
                        emptyList[j] = temp;
                    }
                    else if (emptyList[i].SortVal == emptyList[j].SortVal)
                    {
                        if (emptyList[i].Star < emptyList[j].Star)
                        {
                            BadgeItem temp = emptyList[i];
                            emptyList[i] = emptyList[j];
                            emptyList[j] = temp;
                        }
                        else if (emptyList[i].Star == emptyList[j].Star)
                        {
                            if (emptyList[i].ID > emptyList[j].ID)
                            {
                                BadgeItem temp = emptyList[i];
                                emptyList[i] = emptyList[j];
                                emptyList[j] = temp;
                            }
                            else if (emptyList[i].ID == emptyList[j].ID)
                            {
                                if (emptyList[i].Level < emptyList[j].Level)
                                {
                                    BadgeItem temp = emptyList[i];
                                    emptyList[i] = emptyList[j];
                                    emptyList[j] = temp;
                                }
                            }
                        }
                    }
                }
            }
        }
        return emptyList;
    }

    public List<BadgeItem> GetBadgeById(int id) {
        // Reads the shared list directly, with no null check.
        List<BadgeItem> allBadgeItems = this.BadgeItems;
        List<BadgeItem> sortBadgelist = new List<BadgeItem>();

        for (int i = 0; i < allBadgeItems.Count; i++) {
            if (allBadgeItems [i].ID == id && allBadgeItems [i].Type == (int)EItemType.BADGE_ITEM) {
                sortBadgelist.Add (allBadgeItems [i]);
            }
        }
        // Orders by EnchantId, then by Level. For example, (enchant 0, level 3), (enchant 0, level
        // 1) and (enchant 2, level 0) end up as level 1, level 3, then the enchant 2 badge.
        sortBadgelist.Sort((s1, s2)=>{
            if (s1.EnchantId == s2.EnchantId) {
                return s1.Level.CompareTo(s2.Level);
            }
            return s1.EnchantId.CompareTo(s2.EnchantId);
        });
        return sortBadgelist;
    }

    public void UpdateBadgeItems(JSONObject json){
        ProtoBadgeList response = new ProtoBadgeList();
        response.ParseFromJSON(json);

        // FellowId is reset on the old items before the list is emptied, and SetMyFellowBadge then
        // re-links the fellows from the new data.
        this.ClearMyFellowBadge();
        badgeItems.Clear();
        for (int i = 0; i < response.badges.Length; ++i)
        {
            BadgeItem item = new BadgeItem(ref response.badges[i]);
            // Entries with InstanceId 0 or below are skipped, so no stored badge ever has instance
            // id 0.
            if (item.InstanceId > 0)
            {
                badgeItems.Add(item);
                this.SetMyFellowBadge(item);
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventName.BADGE_LIST_REFRESH, null));
    }
//------------------------------- Request & Response --------------------------------//

    public void RequestBadgeList(bool force=false){
        // After the first call, later calls do nothing unless force is true. The flag is set
        // before the in-flight check, so a call blocked by another request still counts as having
        // requested.
        if (this.hasRequestBadgeList && !force)
        {
            return;
        }
        this.hasRequestBadgeList = true;
        if (this.isRequesting){
            return;
        }
        this.isRequesting = true;
        ProtocolProxy.Request<ProtoSimpleGetItem>("badge_list", null, new ResponseCallBack<ProtoSimpleGetItem>(this.OnRequestBadgeList), true);
    }

    private void OnRequestBadgeList(ProtoSimpleGetItem response){
        this.isRequesting= false;
        if (response.Result == 0)
        {
            // The list was just emptied, so every badge-type item goes through ProcessItemInfo's
            // create branch and non-badge items are ignored.
            this.ClearMyFellowBadge();
            badgeItems.Clear();
            for (int i = 0; i < response.items.Length; ++i)
            {
                this.ProcessItemInfo(response.items[i]);
            }
            hasGetItemInfo = true;
            // The equipped badges may have changed, so the player's fight power is marked for
            // recalculation.
            GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventName.BADGE_LIST_REFRESH, null));
        }
    }

    public void RequestBadgeMergeStar(int[] consumeBadges){
        if (this.isRequesting){
            return;
        }
        this.isRequesting = true;
        // The consumed instance ids are kept so the callback can remove those badges on success.
        this.tempData = consumeBadges;
        for (var i = 0; i < consumeBadges.Length; i++)
        {
            Log.d("数组" + i + "为:" + consumeBadges[i]);
        }

        ProtocolProxy.Request<ProtoBadgeMergeStar>("badge_merge_star", consumeBadges, new ResponseCallBack<ProtoBadgeMergeStar>(this.OnRequestBadgeMergeStar), true);
    }

    private void OnRequestBadgeMergeStar(ProtoBadgeMergeStar response){
        this.isRequesting = false;
        if (response.Result == 0)
        {
            // Each consumed badge is removed, and a fellow wearing one loses it. The merged badge
            // arrives through ProcessReward with RewardFrom.BadgeCombine.
            for (var i = 0; i < this.tempData.Length; i++)
            {
                this.RemoveBadgeByInstanceId(this.tempData[i]);
            }

            RewardProcess.ProcessReward(RewardFrom.Unknown, response.modify_items, false);
            RewardProcess.ProcessReward(RewardFrom.BadgeCombine, response.target_badge, false);
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventName.BADGE_COMBINE_RESULT, response.target_badge));
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventName.BADGE_LIST_REFRESH, null));
        } else {
            UIManager.Instance.DealServerErrorMessage(response.Result);
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventName.BADGE_COMBINE_RESULT, null));
        }
    }

    public void RequestBadgeLevelUp(int toLevelUp, int toConsume){
        if (this.isRequesting){
            return;
        }
        this.isRequesting = true;
        this.tempData = new int[]{ toLevelUp, toConsume};

        ProtocolProxy.Request<ProtoBadgeLevelUp>("badge_level_up", this.tempData, new ResponseCallBack<ProtoBadgeLevelUp>(this.OnRequestBadgeLevelUp), true);
    }

    private void OnRequestBadgeLevelUp(ProtoBadgeLevelUp response){
        this.isRequesting = false;
        if (response.Result == 0)
        {
            // tempData[1] is the consumed badge; the upgraded badge is then updated in place from
            // target_badge.
            this.RemoveBadgeByInstanceId(this.tempData[1]);
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.modify_items, false);
            this.UpdateBadge(ref response.target_badge);
            if(GameMgr.Instance.LocalPlayerInfo != null) {
                GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
            }
            // The payload is the local BadgeItem found by the target's UID; it is null if that
            // badge is not in the list.
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventName.BADGE_LEVELUP_RESULT, this.GetBadgeItemByInstanceID(response.target_badge.UID)));
        }
    }

    public void RequestEquipFellowBadge(int fellowid, int badge_instance_id){
        // The fellow's current badge becomes the "old" instance of the change request. If the
        // fellow or its badge is missing, 0 is sent as old.
        PlayerActor fellowActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(fellowid);
        if(fellowActor!=null && fellowActor.BadgeItem!=null){
            this.RequestChangeFellowBadge(fellowid, (int)fellowActor.BadgeItem.InstanceId, badge_instance_id);
        }else{
            this.RequestChangeFellowBadge(fellowid, 0, badge_instance_id);
        }
    }

    public void RequestChangeFellowBadge(int fellowid, int old_badge_instance, int new_badge_instance){
        if (this.isRequesting){
            return;
        }
        this.isRequesting = true;
        // Layout is { fellowid, old instance, new instance }, which OnRequestChangeFellowBadge
        // reads back by index.
        this.tempData = new int[]{ fellowid, old_badge_instance, new_badge_instance};

        ProtocolProxy.Request<ProtoBadgeFellowChange>("fellow_badge_change", this.tempData, new ResponseCallBack<ProtoBadgeFellowChange>(this.OnRequestChangeFellowBadge), true);
    }

    private void OnRequestChangeFellowBadge(ProtoBadgeFellowChange response){
        this.isRequesting = false;
        if (response.Result == 0)
        {
            // Stored badges never have instance id 0, so old or new = 0 finds nothing and is
            // skipped. An unequip request sends new = 0, so no badge is given the fellow and the
            // event payload is null.
            BadgeItem oldBadge = this.GetBadgeItemByInstanceID(this.tempData[1]);
            if (oldBadge != null)
            {
                oldBadge.FellowId = 0;
            }
            BadgeItem newBadge = this.GetBadgeItemByInstanceID(this.tempData[2]);
            if (newBadge != null)
            {
                newBadge.FellowId = this.tempData[0];
            }
            PlayerActor fellowActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(this.tempData[0]);
            if(fellowActor != null){
                fellowActor.DataDirty = true;
            }
            if(GameMgr.Instance.LocalPlayerInfo != null) {
                GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventName.BADGE_FELLOWCHANGE_RESULT, newBadge));
        }
    }

    public void RequestBadgeAddEnchant(int toEnchant, int enchantId){
        if (this.isRequesting){
            return;
        }
        this.isRequesting = true;
        ProtocolProxy.Request<ProtoBadgeAddEnchant>("badge_add_enchants", new int[]{ toEnchant, enchantId}, new ResponseCallBack<ProtoBadgeAddEnchant>(this.OnRequestBadgeAddEnchant), true);
    }

    private void OnRequestBadgeAddEnchant(ProtoBadgeAddEnchant response){
        this.isRequesting = false;
        if (response.Result == 0)
        {
            // Items changed by the enchant are written straight into the inventory, and then the
            // enchanted badge is updated in place.
            this.ProcessModifyItem(response.modify_items);
            this.UpdateBadge(ref response.target_badge);
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventName.BADGE_ADDENCHANT_RESULT, this.GetBadgeItemByInstanceID(response.target_badge.UID)));
        }
    }

    public void RequestBadgeReborn(int badge_instance_id){
        if (this.isRequesting){
            return;
        }
        this.isRequesting = true;
        ProtocolProxy.Request<ProtoBadgeReborn>( "badge_reborn", new int[]{ badge_instance_id}, new ResponseCallBack<ProtoBadgeReborn>(this.OnRequestBadgeReborn), true);
    }

    private void OnRequestBadgeReborn(ProtoBadgeReborn response){
        this.isRequesting = false;
        if (response.Result == 0)
        {
            if (GameMgr.Instance.LocalPlayerInfo != null)
            {
                GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
            }
            // Reborn results arrive only as rewards and consumed items. BADGE_LIST_REFRESH is sent
            // afterwards so pages re-read the list.
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.consume_items, false);
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventName.BADGE_REBORN_RESULT, null));
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventName.BADGE_LIST_REFRESH, null));
        }
    }

    public void RemoveBadgeByInstanceId(int instanceid){
        int badgeItemIndex = this.badgeItems.FindIndex(a => a.InstanceId == instanceid );
        if (badgeItemIndex >= 0)
        {
            BadgeItem item = this.badgeItems[badgeItemIndex];
            // A fellow wearing the badge is unlinked before the badge leaves the list.
            if(item.FellowId > 0) {
                PlayerActor fellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(item.FellowId);
                if(fellow != null) {
                    fellow.BadgeItem = null;
                }
            }
            this.badgeItems.RemoveAt(badgeItemIndex);
        }
    }

    public void UpdateBadge(ref ProtoItemInfo badge){
        long instanceid = badge.UID;
        int badgeItemIndex = this.badgeItems.FindIndex(a => a.InstanceId == instanceid);
        if (badgeItemIndex >= 0)
        {
            // A badge not in the list is ignored; only level, fellow and enchant are copied.
            this.badgeItems[badgeItemIndex].Update(badge.BadgeLevel, badge.BadgeFellowId, badge.BadgeEnchant);
        }
    }

    private void ProcessModifyItem(ProtoItemInfo[] modifyItems){
        for (int i = 0; i < modifyItems.Length; ++i){
            // Each modified item's count is set in the player inventory by id and type.
            GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem(modifyItems[i].item_id, modifyItems[i].item_type, modifyItems[i].item_num);
        }
    }

//----------------------- 方便查找 -------------------------//
    public BadgeItem GetBadgeItemByInstanceID(long instanceid){
        return this.badgeItems.Find(a => a.InstanceId == instanceid );
    }

    public BadgeItem GetEquipBadgeItemByFellowID(int fellowid){
        return this.badgeItems.Find(a => a.FellowId == fellowid );
    }

    public bool CanUpgrade(BadgeItem item){
        // True when at least one other badge with the same ID exists to be consumed;
        // GetUpdradeItemCount counts them.
        return this.badgeItems.Find(a => a.InstanceId != item.InstanceId && a.ID == item.ID) != null;
    }

    public int GetUpdradeItemCount(BadgeItem item){
        return this.badgeItems.FindAll(a => a.InstanceId != item.InstanceId && a.ID == item.ID).Count;
    }

    public void AddBadgeItem(ProtoBadge b) {
        BadgeItem item = new BadgeItem(ref b);
        if (item.InstanceId > 0)
        {
            badgeItems.Add(item);
            this.SetMyFellowBadge(item);
        }
    }
    public void ProcessItemInfo(ProtoItemInfo itemInfo)
    {
        // Items that are not badges are ignored. A known UID is updated in place; an unknown one
        // is created, and kept only if its InstanceId is positive.
        if (itemInfo.item_type != ((int)EItemType.BADGE_ITEM)) { return; }
        BadgeItem badge = this.GetBadgeItemByInstanceID(itemInfo.UID);
        if (badge != null){
            badge.Update(itemInfo.BadgeLevel, itemInfo.BadgeFellowId, itemInfo.BadgeEnchant);
        }else{
            badge = new BadgeItem(itemInfo.item_id, itemInfo.UID, itemInfo.BadgeLevel);
            badge.Update(itemInfo.BadgeLevel, itemInfo.BadgeFellowId, itemInfo.BadgeEnchant);
            if (badge.InstanceId > 0) {
                badgeItems.Add(badge);
                this.SetMyFellowBadge(badge);
            }
        }
    }

    public void OnBadgeFellowChanged(BadgeItem item, int oldFellow, int newFellow){
        BadgeItem badge = this.GetBadgeItemByInstanceID(item.InstanceId);
        // Reference comparison: fellows are re-linked only when the item is the very object held
        // in the list. A detached copy with the same instance id changes nothing.
        if (badge == item)
        {
            if (oldFellow != 0) {
                PlayerActor oldFellowActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(oldFellow);
                if(oldFellowActor != null){
                    oldFellowActor.BadgeItem = null;
                }
            }

            if (newFellow != 0) {
                PlayerActor newFellowActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(newFellow);
                if(newFellowActor != null){
                    newFellowActor.BadgeItem = item;
                }
            }
        }
    }

    private void SetMyFellowBadge(BadgeItem item) {
        // A FellowId of 0 or less means not equipped, so no fellow is touched.
        if (item.FellowId > 0) {
            PlayerActor fellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(item.FellowId);
            if(fellow != null) {
                fellow.BadgeItem = item;
            }
        }
    }

    private void ClearMyFellowBadge() {
        if (badgeItems != null) {
            foreach(BadgeItem item in badgeItems) {
                // Only FellowId is reset; fellows' BadgeItem references are left as they are.
                item.FellowId = 0;
            }
        }
    }
}
