/*
 * Settings rows keyed by id, each with a day, a begin time string, battle and ready times, a type,
 * a participant value and a remaining value. Serialize writes those fields in a fixed order, and
 * Deserialize reads them in the same order. Parser reads a count followed by that many rows, and
 * Converter fills the same fields from a dictionary keyed by field name.
 */
using System.Collections.Generic;
using System.IO;

public class WarSettingTable : TableBase
{
	public int day;
	public string begin_time;
	public int battle_time;
	public int ready_time;
	public int type;
	public int participant;
	public int remaining;

    public WarSettingTable()
    {
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(this.id);
        this.WriteInteger(this.day);
        // This is the only string field, and it sits between day and battle_time in the stream, so
        // moving it here means moving it in Deserialize too.
        this.WriteString(this.begin_time);
		this.WriteInteger(battle_time);
		this.WriteInteger(ready_time);
		this.WriteInteger(this.type);
		this.WriteInteger(this.participant);
        this.WriteInteger(this.remaining);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        day = ReadInteger(stream);
        begin_time = ReadString(stream);
        battle_time = ReadInteger(stream);
        ready_time = ReadInteger(stream);
        type = ReadInteger(stream);
        participant = ReadInteger(stream);
        remaining = ReadInteger(stream);
    }

    /// <summary>
    /// 解析压缩数据
    /// </summary>
    /// <param name="stream"></param>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
		int count = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> list = new Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; i++)
        {
			WarSettingTable dic = new WarSettingTable();
            dic.Deserialize(stream);
            // Add throws on a duplicate id, which ends the parse.
            list.Add(dic.id, dic);
        }
        return list;
    }

    public static  Dictionary<int, TableBase> Converter(object objData)
    {
        if (objData == null)
        {
            return null;
        }

        Dictionary<int, TableBase> dictionary = new Dictionary<int, TableBase>();
        foreach (KeyValuePair<object, object> pair in (Dictionary<object, object>)objData)
        {
       
            int key = (int)pair.Key;
            Dictionary<object, object> value = (Dictionary<object, object>)pair.Value;

            WarSettingTable table = new WarSettingTable();
            table.id = key;

            // Every key must be present and each numeric value must be a boxed int; a missing key
            // or any other boxed type throws, and nothing here catches it.
            table.day = (int)value["day"];
            // A string cast, so a null value gives a null begin_time.
            table.begin_time = (string)value["begin_time"];
			table.battle_time = (int)value["battle_time"];
			table.ready_time = (int)value["ready_time"];
			table.type = (int)value["type"];
			table.participant = (int)value["participant"];
            table.remaining = (int)value["remaining"];

            dictionary.Add(table.id, table);
        }
        return dictionary;
    }   
}
