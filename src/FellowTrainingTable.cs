/*
 * Holds the per-id settings for fellow training: a time cost, drop-display ids, an NPC refresh
 * cost, typed cost lists, certain drops, NPC pools and a tips limit. Serialize writes these in
 * declaration order and Deserialize reads them back in the same order, so the two must change
 * together. Parser reads a counted run of records from a stream, and Converter builds records from
 * a parsed dictionary row, logging and skipping rows that fail. Dispose clears the lists and
 * disposes the TrainingCost structs and DropForCertain items before dropping them.
 */
using System.Collections.Generic;

public class FellowTrainingTable : TableBase
{
    public int TrainingTimeCost { get; private set; }

    public List<int> RandomDropDisplay { get; private set; }

    public ItemData RefreshNPCCost { get; private set; }

    /// <summary>
    /// Each entry pairs an int Type with a list of ints.
    /// </summary>
    public List<stFellowTrainingParam> TrainingCost { get; private set; }

    public ItemData[] DropForCertain { get; private set; }

    /// <summary>
    /// A list of int lists; each inner list stays its own group in both the stream and Converter.
    /// </summary>
    public List<List<int>> TrainingNPCPool { get; private set; }

    public int TipsLimit { get; private set; }
    /// <summary>
    /// One typed cost entry; in the stream it is the Type int, a variant count and that many ints.
    /// </summary>
    public struct stFellowTrainingParam
    {
		public int Type { get; set; }

		public List<int> ItemList { get; set; }

        public void Dispose()
        {
			if (ItemList != null)
			{
				ItemList.Clear();
			}
			ItemList = null;
        }

        /// <summary>
        /// A null ItemList is written as count 0 and reads back as an empty list.
        /// </summary>
        public void Serialize(ref System.IO.Stream stream)
		{
			WriteInteger(ref stream, Type);
			int length = (ItemList == null ? 0 : ItemList.Count);
			WriteVariant(ref stream, length);
			for (int i = 0; i < length; i++)
			{
				WriteInteger(ref stream, ItemList[i]);
			}
		}

        /// <summary>
        /// Reuses and clears an existing ItemList; a freshly created struct has none, so one is
        /// allocated.
        /// </summary>
        public void Deserialize(System.IO.Stream stream)
        {
			Type = ReadInteger(stream);
			int length = ReadVariant(stream);
			if (ItemList == null)
			{
				ItemList = new List<int>(length);
			}
			else
			{
				ItemList.Clear();
			}
			for (int i = 0; i < length; i++)
			{
				var e = ReadInteger(stream);
				ItemList.Add(e);
			}
		}
    }

	public FellowTrainingTable()
	{
	}

    public override void Dispose()
    {
        if (RandomDropDisplay != null)
        {
            RandomDropDisplay.Clear();
        }
        RandomDropDisplay = null;
        RefreshNPCCost = null;
        if (TrainingCost != null)
        {
            for (int i = 0; i < TrainingCost.Count; ++i)
            {
                TrainingCost[i].Dispose();
            }
            TrainingCost.Clear();
            TrainingCost = null;
        }
        if (DropForCertain != null)
        {
            for (int i = 0; i < DropForCertain.Length; ++i)
            {
                DropForCertain[i].Dispose();
            }
            DropForCertain = null;
        }
        if (TrainingNPCPool != null)
        {
            for (int i = 0; i < TrainingNPCPool.Count; ++i)
            {
                TrainingNPCPool[i].Clear();
            }
            TrainingNPCPool.Clear();
            TrainingNPCPool = null;
        }
    }

