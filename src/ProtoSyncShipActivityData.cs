using System.Collections.Generic;

/// <summary>
/// The player's sea activity state, as the ship activity replies carry it: the offered activity
/// ids, the ids finished today and ever, the running activity's id, count and step, the buys of
/// each quality and the saved battle state.
/// </summary>
public class ProtoSyncShipActivityData
{
    public int[] activity_ids = new int[0];
    public List<int> finish_ids = new List<int>();
    public List<int> history_finish_ids = new List<int>();
    public int user_ship_activity_id;
    public int user_ship_activity_num;
    public int user_ship_activity_step;
    public int[] user_ship_activity_buy_num = new int[0];
    public ProtoUserActivityInfo user_activity_data;

    public void ParseFromJson(JSONObject json)
    {
        int idx = 0;
        activity_ids = ProtoBase.IntArrayFromJson(json[idx++]);
        finish_ids = new List<int>(ProtoBase.IntArrayFromJson(json[idx++]));
        history_finish_ids = new List<int>(ProtoBase.IntArrayFromJson(json[idx++]));
        user_ship_activity_id = (int)json[idx++].n;
        user_ship_activity_num = (int)json[idx++].n;
        user_ship_activity_step = (int)json[idx++].n;
        user_ship_activity_buy_num = ProtoBase.IntArrayFromJson(json[idx++]);
        user_activity_data.ParseFromJson(json[idx++]);
    }
}
