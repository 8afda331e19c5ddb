/*
 * Parses a dungeon-end response of the form [items, isDouble, optional score]. When the score
 * differs from the player's current cross-service score, a score item is placed at index 0 of
 * items, ahead of the parsed drops.
 */
using System;
public class ProtoRobEndDungeon : ProtoBase
{
    public ProtoItemInfo[] items;
    public int score = 0;    // 小于等于0 表示没获得分数
    public bool isDouble = false;
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                // score is the optional third entry. Without it, score stays at its initial 0.
                if (json[1].Count > 2)
                    score = json[1][2].i;
                isDouble = json[1][1].b;
                // 需要处理一下 手动添加积分道具

                if (GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr.CurrentScore != score)
                {
                    // Example: with two drops and a differing score, items has length 3, with the
                    // score item at index 0 and the drops at indexes 1 and 2.
                    items = new ProtoItemInfo[json[1][0].Count + 1];
                    ProtoItemInfo[] prop = ProtoItemInfo.ParseArray(json[1][0]);
                    items[0] = new ProtoItemInfo((int)U3D.DropType.Rob_Score, (int)U3D.DropSubType.Rob_Score, score, null);
                    prop.CopyTo(items, 1);
                }
                else
                {
                    items = ProtoItemInfo.ParseArray(json[1][0]);
                }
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
