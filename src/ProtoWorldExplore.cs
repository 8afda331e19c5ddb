/*
 * Parses the world explore state. It logs the raw response, then on success reads a list of points
 * and the current position from element 1. Each point is a five-entry list, position, event id,
 * status, visibility and extra arguments, read in that order. The extra arguments are kept as raw
 * JSON.
 */
using UnityEngine;
using System;


public class ProtoWorldExplore : ProtoBase
{
    // 点位信息
    public ExplorePointInfo[] point_infos;

    // 当前位置
    public int[] current_pos;


    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // The full response is written to the log before parsing, including error responses.
            Log.D("ProtoWorldExplore:" + json.ToString());
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject payload = json[1];

                // 点位信息
                JSONObject temp_point_infos = payload[0];
                // One entry per point, so an empty point list gives a zero-length array.
                point_infos = new ExplorePointInfo[temp_point_infos.Count];
                for (int i = 0; i < point_infos.Length; i++)
                {
                    // index resets for each point, so every point list must hold its five entries
                    // in the same order.
                    int index = 0;
                    point_infos[i].pos = IntArrayFromJson(temp_point_infos[i][index++]);
                    point_infos[i].event_id = (int)temp_point_infos[i][index++].n;
                    point_infos[i].status = (int)temp_point_infos[i][index++].n;
                    point_infos[i].visible = (int)temp_point_infos[i][index++].n;
                    // Kept as unparsed JSON because its contents are not read here.
                    point_infos[i].extra_args = temp_point_infos[i][index++];
                }

                // 当前位置
                current_pos = IntArrayFromJson(payload[1]);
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
