/*
 * Holds honour-rank reward rows, each pairing a rank reward id with an array of ItemData. Parser
 * reads records from a binary stream via Deserialize, and Converter builds them from decoded
 * dictionaries. Serialize writes id, reward id and items in the order Deserialize reads them.
 * GetReward returns null rather than throwing for a bad index.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 全服排行荣耀排名奖励
/// </summary>
public class GlobalRankHonourTable : TableBase
{
	#region 公开属性

    /// <summary>
    /// 排名奖励唯一id
    /// </summary>
    public int RHId { get; private set; }
    /// <summary>
    /// 奖励
    /// </summary>
    public ItemData[] Reward { get; private set; }


	#endregion

	#region 公开方法

	/// <summary>
	/// 获取item by index
	/// </summary>
	public ItemData GetReward(int idx){
		// With 4 rewards, idx 0 to 3 return items; idx 4, -1 or a missing array return null.
		if (idx < 0 || this.Reward == null || idx >= this.Reward.Length)
			return null;
		return this.Reward [idx];
	}
	
	#endregion
	
	#region 内部方法


    public override void Dispose()
    {
        // Disposes every item before dropping the array; nothing happens if it is already null.
        if (Reward != null)
		{
			for (int i = 0; i < Reward.Length; ++i){
				Reward[i].Dispose();
			}
			Reward = null;
		}
	}

    public override void Serialize (ref System.IO.Stream stream)
	{
		// Stored so the one-argument writes below target this stream.
		this.stream = stream;
        WriteInteger(id);

		WriteInteger(RHId);
		
		ItemData.SerializeArray(ref stream, Reward);
		
	}

    public override void Deserialize (System.IO.Stream stream)
	{
        id = ReadInteger(stream);

		RHId = ReadInteger(stream);
		
		Reward = ItemData.DeserializeArray(stream);
		
	}

	public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
	{
	    // Variant count of records, each keyed by its id; a repeated id throws.
	    var length = TableBase.ReadVariant(stream);
		var dataList = new Dictionary<int, TableBase>(length);
		for (int i = 0; i < length; i++)
		{
			var data = new GlobalRankHonourTable();
			data.Deserialize (stream);
			dataList.Add (data.id, data);
		}
		return dataList;
	}

    /// <summary>
    /// 如果没有空的变长表会返回null
    /// </summary>
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
        if (jsonData == null){
            return null;
        }
        var rawDataList = (Dictionary<object, object>)jsonData;
        var res = new Dictionary<int, TableBase>(rawDataList.Count);
        foreach(var iter in rawDataList)
        {
            // Cast outside the try; a non-int key stops the whole conversion.
            var _id = (int)iter.Key;
            var dl = (Dictionary<object, object>)iter.Value;
            
            try
            {
                var data = new GlobalRankHonourTable();
                data.id = _id;


                // RHId comes from the row's "id" field, not from the outer key. "Reward" must be a
                // list; otherwise the row throws.
                data.RHId = (int)dl["id"]; 
                
                
                {//Reward
                    List<object> _list1 = (List<object>)dl["Reward"];
                    data.Reward = new ItemData[_list1.Count];
                    for (int i1 = 0; i1 < _list1.Count; ++i1){
                        ItemData tmp1 = new ItemData();
                        tmp1.Parse(_list1[i1]);
                        data.Reward[i1] = tmp1;
                    }
                }

                res.Add(_id, data);
            }
            catch(Exception ex)
            {
                // Logged and dropped; the remaining rows still convert.
                Log.e("解析 GlobalRankHonourTable 表格失败：{0}, {1}", _id, ex.StackTrace);
            }
        }

        return res;
	}

	#endregion

}
