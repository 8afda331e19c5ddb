/*
 * Holds one activity gift record: a condition value plus four ItemData arrays for consumed and
 * rewarded items. Parse fills the record from a decoded dictionary, and Serialize and Deserialize
 * move it through a stream. Both stream methods use the same field order: the condition first,
 * then the login consume, shop consume, login gift and shop gift arrays. Dispose releases every
 * item and drops the arrays.
 */
using System;
using System.Collections.Generic;


/// <summary>
/// 活动礼包数据
/// </summary>
public class stVLAGiftData
{

	public stVLAGiftData()
	{

	}

    /// <summary>
    /// 活动达成条件
    /// </summary>
    public Int32 ActivityCondition { get; private set; }
    /// <summary>
    /// 登陆消耗道具
    /// </summary>
    public ItemData[] LoginConsumeList { get; private set; }
    /// <summary>
    /// 商店消耗道具
    /// </summary>
    public ItemData[] ShopConsumeList { get; private set; }
    /// <summary>
    /// 登陆奖励道具
    /// </summary>
    public ItemData[] LoginGiftList { get; private set; }
    /// <summary>
    /// 商店奖励道具
    /// </summary>
    public ItemData[] ShopGiftList { get; private set; }
	/// <summary>
	/// Arrays are nulled after their items are disposed, so a second call skips them. A null
	/// element inside an array would throw here.
	/// </summary>
	public void Dispose()
	{
		if(LoginConsumeList != null)
		{
			for(int i =0; i< LoginConsumeList.Length;i++)
			{
				LoginConsumeList[i].Dispose();
			}
			LoginConsumeList = null;
		}
		if(ShopConsumeList != null)
		{
			for(int i =0; i< ShopConsumeList.Length;i++)
			{
				ShopConsumeList[i].Dispose();
			}
			ShopConsumeList = null;
		}
		if(LoginGiftList != null)
		{
			for(int i =0; i< LoginGiftList.Length;i++)
			{
				LoginGiftList[i].Dispose();
			}
			LoginGiftList = null;
		}
		if(ShopGiftList != null)
		{
			for(int i =0; i< ShopGiftList.Length;i++)
			{
				ShopGiftList[i].Dispose();
			}
			ShopGiftList = null;
		}
	}
    /// <summary>
    /// Changing this order breaks every stored record, because Deserialize reads the fields
    /// positionally with no tags. The two methods must always be changed together.
    /// </summary>
    public void Serialize(ref System.IO.Stream stream)
    {
        TableBase.WriteInteger(ref stream, ActivityCondition);
        ItemData.SerializeArray(ref stream, LoginConsumeList);
        ItemData.SerializeArray(ref stream, ShopConsumeList);
        ItemData.SerializeArray(ref stream, LoginGiftList);
        ItemData.SerializeArray(ref stream, ShopGiftList);
    }

    public void Deserialize(System.IO.Stream stream)
    {
        ActivityCondition = TableBase.ReadInteger(stream);
        LoginConsumeList = ItemData.DeserializeArray(stream);
        ShopConsumeList = ItemData.DeserializeArray(stream);
        LoginGiftList = ItemData.DeserializeArray(stream);
        ShopGiftList = ItemData.DeserializeArray(stream);
    }
	/// <summary>
	/// A missing key throws KeyNotFoundException from the dictionary indexer. A key present with a
	/// null value gives an empty array instead. For example, ConsumeItem1 holding three entries
	/// gives LoginConsumeList a length of 3.
	/// </summary>
	public void Parse(System.Collections.Generic.Dictionary<System.Object, System.Object> data)
	{
		ActivityCondition = (Int32)data["ActivityCondition"];
		// The source keys map by suffix: 1 fills the login lists and 2 fills the shop lists.
		List<object> _array = (List<object>)data["ConsumeItem1"];
		int _arrayLen = _array == null ? 0 : _array.Count;
		LoginConsumeList = new ItemData[_arrayLen];
		for (int _arrayIndex = 0; _arrayIndex < _arrayLen; _arrayIndex++)
		{
			ItemData _value_1 = new ItemData();
			_value_1.Parse(_array[_arrayIndex]);
			LoginConsumeList[_arrayIndex] = _value_1;
		}
		// _array is reused for each key, and each resulting array keeps its own reference.
		_array = (List<object>)data["ConsumeItem2"];
		_arrayLen = _array == null ? 0 : _array.Count;
		ShopConsumeList = new ItemData[_arrayLen];
		for (int _arrayIndex = 0; _arrayIndex < _arrayLen; _arrayIndex++)
		{
			ItemData _value_1 = new ItemData();
			_value_1.Parse(_array[_arrayIndex]);
			ShopConsumeList[_arrayIndex] = _value_1;
		}
		_array = (List<object>)data["GiftList1"];
		_arrayLen = _array == null ? 0 : _array.Count;
		LoginGiftList = new ItemData[_arrayLen];
		for (int _arrayIndex = 0; _arrayIndex < _arrayLen; _arrayIndex++)
		{
			ItemData _value_1 = new ItemData();
			_value_1.Parse(_array[_arrayIndex]);
			LoginGiftList[_arrayIndex] = _value_1;
		}
		_array = (List<object>)data["GiftList2"];
		_arrayLen = _array == null ? 0 : _array.Count;
		ShopGiftList = new ItemData[_arrayLen];
		for (int _arrayIndex = 0; _arrayIndex < _arrayLen; _arrayIndex++)
		{
			ItemData _value_1 = new ItemData();
			_value_1.Parse(_array[_arrayIndex]);
			ShopGiftList[_arrayIndex] = _value_1;
		}
	}
}
