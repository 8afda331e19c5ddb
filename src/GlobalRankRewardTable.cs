/*
 * Holds cross-server rank reward rows, each with a reward table id and a list of winning rewards
 * as ItemData. Parser reads records from a binary stream via Deserialize, and Serialize writes the
 * same order back. Converter, unlike its neighbours, takes a list of positional rows and numbers
 * them by position. GetReward gives bounds-checked index access.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// 玩家全服排名跨服战奖励
/// </summary>
public class GlobalRankRewardTable : TableBase
{
	#region 公开属性

    /// <summary>
    /// 玩家全服排名跨服战 奖励表id
    /// </summary>
    public int RID { get; private set; }
    /// <summary>
    /// 胜利奖励列表
    /// </summary>
    public ItemData[] RewardList { get; private set; }


	#endregion

	#region 公开方法

	/// <summary>
	/// 获取item by index
	/// </summary>
	public ItemData GetReward(int idx){
		// Out-of-range index or missing array returns null; with 2 rewards, only idx 0 and 1
		// return items.
		if (idx < 0 || this.RewardList == null || idx >= this.RewardList.Length)
			return null;
		return this.RewardList [idx];
	}
	
	#endregion
	
	#region 内部方法

	///表格释放
	[NoToLua]
	public override void Dispose()
	{
        if (RewardList != null)
		{
			for (int i = 0; i < RewardList.Length; ++i){
				RewardList[i].Dispose();
			}
			RewardList = null;
		}
	}
    /// <summary>
    /// 序列化
    /// </summary>
    [NoToLua]
    public override void Serialize (ref System.IO.Stream stream)
	{
		// Stored so the one-argument writes go to this stream.
		this.stream = stream;
        WriteInteger(id);

		WriteInteger(RID);
		
		ItemData.SerializeArray(ref stream, RewardList);
		
	}

    /// <summary>
    /// 反序列化
    /// </summary>
    [NoToLua]
    public override void Deserialize (System.IO.Stream stream)
	{
        id = ReadInteger(stream);

		RID = ReadInteger(stream);
		
		RewardList = ItemData.DeserializeArray(stream);
		
	}

    /// <summary>
    /// 解析器
    /// </summary>
    [NoToLua]
	public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
	{
	    // Reads the record count, then each record keyed by its own id; duplicates throw.
	    var length = TableBase.ReadVariant(stream);
		var dataList = new Dictionary<int, TableBase>(length);
		for (int i = 0; i < length; i++)
		{
			var data = new GlobalRankRewardTable();
			data.Deserialize (stream);
			dataList.Add (data.id, data);
		}
		return dataList;
	}

    /// <summary>
    /// 转换器
    /// </summary>
    [NoToLua]
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
        if (jsonData == null){
            return null;
        }
        // Input is a list of rows, not a dictionary, so each row's position becomes its id: ids
        // run 0 to n-1.
        var rawDataList = (List<object>)jsonData;
        var res = new Dictionary<int, TableBase>(rawDataList.Count);
        for (int i = 0; i < rawDataList.Count; ++i)
        {
            var _id = i;
            var dl = (List<object>)rawDataList[i];
            
            try
            {
                var data = new GlobalRankRewardTable();
                data.id = _id;


                // Rows are positional lists, element 0 the reward table id and element 1 the
                // reward item list. A row with fewer elements throws and is skipped.
                data.RID = (int)dl[0]; 
                
                
                {//RewardList
                    List<object> _list1 = (List<object>)dl[1];
                    data.RewardList = new ItemData[_list1.Count];
                    for (int i1 = 0; i1 < _list1.Count; ++i1){
                        ItemData tmp1 = new ItemData();
                        tmp1.Parse(_list1[i1]);
                        data.RewardList[i1] = tmp1;
                    }
                }

                res.Add(_id, data);
            }
            catch(Exception ex)
            {
                // A skipped row leaves a gap: if row 1 of 3 fails, the result holds ids 0 and 2,
                // not renumbered.
                Log.e("解析 GlobalRankRewardTable 表格失败：{0}, {1}", _id, ex.StackTrace);
            }
        }

        return res;
	}

	#endregion

}
