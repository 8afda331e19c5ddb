/*
 * Parses a trade return. Element 1 is [[itemsBefore, coinBefore], itemsAfter], so the values from
 * before the trade sit one level deeper than the list from after it.
 */
using System;

public class ProtoShippingTradeReturn : ProtoBase
{
    //重置前持有的金币
    public int beforeSilverCoin;

    //交易前
    public ProtoItemInfo[] beforeItems;

    //交易后
    public ProtoItemInfo[] afterItems;

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject temp = json[1];

                // temp[0] is the nested [items, coin] pair. temp[1] is the list from after the
                // trade alone.
                beforeItems = ProtoItemInfo.ParseArray(temp[0][0]);
                beforeSilverCoin = (int)temp[0][1].n;
                afterItems = ProtoItemInfo.ParseArray(temp[1]);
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
