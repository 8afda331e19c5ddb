/// <summary>
/// Holds one activity record of name, start and end time strings, four integer settings and a
/// description, read from a binary stream or a parsed dictionary. Serialize and Deserialize use one
/// fixed field order, which differs from the property declaration order and must stay identical in
/// both. Parser repeats Deserialize for a variant-encoded number of records keyed by id. Converter
/// maps snake_case field names from each record's dictionary onto the properties, logging and
/// skipping any record that fails.
/// </summary>
public class TreasureHoleActivityTable : TableBase
{
    public TreasureHoleActivityTable() { }
    #region Properties
    public string ActivityName { get; private set; }
    public string StartTime { get; private set; }
    public string EndTime { get; private set; }
    public int ActivityType { get; private set; }
    public int Groupid { get; private set; }
    public int ActivityNum { get; private set; }
    public int Enable { get; private set; }
    public string ActivityDescribe { get; private set; }
    #endregion

    /// <summary>
    /// Holds only strings and ints, so there is nothing to release.
    /// </summary>
    public override void Dispose()
    {

    }

    public override void Serialize(ref System.IO.Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);
        this.WriteString(ActivityName);
        this.WriteString(StartTime);
        this.WriteString(EndTime);
        this.WriteInteger(ActivityType);
        // ActivityNum is written before Groupid, unlike the property order; Deserialize reads them
        // in this same order, so both methods must change together.
        this.WriteInteger(ActivityNum);
        this.WriteInteger(Groupid);
        this.WriteInteger(Enable);
        this.WriteString(ActivityDescribe);
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger(stream);
        ActivityName = ReadString(stream);
        StartTime = ReadString(stream);
        EndTime = ReadString(stream);
        ActivityType = ReadInteger(stream);
        ActivityNum = ReadInteger(stream);
        // Mirrors Serialize: ActivityNum is read before Groupid.
        Groupid = ReadInteger(stream);
        Enable = ReadInteger(stream);
        ActivityDescribe = ReadString(stream);
    }

    public static System.Collections.Generic.Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int count = ReadVariant(stream);
        System.Collections.Generic.Dictionary<int, TableBase> result = new System.Collections.Generic.Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            TreasureHoleActivityTable table = new TreasureHoleActivityTable();
            table.Deserialize(stream);
            result.Add(table.id, table);
        }
        return result;
    }

	public static System.Collections.Generic.Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}
		
		System.Collections.Generic.Dictionary<object, object> DataDictionary = jsonData as System.Collections.Generic.Dictionary<object, object>;
		System.Collections.Generic.Dictionary<int, TableBase> result = new System.Collections.Generic.Dictionary<int, TableBase>(DataDictionary.Count);
		foreach (System.Collections.Generic.KeyValuePair<object, object> pair in DataDictionary)
		{
			int key = (int) pair.Key;
			System.Collections.Generic.Dictionary<object, object> valueDictionary = pair.Value as System.Collections.Generic.Dictionary<object, object>;
			
			try
			{
				TreasureHoleActivityTable t = new TreasureHoleActivityTable();
				t.id = key;
                // Field names here differ from the property names (name, start_time, group_id, num
                // and so on). A cast to string of a null value gives null, but a cast to int of a
                // missing or null value throws, and the record is skipped.
                t.ActivityName = (string)valueDictionary["name"];   
                // Start and end times stay as raw strings; nothing here parses or checks them.
                t.StartTime = (string)valueDictionary["start_time"];
                t.EndTime = (string)valueDictionary["end_time"];
                t.ActivityType = (int)valueDictionary["type"];
                t.Groupid = (int)valueDictionary["group_id"];
                t.ActivityNum = (int)valueDictionary["num"];
                t.Enable = (int)valueDictionary["enable"];
                t.ActivityDescribe = (string)valueDictionary["activity_desc"];
				
				result.Add(key, t);
			}
			catch (System.Exception e)
			{
				Log.e("解析 TreasureHoleActivityTable 表格失败：{0}, {1}", key, e.StackTrace);
			}
		}
		
		return result;
	}
}