    /// <summary>
    /// Order is id, TrainingTimeCost, RandomDropDisplay as count plus ints, RefreshNPCCost,
    /// TrainingCost entries, DropForCertain, TrainingNPCPool as count plus each group's count and
    /// ints, then TipsLimit.
    /// </summary>
    public override void Serialize(ref System.IO.Stream stream)
    {
        // Set before any write because the instance WriteInteger overloads use this.stream.
        this.stream = stream;
        WriteInteger(this.id);
        WriteInteger(this.TrainingTimeCost);
        int RandomDropDisplayLenth = (RandomDropDisplay == null ? 0 : RandomDropDisplay.Count);
        WriteVariant(ref stream, RandomDropDisplayLenth);
        for (int i = 0; i < RandomDropDisplayLenth; ++i)
        {
        WriteInteger(RandomDropDisplay[i]);
        }
        RefreshNPCCost.Serialize(ref stream);
        int TrainingCostLenth = (TrainingCost == null ? 0 : TrainingCost.Count);
        WriteVariant(ref this.stream, TrainingCostLenth);
        for (int i = 0; i < TrainingCostLenth; ++i)
        {
			stFellowTrainingParam cost = TrainingCost[i];
			cost.Serialize(ref stream);
        }
		ItemData.SerializeArray(ref stream, DropForCertain);
        int TrainingNPCPoolLength = (TrainingNPCPool != null ? TrainingNPCPool.Count : 0);
        WriteVariant(ref stream, TrainingNPCPoolLength);
        for (int i = 0; i < TrainingNPCPoolLength; ++i)
        {
			List<int> _TrainingNPCPool = TrainingNPCPool[i];
			// A null group is written with length 0 so the reader still finds a length for it.
			int _TrainingNPCPoolLength = (_TrainingNPCPool != null ? _TrainingNPCPool.Count : 0);
			WriteVariant(ref stream, _TrainingNPCPoolLength);
			for (int j = 0; j < _TrainingNPCPoolLength; ++j)
			{
				WriteInteger(_TrainingNPCPool[j]);
			}
        }
        WriteInteger(this.TipsLimit);
    }

