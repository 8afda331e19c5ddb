/*
 * Parses two sweep responses whose payload entries share a fixed order: items, experience items,
 * level, exp, gold, stamina, stamina time, count and ship coin. The challenge variant reads one
 * flat item list. The plain variant's first entry is a list with one item list per sweep run. It
 * also adds a tenth entry, a per-run list of extra drops, after ship coin. Every read advances one
 * shared index, so field order must match the server list. Error codes are only logged.
 */
using System;

public class ProtoSweepChallengeDungeon : ProtoBase
{
    public ProtoItemInfo[] items;
    public ProtoItemInfo[] exp_items;
    public int lv;
    public int exp;
    public int golds;
    public int stamina;
    public int stamina_time;
    public int cnt;
    public int ship_coin;

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject payload = json[1];
                int idx = 0;

                // Index 0 is a single flat item list here. The other sweep response has a list of
                // lists at this position.
                items = ProtoItemInfo.ParseArray(payload[idx++]);
                exp_items = ProtoItemInfo.ParseArray(payload[idx++]);
                lv = (int)payload[idx++].n;
                exp = (int)payload[idx++].n;
                golds = (int)payload[idx++].n;
                stamina = (int)payload[idx++].n;
                stamina_time = (int)payload[idx++].n;
                cnt = (int)payload[idx++].n;
                ship_coin = (int)payload[idx++].n;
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

public class ProtoSweepDungeon : ProtoBase
{
    public ProtoItemInfo[][] items;
    public ProtoItemInfo[] exp_items;
    public ProtoItemInfo[][] gala_drop_items;
    public int lv;
    public int exp;
    public int golds;
    public int stamina;
    public int stamina_time;
    public int cnt;
    public int ship_coin;
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject payload = json[1];
                int idx = 0;

                // payload[0] holds one item list per run. With three runs, items has length 3 and
                // items[1] is parsed from runItems[1]. An empty list gives a zero-length array.
                JSONObject runItems = payload[idx++];
                items = new ProtoItemInfo[runItems.Count][];
                for (int i = 0; i < items.Length; ++i)
                {
                    items[i] = ProtoItemInfo.ParseArray(runItems[i]);
                }

                exp_items = ProtoItemInfo.ParseArray(payload[idx++]);
                lv = (int)payload[idx++].n;
                exp = (int)payload[idx++].n;
                golds = (int)payload[idx++].n;
                stamina = (int)payload[idx++].n;
                stamina_time = (int)payload[idx++].n;
                cnt = (int)payload[idx++].n;
                ship_coin = (int)payload[idx++].n;
                // Read at index 9, after ship_coin. It has the same shape as the per-run items,
                // one list per run.
                JSONObject runGalaItems = payload[idx++];
                gala_drop_items = new ProtoItemInfo[runGalaItems.Count][];
                for (int i = 0; i < gala_drop_items.Length; ++i)
                {
                    gala_drop_items[i] = ProtoItemInfo.ParseArray(runGalaItems[i]);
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
