/*
 * Holds one row that maps relation ids to lists of integer lists, keyed by the inherited id, and
 * converts it between a binary stream and parsed JSON-like dictionaries. Serialize writes the id
 * and the entry count, then for each entry the relation id, an outer count, and each inner list as
 * a count plus integers. Deserialize reads that same layout back. Parser reads many rows by count,
 * and Converter builds rows from dictionaries, dropping and logging any row that fails.
 */
using System.IO;
using System.Collections.Generic;
public class HeroRelationExtraAttrTable : TableBase
{
	public Dictionary<int, HeroRelationExtraAttr> heroRelationExtraAttrData;
	public struct HeroRelationExtraAttr
	{
		public List<List<int>> HeroRelationExtraAttrList;
		public void Dispose()
		{
			if (HeroRelationExtraAttrList != null)
			{
				for (int i = 0; i < HeroRelationExtraAttrList.Count; i++)
				{
					HeroRelationExtraAttrList[i].Clear();
				}
				HeroRelationExtraAttrList.Clear();
				HeroRelationExtraAttrList = null;
			}
		}
	}
	
	/// <summary>
	/// Clears every inner list and then the outer list of each entry, through struct copies that
	/// still refer to the same list objects. It then empties the dictionary and sets it to null.
	/// </summary>
	public override void Dispose()
	{
		if (heroRelationExtraAttrData != null)
		{
			foreach(KeyValuePair<int, HeroRelationExtraAttr> entry in heroRelationExtraAttrData)
			{
				entry.Value.Dispose();
			}
			heroRelationExtraAttrData.Clear();
			heroRelationExtraAttrData = null;
		}
	}
	
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(id);
		int cnt = (heroRelationExtraAttrData == null) ? 0 : heroRelationExtraAttrData.Count;
		WriteVariant(ref stream, cnt);
		// The guard keeps foreach away from a null dictionary; a null dictionary and an empty one
		// both serialize as count 0.
		if (cnt > 0)
		{
			foreach(KeyValuePair<int, HeroRelationExtraAttr> entry in heroRelationExtraAttrData)
			{
				int relation_id0 = entry.Key;
				HeroRelationExtraAttr extraAttr1 = entry.Value;
				this.WriteInteger(relation_id0);
				WriteVariant(ref stream, extraAttr1.HeroRelationExtraAttrList.Count);
				for (int l1 = 0; l1 < extraAttr1.HeroRelationExtraAttrList.Count; l1++)
				{
					List<int> heroRelationExtraAttrList2 = extraAttr1.HeroRelationExtraAttrList[l1];
					WriteVariant(ref stream, heroRelationExtraAttrList2.Count);
					for (int l2 = 0; l2 < heroRelationExtraAttrList2.Count; l2++)
					{
						this.WriteInteger(heroRelationExtraAttrList2[l2]);
					}
				}
			}
		}
	}
	
	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);
		int cnt_0 = ReadVariant(stream);
		// Always allocates a new dictionary, replacing any data the instance held before.
		heroRelationExtraAttrData = new Dictionary<int, HeroRelationExtraAttr>(cnt_0);
		for (int i_0 = 0; i_0 < cnt_0; i_0++)
		{
			int relation_id1 = ReadInteger(stream);
			HeroRelationExtraAttr extraAttr2;
			// A failure inside this block is logged, and reading moves on to the next entry. A
			// repeated relation id throws only at Add, after all of that entry's values were read,
			// so the stream stays aligned and only that entry is lost.
			try
			{
				var cnt_1 = ReadVariant(stream);
				extraAttr2.HeroRelationExtraAttrList = new List<List<int>>(cnt_1);
				for (int i_1 = 0; i_1 < cnt_1; i_1++)
				{
					var cnt_2 = ReadVariant(stream);
					List<int> HeroRelationExtraAttrList3 = new List<int>();
					for (int i_2 = 0; i_2 < cnt_2; i_2++)
					{
						HeroRelationExtraAttrList3.Add(ReadInteger(stream));
					}
					extraAttr2.HeroRelationExtraAttrList.Add(HeroRelationExtraAttrList3);
				}
				heroRelationExtraAttrData.Add(relation_id1, extraAttr2);
			}
			catch (System.Exception e)
			{
				Log.e("解析 HeroRelationExtraAttr 表格失败：{0}, {1}", id, e.StackTrace);
			}
		}
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		var cnt = ReadVariant(stream);
		Dictionary<int, TableBase> mapper = new Dictionary<int, TableBase>(cnt);
		for (int i = 0; i < cnt; i++)
		{
			HeroRelationExtraAttrTable table = new HeroRelationExtraAttrTable();
			table.Deserialize(stream);
			mapper.Add(table.id, table);
		}
		return mapper;
	}

	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}
		Dictionary<object, object> jsonObject = (Dictionary<object, object>)jsonData;
		Dictionary<int, TableBase> mapping = new Dictionary<int, TableBase>(jsonObject.Count);
		foreach(var jsonValue in jsonObject)
		{
			// These casts sit outside the try, so a bad key or row value stops the whole
			// conversion rather than one row.
			int id = (int)jsonValue.Key;
			Dictionary<object, object> heroRelationExtraAttrData = (Dictionary<object, object>)jsonValue.Value;
			try
			{
				HeroRelationExtraAttrTable data = new HeroRelationExtraAttrTable();
				data.heroRelationExtraAttrData = new Dictionary<int, HeroRelationExtraAttr>();
				data.id = id;

				// Each key is a relation id and each value is a list of lists of boxed ints; for
				// example, {7: [[1, 2], [3]]} gives relation 7 the lists [1, 2] and [3]. Any bad
				// cell drops the whole row, because mapping.Add comes last.
				foreach(var relationData in heroRelationExtraAttrData)
				{
					int relationId = (int)relationData.Key;
					var relationArray0 = (List<object>)relationData.Value;

					HeroRelationExtraAttr relationExtraAttr;
					relationExtraAttr.HeroRelationExtraAttrList = new List<List<int>>();
					for (int l0=0;l0<relationArray0.Count;l0++)
					{
						var relationArray1 = (List<object>)relationArray0[l0];
						List<int> cells = new List<int>();
						for (int l1=0;l1<relationArray1.Count;l1++)
						{
							cells.Add((int)relationArray1[l1]);
						}
						relationExtraAttr.HeroRelationExtraAttrList.Add(cells);
					}
					data.heroRelationExtraAttrData.Add(relationId, relationExtraAttr);
				}

				mapping.Add(id, data);
			}
			catch (System.Exception e)
			{
				Log.e("解析 HeroRelationExtraAttrTable 表格失败：{0}, {1}", id, e.StackTrace);
			}
		}
		return mapping;
	}
}
