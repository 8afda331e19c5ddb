/*
 * Counts, on each check, the worn equipment that has at least one lit child point. It walks the
 * player's equipment list and skips items no fellow wears. For each worn item it asks the five
 * child points in turn, with its EquipID as host. It adds one at the first lit child and stops
 * there, so an item counts once however many of its points are lit.
 */
using System.Collections.Generic;

/// <summary>
/// The equipment list's red point: one for each owned equipment whose own red points (strengthen, refine, upgrade, breakthrough, enchant) are lit.
/// </summary>
public class EquipItemListRedPoint : BaseRedPoint
{
    public EquipItemListRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        EquipItemListRedPoint logic = new EquipItemListRedPoint(ERedPointIDs.ERD_EQUIP_ITEM_LIST);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] { ERedPointIDs.ERD_EQUIP_STRENGTH, ERedPointIDs.ERD_EQUIP_REFINE, ERedPointIDs.ERD_EQUIP_UPGRADE, ERedPointIDs.ERD_EQUIP_BREAKTHROUGH, ERedPointIDs.ERD_EQUIP_ENCHANT };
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
        // A null list leaves the count at 0.
        List<EquipItemNew> all = GameMgr.Instance.LocalPlayerInfo.Equip.AllEquipItem;
        for (int i = 0; all != null && i < all.Count; i++)
        {
            if (!all[i].IsEquipped)
            {
                continue;
            }
            for (int j = 0; j < mChildID.Length; j++)
            {
                if (RedPointMgr.Instance.CheckRedPointStatus(mChildID[j], all[i].EquipID))
                {
                    mResStateRef++;
                    // Three worn items, one with strengthen and refine lit and one with enchant
                    // lit, give 2.
                    break;
                }
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
