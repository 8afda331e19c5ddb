/*
 * Picks the sprite atlas for an item's icon by item type, falling back to the general item atlas
 * for other types. A separate method loads a badge's large image from the bigbadge folder.
 */
using UnityEngine;
using System;

public static class VirtualItemExtend
{   
    /// <summary>
    /// Loading the item's icon by VirtualItem handle
    /// </summary>
    /// <returns>Return the loaded sprite by the target virtual item.</returns>
    /// <param name="item">Item need to loading the icons.</param>
    public static Sprite LoadItemIconSprite(this VirtualItem item)
    {
        // A null item returns null before anything is logged or loaded.
        if(item == null)
            return null;
        
        Log.d("加载头像资源"+item.IconName);
        Sprite sprite = null;
        EItemType type = (EItemType)item.Type;
        switch (type)
        {
        // Fellow and soul items share the hero atlas, so both are looked up there by IconName.
        case EItemType.FELLOW:
        case EItemType.SOUL:
            sprite = ResMgr.Instance.LoadSprite("ui/comm/herolib",item.IconName);
            break;
        case EItemType.EQUIP:
            sprite = ResMgr.Instance.LoadSprite("ui/comm/equiplib",item.IconName);
            break;
        case EItemType.SHIP:
            sprite = ResMgr.Instance.LoadSprite("ui/icon/ship",item.IconName);
            break;
        case EItemType.GEM_FRAGMENT:
            sprite = ResMgr.Instance.LoadSprite("ui/icon/treasure",item.IconName);
            break;
        case EItemType.BASE:
            // Base items ignore IconName and use fixed sprite names in the common atlas, chosen by
            // item ID; an ID that matches none of these checks leaves sprite null.
            if(item.ID == (int)EItemID.DIAMOND) { //diamond
                sprite = ResMgr.Instance.LoadSprite("res/atlas_common", "Token_Diamond");
            }
            else if(item.ID == (int)EItemID.GOLD) { //gold
                sprite = ResMgr.Instance.LoadSprite("res/atlas_common", "Token_Gold");
            }
            else if(item.ID == (int)EItemID.STAMINA) {// physical
                sprite = ResMgr.Instance.LoadSprite("res/atlas_common", "Token_Physical");
            }else if (item.ID == 7) {//honor
                sprite = ResMgr.Instance.LoadSprite("res/atlas_common", "Honor_Icon_Big");
            }else if (item.ID == (int)EItemID.MEDAL_OF_HONOUR) {//pvp
                sprite = ResMgr.Instance.LoadSprite("res/atlas_common", "icon_pvp");
            }
            break;
        // Any type not listed above, including values that match no named EItemType, loads from
        // the generic item library.
        default:
            sprite = ResMgr.Instance.LoadSprite("ui/comm/itemlib", item.IconName);
            break;
        }
        return sprite;
    }

    public static Sprite LoadBigImage(this BadgeItem item)
    {
        return ResMgr.Instance.LoadSprite("res/bigbadge",item.BigImage);
    }
}
