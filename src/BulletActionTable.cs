/*
 * Holds, per id, an ordered list of bullet action steps, each a stBulletAction with integer,
 * string and Vector2 fields. In a stream, Parser reads a variant row count, and each row is its
 * id, a variant step count and that many step records, all back to back. Converter takes a
 * dictionary whose values are lists of step dictionaries and parses each step in order into Items.
 * The struct's Serialize and Deserialize must match field for field; Parse reads by key, so its
 * order is free.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

// ReSharper disable once CheckNamespace
public class BulletActionTable : TableBase
{
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	public struct stBulletAction
	{
	        public int ActionSequence { get; private set; }
	        public int Behit { get; private set; }
	        public int BehitShakeOffset { get; private set; }
	        public int BehitShakeTime { get; private set; }
	        public int DamagePercent { get; private set; }
	        public UnityEngine.Vector2 Decay { get; private set; }
	        public int HitEffectID { get; private set; }
	        public UnityEngine.Vector2 Inertia { get; private set; }
	        public UnityEngine.Vector2 Ranges { get; private set; }
	        public UnityEngine.Vector2 ScreenShake { get; private set; }
	        public int ScreenShakeTime { get; private set; }
	        public string Sound { get; private set; }
	        public int Speed { get; private set; }
	        public int StiffTime { get; private set; }
	        public int StiffType { get; private set; }
	        public UnityEngine.Vector2 TargetPosition { get; private set; }
	        public int TargetSpeed { get; private set; }
	        public UnityEngine.Vector2 Time { get; private set; }
		/// <summary>
		/// Writes through the static ref-stream helpers, since the struct has no stream of its own.
		/// </summary>
		public void Serialize(ref Stream stream)
		{
		      WriteInteger(ref stream, this.ActionSequence);
		      WriteInteger(ref stream, this.Behit);
		      WriteInteger(ref stream, this.BehitShakeOffset);
		      WriteInteger(ref stream, this.BehitShakeTime);
		      WriteInteger(ref stream, this.DamagePercent);
		      WriteVector2(ref stream, this.Decay);
		      WriteInteger(ref stream, this.HitEffectID);
		      WriteVector2(ref stream, this.Inertia);
		      WriteVector2(ref stream, this.Ranges);
		      WriteVector2(ref stream, this.ScreenShake);
		      WriteInteger(ref stream, this.ScreenShakeTime);
		      WriteString(ref stream, this.Sound);
		      WriteInteger(ref stream, this.Speed);
		      WriteInteger(ref stream, this.StiffTime);
		      WriteInteger(ref stream, this.StiffType);
		      WriteVector2(ref stream, this.TargetPosition);
		      WriteInteger(ref stream, this.TargetSpeed);
		      WriteVector2(ref stream, this.Time);
		}
		/// <summary>
		/// Reads fields in exactly the order Serialize writes them: integers and Vector2 values
		/// interleaved, with Sound in the middle.
		/// </summary>
		public void Deserialize(Stream stream)
		{
			this.ActionSequence= TableBase.ReadInteger(stream);
			this.Behit= TableBase.ReadInteger(stream);
			this.BehitShakeOffset= TableBase.ReadInteger(stream);
			this.BehitShakeTime= TableBase.ReadInteger(stream);
			this.DamagePercent= TableBase.ReadInteger(stream);
			this.Decay= TableBase.ReadVector2(stream);
			this.HitEffectID= TableBase.ReadInteger(stream);
			this.Inertia= TableBase.ReadVector2(stream);
			this.Ranges= TableBase.ReadVector2(stream);
			this.ScreenShake= TableBase.ReadVector2(stream);
			this.ScreenShakeTime= TableBase.ReadInteger(stream);
			this.Sound= TableBase.ReadString(stream);
			this.Speed= TableBase.ReadInteger(stream);
			this.StiffTime= TableBase.ReadInteger(stream);
			this.StiffType= TableBase.ReadInteger(stream);
			this.TargetPosition= TableBase.ReadVector2(stream);
			this.TargetSpeed= TableBase.ReadInteger(stream);
			this.Time= TableBase.ReadVector2(stream);
		}
		/// <summary>
		/// Scalar fields are read by direct key lookup and unboxing. A missing key, or a value that
		/// is not an exact boxed int or string, throws. The Vector2 fields go through
		/// StringUtil.GetVector2Field.
		/// </summary>
		public void Parse(Dictionary<object, object> jsonObj)
		{
			this.ActionSequence = (int)jsonObj["ActionSequence"];
			this.Behit = (int)jsonObj["Behit"];
			this.BehitShakeOffset = (int)jsonObj["BehitShakeOffset"];
			this.BehitShakeTime = (int)jsonObj["BehitShakeTime"];
			this.DamagePercent = (int)jsonObj["DamagePercent"];
			this.HitEffectID = (int)jsonObj["HitEffectID"];
			this.ScreenShakeTime = (int)jsonObj["ScreenShakeTime"];
			this.Sound = (string)jsonObj["Sound"];
			this.Speed = (int)jsonObj["Speed"];
			this.StiffTime = (int)jsonObj["StiffTime"];
			this.StiffType = (int)jsonObj["StiffType"];
			this.TargetSpeed = (int)jsonObj["TargetSpeed"];
			this.Decay = StringUtil.GetVector2Field(jsonObj, "Decay");
			this.Inertia = StringUtil.GetVector2Field(jsonObj, "Inertia");
			this.Ranges = StringUtil.GetVector2Field(jsonObj, "Ranges");
			this.ScreenShake = StringUtil.GetVector2Field(jsonObj, "ScreenShake");
			this.TargetPosition = StringUtil.GetVector2Field(jsonObj, "TargetPosition");
			this.Time = StringUtil.GetVector2Field(jsonObj, "Time");
		}
	}

    public List<stBulletAction> Items { get; private set; }
	public override void Dispose()
	{
		if (Items != null)
		{
			Items.Clear();
		}
		Items = null;
	}
	public override void Serialize(ref Stream stream)
	{
	      this.stream = stream;
		this.WriteInteger( this.id );
          
		// A null Items list is written as zero steps, so reading it back yields an empty list
		// rather than null.
		var count = this.Items == null ? 0 : this.Items.Count;
		WriteVariant(ref stream, count);
		for (var i = 0; i < count; i++)
		{
			this.Items[i].Serialize(ref stream);
		}
	}
	public override void Deserialize(Stream stream)
	{
		this.id= TableBase.ReadInteger(stream);
		var count = TableBase.ReadVariant(stream);
		// The list is always replaced, so steps from an earlier read are not kept.
		this.Items = new List<stBulletAction>(count);
            
		for (var i = 0; i < count; i++)
		{
			// The struct is filled while it is a local and only then added, because Add stores a
			// copy that later changes to value would not reach.
			var value = new stBulletAction();
			value.Deserialize(stream);
			Items.Add(value);
		}
	}
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		var count = TableBase.ReadVariant(stream);
		var res = new Dictionary<int, TableBase>(count);
		for (var i = 0; i < count; i++)
		{
			var value = new BulletActionTable();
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
			var key = (int)pair.Key;
			// This cast is outside the try, so an entry whose value is not a list escapes
			// Converter instead of being logged.
			var item = (List<object>)pair.Value;
			try
			{
				var iTable = new BulletActionTable();
				// Example: an entry with three step dictionaries yields Items.Count 3, in list
				// order. If the second step fails to parse, the whole row is dropped and logged.
				iTable.Items = new List<stBulletAction>(item.Count);
				iTable.id = key;
				for (var i = 0; i < item.Count; i++)
				{
					var action = new stBulletAction();
					action.Parse((Dictionary<object, object>)item[i]);
					iTable.Items.Add(action);
				}
				res.Add(key, iTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 BulletActionTable 表格失败：{0}, {1}", key, ex.StackTrace);
			}
		}
		return res;
	}
}
