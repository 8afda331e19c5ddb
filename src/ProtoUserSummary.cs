/// <summary>
/// Parses a player summary from element 1: nine positional fields, then a team list in which each
/// entry gives fellow id, level, star and quality in that order. Two optional trailing ids follow,
/// and each is read only while the shared index is still below the payload count; otherwise it
/// keeps its previous value, 0 on a new object. For example, a payload with eleven entries fills
/// the ship id but not its captain id. The team is filled in a temporary array that is assigned
/// afterward, so an exception inside the loop leaves team_fellow_info_li unchanged and makes the
/// method return false.
/// </summary>
public class ProtoUserSummary : ProtoBase
{
    public int cid;
    public int head_id;
    public int head_icon_id;
    public string nick_name;
    public int might;
    public int rank_of_history_max_might;
    public int level;
    public int aid;
    public string alli_name;
    public UserSummaryFellowInfo[] team_fellow_info_li;
    public int active_ship_id; // 祖国船体ID
    public int active_ship_captain_id;  // 祖国船体舰长ID

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject payload = json[1];
                int idx = 0;

                cid = (int)payload[idx++].n;
                head_id = (int)payload[idx++].n;
                head_icon_id = (int)payload[idx++].n;
                nick_name = payload[idx++].str;
                might = (int)payload[idx++].n;
                rank_of_history_max_might = (int)payload[idx++].n;
                level = (int)payload[idx++].n;
                aid = (int)payload[idx++].n;
                alli_name = payload[idx++].str;
                JSONObject team_fellow_js = payload[idx++];
                UserSummaryFellowInfo[] team_fellow_info_li_tmp = new UserSummaryFellowInfo[team_fellow_js.Count];
                for (int i = 0; i < team_fellow_js.Count; ++i)
                {
                    int lidx = 0;
                    team_fellow_info_li_tmp[i].fellow_id = (int)team_fellow_js[i][lidx++].n;
                    team_fellow_info_li_tmp[i].fellow_level = (int)team_fellow_js[i][lidx++].n;
                    team_fellow_info_li_tmp[i].star =(int) team_fellow_js[i][lidx++].n;
                    team_fellow_info_li_tmp[i].quality = (int)team_fellow_js[i][lidx++].n;
                }
                team_fellow_info_li = team_fellow_info_li_tmp;

                if (idx < payload.Count) active_ship_id = payload[idx++].i;
                if (idx < payload.Count) active_ship_captain_id = payload[idx++].i;
            }
            else
            {
                Log.d("response error: result id {0}", result);
            }
            return true;
        }
        catch (System.Exception e)
        {
            Log.E("protocol parse from json error : {0}, {1}", e.StackTrace, e.Message);
            return false;
        }
    }
}
