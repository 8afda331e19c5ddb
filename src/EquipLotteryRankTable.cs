/*
 * Holds, per id, two arrays of reward tiers, one for rank tiers and one for score tiers, each tier
 * pairing an integer range with an ItemData reward list. Deserialize reads both arrays after the
 * id and sorts each by the first value of its range, so callers see tiers in ascending order.
 * Serialize writes the same layout. Parser reads a count-prefixed run of records into a dictionary
 * by id. Converter builds them from a nested object dictionary where key 1 holds the rank tiers
 * and key 2 the score tiers, without sorting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;


public class EquipLotteryRankTable : TableBase 
{

    public EquipLotteryRankTable.ActivityRankItem[] RankItems { get; private set; }
public EquipLotteryRankTable.ActivityRankItem[] ScoreItems { get; private set; }

  /// <summary>
  /// Disposes every tier's rewards in both arrays and then drops the arrays; a null array is
  /// skipped.
  /// </summary>
  public override void Dispose()
  {
		if (RankItems != null)
		{
		  for (int i = 0; i < RankItems.Length; i++)
		  {
        RankItems[i].Dispose();
		  }
		  RankItems = null;
		}
		if (ScoreItems != null)
		{
		  for (int i = 0; i < ScoreItems.Length; i++)
		  {
        ScoreItems[i].Dispose();
		  }
		  ScoreItems = null;
		}
  }

  public override void Serialize(ref Stream stream)
  {
    base.Serialize(ref stream);
    this.WriteInteger(id);
    // A null array is written as count zero, so after a read it comes back as an empty array, not
    // null.
    if (RankItems != null)
    {
      this.WriteVariant(RankItems.Length);
      for (int i = 0; i < RankItems.Length; i++)
      {
        // Per tier the range integers go first and then the reward items; Deserialize reads them
        // in that order.
        this.WriteIntegerArray(RankItems[i].RankRange);
        ItemData.SerializeArray(ref stream, RankItems[i].RewardList);
      }
    }
    else
    {
      this.WriteVariant(0);
    }
    if (ScoreItems != null)
    {
      this.WriteVariant(ScoreItems.Length);
      for (int i = 0; i < ScoreItems.Length; i++)
      {
        this.WriteIntegerArray(ScoreItems[i].RankRange);
        ItemData.SerializeArray(ref stream, ScoreItems[i].RewardList);
      }
    }
    else
    {
      this.WriteVariant(0);
    }
  }

  public override void Deserialize(Stream stream)
  {
    base.Deserialize(stream);
    // Reads in the order Serialize wrote: id, rank tiers, then score tiers.
    id = this.ReadInteger();
    {
        var length = TableBase.ReadVariant(stream);
        RankItems = new ActivityRankItem[length];
        for (var i = 0; i < length; i++)
        {
            RankItems[i] = new ActivityRankItem();
            RankItems[i].RankRange = this.ReadIntegerArray();
            RankItems[i].RewardList = ItemData.DeserializeArray(stream);
        }
        // Sorts by the first range value, so tiers with ranges [11,20] and [1,10] end up as [1,10]
        // first; tiers with no range sort to the end.
        Array.Sort(RankItems, ActivityRankItem.Comparer);
    }
    
    {
        var length = TableBase.ReadVariant(stream);
        ScoreItems = new ActivityRankItem[length];
        for (var i = 0; i < length; i++)
        {
            ScoreItems[i] = new ActivityRankItem();
            ScoreItems[i].RankRange = this.ReadIntegerArray();
            ScoreItems[i].RewardList = ItemData.DeserializeArray(stream);
        }
        Array.Sort(ScoreItems, ActivityRankItem.Comparer);
    }
  }
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		var count = TableBase.ReadVariant(stream);
		var result = new Dictionary<int, TableBase>(count);
		for (var i = 0; i < count; i++)
		{
			var item = new EquipLotteryRankTable();
			item.Deserialize(stream);
			
			result.Add(item.id, item);
		}
		
		return result;
	}
	
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null) return null;	
		// 尽可能的预分配和重用空间，避免频繁内存分配
		var table = (Dictionary<object, object>)jsonData;
		var result = new Dictionary<int, TableBase>(table.Count);
		
		// The try wraps the whole loop, so the first failing record ends conversion and only
		// records added before it are returned.
		try
		{
			foreach (var kv in table)
			{
				var idKey = (int)kv.Key;

				var item = new EquipLotteryRankTable();
				item.id = idKey;
				var record = (Dictionary<object, object>)kv.Value;


					{
						object tiersValue = null;
						// Key 1 holds the rank tiers; if it is absent or not a dictionary,
						// RankItems stays null.
						if (record.TryGetValue(1, out tiersValue))
						{
							var tiers = tiersValue as Dictionary<object, object>;
							if (tiers != null)
							{
						  item.RankItems = new ActivityRankItem[tiers.Count];
						  int ii = 0;
						  // Tiers fill the array in dictionary enumeration order and their keys
						  // are ignored; unlike Deserialize, nothing sorts them here.
						  foreach (var tierPair in tiers)
						  {
							var tier = tierPair.Value as Dictionary<object, object>;
							item.RankItems[ii] = new ActivityRankItem();
							object rankRange = null;
							// A tier without "RankRange" or "RewardItemList" keeps that field
							// null.
							if (tier.TryGetValue("RankRange", out rankRange))
							{
								item.RankItems[ii].RankRange = TableBase.ConvertIntArray(rankRange);
							}
							object rewards = null;
							if (tier.TryGetValue("RewardItemList", out rewards))
							{
								item.RankItems[ii].RewardList = ItemData.ParseArray(rewards);
							}
							++ii;
						  }
							}
						}
					}
					{
						object tiersValue = null;
						// Key 2 holds the score tiers and is handled the same way as the rank
						// tiers.
						if (record.TryGetValue(2, out tiersValue))
						{
							var tiers = tiersValue as Dictionary<object, object>;
							if (tiers != null)
							{
						  item.ScoreItems = new ActivityRankItem[tiers.Count];
						  int ii = 0;
						  foreach (var tierPair in tiers)
						  {
							var tier = tierPair.Value as Dictionary<object, object>;
							item.ScoreItems[ii] = new ActivityRankItem();
							object rankRange = null;
							if (tier.TryGetValue("RankRange", out rankRange))
							{
								item.ScoreItems[ii].RankRange = TableBase.ConvertIntArray(rankRange);
							}
							object rewards = null;
							if (tier.TryGetValue("RewardItemList", out rewards))
							{
								item.ScoreItems[ii].RewardList = ItemData.ParseArray(rewards);
							}
							++ii;
						  }
							}
						}
					}
				
				// A repeated id makes Add throw, which the catch below handles like any other
				// failure.
				result.Add(idKey, item);
			}
		}
		catch (Exception exc)
		{
			// The log carries only the stack trace, not the failing id.
			Log.e("解析 EquipLotteryRankTable 表格失败：{0}", exc.StackTrace);
		}
		
		return result;
	}
    /// <summary>
    /// One reward tier: an integer range and the items paired with it.
    /// </summary>
    public struct ActivityRankItem
    {
        public int[] RankRange;
        public  ItemData[] RewardList;

    	public void Dispose()
    	{
    	  // Skips null entries in the reward list before disposing, then clears both fields.
    	  if (RewardList != null)
    	  {
    		for (int i = 0; i < RewardList.Length; i++)
    		{
    		  if (RewardList[i] != null)
    		  {
    			RewardList[i].Dispose();
    		  }
    		}
    		RewardList = null;
    	  }
            RankRange = null;
        }
        
        /// <summary>
        /// Orders tiers by the first element of RankRange only, so [1,5] and [1,9] compare equal. A
        /// missing or empty range on the left returns 1 and on the right -1, which pushes such
        /// tiers after all others; when both are empty, the left one still returns 1.
        /// </summary>
        public static int Comparer(ActivityRankItem left, ActivityRankItem right)
        {
            if (left.RankRange == null || left.RankRange.Length == 0) { return 1; }
            if (right.RankRange == null || right.RankRange.Length == 0) { return -1; }

            if (left.RankRange[0] < right.RankRange[0]) { return -1; }
            if (left.RankRange[0] > right.RankRange[0]) { return 1; }

            return 0;
        }
    }
}
