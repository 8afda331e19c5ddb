/*
 * Holds one equipment record per id: scalar integers and strings, plus a flat integer list and
 * five lists of integer lists. Records come either from a binary stream, where Parser calls
 * Deserialize once per record, or from a decoded JSON dictionary through Converter, which fills
 * defaults for optional keys. Serialize writes exactly the sequence Deserialize reads, so any
 * field that is added or reordered must change in both methods. Dispose empties and releases the
 * list properties.
 */
using System.Collections.Generic;
using System.IO;


public class EquipTable : TableBase
{
	public string BigImage { get; private set; }
	
	public int EquipGroupId { get; private set; }
	
	public int GemstoneSocketCnt { get; private set; }
	
	public int GemstoneSocketMaxCnt { get; private set; }
	
	public int Pos { get; private set; }
	
	public int Quality { get; private set; }

    public int ExclusiveId { get; private set; }

    public int CrystalLevel { get; private set; }

    public string PreName { get; private set; }

    public int CampQuality { get; private set; }

    /// <summary>
    /// Encoded as a variant count followed by one integer per element.
    /// </summary>
    public List<int> CrystalAttrType { get; private set; }

    /// <summary>
    /// Each of these five lists holds inner integer lists that may differ in length. In the binary
    /// form each one is a variant outer count, then, for each inner list, a variant count and its
    /// integers.
    /// </summary>
    public List<List<int>> BaseAttr { get; private set; }
    public List<List<int>> HiddenAttr { get; private set; }
    public List<List<int>> ExclusiveAttr { get; private set; }
    public List<List<int>> BaseBreakAttributes { get; private set; }
    public List<List<int>> DeltaBreakAttributes { get; private set; }


	#region implemented abstract members of TableBase
	/// <summary>
	/// Clears every inner list, then the outer list, then drops the reference, so code still
	/// holding one of these lists sees it emptied rather than left intact. A second call finds null
	/// properties and does nothing.
	/// </summary>
	public override void Dispose()
	{
        if (CrystalAttrType != null)
        {
            CrystalAttrType.Clear();
            CrystalAttrType = null;
        }

        if (BaseAttr != null)
        {
            for (int i = 0; i < BaseAttr.Count; ++i)
            {
                BaseAttr[i].Clear();
            }
            BaseAttr.Clear();
            BaseAttr = null;
        }
        if (HiddenAttr != null)
        {
            for (int i = 0; i < HiddenAttr.Count; ++i)
            {
                HiddenAttr[i].Clear();
            }
            HiddenAttr.Clear();
            HiddenAttr = null;
        }
        if (ExclusiveAttr != null)
        {
            for (int i = 0; i < ExclusiveAttr.Count; ++i)
            {
                ExclusiveAttr[i].Clear();
            }
            ExclusiveAttr.Clear();
            ExclusiveAttr = null;
        }
        if (BaseBreakAttributes != null)
        {
            for (int i = 0; i < BaseBreakAttributes.Count; i++)
            {
                BaseBreakAttributes[i].Clear();
            }
            BaseBreakAttributes.Clear();
            BaseBreakAttributes = null;
        }
        if (DeltaBreakAttributes != null)
        {
            for (int i = 0; i < DeltaBreakAttributes.Count; i++)
            {
                DeltaBreakAttributes[i].Clear();
            }
            DeltaBreakAttributes.Clear();
            DeltaBreakAttributes = null;
        }
    }

	/// <summary>
	/// The write order is the record format: eleven scalar fields from id through CampQuality, then
	/// CrystalAttrType, then BaseAttr, HiddenAttr, ExclusiveAttr, BaseBreakAttributes and
	/// DeltaBreakAttributes. The stream is stored on the instance first because the instance Write
	/// helpers take no stream argument.
	/// </summary>
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;

