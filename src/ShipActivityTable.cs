/*
 * Holds one row of the corps activity table and moves it between a binary stream and a decoded
 * JSON object. A row carries names, schedule strings, level and vip limits, the NPC list, rewards
 * and display data. Serialize writes the fields in a fixed order that Deserialize reads back.
 * Parser reads a count and then that many rows, and Converter builds rows from a dictionary of id
 * to field dictionary. Both loaders return rows keyed by id, and only Converter tolerates two
 * missing fields.
 */
using System;
using System.Collections.Generic;
using System.IO;

//军团活动表
public class ShipActivityTable : TableBase
{
	public ShipActivityTable () {}

	//活动描述
	public string ActivityDescribe { get; private set; }

	//活动名称
	public string ActivityName { get; private set; }

	//每天可打次数
	public int ActivityNum { get; private set; }

	//活动类型
	public int ActivityType { get; private set; }

	//打一次消耗的元素
	public int[][] ConsumeList { get; private set; }

	//敌对军团的对话Id
	public int CorpsDialogId { get; private set; }

	//跳转地图
	public int CorpsWarId { get; private set; }

	//是否开启本活动
	public bool Enable { get; private set; }

	//活动结束时间，格式：10：00
	public string EndTime { get; private set; }

	//开启 军团等级 限制
	public int[] LimitLevelRange { get; private set; }

	//开启 vip 等级
	public int[] LimitVipRange { get; private set; }

	//怪物等级，-1 表示使用玩家等级
	public int NPCLevel { get; private set; }

	//怪物列表，没有时为空数组
	public int[] NPCList { get; private set; }

	//活动品质
	public int Quality { get; private set; }

	//飞船 Id
	public int ShipId { get; private set; }

	//活动奖励
	public int Star { get; private set; }

	//活动开始时间，格式：10：00
	public string StartTime { get; private set; }

    public string Logo { get; private set; }

    public int[] ShowGifts { get; private set; }

    public string EnemyTeamName { get; private set; }

    public int[] ShowChestGifts { get; private set; }

    public int FightValue { get; private set; }

	public override void Dispose()
	{
		if( ConsumeList != null ) 
        {
            for( int i = 0; i < ConsumeList.Length; ++i )
            {
			    ConsumeList[i] = null;
            }
            ConsumeList = null;
            LimitLevelRange = null;
            LimitVipRange = null;
            NPCList = null;
            ShowGifts = null;
            ShowChestGifts = null;
        }
	}

	public override void Serialize(ref Stream stream)
	{
		// Stored first because the Write helpers below take no stream argument.
		this.stream = stream;

		this.WriteInteger (id);
		this.WriteString (ActivityDescribe);
		this.WriteString (ActivityName);
		this.WriteInteger (ActivityNum);
		this.WriteInteger (ActivityType);
		this.WriteIntegerArrayArray (ConsumeList);
		this.WriteInteger (CorpsDialogId);
		this.WriteInteger (CorpsWarId);
		// Enable is written as a boolean here, unlike the int form it has in the JSON source.
		WriteBoolean(Enable);
		this.WriteString (EndTime);
		this.WriteIntegerArray (LimitLevelRange);
		this.WriteIntegerArray (LimitVipRange);
		this.WriteInteger (NPCLevel);
		this.WriteIntegerArray (NPCList);
		this.WriteInteger (Quality);
		this.WriteInteger (ShipId);
        this.WriteInteger (Star);
		this.WriteString (StartTime);
        // These last five fields follow StartTime in the binary layout, and Deserialize reads them
        // at the same place. Any added field has to take the same position in both methods.
        this.WriteString(Logo);
        this.WriteIntegerArray(ShowGifts);
        this.WriteString(EnemyTeamName);
        this.WriteIntegerArray(ShowChestGifts);
        this.WriteInteger(FightValue);
	}

