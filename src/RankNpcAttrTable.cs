/*
 * Holds one row of integer attributes plus an integer array of skill levels, keyed by id.
 * Serialize and Deserialize handle the id, then Attack, Buff1, Buff2, Life, MagicAttack,
 * MagicDefense, NpcQuality, NpcStar, PhysicsDefense and SkillLevels in one fixed order, and Parser
 * depends on that order to read rows back to back. Converter fills the same properties from a
 * field dictionary whose key names differ slightly in places.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class RankNpcAttrTable : TableBase
{
	public int Attack
	{
		get;
		private set;
	}

	public int Buff1
	{
		get;
		private set;
	}

	public int Buff2
	{
		get;
		private set;
	}

	public int Life
	{
		get;
		private set;
	}

	public int MagicAttack
	{
		get;
		private set;
	}

	public int MagicDefense
	{
		get;
		private set;
	}

	public int NpcQuality
	{
		get;
		private set;
	}

	public int NpcStar
	{
		get;
		private set;
	}

	public int PhysicsDefense
	{
		get;
		private set;
	}

	public int[] SkillLevels
	{
		get;
		private set;
	}

	[NoToLua]
	public override void Dispose()
	{
		// Only the array needs releasing, since the other properties are plain integers.
		this.SkillLevels = null;
	}

	[NoToLua]
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(this.id);
		// Write order must match the read order in Deserialize field for field; adding a field to
		// one but not the other shifts every later value.
		this.WriteInteger(this.Attack);
		this.WriteInteger(this.Buff1);
		this.WriteInteger(this.Buff2);
		this.WriteInteger(this.Life);
		this.WriteInteger(this.MagicAttack);
		this.WriteInteger(this.MagicDefense);
		this.WriteInteger(this.NpcQuality);
		this.WriteInteger(this.NpcStar);
		this.WriteInteger(this.PhysicsDefense);
		this.WriteIntegerArray(this.SkillLevels);
	}

	[NoToLua]
	public override void Deserialize(Stream stream)
	{
		this.id = TableBase.ReadInteger(stream);
		this.Attack = TableBase.ReadInteger(stream);
		this.Buff1 = TableBase.ReadInteger(stream);
		this.Buff2 = TableBase.ReadInteger(stream);
		this.Life = TableBase.ReadInteger(stream);
		this.MagicAttack = TableBase.ReadInteger(stream);
		this.MagicDefense = TableBase.ReadInteger(stream);
		this.NpcQuality = TableBase.ReadInteger(stream);
		this.NpcStar = TableBase.ReadInteger(stream);
		this.PhysicsDefense = TableBase.ReadInteger(stream);
		this.SkillLevels = TableBase.ReadIntegerArray(stream);
	}

	[NoToLua]
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int rowCount = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(rowCount);
		for (int i = 0; i < rowCount; i++)
		{
			RankNpcAttrTable rankNpcAttrTable = new RankNpcAttrTable();
			rankNpcAttrTable.Deserialize(stream);
			rows.Add(rankNpcAttrTable.id, rankNpcAttrTable);
		}
		return rows;
	}

	[NoToLua]
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}
		Dictionary<object, object> source = (Dictionary<object, object>)jsonData;
		Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(source.Count);
		foreach (KeyValuePair<object, object> entry in source)
		{
			// The row id and field dictionary are cast before the try, so a bad entry there stops
			// the conversion.
			int rowId = (int)entry.Key;
			Dictionary<object, object> fields = (Dictionary<object, object>)entry.Value;
			try
			{
				RankNpcAttrTable rankNpcAttrTable = new RankNpcAttrTable();
				rankNpcAttrTable.id = rowId;
				rankNpcAttrTable.Attack = (int)fields["Attack"];
				// Source keys Buff_1, Buff_2 and SkillLevel differ from the property names, and
				// every key must exist, or the row is logged and skipped.
				rankNpcAttrTable.Buff1 = (int)fields["Buff_1"];
				rankNpcAttrTable.Buff2 = (int)fields["Buff_2"];
				rankNpcAttrTable.Life = (int)fields["Life"];
				rankNpcAttrTable.MagicAttack = (int)fields["MagicAttack"];
				rankNpcAttrTable.MagicDefense = (int)fields["MagicDefense"];
				rankNpcAttrTable.NpcQuality = (int)fields["NpcQuality"];
				rankNpcAttrTable.NpcStar = (int)fields["NpcStar"];
				rankNpcAttrTable.PhysicsDefense = (int)fields["PhysicsDefense"];
				// SkillLevels comes from ConvertIntArray here, is written with WriteIntegerArray
				// and is read with ReadIntegerArray.
				rankNpcAttrTable.SkillLevels = TableBase.ConvertIntArray(fields["SkillLevel"]);
				rows.Add(rowId, rankNpcAttrTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 RankNpcAttrTable 表格失败：{0}, {1}", new object[]
				{
					rowId,
					ex.StackTrace
				});
			}
		}
		return rows;
	}
}
