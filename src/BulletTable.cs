/*
 * Describes one bullet type per id: integer behaviour codes, name and resource strings, and
 * Vector2/Vector3 offsets, ranges, rotation and scale. Rows come either from a binary stream,
 * where Parser reads a variant count and then each row back to back, or from JSON-derived
 * dictionaries through Converter. The binary layout groups fields by kind rather than following
 * property order, and Deserialize must mirror Serialize line for line.
 */
using System;
using System.Collections.Generic;
using System.IO;

// ReSharper disable once CheckNamespace
public class BulletTable : TableBase
{
    public int AttackType { get; private set; }
    public string Des { get; private set; }
    public string Effect { get; private set; }
    public int EffectFlyType { get; private set; }
    public int EffectType { get; private set; }
    public int Festroy { get; private set; }
    public int FestroyEffect { get; private set; }
    public int FollowType { get; private set; }
    public int LifeTime { get; private set; }
    public int MoveType { get; private set; }
    public string Name { get; private set; }
    public UnityEngine.Vector3 Offset { get; private set; }
    public UnityEngine.Vector3 Rotation { get; private set; }
    public UnityEngine.Vector3 Scale { get; private set; }
    public string Sound { get; private set; }
    public int SoundRepeat { get; private set; }
    public int Speed { get; private set; }
    public int StartDirectionRandomRange { get; private set; }
    public UnityEngine.Vector3 StartOffset { get; private set; }
    public UnityEngine.Vector2 StartRandomRange { get; private set; }
    public string TargetObjName { get; private set; }
    public UnityEngine.Vector3 TargetOffset { get; private set; }
    public UnityEngine.Vector2 TargetRandomRange { get; private set; }
    public int TargetType { get; private set; }
	public override void Dispose()
	{
	}
	/// <summary>
	/// After the id comes this layout: twelve integers, four strings, StartRandomRange,
	/// TargetObjName, TargetRandomRange, then five Vector3 values. A new field must be inserted at
	/// the same position here and in Deserialize.
	/// </summary>
	public override void Serialize(ref Stream stream)
	{
	      this.stream = stream;
		this.WriteInteger( this.id );
		WriteInteger(ref stream, this.AttackType);
		WriteInteger(ref stream, this.EffectFlyType);
		WriteInteger(ref stream, this.EffectType);
		WriteInteger(ref stream, this.Festroy);
		WriteInteger(ref stream, this.FestroyEffect);
		WriteInteger(ref stream, this.FollowType);
		WriteInteger(ref stream, this.LifeTime);
		WriteInteger(ref stream, this.MoveType);
		WriteInteger(ref stream, this.SoundRepeat);
		WriteInteger(ref stream, this.Speed);
		WriteInteger(ref stream, this.StartDirectionRandomRange);
		WriteInteger(ref stream, this.TargetType);
		WriteString(ref stream, this.Name);
		WriteString(ref stream, this.Des);
		WriteString(ref stream, this.Effect);
		WriteString(ref stream, this.Sound);
		WriteVector2(ref stream, this.StartRandomRange);
		WriteString(ref stream, this.TargetObjName);
		WriteVector2(ref stream, this.TargetRandomRange);
		WriteVector3(ref stream, this.Offset);
		WriteVector3(ref stream, this.Rotation);
		WriteVector3(ref stream, this.Scale);
		WriteVector3(ref stream, this.StartOffset);
		WriteVector3(ref stream, this.TargetOffset);
	}
	/// <summary>
	/// Reads the same sequence Serialize writes. TargetObjName sits between the two Vector2 reads
	/// because it is written between the two range vectors.
	/// </summary>
	public override void Deserialize(Stream stream)
	{
		this.id= TableBase.ReadInteger(stream);
		this.AttackType= TableBase.ReadInteger(stream);
		this.EffectFlyType= TableBase.ReadInteger(stream);
		this.EffectType= TableBase.ReadInteger(stream);
		this.Festroy= TableBase.ReadInteger(stream);
		this.FestroyEffect= TableBase.ReadInteger(stream);
		this.FollowType= TableBase.ReadInteger(stream);
		this.LifeTime= TableBase.ReadInteger(stream);
		this.MoveType= TableBase.ReadInteger(stream);
		this.SoundRepeat= TableBase.ReadInteger(stream);
		this.Speed= TableBase.ReadInteger(stream);
		this.StartDirectionRandomRange= TableBase.ReadInteger(stream);
		this.TargetType= TableBase.ReadInteger(stream);
		this.Name= TableBase.ReadString(stream);
		this.Des= TableBase.ReadString(stream);
		this.Effect= TableBase.ReadString(stream);
		this.Sound= TableBase.ReadString(stream);
		this.StartRandomRange= TableBase.ReadVector2(stream);
		this.TargetObjName= TableBase.ReadString(stream);
		this.TargetRandomRange= TableBase.ReadVector2(stream);
		this.Offset= TableBase.ReadVector3(stream);
		this.Rotation= TableBase.ReadVector3(stream);
		this.Scale= TableBase.ReadVector3(stream);
		this.StartOffset= TableBase.ReadVector3(stream);
		this.TargetOffset= TableBase.ReadVector3(stream);
	}
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		// Each record is read in full before the next, so one mis-sized field shifts every later
		// row. A repeated id makes Add throw and stops the whole parse.
		var count = TableBase.ReadVariant(stream);
		var res = new Dictionary<int, TableBase>(count);
		for (var i = 0; i < count; i++)
		{
			var value = new BulletTable();
			value.Deserialize(stream);
			res.Add(value.id, value);
		}
		return res;
	}
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if(jsonData == null)
		{
			return null;
		}

		var jsonObj = (Dictionary<object, object>)jsonData;
		var res = new Dictionary<int, TableBase>(jsonObj.Count);
		foreach (var pair in jsonObj)
		{
			// These casts happen before the try, so a key that is not an int, or a value that is
			// not a dictionary, is not caught here.
			var key = (int)pair.Key;
			var item = (Dictionary<object, object>)pair.Value;
			try
			{
				var iTable = new BulletTable();
				iTable.id = key;
				iTable.AttackType = (int)item["AttackType"];
				// String fields use ToString, so numbers are accepted as text. A missing key
				// throws KeyNotFoundException and a null value throws NullReferenceException;
				// either is logged and the row skipped.
				iTable.Des = item["Des"].ToString();
				iTable.Effect = item["Effect"].ToString();
				iTable.EffectFlyType = (int)item["EffectFlyType"];
				iTable.EffectType = (int)item["EffectType"];
				iTable.Festroy = (int)item["Festroy"];
				iTable.FestroyEffect = (int)item["FestroyEffect"];
				iTable.FollowType = (int)item["FollowType"];
				iTable.LifeTime = (int)item["LifeTime"];
				iTable.MoveType = (int)item["MoveType"];
				iTable.Name = item["Name"].ToString();
				// Vector fields convert the raw config value through PocHelper, while integer
				// fields need an exact boxed int.
				iTable.Offset = PocHelper.ConvertCfgVector3(item["Offset"]);
				iTable.Rotation = PocHelper.ConvertCfgVector3(item["Rotation"]);
				iTable.Scale = PocHelper.ConvertCfgVector3(item["Scale"]);
				iTable.Sound = item["Sound"].ToString();
				iTable.SoundRepeat = (int)item["SoundRepeat"];
				iTable.Speed = (int)item["Speed"];
				iTable.StartDirectionRandomRange = (int)item["StartDirectionRandomRange"];
				iTable.StartOffset = PocHelper.ConvertCfgVector3(item["StartOffset"]);
				iTable.StartRandomRange = PocHelper.ConvertCfgVector2(item["StartRandomRange"]);
				iTable.TargetObjName = item["TargetObjName"].ToString();
				iTable.TargetOffset = PocHelper.ConvertCfgVector3(item["TargetOffset"]);
				iTable.TargetRandomRange = PocHelper.ConvertCfgVector2(item["TargetRandomRange"]);
				iTable.TargetType = (int)item["TargetType"];
				
				// Only rows that convert fully reach the result, so the returned dictionary can
				// hold fewer entries than the input.
				res.Add(key, iTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 BulletTable 表格失败：{0}, {1}", key, ex.StackTrace);
			}
		}
		return res;
	}
}
