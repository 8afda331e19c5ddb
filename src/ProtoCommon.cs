/*
 * Holds the shared record types that the reply parsers read from positional JSON arrays: fellows,
 * items, badges and tasks. Each type has a per-record parser that reads fixed positions, and where
 * needed an array parser calls it on each element in place. ProtoItemInfo also converts to and
 * from JSON and config lists, while ProtoTaskInfo.ParseDic flattens a nested task dictionary and
 * filters it against config and the local player.
 */
using System;
using System.Collections.Generic;

public struct ProtoFellowInfo
{
    public int fellow_id;
    public int lv;
    public int exp;

    public void ParseFromJson(JSONObject json)
    {
        int idx = 0;
        fellow_id = (int)json[idx++].n;
        lv = (int)json[idx++].n;
        exp = (int)json[idx++].n;
    }

    public static ProtoFellowInfo[] ParseArray(JSONObject json)
    {
        ProtoFellowInfo[] fellows = new ProtoFellowInfo[json.Count];
        for (int i = 0; i < json.Count; i++)
        {
            fellows[i].ParseFromJson(json[i]);
        }
        return fellows;
    }
}

public struct ProtoItemInfo
{
    public int item_type;
    public int item_id;
    public int item_num;
    public int[] extra;

    /// <summary>
    /// Takes id before type, while the JSON layout puts type first.
    /// </summary>
    public ProtoItemInfo(int id, int type,int num, int[] ex = null)
    {
        item_id = id;
        item_type = type;
        item_num = num;
        extra = ex;
    }

    /// <summary>
    /// Copies type, id and count from ItemData; extra stays null, so every extra accessor returns
    /// 0.
    /// </summary>
    public static ProtoItemInfo ConvertFrom(ItemData itemData)
    {
        return new ProtoItemInfo
        {
            item_type = itemData.Type,
            item_id = itemData.ID,
            item_num = itemData.Count,
        };
    }

    public static ProtoItemInfo CreateFromJson(JSONObject json)
    {
        ProtoItemInfo info = new ProtoItemInfo();
        info.ParseFromJson(json);
        return info;
    }

    public void Dispose()
    {
        extra = null;
    }

    /// <summary>
    /// Reads type, id and count from the first three slots and copies all remaining slots into
    /// extra; [5, 1001, 2, 77, 3] gives item_type 5, item_id 1001, item_num 2 and extra [77, 3],
    /// and a three-element array gives an empty extra.
    /// </summary>
    public void ParseFromJson(JSONObject json)
    {
        int idx = 0;
        item_type = (int)json[idx++].n;
        item_id = (int)json[idx++].n;
        item_num = (int)json[idx++].n;

        extra = new int[json.Count - idx];
        int ex_idx = 0;
        while (idx < json.Count)
        {
            extra[ex_idx++] = (int)json[idx++].n;
        }
    }

    /// <summary>
    /// Writes the fields in the same order ParseFromJson reads them, so the output parses back to
    /// an equal record; a null extra adds nothing after the count.
    /// </summary>
    public JSONObject SummaryToJson()
    {
        JSONObject json = new JSONObject();
        json.Add(item_type);
        json.Add(item_id);
        json.Add(item_num);
        if (extra != null)
        {
            for (int i = 0; i < extra.Length; ++i)
            {
                json.Add(extra[i]);
            }
        }
        return json;
    }

    /// <summary>
    /// Config rows are ordered type, id, count like the JSON rows, and each element must be a boxed
    /// int for the unboxing casts; a value that is not a List&lt;object&gt; leaves the record
    /// unchanged.
    /// </summary>
    public void ParseFromConfigObject(object obj)
    {
        List<object> list = obj as List<object>;
        if (list == null)
        {
            return;
        }
        item_id = (int)list[1];
        item_type = (int)list[0];
        item_num = (int)list[2];
    }
    public static ProtoItemInfo[] ParseArray(JSONObject json)
    {
        ProtoItemInfo[] items = new ProtoItemInfo[json.Count];
        for (int i = 0; i < items.Length; i++)
        {
            items[i].ParseFromJson(json[i]);
        }
        return items;
    }

    /// <summary>
    /// Returns null, not an empty array, when obj is not a List&lt;object&gt;.
    /// </summary>
    public static ProtoItemInfo[] ParseArrayFromConfigObject(object obj)
    {
        List<object> list = obj as List<object>;
        if (list == null)
        {
            return null;
        }
        ProtoItemInfo[] items = new ProtoItemInfo[list.Count];
        for (int i = 0; i < items.Length; i++)
        {
            items[i].ParseFromConfigObject(list[i]);
        }
        return items;
    }

    public static JSONObject SummaryArrayToJson(ProtoItemInfo[] items)
    {
        JSONObject json = new JSONObject();
        for (int i = 0; i < items.Length; ++i)
        {
            json.Add(items[i].SummaryToJson());
        }

        return json;
    }

