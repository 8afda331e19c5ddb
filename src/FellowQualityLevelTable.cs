/*
 * Holds per-id nested lookups of fellow quality-level rows and moves them between a binary stream
 * and parsed JSON-like objects. Each record maps an outer int key to an inner dictionary of
 * stFellowQualityLevelItem entries. Serialize and Deserialize must write and read fields in
 * exactly the same order, so a change to one needs the same change to the other. Parser reads a
 * whole table from a stream, while Converter builds one from nested Dictionary<object, object> and
 * List<object> values, logging and skipping rows that fail to convert.
 */
using System.Collections.Generic;

public class FellowQualityLevelTable : TableBase
{
    /// <summary>
    /// Outer key to inner dictionary; each inner dictionary is keyed by the int stored beside each
    /// item in the stream or, when built by Converter, by position starting at 1.
    /// </summary>
    public Dictionary<int, Dictionary<int, stFellowQualityLevelItem>> data { get; private set; }

	public FellowQualityLevelTable()
	{
	}

    /// <summary>
    /// Disposes every item and empties each inner dictionary before clearing and dropping the outer
    /// one; a null data makes this a no-op.
    /// </summary>
    public override void Dispose()
    {
        if (data != null)
        {
            foreach (var item in data)
            {
                Dictionary<int, stFellowQualityLevelItem> items = item.Value;
                foreach (var kv in items)
                {
                    kv.Value.Dispose();
                }
                items.Clear();
            }
            data.Clear();
            data = null;
        }
    }

    /// <summary>
    /// Writes id, then the outer count as a variant, then for each outer entry its key, the inner
    /// count as a variant and each inner key followed by its item.
    /// </summary>
    public override void Serialize(ref System.IO.Stream stream)
    {
        // The instance WriteInteger overloads write to this.stream, so it must be set before the
        // first write.
        this.stream = stream;
        WriteInteger(this.id);
        int length = (data == null ? 0 : data.Count);
        WriteVariant(ref this.stream, length);
        foreach (var kvs in data)
        {
			WriteInteger(kvs.Key);
			Dictionary<int, stFellowQualityLevelItem> items = kvs.Value;
			int itemCount = (items == null ? 0 : items.Count);
			WriteVariant(ref this.stream, itemCount);
			foreach (var kv in items)
			{
				WriteInteger(kv.Key);
				kv.Value.Serialize(ref stream);
			}
		}
    }

    /// <summary>
    /// Reads the layout that Serialize writes. An existing outer dictionary is cleared and reused,
    /// but each inner dictionary is built fresh.
    /// </summary>
    public override void Deserialize(System.IO.Stream stream)
    {
		id = ReadInteger(stream);
        int dicCount = ReadVariant(stream);
        if (data == null)
        {
            data = new Dictionary<int, Dictionary<int, stFellowQualityLevelItem>>(dicCount);
        }
        else
        {
            data.Clear();
        }
        for (int i = 0; i < dicCount; ++i)
        {
            int countKey = ReadInteger( stream);
            int count = ReadVariant(stream);
            Dictionary<int, stFellowQualityLevelItem> args = new Dictionary<int, stFellowQualityLevelItem>(count);
            for (int j = 0; j < count; ++j)
            {
                int key = ReadInteger(stream);
                stFellowQualityLevelItem item = new stFellowQualityLevelItem();
                item.Deserialize(stream);
                // Dictionary.Add throws on a repeated key, so a stream with duplicate inner or
                // outer keys fails here.
                args.Add(key, item);
            }

            data.Add(countKey, args);
        }
    }

