/*
 * Parses a guild summary. On success, element 1 is a positional list of thirteen required fields,
 * read in the order declared, plus one optional trailing flag. The field order must match the
 * server list exactly because every read advances one shared index. On an error code, all fields
 * keep their previous values.
 */
using System;

public class ProtoGuildSummary : ProtoBase
{
    public int aid;
    public string alli_name;
    public int icon_id;
    public int color_id;
    public int achievement_level;
    public int frame_id;
    public int level;
    public int len_member;
    public int max_len;
    public int min_level;
    public int total_history_might;
    public int contribution;
    public string anno;
    public int requestingFlag;

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject lst = json[1];
                // idx advances once per field, so inserting or reordering a read shifts every
                // later field.
                int idx = 0;
                aid = (int)lst[idx++].n;
                alli_name = lst[idx++].str;
                icon_id = (int)lst[idx++].n;
                color_id = (int)lst[idx++].n;
                achievement_level = (int)lst[idx++].n;
                frame_id = (int)lst[idx++].n;
                level = (int)lst[idx++].n;
                len_member = (int)lst[idx++].n;
                max_len = (int)lst[idx++].n;
                min_level = (int)lst[idx++].n;
                total_history_might = (int)lst[idx++].n;
                contribution = (int)lst[idx++].n;
                anno = lst[idx++].str;
                // After anno, idx is 13, so the flag is read only when the list has 14 or more
                // entries. Otherwise requestingFlag keeps its previous value, which is 0 on a new
                // object.
                if (lst.Count > idx)
                {
                    // request template的情况 存在此数据
                    requestingFlag = (int)lst[idx++].n;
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
