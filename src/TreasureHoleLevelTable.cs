/// <summary>
/// Holds one level record of four integers and two integer lists under an id, moved between a
/// binary stream and a parsed dictionary. Serialize writes the integers, then each list as a
/// variant count followed by its elements; Deserialize reads the same layout and always builds both
/// lists. Parser repeats Deserialize for a variant-encoded number of records keyed by id. Converter
/// maps snake_case field names onto the properties, logging and skipping records that fail.
/// </summary>
public class TreasureHoleLevelTable : TableBase
{
    #region Properties
    public int Groupid { get; private set; }
    public int Level { get; private set; }
    public int CreditsUpperLimit { get; private set; }
    public int LuckyPlayers { get; private set; }
    public System.Collections.Generic.List<int> FinalAward { get; private set; }
    public System.Collections.Generic.List<int> LuckyAward { get; private set; }
    #endregion

    public TreasureHoleLevelTable() { }

	public override void Dispose()
	{
		if (null != FinalAward)
		{
			// Clears each list before dropping it, so any other holder of the same list object
			// also sees it empty.
			FinalAward.Clear();
		}
		
		FinalAward = null;
		
		if (null != LuckyAward)
		{
			LuckyAward.Clear();
		}
		
		LuckyAward = null;
	}
	
	public override void Serialize(ref System.IO.Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(id);
		this.WriteInteger(Groupid);
		this.WriteInteger(Level);
		this.WriteInteger(CreditsUpperLimit);
		this.WriteInteger(LuckyPlayers);
		// A null list is written as count 0, and Deserialize then builds an empty list, so null
		// comes back as empty rather than null.
		int count = null != FinalAward ? FinalAward.Count : 0;
		// The length prefix goes through WriteVariant to match ReadVariant in Deserialize; for
		// example, FinalAward [5, 9] writes count 2, then 5, then 9.
		TableBase.WriteVariant(ref stream, count);
		for (int i = 0; i < count; i++)
		{
			this.WriteInteger(FinalAward[i]);
		}
		
		count = null != LuckyAward ? LuckyAward.Count : 0;
		TableBase.WriteVariant(ref stream, count);
		for (int i = 0; i < count; i++)
		{
			this.WriteInteger(LuckyAward[i]);
		}
	}
	
	public override void Deserialize(System.IO.Stream stream)
	{
		id = ReadInteger(stream);
		Groupid = ReadInteger(stream);
		Level = ReadInteger(stream);
		CreditsUpperLimit = ReadInteger(stream);
		LuckyPlayers = ReadInteger(stream);
		int count = ReadVariant(stream);
		// Capacity comes from the stored count, so each list is sized once.
		FinalAward = new System.Collections.Generic.List<int>(count);
		for (int i = 0; i < count; i++)
		{
			FinalAward.Add(ReadInteger(stream));
		}
		
		count = ReadVariant(stream);
		LuckyAward = new System.Collections.Generic.List<int>(count);
		for (int i = 0; i < count; i++)
		{
			LuckyAward.Add(ReadInteger(stream));
		}
	}

	public static System.Collections.Generic.Dictionary<int, TableBase> Parser(System.IO.Stream stream)
	{
		int count = ReadVariant(stream);
		System.Collections.Generic.Dictionary<int, TableBase> result = new System.Collections.Generic.Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; i++)
		{
			TreasureHoleLevelTable table = new TreasureHoleLevelTable();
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
				TreasureHoleLevelTable t = new TreasureHoleLevelTable();
				t.id = key;
				t.Groupid = (int) valueDictionary["group_id"];
				t.Level = (int) valueDictionary["level"];
				t.CreditsUpperLimit = (int)valueDictionary["credits_upper_limit"];
				// The key lucky_user_max_num feeds LuckyPlayers, and final_blow_award below feeds
				// FinalAward.
				t.LuckyPlayers = (int) valueDictionary["lucky_user_max_num"];
				t.FinalAward = new System.Collections.Generic.List<int>();
				System.Collections.Generic.List<object> tmp;
				tmp = valueDictionary["final_blow_award"] as System.Collections.Generic.List<object>;
				for (int i = 0; i < tmp.Count; i++)
				{
					// Each element must be a boxed int; any other type throws and drops the whole
					// record, not only this element.
					t.FinalAward.Add((int) tmp[i]);
				}
				
				t.LuckyAward = new System.Collections.Generic.List<int>();
				tmp = valueDictionary["lucky_award"] as System.Collections.Generic.List<object>;
				for (int i = 0; i < tmp.Count; i++)
				{
					t.LuckyAward.Add((int) tmp[i]);
				}
				
				result.Add(key, t);
			}
			catch (System.Exception e)
			{
				Log.e("解析 TreasureHoleLevelTable 表格失败：{0}, {1}", key, e.StackTrace);
			}
		}
		
		return result;
	}
}