    /// <summary>
    /// Reads a variant record count and then that many records back to back; each is stored under
    /// its own id, so two records with the same id make Add throw.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int len = ReadVariant(stream);
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(len);
        for (int i = 0; i < len; ++i)
        {
            FellowQualityLevelTable argsT = new FellowQualityLevelTable();
            argsT.Deserialize(stream);
            dict.Add(argsT.id, argsT);
        }
        return dict;
    }
    /// <summary>
    /// Expects a dictionary from int id to a dictionary of outer key to inner dictionary; returns
    /// null for null input.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }

        Dictionary<object, object> dicJsonData = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> dicTable = new Dictionary<int, TableBase>(dicJsonData.Count);
        foreach (KeyValuePair<object, object> kv in dicJsonData) 
        {
            // These casts sit outside the try, so a non-int key or a row that is not a dictionary
            // ends the whole conversion instead of skipping one row.
            int __id = (int)kv.Key;
            var __item = (Dictionary<object, object>)kv.Value; 
            try
            {
                FellowQualityLevelTable arg = new FellowQualityLevelTable();
                arg.id = __id;
			{
                if (arg.data == null)
                {
                    arg.data = new Dictionary<int, Dictionary<int, stFellowQualityLevelItem>>(__item.Count);
                }
                else
                {
                    arg.data.Clear();
                }
                foreach (var kvs in __item)
                {
					int data_key_1 = (int)kvs.Key;
					var data_item_1 = (Dictionary<object, object>)kvs.Value;
					Dictionary<int, stFellowQualityLevelItem> dics1 = new Dictionary<int, stFellowQualityLevelItem>(data_item_1.Count);
					// Inner entries are looked up by the keys 1 to Count, so an inner dictionary
					// with 3 entries must hold keys 1, 2 and 3; any other key makes the lookup
					// throw and the row is skipped.
					for(int i = 1; i <= data_item_1.Count; i++)
					{
						var data_item_2 = (Dictionary<object, object>)data_item_1[i];
						stFellowQualityLevelItem sub = new stFellowQualityLevelItem();
						sub.Agility = (int)data_item_2["Agility"];
						sub.Magic = (int)data_item_2["Magic"];
						sub.NeedLevel = (int)data_item_2["NeedLevel"];
						sub.Power = (int)data_item_2["Power"];
						sub.Physique = (int)data_item_2["Physique"];
						sub.Perception = (int)data_item_2["Perception"];
						object moneyCost = data_item_2["MoneyCost"];
						sub.MoneyCost = new ItemData();
						sub.MoneyCost.Parse(moneyCost);
						// MaterialCost arrives as a list of int lists, for example [[10, 2], [11,
						// 4]], which becomes two List<int> of two ints each.
						var materialCost = (List<object>)data_item_2["MaterialCost"];
						sub.MaterialCost = new List<List<int>>(materialCost.Count);
						for (int p = 0; p < materialCost.Count; p++)
						{
							var list = (List<object>)materialCost[p];
							List<int> cost = new List<int>(list.Count);
							for (int k = 0; k < list.Count; k++)
							{
								cost.Add((int)list[k]);
							}
							sub.MaterialCost.Add(cost);
						}
						dics1.Add(i, sub);
					}
					arg.data.Add(data_key_1, dics1);
				}
			}

                // The row is added only after every field converted, so a failing row never leaves
                // a partial entry behind.
                dicTable.Add(__id, arg);
            }
            catch (System.Exception ex)
            {
                // Logs the id and stack trace, then moves on to the next row.
                Log.e("解析 FellowQualityLevelTable 表格失败：{0}, {1}", __id, ex.StackTrace);
                continue;
            }
        }     
        return dicTable;
    }

    /// <summary>
    /// One quality-level entry: six int values, an ItemData money cost and a list of int lists for
    /// materials.
    /// </summary>
    public struct stFellowQualityLevelItem
    {
        public int Agility { get; set; }

        public int Magic { get; set; }

        public int NeedLevel { get; set; }

        public int Power { get; set; }

        public int Physique { get; set; }

        public int Perception { get; set; }

        public ItemData MoneyCost { get; set; }

        public List<List<int>> MaterialCost { get; set; }

        public void Dispose()
        {
            MoneyCost = null;
            if (MaterialCost != null)
            {
                for (int i = 0; i < MaterialCost.Count; ++i)
                {
                    MaterialCost[i].Clear();
                }
                MaterialCost.Clear();
                MaterialCost = null;
            }
        }

        /// <summary>
        /// Writes the six ints in the fixed order Agility, Magic, NeedLevel, Power, Physique,
        /// Perception, then MoneyCost, then the material list count and each inner list as a
        /// variant length followed by its ints.
        /// </summary>
        public void Serialize(ref System.IO.Stream stream)
		{
			WriteInteger(ref stream, Agility);
			WriteInteger(ref stream, Magic);
			WriteInteger(ref stream, NeedLevel);
			WriteInteger(ref stream, Power);
			WriteInteger(ref stream, Physique);
			WriteInteger(ref stream, Perception);
			MoneyCost.Serialize(ref stream);
			int length = (MaterialCost == null ? 0 : MaterialCost.Count);
			WriteVariant(ref stream, length);
			for (int i = 0; i < length; i++)
			{
				List<int> value = MaterialCost[i];
				int length2 = value.Count;
				WriteVariant(ref stream, length2);
				for (int j = 0; j < length2; j++)
				{
					WriteInteger(ref stream, value[j]);
				}
			}
		}

        /// <summary>
        /// Mirrors Serialize field by field; MoneyCost is always a new ItemData, and MaterialCost
        /// is cleared and reused when already present.
        /// </summary>
        public void Deserialize(System.IO.Stream stream)
        {
			Agility = ReadInteger(stream);
			Magic = ReadInteger(stream);
			NeedLevel = ReadInteger(stream);
			Power = ReadInteger(stream);
			Physique = ReadInteger(stream);
			Perception = ReadInteger(stream);
			MoneyCost = new ItemData();
			MoneyCost.Deserialize(stream);
			int length = ReadVariant(stream);
			if (MaterialCost == null)
			{
				MaterialCost = new List<List<int>>(length);
			}
			else
			{
				MaterialCost.Clear();
			}
			for (int i = 0; i < length; i++)
			{
                int length2 = ReadVariant(stream);
				List<int> value = new List<int>(length2);
				for (int j = 0; j < length2; j++)
				{
					var e = ReadInteger(stream);
					value.Add(e);
				}
				MaterialCost.Add(value);
			}
		}
    }
}
