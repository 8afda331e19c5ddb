/*
 * Holds one row of recommended equipment ids as fifteen integer lists, grouped into five tiers of
 * three and keyed by the inherited id, and moves that row between three forms. Serialize writes
 * the id and then each list as a variant count followed by its integers. Deserialize reads the
 * same fields back in the same fixed order, so the two methods must always change together. Parser
 * reads a count-prefixed sequence of such rows from a binary stream into a dictionary by id.
 * Converter builds the same kind of dictionary from already-parsed JSON-like dictionaries,
 * skipping and logging any row that fails.
 */
using System.IO;
using System.Collections.Generic;
/// <summary>
/// Derives from TableBase, which supplies id, the stream field and the read and write helpers used
/// below; instances are created by the static Parser and Converter methods.
/// </summary>
public class HeroEquipmentRecommendationTable : TableBase
{
	/// <summary>
	/// Each tier has a main list and two companion lists for normal and elite scene ranges; the
	/// setters are private, so all fifteen lists are assigned only inside this class.
	/// </summary>
	public List<int> EquipmentGreen { get; private set; }
	public List<int> EquipmentGreenNormalSceneRange { get; private set; }
	public List<int> EquipmentGreenEliteSceneRange { get; private set; }
	public List<int> EquipmentBlue { get; private set; }
	public List<int> EquipmentBlueNormalSceneRange { get; private set; }
	public List<int> EquipmentBlueEliteSceneRange { get; private set; }
	public List<int> EquipmentPurple { get; private set; }
	public List<int> EquipmentPurpleNormalSceneRange { get; private set; }
	public List<int> EquipmentPurpleEliteSceneRange { get; private set; }
	public List<int> EquipmentOrange { get; private set; }
	public List<int> EquipmentOrangeNormalSceneRange { get; private set; }
	public List<int> EquipmentOrangeEliteSceneRange { get; private set; }
	public List<int> EquipmentExclusive { get; private set; }
	public List<int> EquipmentExclusiveNormalSceneRange { get; private set; }
	public List<int> EquipmentExclusiveEliteSceneRange { get; private set; }

	/// <summary>
	/// Empties each list before dropping the reference, so any other holder of the same list object
	/// also sees it empty. After this call every list property is null, id is left unchanged, and a
	/// later Serialize writes a zero count for each list.
	/// </summary>
	public override void Dispose()
	{
		if (EquipmentExclusiveEliteSceneRange != null) EquipmentExclusiveEliteSceneRange.Clear();
		EquipmentExclusiveEliteSceneRange = null;
		if (EquipmentExclusiveNormalSceneRange != null) EquipmentExclusiveNormalSceneRange.Clear();
		EquipmentExclusiveNormalSceneRange = null;
		if (EquipmentExclusive != null) EquipmentExclusive.Clear();
		EquipmentExclusive = null;
		if (EquipmentOrangeEliteSceneRange != null) EquipmentOrangeEliteSceneRange.Clear();
		EquipmentOrangeEliteSceneRange = null;
		if (EquipmentOrangeNormalSceneRange != null) EquipmentOrangeNormalSceneRange.Clear();
		EquipmentOrangeNormalSceneRange = null;
		if (EquipmentOrange != null) EquipmentOrange.Clear();
		EquipmentOrange = null;
		if (EquipmentPurpleEliteSceneRange != null) EquipmentPurpleEliteSceneRange.Clear();
		EquipmentPurpleEliteSceneRange = null;
		if (EquipmentPurpleNormalSceneRange != null) EquipmentPurpleNormalSceneRange.Clear();
		EquipmentPurpleNormalSceneRange = null;
		if (EquipmentPurple != null) EquipmentPurple.Clear();
		EquipmentPurple = null;
		if (EquipmentGreen != null) EquipmentGreen.Clear();
		EquipmentGreen = null;
		if (EquipmentGreenNormalSceneRange != null) EquipmentGreenNormalSceneRange.Clear();
		EquipmentGreenNormalSceneRange = null;
		if (EquipmentGreenEliteSceneRange != null) EquipmentGreenEliteSceneRange.Clear();
		EquipmentGreenEliteSceneRange = null;
		if (EquipmentBlue != null) EquipmentBlue.Clear();
		EquipmentBlue = null;
		if (EquipmentBlueNormalSceneRange != null) EquipmentBlueNormalSceneRange.Clear();
		EquipmentBlueNormalSceneRange = null;
		if (EquipmentBlueEliteSceneRange != null) EquipmentBlueEliteSceneRange.Clear();
		EquipmentBlueEliteSceneRange = null;
	}