    /// <summary>
    /// Returns 0 for a null extra or an index past its end; with extra [77, 3], GetExtra(1) is 3
    /// and GetExtra(2) is 0.
    /// </summary>
    public int GetExtra(int idx)
    {
        return (extra == null || extra.Length <= idx) ? 0 : extra[idx];
    }

    /// <summary>
    /// Slots are shared: UID and GemID read slot 0, and BadgeFellowId, TreasureFellowId and
    /// GemLevel all read slot 1, so which accessor applies depends on the item kind.
    /// </summary>
    public long UID { get { return GetExtra(0); } }
    public int BadgeFellowId { get { return GetExtra(1); } }
    public int BadgeStar { get { return GetExtra(2); } }
    public int BadgeLevel { get { return GetExtra(3); } }
    public int BadgeEnchant { get { return GetExtra(4); } }
    public int TreasureFellowId { get { return GetExtra(1); } }
    public int GemLevel { get { return GetExtra(1); } }
    public int GemID { get { return GetExtra(0); } }
}

public struct ProtoBadge
{
    public int instanceid;
    public int type;
    public int id;
    public int fellowid;
    public int star;
    public int level;
    public int enchant_id;
    public void ParseFromJSON(JSONObject json)
    {
        int idx = 0;
        instanceid = (int)json[idx++].n;
        type = (int)json[idx++].n;
        id = (int)json[idx++].n;
        fellowid = (int)json[idx++].n;
        star = (int)json[idx++].n;
        level = (int)json[idx++].n;
        enchant_id = (int)json[idx++].n;
    }
}

public struct ProtoTaskInfo
{
    public int task_type;
    public int task_id;
    public int complete_flag;
    public int task_status;
    public int task_sub_type;
    public int task_condition;

    public void ParseFromJSON(JSONObject json)
    {
        int idx = 0;
        task_type = (int)json[idx++].n;
        task_id = (int)json[idx++].n;
        complete_flag = (int)json[idx++].n;
        task_status = (int)json[idx++].n;
        task_sub_type = (int)json[idx++].n;
        task_condition = (int)json[idx++].n;
    }

    public static ProtoTaskInfo[] ParseArray(JSONObject json)
    {
        ProtoTaskInfo[] tasks = new ProtoTaskInfo[json.Count];
        for (int i = 0; i < json.Count; i++)
        {
            tasks[i].ParseFromJSON(json[i]);
        }
        return tasks;
    }

    /// <summary>
    /// Walks three dictionary levels keyed by task type, then a grouping key, then task id, whose
    /// leaves are [complete_flag, task_status, task_sub_type, task_condition]; the grouping key
    /// only leads to the next level. A task is kept only when its config row exists and its VIP and
    /// level requirements are at or below the local player's.
    /// </summary>
    public static ProtoTaskInfo[] ParseDic(JSONObject json)
    {
        LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
        List<string> types = json.keys;
        List<ProtoTaskInfo> PlayerTasks = new List<ProtoTaskInfo>();
        for (int i = 0; i < types.Count; i++)
        {
            string type = types[i];
            int iType = 0;
            JSONObject jsonTask = json.GetField(type);
            // A type key that is not an integer leaves iType at 0 instead of throwing.
            int.TryParse(type, out iType);
            if (jsonTask == null)
            {
                continue;
            }
            List<string> tasks = jsonTask.keys;
            for (int j = 0; j < tasks.Count; j++)
            {
                string task = tasks[j];
                JSONObject jsonSubTask = jsonTask.GetField(task);
                if (jsonSubTask == null)
                {
                    continue;
                }
                List<string> ids = jsonSubTask.keys;
                for (int k = 0; k < ids.Count; k++)
                {
                    ProtoTaskInfo info;
                    info = new ProtoTaskInfo();
                    string id = ids[k];
                    // A non-numeric id key leaves task_id at 0, and the config lookup then uses 0.
                    int.TryParse(id, out info.task_id);
                    JSONObject jsonTaskInfo = jsonSubTask.GetField(id);
                    if (jsonTaskInfo == null)
                    {
                        continue;
                    }
                    int jsonIdx = 0;
                    info.task_type = iType;
                    info.complete_flag = (int)jsonTaskInfo[jsonIdx++].n;
                    info.task_status = (int)jsonTaskInfo[jsonIdx++].n;
                    info.task_sub_type = (int)jsonTaskInfo[jsonIdx++].n;
                    info.task_condition = (int)jsonTaskInfo[jsonIdx++].n;
                    TaskInfoTable config = DataTableMgr.Instance.GetTaskInfoTable(info.task_id);
                    if (config != null && config.VipLevel <= localPlayerInfo.VIPLv && config.Level<=localPlayerInfo.Level)
                    {
                        PlayerTasks.Add(info);
                    }
                }
            }
        }
        return PlayerTasks.ToArray();
    }
}
