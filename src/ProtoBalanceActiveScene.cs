/*
 * Parses a reply whose payload, on result 0, holds six player numbers read in order (level,
 * experience, gold, stamina, stamina time, cooldown start timestamp), followed by an item list and
 * a fellow list. Every later field depends on this order, so inserting a value shifts all the
 * rest. A nonzero code is logged and returns true; an exception returns false.
 */
using System;

public class ProtoBalanceActiveScene : ProtoBase
{
    public int lv;
    public int exp;
    public int golds;
    public int stamina;
    public int stamina_time;
    public int cd_start_ts;
    public ProtoItemInfo[] items;
    public ProtoFellowInfo[] fellows;

    public ProtoBalanceActiveScene() :
    base()
    {
    }

    public override bool ParseFromJSON(JSONObject json)
    {

        try
        {
            result = (int)json[0].n;
            if (result == 0)
            {
                JSONObject vRoot = json[1];
                int idx = 0;
                lv = (int)vRoot[idx++].n;
                exp = (int)vRoot[idx++].n;
                golds = (int)vRoot[idx++].n;
                stamina = (int)vRoot[idx++].n;
                stamina_time = (int)vRoot[idx++].n;
                // The timestamp is stored as a 32-bit int, so the incoming value has to fit in int
                // range.
                cd_start_ts = (int)vRoot[idx++].n;
                items = ProtoItemInfo.ParseArray(vRoot[idx++]);
                fellows = ProtoFellowInfo.ParseArray(vRoot[idx++]);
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
