/*
 * Holds challenge reward rows for the ranked mode, each with its own reward id and an array of
 * ItemData. Parser reads records from a binary stream through Deserialize, and Converter builds
 * them from decoded dictionaries. Serialize writes id, reward id and item array in the order
 * Deserialize reads them. GetReward gives index access that returns null instead of throwing.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// 全服排行挑战奖励
/// </summary>
public class GlobalRankChallengeRewardTable : TableBase
{
	#region 公开属性

    /// <summary>
    /// 排名奖励唯一id
    /// </summary>
    public int RCRId { get; private set; }
    /// <summary>
    /// 奖励列表
    /// </summary>
    public ItemData[] Reward { get; private set; }


	#endregion

	#region 公开方法

	/// <summary>
	/// 获取item by index
	/// </summary>
	public ItemData GetReward(int idx){
		// Any bad index or a missing array gives null. For example, with 3 rewards, idx 2 returns
		// the last item while idx 3 or -1 returns null.
		if (idx < 0 || this.Reward == null || idx >= this.Reward.Length)
			return null;
		return this.Reward [idx];
	}
	
	#endregion
	
	#region 内部方法

	///表格释放
	[NoToLua]
	public override void Dispose()
	{
        if (Reward != null)
		{
			for (int i = 0; i < Reward.Length; ++i){
				Reward[i].Dispose();
			}
			Reward = null;
		}
	}
    /// <summary>
    /// 序列化
    /// </summary>
    [NoToLua]
    public override void Serialize (ref System.IO.Stream stream)
	{
		// Set first so the one-argument WriteInteger calls have a stream to write to.
		this.stream = stream;
        WriteInteger(id);

		WriteInteger(RCRId);
		
		// Written through the ref parameter, which is the same stream just stored in the field.
		ItemData.SerializeArray(ref stream, Reward);

	}

    /// <summary>
    /// 反序列化
    /// </summary>
    [NoToLua]
    public override void Deserialize (System.IO.Stream stream)
	{
        id = ReadInteger(stream);

		RCRId = ReadInteger(stream);
		
		Reward = ItemData.DeserializeArray(stream);
		
	}

    /// <summary>
    /// 解析器
    /// </summary>
    [NoToLua]
	public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
	{
	    // Record count first, then the records; a repeated id makes Add throw.
	    var length = TableBase.ReadVariant(stream);
		var dataList = new Dictionary<int, TableBase>(length);
		for (int i = 0; i < length; i++)
		{
			var data = new GlobalRankChallengeRewardTable();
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
        var rawDataList = (Dictionary<object, object>)jsonData;
        var res = new Dictionary<int, TableBase>(rawDataList.Count);
        foreach(var iter in rawDataList)
        {
            // Cast outside the try, so a non-int key aborts the whole conversion.
            var _id = (int)iter.Key;
            var dl = (Dictionary<object, object>)iter.Value;
            
            try
            {
                var data = new GlobalRankChallengeRewardTable();
                data.id = _id;


                // The row's "id" field fills RCRId, separate from the dictionary key kept in id.
                // Rows also need "Reward"; a missing key throws into the catch.
                data.RCRId = (int)dl["id"]; 
                
                
                {//Reward
                    List<object> _list1 = (List<object>)dl["Reward"];
                    data.Reward = new ItemData[_list1.Count];
                    for (int i1 = 0; i1 < _list1.Count; ++i1){
                        ItemData reward = new ItemData();
                        reward.Parse(_list1[i1]);
                        data.Reward[i1] = reward;
                    }
                }

                res.Add(_id, data);
            }
            catch(Exception ex)
            {
                // The failing row is logged and skipped; later rows still convert.
                Log.e("解析 GlobalRankChallengeRewardTable 表格失败：{0}, {1}", _id, ex.StackTrace);
            }
        }

        return res;
	}

	#endregion

}
