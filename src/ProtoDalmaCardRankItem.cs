/// <summary>
/// One row of the dalma card rank: cid, server id, name, head icon and the time taken in
/// milliseconds.
/// </summary>
public struct ProtoDalmaCardRankItem
{
    public int cid;
    public int server_id;
    public string nick_name;
    public int head_icon_id;
    public int cost_time;

    public void ParseFromJSON(JSONObject json)
    {
        int idx = 0;
        cid = (int)json[idx++].n;
        server_id = (int)json[idx++].n;
        nick_name = json[idx++].str;
        head_icon_id = (int)json[idx++].n;
        cost_time = (int)json[idx++].n;
    }

    public static ProtoDalmaCardRankItem[] ParseArray(JSONObject json)
    {
        ProtoDalmaCardRankItem[] rankItems = new ProtoDalmaCardRankItem[json.Count];
        for (int i = 0; i < json.Count; i++)
        {
            rankItems[i].ParseFromJSON(json[i]);
        }
        return rankItems;
    }
}
