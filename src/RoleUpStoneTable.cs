/*
 * Holds the role training configuration: each table instance has an id and a map from training
 * level to a struct of sixteen integer cost and bonus values. Tables come either from a binary
 * stream or from already parsed JSON dictionaries. Parser reads a table count and calls
 * Deserialize once per table. Converter builds the same structure from nested dictionaries.
 * Serialize and Deserialize must visit the map and the struct fields in the same order, because
 * the stream carries no field names.
 */
#pragma warning disable
using System.Collections.Generic;
using System.IO;


/// <summary>
/// 角色历练表格
/// </summary>
public class RoleUpStoneTable : TableBase
{
	public RoleUpStoneTable()
	{
	}

	/// <summary>
	/// 数据字典集， 根据历练等级进行配置
	/// </summary>
	public Dictionary<int, stRoleUpStoneParam> data { get; private set; }

	/// <summary>
	/// 回收资源
	/// </summary>
	public override void Dispose()
	{
		// The map is emptied before the reference is dropped, so any other holder of the same
		// dictionary also sees it empty.
		if(data != null)
		{
			data.Clear();
		}
		data = null;
	}

	public override void Serialize(ref System.IO.Stream stream)
	{
		this.stream = stream;
		this.WriteInteger( id);
		// The entry count is written with WriteVariant ahead of the entries; Deserialize reads it
		// back with ReadVariant and loops exactly that many times.
		int mapCount = (data == null ) ? 0 : data.Count;
		TableBase.WriteVariant(ref this.stream, mapCount);
		foreach( var item in data)
		{
			// Each entry is its level key followed by the struct's sixteen integers, in the order
			// that stRoleUpStoneParam.Serialize writes them.
			this.WriteInteger( item.Key);
			item.Value.Serialize(ref stream);
		}
	}

	public override void Deserialize(System.IO.Stream stream)
	{
		// The id comes first and the count second, mirroring Serialize; reading them in any other
		// order would misalign every later value.
		this.id = TableBase.ReadInteger(stream);
		int length = TableBase.ReadVariant(stream);
		// An existing map is reused and cleared rather than replaced, so a second Deserialize on
		// the same instance keeps only the newly read entries.
		if (data == null)
		{
			data = new Dictionary<int, stRoleUpStoneParam>(length);
		}
		else
		{
			data.Clear();
		}
		for (int i = 0; i < length; i++)
		{
			int idata = TableBase.ReadInteger(stream);
			stRoleUpStoneParam instdata;
			instdata = default(stRoleUpStoneParam);
			// The struct is filled in a local before it is added. Because stRoleUpStoneParam is a
			// value type, the dictionary stores a copy. Values read back through data are copies
			// too, so changing them does not change the map.
			instdata.Deserialize(stream);
			// Add throws on a repeated level key, and that aborts the whole read.
			data.Add(idata, instdata);
		}
	}

	public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
	{
		// The stream starts with the number of tables, then each table deserializes itself in
		// turn; a repeated table id makes Add throw.
		int jsonCount = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> dic = new Dictionary<int, TableBase>(jsonCount);
		for (int i = 0; i < jsonCount; i++)
		{
			RoleUpStoneTable instance = new RoleUpStoneTable();
			instance.Deserialize(stream);
			dic.Add(instance.id, instance);
		}

		return dic;
	}

	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		// A null input returns null rather than an empty dictionary.
		if (jsonData == null) return null;
		// The input and each row must be Dictionary<object, object>. These casts sit outside the
		// try, so a wrongly shaped input throws out of Converter and no table is returned.
		Dictionary<object, object> tmpdic = (Dictionary<object, object>)jsonData;
		Dictionary<int, TableBase> dic = new Dictionary<int, TableBase>(tmpdic.Count);
		foreach (var item in tmpdic)
		{
			// Unboxing needs an exact boxed int: a key stored as a boxed long throws
			// InvalidCastException here, outside the try.
			int key = (int)item.Key;
			Dictionary<object, object> value = (Dictionary<object, object>)item.Value;
			try
			{
				RoleUpStoneTable instance = new RoleUpStoneTable();
				instance.id = key;
				if (instance.data == null)
				{
					instance.data = new Dictionary<int, stRoleUpStoneParam>(value.Count);
				}
				else
				{
					instance.data.Clear();
				}
				foreach (var pair in value)
				{
					int idata = (int)pair.Key;
					Dictionary<object, object> valuedata = (Dictionary<object, object>)pair.Value;
					stRoleUpStoneParam instdata;
					instdata = default(stRoleUpStoneParam);
					// Every field is required: a missing name throws KeyNotFoundException and a
					// non-int value throws InvalidCastException, and the catch below handles both.
					instdata.CostMoney = (int)valuedata["CostMoney"];
					instdata.FifthAngle = (int)valuedata["FifthAngle"];
					instdata.FifthAngleAdd = (int)valuedata["FifthAngleAdd"];
					instdata.FirstAngle = (int)valuedata["FirstAngle"];
					instdata.FirstAngleAdd = (int)valuedata["FirstAngleAdd"];
					instdata.FirstAngleMoneyCost = (int)valuedata["FirstAngleMoneyCost"];
					instdata.FourthAngle = (int)valuedata["FourthAngle"];
					instdata.FourthAngleAdd = (int)valuedata["FourthAngleAdd"];
					instdata.FourthAngleMoneyCost = (int)valuedata["FourthAngleMoneyCost"];
					instdata.Num = (int)valuedata["Num"];
					instdata.SecondAngle = (int)valuedata["SecondAngle"];
					instdata.SecondAngleAdd = (int)valuedata["SecondAngleAdd"];
					instdata.SecondAngleMoneyCost = (int)valuedata["SecondAngleMoneyCost"];
					instdata.ThirdAngle = (int)valuedata["ThirdAngle"];
					instdata.ThirdAngleAdd = (int)valuedata["ThirdAngleAdd"];
					instdata.ThirdAngleMoneyCost = (int)valuedata["ThirdAngleMoneyCost"];
					instance.data.Add(idata, instdata);
				}

				// The table is added only after all its levels parse, so a failing table is left
				// out whole while the other tables are still returned.
				dic.Add(key, instance);
			}
			catch (System.Exception e)
			{
				Log.e("解析 RoleUpStoneTable 表格失败：{0}, {1}", key, e.StackTrace);
			}

		}

