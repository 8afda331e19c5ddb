/*
 * Describes one gold-clash scene: its text, drop group, max gold, fight scene, power value, item
 * list, and two lists of unlock conditions (one for quick clearing, one for entering). Parser
 * reads records from a binary stream through Deserialize, and Converter builds them from decoded
 * dictionaries. Serialize writes the scalars and then each list as a variant count followed by its
 * elements, the exact order Deserialize reads. Dispose releases the items and conditions and nulls
 * the lists.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// 金币争霸场景
/// </summary>
public class GoldClashSceneTable : TableBase
{
	#region 公开属性

    /// <summary>
    /// 描述
    /// </summary>
    public string Description { get; private set; }
    /// <summary>
    /// 通关掉落组ID
    /// </summary>
    public int DropGroupId { get; private set; }
    /// <summary>
    /// 首次通关场景最高金币
    /// </summary>
    public int MaxGold { get; private set; }
    /// <summary>
    /// 场景战斗掉落组id
    /// </summary>
    public int FightSceneID { get; private set; }
    /// <summary>
    /// 战力
    /// </summary>
    public int Might { get; private set; }
    /// <summary>
    /// 物品列表
    /// </summary>
    public List<ItemData> Items { get; private set; }
    /// <summary>
    /// 场景快速闯关解锁条件
    /// </summary>
    public List<FunctionOpenTable.stUnlockCondition> SceneQuicklyFightUnlockConditions { get; private set; }
    /// <summary>
    /// 场景解锁条件
    /// </summary>
    public List<FunctionOpenTable.stUnlockCondition> SceneUnlockConditions { get; private set; }


	#endregion

	
	#region 内部方法

	/// <summary>
	/// 表格释放
	/// </summary>
	[NoToLua]
	public	override void Dispose()
	{
		// Each list is disposed element by element, then cleared and nulled; null lists are
		// skipped.
		if (this.Items != null)
		{
			for (int i = 0; i < Items.Count; ++i)
			{
				Items[i].Dispose();
			}
			this.Items.Clear();
			this.Items = null;
		}
		
        // Same pattern for the quick-clear unlock conditions.
        if (SceneQuicklyFightUnlockConditions != null)
        {
            for (int i = 0; i< SceneQuicklyFightUnlockConditions.Count; ++i)
            {
                var item = SceneQuicklyFightUnlockConditions[i];
                item.Dispose();
            }

            SceneQuicklyFightUnlockConditions.Clear();
            this.SceneQuicklyFightUnlockConditions = null;
        }
		
        // And for the scene unlock conditions.
        if (SceneUnlockConditions != null)
        {
            for (int i = 0; i< SceneUnlockConditions.Count; ++i)
            {
                var item = SceneUnlockConditions[i];
                item.Dispose();
            }

            SceneUnlockConditions.Clear();
            this.SceneUnlockConditions = null;
        }
		
	}

	/// <summary>
	/// 序列化
	/// </summary>
	[NoToLua]
	public	override void Serialize(ref System.IO.Stream stream)
	{
		// Stored so the one-argument Write calls go to this stream.
		this.stream = stream;
		WriteInteger(id);
		
		WriteString (Description);
		
		WriteInteger(DropGroupId);
		
		WriteInteger(MaxGold);
		
		WriteInteger(FightSceneID);
		
		WriteInteger(Might);
		
		// A null list is written as length 0, so it reads back as an empty list rather than null.
		int ItemsLength = Items == null ? 0 : Items.Count;
		WriteVariant (ref this.stream, ItemsLength);
		for (int i = 0; i < ItemsLength; ++i)
		{
			Items[i].Serialize(ref stream);
		}

		
		// Each condition writes its own fields through the ref parameter, the same stream as the
		// field.
		int SceneQuicklyFightUnlockConditionsLength = SceneQuicklyFightUnlockConditions == null ? 0 : SceneQuicklyFightUnlockConditions.Count;
		WriteVariant (ref stream, SceneQuicklyFightUnlockConditionsLength);
		for (int i = 0; i < SceneQuicklyFightUnlockConditionsLength; ++i)
        {
            var item = SceneQuicklyFightUnlockConditions[i];
			item.Serialize(ref stream);
		}

		
		// The last list in the layout; Deserialize reads it last.
		int SceneUnlockConditionsLength = SceneUnlockConditions == null ? 0 : SceneUnlockConditions.Count;
		WriteVariant (ref this.stream, SceneUnlockConditionsLength);
		for (int i = 0; i < SceneUnlockConditionsLength; ++i)
		{
			SceneUnlockConditions[i].Serialize(ref stream);
		}
		
	}

	/// <summary>
	/// 反序列化
	/// </summary>
	[NoToLua]
	public	override void Deserialize(System.IO.Stream stream)
	{
		// Field order must match Serialize exactly, since the stream has no tags.
		id = ReadInteger(stream);
		
		Description = ReadString (stream);
		
		DropGroupId = ReadInteger(stream);
		
		MaxGold = ReadInteger(stream);
		
		FightSceneID = ReadInteger(stream);
		
		Might = ReadInteger(stream);
		
		var ItemsLength = ReadVariant (stream);
		// An existing list is cleared and refilled rather than replaced.
		if (Items == null)
		{
			this.Items = new List<ItemData> (ItemsLength);
		}
		else
		{
			this.Items.Clear ();
		}
		for (int i = 0; i < ItemsLength; ++i)
		{
			var item = new ItemData ();
			item.Deserialize (stream);
			Items.Add (item);
		}
		
		// Quick-clear conditions follow the items: a count, then each condition reading its own
		// fields.
		var SceneQuicklyFightUnlockConditionsLength = ReadVariant (stream);
		if (SceneQuicklyFightUnlockConditions == null)
		{
			SceneQuicklyFightUnlockConditions = new List<FunctionOpenTable.stUnlockCondition> (SceneQuicklyFightUnlockConditionsLength);
		}
		else
		{
			SceneQuicklyFightUnlockConditions.Clear ();
		}
		for (int i = 0; i < SceneQuicklyFightUnlockConditionsLength; ++i)
        {
            var item = new FunctionOpenTable.stUnlockCondition();
			item.Deserialize(stream);
			SceneQuicklyFightUnlockConditions.Add(item);
		}
		
		// Scene unlock conditions come last.
		var SceneUnlockConditionsLength = ReadVariant (stream);
		if (SceneUnlockConditions == null)
		{
			SceneUnlockConditions = new List<FunctionOpenTable.stUnlockCondition> (SceneUnlockConditionsLength);
		}
		else
		{
			SceneUnlockConditions.Clear ();
		}
		for (int i = 0; i < SceneUnlockConditionsLength; ++i)
		{
			var SceneUnlockConditionsItem = new FunctionOpenTable.stUnlockCondition ();
			SceneUnlockConditionsItem.Deserialize (stream);
			SceneUnlockConditions.Add (SceneUnlockConditionsItem);
		}
	}

	/// <summary>
	/// 解析器
	/// </summary>
	[NoToLua]
	public	static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
	{
		// Record count, then records keyed by id; a repeated id throws from Add.
		var length = TableBase.ReadVariant(stream);
		var dataList = new Dictionary<int, TableBase>(length);
		for (int i = 0; i < length; i++)
		{
			var data = new GoldClashSceneTable();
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
            // Cast outside the try; a non-int key stops the whole conversion.
            var _id = (int)iter.Key;
            var dl = (Dictionary<object, object>)iter.Value;
            
            try
            {
                var data = new GoldClashSceneTable();
                data.id = _id;


                // These scalar keys are required. A missing key or wrong type throws, and the row
                // is skipped in the catch.
                data.Description = (string)dl["description"]; 
                
                
                data.DropGroupId = (int)dl["drop_group_id"]; 
                
                
                data.MaxGold = (int)dl["max_gold"]; 
                
                
                data.FightSceneID = (int)dl["fight_scene_id"]; 
                
                
                data.Might = (int)dl["might"]; 
                
                
                {//Items
                    // "items" must be a list; each element goes through ItemData.Parse.
                    List<object> _list1 = (List<object>)dl["items"];
                    if (data.Items == null){
                        data.Items = new List<ItemData>(_list1.Count);
                    }
                    else{
                        data.Items.Clear();
                    }
                    
                    for (int i1 = 0; i1 < _list1.Count; ++i1){
                        ItemData item = new ItemData();
                        item.Parse(_list1[i1]);
                        data.Items.Add(item);
                    }
                }

                {//SceneQuicklyFightUnlockConditions
                    var _rawobj2 = dl["scene_quickly_fight_unlock_conditions"];
                    // Conditions are read only when the value's runtime type is generic, that is,
                    // a list. Any other value leaves the property null, which Serialize writes as
                    // 0 and which reads back as an empty list.
                    if (_rawobj2.GetType().IsGenericType){//List<T>
                        List<object> conditionList = (List<object>)_rawobj2;
                        if (data.SceneQuicklyFightUnlockConditions == null){
                            data.SceneQuicklyFightUnlockConditions =new List<FunctionOpenTable.stUnlockCondition>(conditionList.Count);

                        }
                        else{
                            data.SceneQuicklyFightUnlockConditions.Clear();
                        }
                        for (int i1 = 0; i1 < conditionList.Count; ++i1){
                            List<object> _rawobj1 = (List<object>)conditionList[i1];
                            // Rows with fewer than two elements are skipped without a log. For
                            // example, [5] is dropped, while [5, 10] goes to
                            // stUnlockCondition.Parse.
                            if (_rawobj1.Count < 2)//unlock condition must contain 2 fields
                                continue;
                            FunctionOpenTable.stUnlockCondition _value1 = new FunctionOpenTable.stUnlockCondition();

                            _value1.Parse(_rawobj1);

                            data.SceneQuicklyFightUnlockConditions.Add(_value1);
                        }
                    }
                }

                {//SceneUnlockConditions
                    var _rawobj1 = dl["scene_unlock_conditions"];
                    // Same shape rule as the quick-clear conditions: a non-list value leaves
                    // SceneUnlockConditions null.
                    if (_rawobj1.GetType().IsGenericType){//List<T>
                        List<object> _list1 = (List<object>)_rawobj1;
                        if (data.SceneUnlockConditions == null){
                            data.SceneUnlockConditions =new List<FunctionOpenTable.stUnlockCondition>(_list1.Count);
                        }
                        else{
                            data.SceneUnlockConditions.Clear();
                        }
                        for (int i1 = 0; i1 < _list1.Count; ++i1){
                            List<object> _rawobj = (List<object>)_list1[i1];
                            // Short rows are dropped here as well.
                            if (_rawobj.Count < 2)//unlock condition must contain 2 fields
                                continue;
                            FunctionOpenTable.stUnlockCondition condition = new FunctionOpenTable.stUnlockCondition();
                            
                            condition.Parse(_rawobj);

                            data.SceneUnlockConditions.Add(condition);
                        }
                    }
                }
                res.Add(_id, data);
            }
            catch(Exception ex)
            {
                // The failing scene is logged by id and left out; the other scenes still convert.
                Log.e("解析 GoldSceneTable 表格失败：{0}, {1}", _id, ex.StackTrace);
            }
        }

        return res;
	}

	#endregion

}
