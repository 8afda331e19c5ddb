/// <summary>
/// Holds one record of four integers plus an ItemData array, read from a binary stream or from a
/// parsed dictionary. Serialize writes id and the integers through the instance writers, then hands
/// the array to ItemData.SerializeArray; Deserialize reads in the same order and uses
/// ItemData.DeserializeArray. Parser repeats Deserialize for a variant-encoded count of records.
/// Converter builds each record from a field dictionary, logging and skipping any record whose
/// fields are missing or of the wrong type.
/// </summary>
public class TreasureGroupTable : TableBase
{
    #region Properties
    public int Discount { get; private set; }
    public int Price { get; private set; }
    public int SpeCnt { get; private set; }
    public int SpeID { get; private set; }
    public ItemData[] Integral { get; private set; }
    #endregion

    public TreasureGroupTable() { }

    public override void Dispose()
    {
        // Disposes each item before dropping the array; a null array leaves nothing to do.
        if (null != Integral)
        {
            for (int i = 0; i < Integral.Length; i++)
            {
                Integral[i].Dispose();
            }

            Integral = null;
        }
    }

    public override void Serialize(ref System.IO.Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);
        WriteInteger(Discount);
        WriteInteger(Price);
        WriteInteger(SpeCnt);
        WriteInteger(SpeID);
        // The array comes last, so its encoding, handled by ItemData, is the final part of each
        // record.
        ItemData.SerializeArray(ref stream, Integral);
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger(stream);
        Discount = ReadInteger(stream);
        Price = ReadInteger(stream);
        SpeCnt = ReadInteger(stream);
        SpeID = ReadInteger(stream);
        Integral = ItemData.DeserializeArray(stream);
    }

    public static System.Collections.Generic.Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int count = ReadVariant(stream);
        System.Collections.Generic.Dictionary<int, TableBase> result = new System.Collections.Generic.Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            TreasureGroupTable table = new TreasureGroupTable();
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
			// Unboxed outside the try: a non-int key ends the whole conversion rather than just
			// this record.
			int key = (int) pair.Key;
			System.Collections.Generic.Dictionary<object, object> valueDictionary = pair.Value as System.Collections.Generic.Dictionary<object, object>;
			
			try
			{
				TreasureGroupTable t = new TreasureGroupTable();
				t.id = key;
				t.Discount = (int) valueDictionary["Discount"];
				t.Price = (int) valueDictionary["Price"];
				t.SpeCnt = (int) valueDictionary["SpeCnt"];
				t.SpeID = (int) valueDictionary["SpeID"];
				System.Collections.Generic.List<object> tmp;
				// A missing Integral key throws KeyNotFoundException, and a value that is not a
				// List<object> leaves tmp null; both end in the catch, so the record is left out
				// of the result.
				tmp = valueDictionary["Integral"] as System.Collections.Generic.List<object>;
				t.Integral = new ItemData[tmp.Count];
				for (int i = 0; i < tmp.Count; i++)
				{
					ItemData st = new ItemData();
					// Each list element is passed to ItemData.Parse as it is, and the array keeps
					// the list's order; for example, three entries fill Integral[0] to
					// Integral[2].
					st.Parse(tmp[i]);
					t.Integral[i] = st;
				}
				
				result.Add(key, t);
			}
			catch (System.Exception e)
			{
				Log.e("解析 TreasureGroupTable 表格失败：{0}, {1}", key, e.StackTrace);
			}
		}
		
		return result;
	}
}