		return dic;
	}





	public struct stRoleUpStoneParam
	{
		public int CostMoney { get; set; }
		public int FifthAngle { get; set; }
		public int FifthAngleAdd { get; set; }
		public int FirstAngle { get; set; }
		public int FirstAngleAdd { get; set; }
		public int FirstAngleMoneyCost { get; set; }
		public int FourthAngle { get; set; }
		public int FourthAngleAdd { get; set; }
		public int FourthAngleMoneyCost { get; set; }
		public int Num { get; set; }
		public int SecondAngle { get; set; }
		public int SecondAngleAdd { get; set; }
		public int SecondAngleMoneyCost { get; set; }
		public int ThirdAngle { get; set; }
		public int ThirdAngleAdd { get; set; }
		public int ThirdAngleMoneyCost { get; set; }

		/// <summary>
		/// The field order here is the stream format. Deserialize reads the same sixteen values in
		/// the same order, so adding or moving a field means changing both methods together.
		/// </summary>
		public void Serialize(ref System.IO.Stream stream)
		{
			TableBase.WriteInteger(ref stream, CostMoney);
			TableBase.WriteInteger(ref stream, FifthAngle);
			TableBase.WriteInteger(ref stream, FifthAngleAdd);
			TableBase.WriteInteger(ref stream, FirstAngle);
			TableBase.WriteInteger(ref stream, FirstAngleAdd);
			TableBase.WriteInteger(ref stream, FirstAngleMoneyCost);
			TableBase.WriteInteger(ref stream, FourthAngle);
			TableBase.WriteInteger(ref stream, FourthAngleAdd);
			TableBase.WriteInteger(ref stream, FourthAngleMoneyCost);
			TableBase.WriteInteger(ref stream, Num);
			TableBase.WriteInteger(ref stream, SecondAngle);
			TableBase.WriteInteger(ref stream, SecondAngleAdd);
			TableBase.WriteInteger(ref stream, SecondAngleMoneyCost);
			TableBase.WriteInteger(ref stream, ThirdAngle);
			TableBase.WriteInteger(ref stream, ThirdAngleAdd);
			TableBase.WriteInteger(ref stream, ThirdAngleMoneyCost);
		}

		public void Deserialize(System.IO.Stream stream)
		{
			CostMoney = TableBase.ReadInteger(stream);
			FifthAngle = TableBase.ReadInteger(stream);
			FifthAngleAdd = TableBase.ReadInteger(stream);
			FirstAngle = TableBase.ReadInteger(stream);
			FirstAngleAdd = TableBase.ReadInteger(stream);
			FirstAngleMoneyCost = TableBase.ReadInteger(stream);
			FourthAngle = TableBase.ReadInteger(stream);
			FourthAngleAdd = TableBase.ReadInteger(stream);
			FourthAngleMoneyCost = TableBase.ReadInteger(stream);
			Num = TableBase.ReadInteger(stream);
			SecondAngle = TableBase.ReadInteger(stream);
			SecondAngleAdd = TableBase.ReadInteger(stream);
			SecondAngleMoneyCost = TableBase.ReadInteger(stream);
			ThirdAngle = TableBase.ReadInteger(stream);
			ThirdAngleAdd = TableBase.ReadInteger(stream);
			ThirdAngleMoneyCost = TableBase.ReadInteger(stream);

		}

	}

}