	/// <summary>
	/// Stores the stream in the inherited field first, because the WriteInteger calls take no
	/// stream argument; WriteVariant is given the same field by reference.
	/// </summary>
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(id);
		// A null list is written as count 0 with no elements, so Deserialize brings it back as an
		// empty list rather than null. For example, EquipmentGreen = [101, 102] writes 2, 101, 102
		// here, and if every other list were null the record would end with fourteen zero counts.
		var cnt_0 = (EquipmentGreen == null) ? 0 : EquipmentGreen.Count;
		WriteVariant(ref this.stream, cnt_0);
		for (int i_0 = 0; i_0 < cnt_0; i_0++)
		{
			this.WriteInteger(EquipmentGreen[i_0]);
		}
		var cnt_1 = (EquipmentGreenNormalSceneRange == null) ? 0 : EquipmentGreenNormalSceneRange.Count;
		WriteVariant(ref this.stream, cnt_1);
		for (int i_1 = 0; i_1 < cnt_1; i_1++)
		{
			this.WriteInteger(EquipmentGreenNormalSceneRange[i_1]);
		}
		var cnt_2 = (EquipmentGreenEliteSceneRange == null) ? 0 : EquipmentGreenEliteSceneRange.Count;
		WriteVariant(ref this.stream, cnt_2);
		for (int i_2 = 0; i_2 < cnt_2; i_2++)
		{
			this.WriteInteger(EquipmentGreenEliteSceneRange[i_2]);
		}
		var cnt_3 = (EquipmentBlue == null) ? 0 : EquipmentBlue.Count;
		WriteVariant(ref this.stream, cnt_3);
		for (int i_3 = 0; i_3 < cnt_3; i_3++)
		{
			this.WriteInteger(EquipmentBlue[i_3]);
		}
		var cnt_4 = (EquipmentBlueNormalSceneRange == null) ? 0 : EquipmentBlueNormalSceneRange.Count;
		WriteVariant(ref this.stream, cnt_4);
		for (int i_4 = 0; i_4 < cnt_4; i_4++)
		{
			this.WriteInteger(EquipmentBlueNormalSceneRange[i_4]);
		}
		var cnt_5 = (EquipmentBlueEliteSceneRange == null) ? 0 : EquipmentBlueEliteSceneRange.Count;
		WriteVariant(ref this.stream, cnt_5);
		for (int i_5 = 0; i_5 < cnt_5; i_5++)
		{
			this.WriteInteger(EquipmentBlueEliteSceneRange[i_5]);
		}
		var cnt_6 = (EquipmentPurple == null) ? 0 : EquipmentPurple.Count;
		WriteVariant(ref this.stream, cnt_6);
		for (int i_6 = 0; i_6 < cnt_6; i_6++)
		{
			this.WriteInteger(EquipmentPurple[i_6]);
		}
		var cnt_7 = (EquipmentPurpleNormalSceneRange == null) ? 0 : EquipmentPurpleNormalSceneRange.Count;
		WriteVariant(ref this.stream, cnt_7);
		for (int i_7 = 0; i_7 < cnt_7; i_7++)
		{
			this.WriteInteger(EquipmentPurpleNormalSceneRange[i_7]);
		}
		var cnt_8 = (EquipmentPurpleEliteSceneRange == null) ? 0 : EquipmentPurpleEliteSceneRange.Count;
		WriteVariant(ref this.stream, cnt_8);
		for (int i_8 = 0; i_8 < cnt_8; i_8++)
		{
			this.WriteInteger(EquipmentPurpleEliteSceneRange[i_8]);
		}
		var cnt_9 = (EquipmentOrange == null) ? 0 : EquipmentOrange.Count;
		WriteVariant(ref this.stream, cnt_9);
		for (int i_9 = 0; i_9 < cnt_9; i_9++)
		{
			this.WriteInteger(EquipmentOrange[i_9]);
		}
		var cnt_10 = (EquipmentOrangeNormalSceneRange == null) ? 0 : EquipmentOrangeNormalSceneRange.Count;
		WriteVariant(ref this.stream, cnt_10);
		for (int i_10 = 0; i_10 < cnt_10; i_10++)
		{
			this.WriteInteger(EquipmentOrangeNormalSceneRange[i_10]);
		}
		var cnt_11 = (EquipmentOrangeEliteSceneRange == null) ? 0 : EquipmentOrangeEliteSceneRange.Count;
		WriteVariant(ref this.stream, cnt_11);
		for (int i_11 = 0; i_11 < cnt_11; i_11++)
		{
			this.WriteInteger(EquipmentOrangeEliteSceneRange[i_11]);
		}
		var cnt_12 = (EquipmentExclusive == null) ? 0 : EquipmentExclusive.Count;
		WriteVariant(ref this.stream, cnt_12);
		for (int i_12 = 0; i_12 < cnt_12; i_12++)
		{
			this.WriteInteger(EquipmentExclusive[i_12]);
		}
		var cnt_13 = (EquipmentExclusiveNormalSceneRange == null) ? 0 : EquipmentExclusiveNormalSceneRange.Count;
		WriteVariant(ref this.stream, cnt_13);
		for (int i_13 = 0; i_13 < cnt_13; i_13++)
		{
			this.WriteInteger(EquipmentExclusiveNormalSceneRange[i_13]);
		}
		// This is the last field written; Deserialize stops reading after its counterpart, so any
		// new list must be added at the same position in both methods.
		var cnt_14 = (EquipmentExclusiveEliteSceneRange == null) ? 0 : EquipmentExclusiveEliteSceneRange.Count;
		WriteVariant(ref this.stream, cnt_14);
		for (int i_14 = 0; i_14 < cnt_14; i_14++)
		{
			this.WriteInteger(EquipmentExclusiveEliteSceneRange[i_14]);
		}
	}

	/// <summary>
	/// Reads the fields in exactly the order Serialize wrote them: the id, then for each of the
	/// fifteen lists a variant count and that many integers. Nothing in the stream marks where one
	/// field ends, so reading out of order or skipping a field shifts every later value.
	/// </summary>
	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);
		// Counts are read with ReadVariant and elements with ReadInteger, matching the two
		// encodings Serialize uses; swapping them would misread the rest of the record.
		var cnt_0 = ReadVariant(stream);
		// An existing list is cleared and refilled, so a reused instance keeps its list objects,
		// while a new list is sized to the count just read. A count of zero yields an empty list,
		// never null.
		if (EquipmentGreen == null)
		{
			EquipmentGreen = new List<int>(cnt_0);
		}
		else
		{
			EquipmentGreen.Clear();
		}
		for (int i_0 = 0; i_0 < cnt_0; i_0++)
		{
			EquipmentGreen.Add(ReadInteger(stream));
		}
		var cnt_1 = ReadVariant(stream);
		if (EquipmentGreenNormalSceneRange == null)
		{
			EquipmentGreenNormalSceneRange = new List<int>(cnt_1);
		}
		else
		{
			EquipmentGreenNormalSceneRange.Clear();
		}
		for (int i_1 = 0; i_1 < cnt_1; i_1++)
		{
			EquipmentGreenNormalSceneRange.Add(ReadInteger(stream));
		}
		var cnt_2 = ReadVariant(stream);
		if (EquipmentGreenEliteSceneRange == null)
		{
			EquipmentGreenEliteSceneRange = new List<int>(cnt_2);
		}
		else
		{
			EquipmentGreenEliteSceneRange.Clear();
		}
		for (int i_2 = 0; i_2 < cnt_2; i_2++)
		{
			EquipmentGreenEliteSceneRange.Add(ReadInteger(stream));
		}
		var cnt_3 = ReadVariant(stream);
		if (EquipmentBlue == null)
		{
			EquipmentBlue = new List<int>(cnt_3);
		}
		else
		{
			EquipmentBlue.Clear();
		}
		for (int i_3 = 0; i_3 < cnt_3; i_3++)
		{
			EquipmentBlue.Add(ReadInteger(stream));
		}
		var cnt_4 = ReadVariant(stream);
		if (EquipmentBlueNormalSceneRange == null)
		{
			EquipmentBlueNormalSceneRange = new List<int>(cnt_4);
		}
		else
		{
			EquipmentBlueNormalSceneRange.Clear();
		}
		for (int i_4 = 0; i_4 < cnt_4; i_4++)
		{
			EquipmentBlueNormalSceneRange.Add(ReadInteger(stream));
		}
		var cnt_5 = ReadVariant(stream);
		if (EquipmentBlueEliteSceneRange == null)
		{
			EquipmentBlueEliteSceneRange = new List<int>(cnt_5);
		}
		else
		{
			EquipmentBlueEliteSceneRange.Clear();
		}
		for (int i_5 = 0; i_5 < cnt_5; i_5++)
		{
			EquipmentBlueEliteSceneRange.Add(ReadInteger(stream));
		}
		var cnt_6 = ReadVariant(stream);
		if (EquipmentPurple == null)
		{
			EquipmentPurple = new List<int>(cnt_6);
		}
		else
		{
			EquipmentPurple.Clear();
		}
		for (int i_6 = 0; i_6 < cnt_6; i_6++)
		{
			EquipmentPurple.Add(ReadInteger(stream));
		}
		var cnt_7 = ReadVariant(stream);
		if (EquipmentPurpleNormalSceneRange == null)
		{
			EquipmentPurpleNormalSceneRange = new List<int>(cnt_7);
		}
		else
		{
			EquipmentPurpleNormalSceneRange.Clear();
		}
		for (int i_7 = 0; i_7 < cnt_7; i_7++)
		{
			EquipmentPurpleNormalSceneRange.Add(ReadInteger(stream));
		}
		var cnt_8 = ReadVariant(stream);
		if (EquipmentPurpleEliteSceneRange == null)
		{
			EquipmentPurpleEliteSceneRange = new List<int>(cnt_8);
		}
		else
		{
			EquipmentPurpleEliteSceneRange.Clear();
		}
		for (int i_8 = 0; i_8 < cnt_8; i_8++)
		{
			EquipmentPurpleEliteSceneRange.Add(ReadInteger(stream));
		}
		var cnt_9 = ReadVariant(stream);
		if (EquipmentOrange == null)
		{
			EquipmentOrange = new List<int>(cnt_9);
		}
		else
		{
			EquipmentOrange.Clear();
		}
		for (int i_9 = 0; i_9 < cnt_9; i_9++)
		{
			EquipmentOrange.Add(ReadInteger(stream));
		}
		var cnt_10 = ReadVariant(stream);
		if (EquipmentOrangeNormalSceneRange == null)
		{
			EquipmentOrangeNormalSceneRange = new List<int>(cnt_10);
		}
		else
		{
			EquipmentOrangeNormalSceneRange.Clear();
		}
		for (int i_10 = 0; i_10 < cnt_10; i_10++)
		{
			EquipmentOrangeNormalSceneRange.Add(ReadInteger(stream));
		}
		var cnt_11 = ReadVariant(stream);
		if (EquipmentOrangeEliteSceneRange == null)
		{
			EquipmentOrangeEliteSceneRange = new List<int>(cnt_11);
		}
		else
		{
			EquipmentOrangeEliteSceneRange.Clear();
		}
		for (int i_11 = 0; i_11 < cnt_11; i_11++)
		{
			EquipmentOrangeEliteSceneRange.Add(ReadInteger(stream));
		}
		var cnt_12 = ReadVariant(stream);
		if (EquipmentExclusive == null)
		{
			EquipmentExclusive = new List<int>(cnt_12);
		}
		else
		{
			EquipmentExclusive.Clear();
		}
		for (int i_12 = 0; i_12 < cnt_12; i_12++)
		{
			EquipmentExclusive.Add(ReadInteger(stream));
		}
		var cnt_13 = ReadVariant(stream);
		if (EquipmentExclusiveNormalSceneRange == null)
		{
			EquipmentExclusiveNormalSceneRange = new List<int>(cnt_13);
		}
		else
		{
			EquipmentExclusiveNormalSceneRange.Clear();
		}
		for (int i_13 = 0; i_13 < cnt_13; i_13++)
		{
			EquipmentExclusiveNormalSceneRange.Add(ReadInteger(stream));
		}
		var cnt_14 = ReadVariant(stream);
		if (EquipmentExclusiveEliteSceneRange == null)
		{
			EquipmentExclusiveEliteSceneRange = new List<int>(cnt_14);
		}
		else
		{
			EquipmentExclusiveEliteSceneRange.Clear();
		}
		for (int i_14 = 0; i_14 < cnt_14; i_14++)
		{
			EquipmentExclusiveEliteSceneRange.Add(ReadInteger(stream));
		}
	}

	/// <summary>
	/// Expects a variant row count followed by that many rows in Serialize's format, each read by a
	/// fresh instance. Dictionary.Add throws on a repeated id and nothing here catches it, so a
	/// single duplicate aborts the whole parse. A count of 0 gives an empty dictionary.
	/// </summary>
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		var cnt = ReadVariant(stream);
		Dictionary<int, TableBase> mapper = new Dictionary<int, TableBase>(cnt);
		for (int i = 0; i < cnt; i++)
		{
			HeroEquipmentRecommendationTable table = new HeroEquipmentRecommendationTable();
			table.Deserialize(stream);
			mapper.Add(table.id, table);
		}
		return mapper;
	}

	/// <summary>
	/// Expects a dictionary whose keys are boxed ints and whose values are per-row dictionaries
	/// with a string key for each of the fifteen arrays. Returns null for null input; otherwise it
	/// returns a dictionary holding only the rows that converted without an exception.
	/// </summary>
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
			// These two casts run outside the try, so a key that is not a boxed int, or a value
			// that is not a dictionary, ends the whole conversion with an exception instead of
			// skipping one row.
			int id = (int)jsonValue.Key;
			Dictionary<object, object> heroEquipmentRecommendationData = (Dictionary<object, object>)jsonValue.Value;
			// Any failure inside this block drops only the current row, such as a missing key
			// (KeyNotFoundException) or a value of the wrong type (InvalidCastException). Because
			// mapping.Add is the last step, a partly filled row is never stored, and the loop
			// moves on to the next row.
			try
			{
				HeroEquipmentRecommendationTable data = new HeroEquipmentRecommendationTable();
				data.id = id;
				// Each lookup must use the exact key string found in the source data. String keys
				// compare by value, and the cast requires the stored value to be a List<object>.
				var EquipmentGreenArray0 = (List<object>)heroEquipmentRecommendationData[(object)"equipment_green"];
				if (data.EquipmentGreen == null)
				{
					data.EquipmentGreen = new List<int>(EquipmentGreenArray0.Count);
				}
				else
				{
					data.EquipmentGreen.Clear();
				}
				for (int l0 = 0; l0 < EquipmentGreenArray0.Count; l0++)
				{
					// This is an unboxing cast, so a boxed long or double throws here even when it
					// holds a whole number, and the row is lost. For example, [3, 4] gives
					// EquipmentGreen = [3, 4], but [3L] would fail.
					data.EquipmentGreen.Add((int)EquipmentGreenArray0[l0]);
				}
				var EquipmentGreenNormalSceneRangeArray1 = (List<object>)heroEquipmentRecommendationData["equipment_greep_normal_scene_range"];
				if (data.EquipmentGreenNormalSceneRange == null)
				{
					data.EquipmentGreenNormalSceneRange = new List<int>(EquipmentGreenNormalSceneRangeArray1.Count);
				}
				else
				{
					data.EquipmentGreenNormalSceneRange.Clear();
				}
				for (int l1 = 0; l1 < EquipmentGreenNormalSceneRangeArray1.Count; l1++)
				{
					data.EquipmentGreenNormalSceneRange.Add((int)EquipmentGreenNormalSceneRangeArray1[l1]);
				}
				var EquipmentGreenEliteSceneRangeArray2 = (List<object>)heroEquipmentRecommendationData["equipment_greep_elite_scene_range"];
				if (data.EquipmentGreenEliteSceneRange == null)
				{
					data.EquipmentGreenEliteSceneRange = new List<int>(EquipmentGreenEliteSceneRangeArray2.Count);
				}
				else
				{
					data.EquipmentGreenEliteSceneRange.Clear();
				}
				for (int l2 = 0; l2 < EquipmentGreenEliteSceneRangeArray2.Count; l2++)
				{
					data.EquipmentGreenEliteSceneRange.Add((int)EquipmentGreenEliteSceneRangeArray2[l2]);
				}
				var EquipmentBlueArray3 = (List<object>)heroEquipmentRecommendationData[(object)"equipment_blue"];
				if (data.EquipmentBlue == null)
				{
					data.EquipmentBlue = new List<int>(EquipmentBlueArray3.Count);
				}
				else
				{
					data.EquipmentBlue.Clear();
				}
				for (int l3 = 0; l3 < EquipmentBlueArray3.Count; l3++)
				{
					data.EquipmentBlue.Add((int)EquipmentBlueArray3[l3]);
				}
				var EquipmentBlueNormalSceneRangeArray4 = (List<object>)heroEquipmentRecommendationData["equipment_blue_normal_scene_range"];
				if (data.EquipmentBlueNormalSceneRange == null)
				{
					data.EquipmentBlueNormalSceneRange = new List<int>(EquipmentBlueNormalSceneRangeArray4.Count);
				}
				else
				{
					data.EquipmentBlueNormalSceneRange.Clear();
				}
				for (int l4 = 0; l4 < EquipmentBlueNormalSceneRangeArray4.Count; l4++)
				{
					data.EquipmentBlueNormalSceneRange.Add((int)EquipmentBlueNormalSceneRangeArray4[l4]);
				}
				var EquipmentBlueEliteSceneRangeArray5 = (List<object>)heroEquipmentRecommendationData["equipment_blue_elite_scene_range"];
				if (data.EquipmentBlueEliteSceneRange == null)
				{
					data.EquipmentBlueEliteSceneRange = new List<int>(EquipmentBlueEliteSceneRangeArray5.Count);
				}
				else
				{
					data.EquipmentBlueEliteSceneRange.Clear();
				}
				for (int l5 = 0; l5 < EquipmentBlueEliteSceneRangeArray5.Count; l5++)
				{
					data.EquipmentBlueEliteSceneRange.Add((int)EquipmentBlueEliteSceneRangeArray5[l5]);
				}
				var EquipmentPurpleArray6 = (List<object>)heroEquipmentRecommendationData[(object)"equipment_purple"];
				if (data.EquipmentPurple == null)
				{
					data.EquipmentPurple = new List<int>(EquipmentPurpleArray6.Count);
				}
				else
				{
					data.EquipmentPurple.Clear();
				}
				for (int l6 = 0; l6 < EquipmentPurpleArray6.Count; l6++)
				{
					data.EquipmentPurple.Add((int)EquipmentPurpleArray6[l6]);
				}
				var EquipmentPurpleNormalSceneRangeArray7 = (List<object>)heroEquipmentRecommendationData["equipment_purple_normal_scene_range"];
				if (data.EquipmentPurpleNormalSceneRange == null)
				{
					data.EquipmentPurpleNormalSceneRange = new List<int>(EquipmentPurpleNormalSceneRangeArray7.Count);
				}
				else
				{
					data.EquipmentPurpleNormalSceneRange.Clear();
				}
				for (int l7 = 0; l7 < EquipmentPurpleNormalSceneRangeArray7.Count; l7++)
				{
					data.EquipmentPurpleNormalSceneRange.Add((int)EquipmentPurpleNormalSceneRangeArray7[l7]);
				}
				var EquipmentPurpleEliteSceneRangeArray8 = (List<object>)heroEquipmentRecommendationData["equipment_purple_elite_scene_range"];
				if (data.EquipmentPurpleEliteSceneRange == null)
				{
					data.EquipmentPurpleEliteSceneRange = new List<int>(EquipmentPurpleEliteSceneRangeArray8.Count);
				}
				else
				{
					data.EquipmentPurpleEliteSceneRange.Clear();
				}
				for (int l8 = 0; l8 < EquipmentPurpleEliteSceneRangeArray8.Count; l8++)
				{
					data.EquipmentPurpleEliteSceneRange.Add((int)EquipmentPurpleEliteSceneRangeArray8[l8]);
				}
				var EquipmentOrangeArray9 = (List<object>)heroEquipmentRecommendationData[(object)"equipment_orange"];
				if (data.EquipmentOrange == null)
				{
					data.EquipmentOrange = new List<int>(EquipmentOrangeArray9.Count);
				}
				else
				{
					data.EquipmentOrange.Clear();
				}
				for (int l9 = 0; l9 < EquipmentOrangeArray9.Count; l9++)
				{
					data.EquipmentOrange.Add((int)EquipmentOrangeArray9[l9]);
				}
				var EquipmentOrangeNormalSceneRangeArray10 = (List<object>)heroEquipmentRecommendationData["equipment_orange_normal_scene_range"];
				if (data.EquipmentOrangeNormalSceneRange == null)
				{
					data.EquipmentOrangeNormalSceneRange = new List<int>(EquipmentOrangeNormalSceneRangeArray10.Count);
				}
				else
				{
					data.EquipmentOrangeNormalSceneRange.Clear();
				}
				for (int l10 = 0; l10 < EquipmentOrangeNormalSceneRangeArray10.Count; l10++)
				{
					data.EquipmentOrangeNormalSceneRange.Add((int)EquipmentOrangeNormalSceneRangeArray10[l10]);
				}
				var EquipmentOrangeEliteSceneRangeArray11 = (List<object>)heroEquipmentRecommendationData["equipment_orange_elite_scene_range"];
				if (data.EquipmentOrangeEliteSceneRange == null)
				{
					data.EquipmentOrangeEliteSceneRange = new List<int>(EquipmentOrangeEliteSceneRangeArray11.Count);
				}
				else
				{
					data.EquipmentOrangeEliteSceneRange.Clear();
				}
				for (int l11 = 0; l11 < EquipmentOrangeEliteSceneRangeArray11.Count; l11++)
				{
					data.EquipmentOrangeEliteSceneRange.Add((int)EquipmentOrangeEliteSceneRangeArray11[l11]);
				}
				var EquipmentExclusiveArray12 = (List<object>)heroEquipmentRecommendationData[(object)"equiment_exclusive"];
				if (data.EquipmentExclusive == null)
				{
					data.EquipmentExclusive = new List<int>(EquipmentExclusiveArray12.Count);
				}
				else
				{
					data.EquipmentExclusive.Clear();
				}
				for (int l12 = 0; l12 < EquipmentExclusiveArray12.Count; l12++)
				{
					data.EquipmentExclusive.Add((int)EquipmentExclusiveArray12[l12]);
				}
				var EquipmentExclusiveNormalSceneRangeArray13 = (List<object>)heroEquipmentRecommendationData["equiment_exclusive_normal_scene_range"];
				if (data.EquipmentExclusiveNormalSceneRange == null)
				{
					data.EquipmentExclusiveNormalSceneRange = new List<int>(EquipmentExclusiveNormalSceneRangeArray13.Count);
				}
				else
				{
					data.EquipmentExclusiveNormalSceneRange.Clear();
				}
				for (int l13 = 0; l13 < EquipmentExclusiveNormalSceneRangeArray13.Count; l13++)
				{
					data.EquipmentExclusiveNormalSceneRange.Add((int)EquipmentExclusiveNormalSceneRangeArray13[l13]);
				}
				var EquipmentExclusiveEliteSceneRangeArray14 = (List<object>)heroEquipmentRecommendationData["equiment_exclusive_elite_scene_range"];
				if (data.EquipmentExclusiveEliteSceneRange == null)
				{
					data.EquipmentExclusiveEliteSceneRange = new List<int>(EquipmentExclusiveEliteSceneRangeArray14.Count);
				}
				else
				{
					data.EquipmentExclusiveEliteSceneRange.Clear();
				}
				for (int l14 = 0; l14 < EquipmentExclusiveEliteSceneRangeArray14.Count; l14++)
				{
					data.EquipmentExclusiveEliteSceneRange.Add((int)EquipmentExclusiveEliteSceneRangeArray14[l14]);
				}
				// This line runs only after all fifteen arrays have converted, so every stored row
				// has all of its lists non-null.
				mapping.Add(id, data);
			}
			catch (System.Exception e)
			{
				// Logs the row id and the stack trace but not the exception message; the row is
				// then left out of the result.
				Log.e("解析 HeroEquipmentRecommendationTable 表格失败：{0}, {1}", id, e.StackTrace);
			}
		}
		// Rows that failed are simply absent, so a caller cannot tell a skipped row from one that
		// never existed in the source.
		return mapping;
	}
}
