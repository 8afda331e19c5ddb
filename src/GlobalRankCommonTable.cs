/*
 * Holds the ranked mode's shared settings: a box group id, a percent chance per share, and the
 * server ids where the mode is on. ContainServerID scans that id list, and GetServerID reads it by
 * position. Records load from a stream through Parser and Deserialize, or from decoded
 * dictionaries through Converter. Serialize writes fields in the order Deserialize reads them.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 全服争霸公共部分
/// </summary>
public class GlobalRankCommonTable : TableBase
{
	#region 公开属性

    /// <summary>
    /// 宝箱组合id
    /// </summary>
    public int BoxGroupId { get; private set; }
    /// <summary>
    /// 每次分享的开启概率, %
    /// </summary>
    public int BoxProb { get; private set; }
    /// <summary>
    /// 开启的服务器id
    /// </summary>
    public int[] ServerIds { get; private set; }


	#endregion

	#region 公开方法

	/// <summary>
	/// 档前serverid是否全服争霸开放
	/// </summary>
	public bool ContainServerID(int serverIds){
		// With no list loaded, no server counts as enabled.
		if (ServerIds == null){
			return false;
		}
		// Linear scan. With ServerIds {3, 7, 9}, asking for 7 returns true at the second element,
		// and asking for 4 returns false after checking all three.
		for (int i = 0, n = ServerIds.Length; i < n; ++i){
			if (ServerIds [i] == serverIds){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 获取serverid by index
	/// </summary>
	public int GetServerID(int idx){
		// Returns 0 for an out-of-range index or missing list, which looks the same as a stored id
		// of 0.
		if (idx < 0 || this.ServerIds == null || idx >= this.ServerIds.Length)
			return 0;
		return this.ServerIds [idx];
	}
	
	#endregion
	
	#region 内部方法


    public override void Dispose()
    {
        
        // Only the array is released; the int fields keep their values.
        this.ServerIds = null;
	}

    public override void Serialize (ref System.IO.Stream stream)
	{
		this.stream = stream;
        WriteInteger(id);

		WriteInteger(BoxGroupId);
		
		WriteInteger(BoxProb);
		
		// Must stay paired with ReadIntegerArray in Deserialize.
		WriteIntegerArray(ServerIds);
		
	}

    public override void Deserialize (System.IO.Stream stream)
	{
        id = ReadInteger(stream);

		BoxGroupId = ReadInteger(stream);
		
		BoxProb = ReadInteger(stream);
		
		ServerIds = ReadIntegerArray(stream);
		
	}

	public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
	{
	    var length = TableBase.ReadVariant(stream);
		var dataList = new Dictionary<int, TableBase>(length);
		for (int i = 0; i < length; i++)
		{
			var data = new GlobalRankCommonTable();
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
            // Cast outside the try; a non-int key ends the whole conversion.
            var _id = (int)iter.Key;
            var dl = (Dictionary<object, object>)iter.Value;
            
            try
            {
                var data = new GlobalRankCommonTable();
                data.id = _id;


                // "box_group_id" and "box_prob" must be boxed ints; otherwise the row throws into
                // the catch.
                data.BoxGroupId = (int)dl["box_group_id"]; 
                
                
                data.BoxProb = (int)dl["box_prob"]; 
                
                
                // The "server_ids" value goes through ConvertIntArray.
                data.ServerIds = ConvertIntArray(dl["server_ids"]);

                res.Add(_id, data);
            }
            catch(Exception ex)
            {
                // The failed row is logged and skipped.
                Log.e("解析 GlobalRankCommonTable 表格失败：{0}, {1}", _id, ex.StackTrace);
            }
        }

        return res;
	}

	#endregion

}
