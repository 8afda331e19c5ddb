/*
 * Lights an inventory tab when any item shown under it can be combined or is a level box that the
 * player's current level can open. The host ID names the content type. GetConentItems gathers that
 * tab's items from the gem manager, equipment data, badge manager and classified inventory. The
 * check then scans them and stops at the first match with a count of one.
 */
using System;
using System.Collections.Generic;

public class InventoryTabRedPoint : BaseRedPoint
{
    public InventoryTabRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        InventoryTabRedPoint redpoint = new InventoryTabRedPoint(ERedPointIDs.ERD_INVENTORY_TAB);

        return redpoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[]
        {
            
        };
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();
    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();
        mResStateRef = 0;
        // The list is rebuilt on every check from live player data, so nothing is cached between
        // calls.
        List<InventoryItem> list = GetConentItems(mRedHostID);
        LocalPlayerInfoData dataInfo = GameMgr.Instance.LocalPlayerInfo;
        
        for (int i = 0; i < list.Count; i++)
        {
            // Combining is tested before the level-box check; either one lights the tab and ends
            // the scan.
            if (list[i].IsCanCombine())
            {
                ++mResStateRef;
                return;
            }
            if (list[i].IsCanUseLevelBox(dataInfo.Level))
            {
                ++mResStateRef;
                return;
            }
        }
    }


    /// <summary>
    /// Builds a fresh list for a content type. ICT_ALL joins gems, equipment, badges, exp boxes,
    /// dungeon materials and materials, in that order. ICT_GEM_EQUIP takes gems then equipment, and
    /// ICT_BADGE takes badges only. Any other value is passed straight to GetClassifiedItemsForShow
    /// as an item type.
    /// </summary>
    List<InventoryItem> GetConentItems(int type)
    {
        List<InventoryItem> items = new List<InventoryItem>();
        LocalPlayerInfoData dataInfo = GameMgr.Instance.LocalPlayerInfo;
        EquipDataNew equipData = dataInfo.Equip;
        InventoryData inventory = dataInfo.Inventory;
        if (items.Count == 0)
        {
            List<InventoryItem> _tmpItems = null;
            if ((int)EM_InventoryConentType.ICT_ALL == type)
            {
                // Null results from these sources are skipped rather than added.
                _tmpItems = dataInfo.GemMgr.SortGemItemForInventory();
                if (null != _tmpItems)
                {
                    items.AddRange(_tmpItems);
                }
                _tmpItems = equipData.SortEquipItemForInventory();
                if (null != _tmpItems)
                {
                    items.AddRange(_tmpItems);
                }
                List<BadgeItem> _badgeList = BadgeManager.Instance.SortAllBadgeItemsForInventory();
                // Each badge becomes an InventoryItem built from its ID and type, with
                // BadgeInstanceID set to the badge's instance ID.
                items.AddRange(_badgeList.ConvertAll<InventoryItem>(a =>
                {
                    InventoryItem ii = new InventoryItem(a.ID, a.Type, 1, 0, 0, false);
                    ii.BadgeInstanceID = a.InstanceId;
                    return ii;
                }));
                _tmpItems = inventory.GetClassifiedItemsForShow((int)EM_ItemType.ExpBox);
                if (null != _tmpItems)
                {
                    items.AddRange(_tmpItems);
                }
                _tmpItems = inventory.GetClassifiedItemsForShow((int)EM_ItemType.DungeonMaterial);
                if (null != _tmpItems)
                {
                    items.AddRange(_tmpItems);
                }
                _tmpItems = inventory.GetClassifiedItemsForShow((int)EM_ItemType.Material);
                if (null != _tmpItems)
                {
                    items.AddRange(_tmpItems);
                }
            }
            else if ((int)EM_InventoryConentType.ICT_GEM_EQUIP == type)
            {
                _tmpItems = dataInfo.GemMgr.SortGemItemForInventory();
                if (null != _tmpItems)
                {
                    items.AddRange(_tmpItems);
                }
                _tmpItems = equipData.SortEquipItemForInventory();
                if (null != _tmpItems)
                {
                    items.AddRange(_tmpItems);
                }
            }
            else if ((int)EM_InventoryConentType.ICT_BADGE == type)
            {
                List<BadgeItem> _badgeList = BadgeManager.Instance.SortAllBadgeItemsForInventory();
                items.AddRange(_badgeList.ConvertAll<InventoryItem>(a =>
                {
                    // Same wrapping as under ICT_ALL, except that the badge type is cast through
                    // EM_ItemType first.
                    InventoryItem ii = new InventoryItem(a.ID, (int)(EM_ItemType)a.Type, 1, 0, 0, false);
                    ii.BadgeInstanceID = a.InstanceId;
                    return ii;
                }));
            }
            else
            {
                // Here the content type itself is used as the item class to list.
                _tmpItems = inventory.GetClassifiedItemsForShow(type);
                if (null != _tmpItems)
                {
                    items.AddRange(_tmpItems);
                }
            }
        }
        return items;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