    /// <summary>
    /// Reads in the order Serialize writes. RandomDropDisplay and TrainingCost reuse existing lists
    /// after clearing them, while DropForCertain and TrainingNPCPool are replaced on each call.
    /// </summary>
    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger(stream);
        TrainingTimeCost = ReadInteger(stream);
        int RandomDropDisplayLenth = ReadVariant(stream);
        if (RandomDropDisplay == null)
        {
            RandomDropDisplay = new List<int>(RandomDropDisplayLenth);
        }
        else
        {
            RandomDropDisplay.Clear();
        }
        for (int i = 0; i < RandomDropDisplayLenth; ++i)
        {
        int e = ReadInteger(stream);
        RandomDropDisplay.Add(e);
        }
        RefreshNPCCost = new ItemData();
        RefreshNPCCost.Deserialize(stream);
        int TrainingCostLenth = ReadVariant(stream);
        if (TrainingCost == null)
        {
            TrainingCost = new List<stFellowTrainingParam>(TrainingCostLenth);
        }
        else
        {
            TrainingCost.Clear();
        }
        for (int i = 0; i < TrainingCostLenth; ++i)
        {
        // Each struct is filled before Add because the list stores a copy; changing e after Add
        // would not reach the stored entry.
        stFellowTrainingParam e = new stFellowTrainingParam();
        e.Deserialize(stream);
        TrainingCost.Add(e);
        }
        DropForCertain = ItemData.DeserializeArray(stream);
        int TrainingNPCPoolLength = ReadVariant(stream);
        TrainingNPCPool = new List<List<int>>(TrainingNPCPoolLength);
        for (int i = 0; i < TrainingNPCPoolLength; ++i)
        {
			int _TrainingNPCPoolLength = ReadVariant(stream);
			List<int> _TrainingNPCPool = new List<int>(_TrainingNPCPoolLength);
			for (int j = 0; j < _TrainingNPCPoolLength; j++)
			{
				_TrainingNPCPool.Add(ReadInteger(stream));
			}
			TrainingNPCPool.Add(_TrainingNPCPool);
		}
        // TipsLimit is last in the stream, so it is read only after every pool group.
        TipsLimit = ReadInteger(stream);
    }

    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int len = ReadVariant(stream);
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(len);
        for (int i = 0; i < len; ++i)
        {
			FellowTrainingTable argsT = new FellowTrainingTable();
            argsT.Deserialize(stream);
            dict.Add(argsT.id, argsT);
        }
        return dict;
    }
    /// <summary>
    /// Expects a dictionary from int id to a row dictionary with the columns read below; returns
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
            // These casts sit outside the try, so a bad key or a row that is not a dictionary
            // stops the whole conversion.
            int __id = (int)kv.Key;
            var __item = (Dictionary<object, object>)kv.Value; 
            try
            {
                FellowTrainingTable arg = new FellowTrainingTable();
                arg.id = __id;
                arg.TrainingTimeCost = (int)__item["TrainingTimeCost"];
            {
                var _RandomDropDisplay = (List<object>)__item["RandomDropDisplay"];
                if (arg.RandomDropDisplay == null)
                {
                    arg.RandomDropDisplay = new List<int>(_RandomDropDisplay.Count);
                }
                else
                {
                    arg.RandomDropDisplay.Clear();
                }			    
                for (int i = 0; i < _RandomDropDisplay.Count; i++)
                {
                    int __RandomDropDisplay = (int)_RandomDropDisplay[i];
                    arg.RandomDropDisplay.Add(__RandomDropDisplay);
                }
            }
                object RefreshNPCCost = __item["RefreshNPCCost"];
                arg.RefreshNPCCost = new ItemData();
                arg.RefreshNPCCost.Parse( RefreshNPCCost);
            {
                var _TrainingCost = (List<object>)__item["TrainingCost"];
                if (arg.TrainingCost == null)
                {
                    arg.TrainingCost = new List<stFellowTrainingParam>(_TrainingCost.Count);
                }
                else
                {
                    arg.TrainingCost.Clear();
                }			    
                for (int i = 0; i < _TrainingCost.Count; i++)
                {
					// Each cost entry is a two-element list of a type and an item list, for
					// example [2, [5001, 5002]] gives Type 2 and ItemList {5001, 5002}.
					var costEntry = (List<object>)_TrainingCost[i];
					stFellowTrainingParam Struct1 = new stFellowTrainingParam();
					Struct1.Type = (int)costEntry[0];
					var _ItemList = (List<object>)costEntry[1];
					if (Struct1.ItemList == null)
					{
						Struct1.ItemList = new List<int>(_ItemList.Count);
					}
					else
					{
						Struct1.ItemList.Clear();
					}			    
					for (int j = 0; j < _ItemList.Count; j++)
					{
						int __ItemList = (int)_ItemList[j];
						Struct1.ItemList.Add(__ItemList);
					}
					// Added only after its fields are set, since the list keeps a copy of the
					// struct.
					arg.TrainingCost.Add(Struct1);
				}
			}
            {
                var _DropForCertain = (List<object>)__item["DropForCertain"];
				// Each element is parsed by ItemData.Parse into a new ItemData at the same index.
				arg.DropForCertain = new ItemData[_DropForCertain.Count];
				for (int i = 0; i < _DropForCertain.Count; i++)
				{
					ItemData _DropForCertain_v = new ItemData();
					_DropForCertain_v.Parse(_DropForCertain[i]);
					arg.DropForCertain[i] = _DropForCertain_v;
				}
			   
            }
            {
                var _TrainingNPCPool = (List<object>)__item["TrainingNPCPool"];
                arg.TrainingNPCPool = new List<List<int>>(_TrainingNPCPool.Count);
                for (int i = 0; i < _TrainingNPCPool.Count; i++)
                {
				// For example [[7, 8], [9]] gives two groups, the first holding 7 and 8 and the
				// second holding 9.
				var poolEntry = (List<object>)_TrainingNPCPool[i];
				var tSubNode1 = new List<int>(poolEntry.Count);
			    for(int j = 0; j < poolEntry.Count; j++)
			    {
					tSubNode1.Add((int)poolEntry[j]);
				}
				arg.TrainingNPCPool.Add(tSubNode1);
				}
			}
                arg.TipsLimit = (int)__item["TipsLimit"];

                // Added only after all columns convert; any failure above is caught and the row is
                // logged by id and skipped.
                dicTable.Add(__id, arg);
            }
            catch (System.Exception ex)
            {
                Log.e("解析 FellowTrainingTable 表格失败：{0}, {1}", __id, ex.StackTrace);
                continue;
            }
        }     
        return dicTable;
    }
    
}