	/// <summary>
	/// Mirrors Serialize field by field. A mismatch in order or type shifts every following read
	/// and corrupts this row and all rows after it in Parser.
	/// </summary>
	public override void Deserialize(Stream stream)
	{
		id = TableBase.ReadInteger (stream);
		ActivityDescribe = TableBase.ReadString (stream);
		ActivityName = TableBase.ReadString (stream);
		ActivityNum = TableBase.ReadInteger (stream);
		ActivityType = TableBase.ReadInteger (stream);
		ConsumeList = TableBase.ReadIntegerArrayArray (stream);
		CorpsDialogId = TableBase.ReadInteger (stream);
		CorpsWarId = TableBase.ReadInteger (stream);
		Enable = ReadBoolean (stream);
		EndTime = TableBase.ReadString (stream);
		LimitLevelRange = TableBase.ReadIntegerArray (stream);
		LimitVipRange = TableBase.ReadIntegerArray (stream);
		NPCLevel = TableBase.ReadInteger (stream);
		NPCList = TableBase.ReadIntegerArray (stream);
		Quality = TableBase.ReadInteger (stream);
		ShipId = TableBase.ReadInteger (stream);
        Star = TableBase.ReadInteger (stream);
		StartTime = TableBase.ReadString (stream);
        Logo = TableBase.ReadString(stream);
        ShowGifts = TableBase.ReadIntegerArray(stream);
        EnemyTeamName = TableBase.ReadString(stream);
        ShowChestGifts = TableBase.ReadIntegerArray(stream);
        FightValue = TableBase.ReadInteger(stream);
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
    {
		// The count prefix is followed by rows back to back with no per-row length, so one misread
		// field breaks the rest. A duplicate id makes Add throw.
		int count = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            ShipActivityTable e = new ShipActivityTable();
            e.Deserialize(stream);
            table.Add(e.id, e);
        }
        return table;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> source = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(source.Count);
        foreach (KeyValuePair<object, object> pair in source)
        {
            // These casts are outside the try, so a bad key or row type ends the whole conversion
            // instead of skipping one row.
            int id = (int)pair.Key;
            Dictionary<object, object> dict = (Dictionary<object, object>)pair.Value;
            try
            {
                ShipActivityTable entry = new ShipActivityTable();
                entry.id = id;
                entry.ActivityDescribe = (string)dict["ActivityDescribe"];
                entry.ActivityName = (string)dict["ActivityName"];
                entry.ActivityNum = (int)dict["ActivityNum"];
                entry.ActivityType = (int)dict["ActivityType"];
                entry.ConsumeList = TableBase.ConvertTwoDemensionIntArray(dict["ConsumeList"]);
                entry.CorpsDialogId = (int)dict["CorpsDialogId"];
                entry.CorpsWarId = (int)dict["CorpsWarId"];
                // The JSON stores the flag as an int. Any non-zero value, such as 1 or 2, becomes
                // true, and 0 becomes false.
                entry.Enable = ((int)dict["Enable"] != 0);
                entry.EndTime = (string)dict["EndTime"];
                entry.LimitLevelRange = TableBase.ConvertIntArray(dict["LimitLevelRange"]);
                entry.LimitVipRange = TableBase.ConvertIntArray(dict["LimitVipRange"]);
                entry.NPCLevel = (int)dict["NPCLevel"];
                entry.NPCList = TableBase.ConvertIntArray(dict["NPCList"]);
                entry.Quality = (int)dict["Quality"];
                entry.ShipId = (int)dict["ShipId"];
                entry.Star = (int)dict["Star"];
                entry.StartTime = (string)dict["StartTime"];
                entry.Logo = (string)dict["Logo"];
                entry.ShowGifts = TableBase.ConvertIntArray(dict["ShowGifts"]);
                entry.EnemyTeamName = (string)dict["EnemyTeamName"];
                // ShowChestGifts and FightValue are the only optional fields: a row without them
                // gets an empty array and 0. Any other missing key throws KeyNotFoundException,
                // which is logged and drops the row.
                if (dict.ContainsKey("ShowChestGifts"))
                {
                    entry.ShowChestGifts = TableBase.ConvertIntArray(dict["ShowChestGifts"]);
                }
                else
                {
                    entry.ShowChestGifts = new int[0];
                }
                if (dict.ContainsKey("FightValue"))
                {
                    entry.FightValue = (int)dict["FightValue"];
                }
                else
                {
                    entry.FightValue = 0;
                }

                // Reached only after every field converted, so the table never holds a half-filled
                // row.
                table.Add(id, entry);
            } 
            catch (Exception e)
            {
                // Logs the id and stack trace, then moves on to the next row. The returned table
                // simply lacks this id.
                Log.e("解析 ShipActivityTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return table;
    }

}