		this.WriteInteger(id);
		this.WriteString(BigImage);
		this.WriteInteger(EquipGroupId);
		this.WriteInteger(GemstoneSocketCnt);
		this.WriteInteger(GemstoneSocketMaxCnt);
		this.WriteInteger(Pos);
		this.WriteInteger(Quality);
		this.WriteInteger(ExclusiveId);
        this.WriteInteger(CrystalLevel);
        this.WriteString(PreName);
        this.WriteInteger(CampQuality);

        // A null list is written as count 0, so after Deserialize it comes back as an empty list
        // rather than null.
        int crystal_attr_type_size = CrystalAttrType == null ? 0 : CrystalAttrType.Count;
        WriteVariant(ref this.stream, crystal_attr_type_size);
        for (int i = 0; i < crystal_attr_type_size; i++)
        {
            this.WriteInteger(CrystalAttrType[i]);
        }

        // Example: BaseAttr [[1,100],[2,50]] is written as variant 2, then variant 2, 1, 100, then
        // variant 2, 2, 50. Every inner list must be non-null, since its Count is read without a
        // check.
        int baseAttr_size = BaseAttr == null ? 0 : BaseAttr.Count;
        WriteVariant(ref this.stream, baseAttr_size);
        for (int i = 0; i < baseAttr_size; i++)
        {
            var arr = BaseAttr[i];
            int arr_size = arr.Count;
            WriteVariant(ref this.stream, arr_size);
            for (int j = 0; j < arr_size; j++)
            {
                this.WriteInteger(arr[j]);
            }
        }

        // Uses the same outer count, inner count and values layout as BaseAttr. A null HiddenAttr
        // writes only the 0.
        int hiddenAttr_size = HiddenAttr == null ? 0 : HiddenAttr.Count;
        WriteVariant(ref this.stream, hiddenAttr_size);
        for (int i = 0; i < hiddenAttr_size; i++)
        {
            var arr = HiddenAttr[i];
            int arr_size = arr.Count;
            WriteVariant(ref this.stream, arr_size);
            for (int j = 0; j < arr_size; j++)
            {
                this.WriteInteger(arr[j]);
            }
        }

        int exclusiveAttr_size = ExclusiveAttr == null ? 0 : ExclusiveAttr.Count;
        WriteVariant(ref this.stream, exclusiveAttr_size);
        for (int i = 0; i < exclusiveAttr_size; i++)
        {
            var arr = ExclusiveAttr[i];
            int arr_size = arr.Count;
            WriteVariant(ref this.stream, arr_size);
            for (int j = 0; j < arr_size; j++)
            {
                this.WriteInteger(arr[j]);
            }
        }

        int base_break_attributes_size = BaseBreakAttributes == null ? 0 : BaseBreakAttributes.Count;
        WriteVariant(ref this.stream, base_break_attributes_size);
        for (int i = 0; i < base_break_attributes_size; i++)
        {
            var arr = BaseBreakAttributes[i];
            int arr_size = arr.Count;
            WriteVariant(ref this.stream, arr_size);
            for (int j = 0; j < arr_size; j++)
            {
                this.WriteInteger(arr[j]);
            }
        }

