/*
 * Parses a chest opening. Element 1 is [given, extraChests]. Before the given items are stored,
 * each equipment entry is registered with the local player's equipment, and the extra chest list
 * is parsed separately.
 */
using System;

public class ProtoUseChestItem : ProtoBase
{
    public ProtoItemInfo[] items;

    //补充开出的宝箱，客户端需要额外展示一个宝箱开出动画
    public ProtoItemInfo[] chestItem;

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject temp = json[1];
                JSONObject gives = temp[0];
                // An entry whose first element equals DropType.EQUIP is added with its fourth
                // element as a number and its second element cast to int. This happens before
                // items is assigned.
                for (int i = 0; i < gives.Count; ++i)
                {
                    if ((int)gives[i][0].n == (int)DropType.EQUIP) // 加装备
                    {
                        GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(gives[i][3].n, (int)gives[i][1].n);
                    }
                }
                // Parses the same given list again into items, so equipment entries also appear
                // among the displayed items.
                items = ProtoItemInfo.ParseArray(gives);
                chestItem = ProtoItemInfo.ParseArray(temp[1]);
            }
            else
            {
                Log.d("response error: result id {0}", result);
            }
            return true;
        }
        catch (Exception e)
        {
            Log.E("protocol parse from json error : {0}, {1}", e.StackTrace, e.Message);
            return false;
        }
    }
}