        // This is the last block of the record. In a Parser stream, the next record's id starts
        // right after it.
        int delta_break_attributes_size = DeltaBreakAttributes == null ? 0 : DeltaBreakAttributes.Count;
        WriteVariant(ref this.stream, delta_break_attributes_size);
        for (int i = 0; i < delta_break_attributes_size; i++)
        {
            var arr = DeltaBreakAttributes[i];
            int arr_size = arr.Count;
            WriteVariant(ref this.stream, arr_size);
            for (int j = 0; j < arr_size; j++)
            {
                this.WriteInteger(arr[j]);
            }
        }
	}

	/// <summary>
	/// Reads in the exact order Serialize writes. Reading one field too many or too few shifts
	/// every later value, including all following records in a Parser stream.
	/// </summary>
	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);	
		BigImage = ReadString(stream);	
		EquipGroupId = ReadInteger(stream);	
		GemstoneSocketCnt = ReadInteger(stream);	
		GemstoneSocketMaxCnt = ReadInteger(stream);	
		Pos = ReadInteger(stream);	
        Quality = ReadInteger(stream);
        ExclusiveId = ReadInteger(stream);
        CrystalLevel = ReadInteger(stream);
        PreName = ReadString(stream);
        CampQuality = ReadInteger(stream);

        // A non-null list is cleared and refilled rather than replaced, so an instance
        // deserialized twice keeps its list objects. New instances from Parser start with null and
        // get a list sized by the count.
        int crystal_attr_type_size = ReadVariant(stream);
        if (CrystalAttrType == null)
        {
            CrystalAttrType = new List<int>(crystal_attr_type_size);
        }
        else
        {
            CrystalAttrType.Clear();
        }
        for (int i = 0; i < crystal_attr_type_size; i++)
        {
            CrystalAttrType.Add(ReadInteger(stream));
        }

        int baseAttr_size = ReadVariant(stream);
        if (BaseAttr == null)
        {
            BaseAttr = new List<List<int>>(baseAttr_size);
        }
        else
        {
            BaseAttr.Clear();
        }
        for (int i = 0; i < baseAttr_size; i++)
        {
            // Each inner list carries its own count, so for a record of [[5],[1,2,3]] the counts
            // read are 1 and 3.
            int arr_size = ReadVariant(stream);
            var arr = new List<int>(arr_size);
            for (int j = 0; j < arr_size; j++)
            {
                var itemId = ReadInteger(stream);
                arr.Add(itemId);
            }
            BaseAttr.Add(arr);
        }

        int hiddenAttr_size = ReadVariant(stream);
        if (HiddenAttr == null)
        {
            HiddenAttr = new List<List<int>>(hiddenAttr_size);
        }
        else
        {
            HiddenAttr.Clear();
        }
        for (int i = 0; i < hiddenAttr_size; i++)
        {
            int arr_size = ReadVariant(stream);
            var arr = new List<int>(arr_size);
            for (int j = 0; j < arr_size; j++)
            {
                var itemId = ReadInteger(stream);
                arr.Add(itemId);
            }
            HiddenAttr.Add(arr);
        }

        // ExclusiveAttr reads as an empty list when its count is 0, the same form Converter gives
        // when the key is absent.
        int exclusiveAttr_size = ReadVariant(stream);
        if (ExclusiveAttr == null)
        {
            ExclusiveAttr = new List<List<int>>(exclusiveAttr_size);
        }
        else
        {
            ExclusiveAttr.Clear();
        }
        for (int i = 0; i < exclusiveAttr_size; i++)
        {
            int arr_size = ReadVariant(stream);
            var arr = new List<int>(arr_size);
            for (int j = 0; j < arr_size; j++)
            {
                var itemId = ReadInteger(stream);
                arr.Add(itemId);
            }
            ExclusiveAttr.Add(arr);
        }

        // Like the other nested lists, these are non-null after Deserialize even when the stored
        // count is 0.
        int base_break_attributes_size = ReadVariant(stream);
        if (BaseBreakAttributes == null)
        {
            BaseBreakAttributes = new List<List<int>>(base_break_attributes_size);
        }
        else
        {
            BaseBreakAttributes.Clear();
        }
        for (int i = 0; i < base_break_attributes_size; i++)
        {
            int arr_size = ReadVariant(stream);
            var arr = new List<int>(arr_size);
            for (int j = 0; j < arr_size; j++)
            {
                var itemId = ReadInteger(stream);
                arr.Add(itemId);
            }
            BaseBreakAttributes.Add(arr);
        }

        int delta_break_attributes_size = ReadVariant(stream);
        if (DeltaBreakAttributes == null)
        {
            DeltaBreakAttributes = new List<List<int>>(delta_break_attributes_size);
        }
        else
        {
            DeltaBreakAttributes.Clear();
        }
        for (int i = 0; i < delta_break_attributes_size; i++)
        {
            int arr_size = ReadVariant(stream);
            var arr = new List<int>(arr_size);
            for (int j = 0; j < arr_size; j++)
            {
                var itemId = ReadInteger(stream);
                arr.Add(itemId);
            }
            DeltaBreakAttributes.Add(arr);
        }
    }
	#endregion


	/// <summary>
	/// Reads a variant record count, then that many records back to back. Records carry no length
	/// prefix, so each record's extent comes only from the fields and counts inside it. A duplicate
	/// id makes Add throw and ends the parse with no result.
	/// </summary>
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int size = ReadVariant(stream);
		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(size);
		for(int i = 0; i < size; ++i)
		{
			var res = new EquipTable();
			res.Deserialize(stream);
			dict.Add(res.id, res);
		}
		return dict;
	}

    /// <summary>
    /// Expects a dictionary from boxed int id to a dictionary of field name to boxed value, and
    /// returns null for null input. An exception inside the try, from a missing required key, a
    /// wrong cast or a null list, logs the id and stack trace and leaves only that id out. The id
    /// cast sits outside the try, so a non-int key throws out of Converter itself.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
	{
        if (jsonData == null)
        {
            return null;
        }
		var dict = (Dictionary<object, object>)jsonData;
		var res = new Dictionary<int, TableBase>(dict.Count);
		foreach(var item in dict)
		{
			var id = (int)item.Key;
			var data = (Dictionary<object, object>)item.Value;
			try
			{
				var prop = new EquipTable();
				prop.id = id;

				// BigImage, EquipGroupId, GemstoneSocketCnt, GemstoneSocketMaxCnt, Pos and Quality
				// are required. A missing key throws KeyNotFoundException, and a value of another
				// type throws InvalidCastException.
				prop.BigImage = (string)data["BigImage"];
				
				prop.EquipGroupId = (int)data["EquipGroupId"];
				
				prop.GemstoneSocketCnt = (int)data["GemstoneSocketCnt"];
				
				prop.GemstoneSocketMaxCnt = (int)data["GemstoneSocketMaxCnt"];
				
				prop.Pos = (int)data["Pos"];
				
				prop.Quality = (int)data["Quality"];

				// Without an ExclusiveId key, the property keeps its default of 0.
				if (data.ContainsKey("ExclusiveId"))
				{
					prop.ExclusiveId = (int)data["ExclusiveId"];
				}
				
				// These three keys are lower-case and differ from the property names. An absent
				// key gives 0, an empty string and 0 respectively.
				prop.CrystalLevel = data.ContainsKey("crystal_level") ? (int)data["crystal_level"] : 0;
                
                prop.PreName = data.ContainsKey("preName") ? (string)data["preName"] : string.Empty;

                prop.CampQuality = data.ContainsKey("camp_quality") ? (int)data["camp_quality"] : 0;

                // crystal_attr_type is required. An absent key throws in the indexer, and a
                // present non-list value becomes null through as, so Count throws. Every element
                // must be a boxed int.
                var crystalAttrTypeArray = data["crystal_attr_type"] as List<object>;
                if (prop.CrystalAttrType == null)
                {
                    prop.CrystalAttrType = new List<int>(crystalAttrTypeArray.Count);
                }
                else
                {
                    prop.CrystalAttrType.Clear();
                }
                for (int i = 0; i < crystalAttrTypeArray.Count; i++)
                {
                    prop.CrystalAttrType.Add((int)crystalAttrTypeArray[i]);
                }

                // BaseAttr and HiddenAttr are required and must be lists of lists of boxed ints.
                // For example, [[1,100],[2,50]] becomes two List<int> of two values each.
                var baseAttrArray = data["BaseAttr"] as List<object>;
                if (prop.BaseAttr == null)
                {
                    prop.BaseAttr = new List<List<int>>(baseAttrArray.Count);
                }
                else
                {
                    prop.BaseAttr.Clear();
                }
                for (int i = 0; i < baseAttrArray.Count; i++)
                {
                    // A non-list inner element becomes null through as and throws at Count, which
                    // drops the whole id.
                    var arr = baseAttrArray[i] as List<object>;
                    var arr2 = new List<int>(arr.Count);
                    for (int j = 0; j < arr.Count; j++)
                    {
                        arr2.Add((int)arr[j]);
                    }
                    prop.BaseAttr.Add(arr2);
                }

                var hiddenAttrArray = data["HiddenAttr"] as List<object>;
                if (prop.HiddenAttr == null)
                {
                    prop.HiddenAttr = new List<List<int>>(hiddenAttrArray.Count);
                }
                else
                {
                    prop.HiddenAttr.Clear();
                }
                for (int i = 0; i < hiddenAttrArray.Count; i++)
                {
                    var arr = hiddenAttrArray[i] as List<object>;
                    var arr2 = new List<int>(arr.Count);
                    for (int j = 0; j < arr.Count; j++)
                    {
                        arr2.Add((int)arr[j]);
                    }
                    prop.HiddenAttr.Add(arr2);
                }

                // ExclusiveAttr and the two break-attribute lists are optional. An absent key
                // gives an empty list, not null, matching what Deserialize produces for a zero
                // count.
                if (data.ContainsKey("ExclusiveAttr"))
                {
                    var exclusiveAttrArray = data["ExclusiveAttr"] as List<object>;
                    if (prop.ExclusiveAttr == null)
                    {
                        prop.ExclusiveAttr = new List<List<int>>(exclusiveAttrArray.Count);
                    }
                    else
                    {
                        prop.ExclusiveAttr.Clear();
                    }
                    for (int i = 0; i < exclusiveAttrArray.Count; i++)
                    {
                        var arr = exclusiveAttrArray[i] as List<object>;
                        var arr2 = new List<int>(arr.Count);
                        for (int j = 0; j < arr.Count; j++)
                        {
                            arr2.Add((int)arr[j]);
                        }
                        prop.ExclusiveAttr.Add(arr2);
                    }
                }
                else
                {
                    prop.ExclusiveAttr = new List<List<int>>();
                }

                // The break-attribute keys are snake_case while the property names are not. The
                // inner conversion is the same as for BaseAttr.
                if (data.ContainsKey("base_break_attributes"))
                {
                    var arrayListObj = data["base_break_attributes"] as List<object>;
                    if (prop.BaseBreakAttributes == null)
                    {
                        prop.BaseBreakAttributes = new List<List<int>>(arrayListObj.Count);
                    }
                    else
                    {
                        prop.BaseBreakAttributes.Clear();
                    }
                    for (int i = 0; i < arrayListObj.Count; i++)
                    {
                        var arrayObj = arrayListObj[i] as List<object>;
                        var arr2 = new List<int>(arrayObj.Count);
                        for (int j = 0; j < arrayObj.Count; j++)
                        {
                            arr2.Add((int)arrayObj[j]);
                        }
                        prop.BaseBreakAttributes.Add(arr2);
                    }
                }
                else
                {
                    prop.BaseBreakAttributes = new List<List<int>>();
                }

                if (data.ContainsKey("delta_break_attributes"))
                {
                    var arrayListObj = data["delta_break_attributes"] as List<object>;
                    if (prop.DeltaBreakAttributes == null)
                    {
                        prop.DeltaBreakAttributes = new List<List<int>>(arrayListObj.Count);
                    }
                    else
                    {
                        prop.DeltaBreakAttributes.Clear();
                    }
                    for (int i = 0; i < arrayListObj.Count; i++)
                    {
                        var arrayObj = arrayListObj[i] as List<object>;
                        var arr2 = new List<int>(arrayObj.Count);
                        for (int j = 0; j < arrayObj.Count; j++)
                        {
                            arr2.Add((int)arrayObj[j]);
                        }
                        prop.DeltaBreakAttributes.Add(arr2);
                    }
                }
                else
                {
                    prop.DeltaBreakAttributes = new List<List<int>>();
                }

				// Reached only after every field has converted, so a failing entry never leaves a
				// partial record in the result.
				res.Add(id, prop);
			}
			catch (System.Exception e)
			{
                Log.e("解析 EquipTable 表格失败：{0}, {1}", id, e.StackTrace);
			}
		}
		return res;
	}

	
}
