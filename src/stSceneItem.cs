/*
 * Describes one scene entry as a value type with sixteen integer settings, several strings, eight
 * integer lists and a check level. Serialize and Deserialize walk the fields in one fixed order,
 * writing each list as a variant count followed by its integers. Parse fills the same fields from
 * a JSON dictionary, and Translate swaps four display strings through MLManager. Because it is a
 * struct, every copy keeps its own scalar and string fields but shares list references with the
 * copy it came from, so callers holding several copies must translate each one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

[StructLayoutAttribute(LayoutKind.Sequential, Size = 1)]
public struct stSceneItem
{
	public int ActiveOpenLevel { get; private set; }
	public int BossFlag { get; private set; }
	public int DropID { get; private set; }
	public int DungeonID { get; private set; }
	public int Energy { get; private set; }
	public int HeroExp { get; private set; }
	public int Money { get; private set; }
	public int MonsterBox { get; private set; }
	public int PosX { get; private set; }
	public int PosY { get; private set; }
	public int PreDungeonID { get; private set; }
	public int RushMax { get; private set; }
	public int ShipCoin { get; private set; }
	public int TeamExp { get; private set; }
	public int Turn { get; private set; }
	public int Type { get; private set; }
	/// <summary>
	/// Name, Dialog, Description and UnlockDescription are replaced by Translate; Path is not.
	/// </summary>
	public string Name { get; private set; }
	public string Dialog { get; private set; }
	public string Description { get; private set; }
	public string Path { get; private set; }
	public int DungeonType { get; private set; }
	public string UnlockDescription { get; private set; }
	public List<int> DropList { get; private set; }
	public List<int> ShowMonster { get; private set; }			//怪物头像显示
	public List<int> StarJudgement { get; private set; }		//扫荡星级评定
	public List<int> SweepExp { get; private set; }				//体力换经验
	public List<int> Waves { get; private set; }				//副本开始时放出的怪物
	public List<int> ShowEnemyMonster { get; private set; }		//小怪图标
	public List<int> ShowEnemyBoss { get; private set; }		//小怪Boss图标
	public List<int> ShowEnemyBossIntro { get; private set; }	//BOSS介绍图标
	public int CheckLevel { get; private set; }					// 检测的等级

	/// <summary>
	/// Each call passes the current value to MLManager.GetString and stores the result, so a second
	/// call looks up the already translated text.
	/// </summary>
	public void Translate()
	{
		Name = MLManager.GetString(Name);
		Description = MLManager.GetString(Description);
		Dialog = MLManager.GetString(Dialog);
		UnlockDescription = MLManager.GetString(UnlockDescription);

	}
	/// <summary>
	/// Clears and drops each list; clearing empties lists shared with other copies of this item,
	/// while setting a field to null affects only this copy.
	/// </summary>
	public void Dispose()
	{
		if (DropList != null)
		{
			DropList.Clear();
		}
		DropList = null;
		if (ShowMonster != null)
		{
			ShowMonster.Clear();
		}
		ShowMonster = null;
		if (StarJudgement != null)
		{
			StarJudgement.Clear();
		}
		StarJudgement = null;
		if (SweepExp != null)
		{
			SweepExp.Clear();
		}
		SweepExp = null;
		if (Waves != null)
		{
			Waves.Clear();
		}
		Waves = null;
		if (ShowEnemyMonster != null)
		{
			ShowEnemyMonster.Clear();
		}
		ShowEnemyMonster = null;
		if (ShowEnemyBoss != null)
		{
			ShowEnemyBoss.Clear();
		}
		ShowEnemyBoss = null;
		if (ShowEnemyBossIntro != null)
		{
			ShowEnemyBossIntro.Clear();
		}
		ShowEnemyBossIntro = null;
	}
	public void Serialize(ref Stream stream)
	{
		// Sixteen integers come first, in declaration order from ActiveOpenLevel to Type;
		// Deserialize reads them back in the same order, so reordering either side corrupts every
		// later field.
		TableBase.WriteInteger(ref stream, this.ActiveOpenLevel);
		TableBase.WriteInteger(ref stream, this.BossFlag);
		TableBase.WriteInteger(ref stream, this.DropID);
		TableBase.WriteInteger(ref stream, this.DungeonID);
		TableBase.WriteInteger(ref stream, this.Energy);
		TableBase.WriteInteger(ref stream, this.HeroExp);
		TableBase.WriteInteger(ref stream, this.Money);
		TableBase.WriteInteger(ref stream, this.MonsterBox);
		TableBase.WriteInteger(ref stream, this.PosX);
		TableBase.WriteInteger(ref stream, this.PosY);
		TableBase.WriteInteger(ref stream, this.PreDungeonID);
		TableBase.WriteInteger(ref stream, this.RushMax);
		TableBase.WriteInteger(ref stream, this.ShipCoin);
		TableBase.WriteInteger(ref stream, this.TeamExp);
		TableBase.WriteInteger(ref stream, this.Turn);
		TableBase.WriteInteger(ref stream, this.Type);
		// Strings come next, with DungeonType stored between Path and UnlockDescription rather
		// than with the other integers.
		TableBase.WriteString(ref stream, this.Name);
		TableBase.WriteString(ref stream, this.Dialog);
		TableBase.WriteString(ref stream, this.Description);
		TableBase.WriteString(ref stream, this.Path);
		TableBase.WriteInteger(ref stream, this.DungeonType);
		TableBase.WriteString(ref stream, this.UnlockDescription);
		int nCount = 0;
		// A null list is written as count 0, so after a round trip it comes back as an empty list
		// rather than null.
		nCount = (null == this.DropList) ? 0 : this.DropList.Count;
		// Counts use WriteVariant and elements use WriteInteger, matching ReadVariant and
		// ReadInteger in Deserialize.
		TableBase.WriteVariant(ref stream, nCount);
		for (int i = 0; i < nCount; ++i)
		{
			TableBase.WriteInteger(ref stream, this.DropList[i]);
		}
		nCount = (null == this.ShowMonster) ? 0 : this.ShowMonster.Count;
		TableBase.WriteVariant(ref stream, nCount);
		for (int i = 0; i < nCount; ++i)
		{
			TableBase.WriteInteger(ref stream, this.ShowMonster[i]);
		}
		nCount = (null == this.StarJudgement) ? 0 : this.StarJudgement.Count;
		TableBase.WriteVariant(ref stream, nCount);
		for (int i = 0; i < nCount; ++i)
		{
			TableBase.WriteInteger(ref stream, this.StarJudgement[i]);
		}
		nCount = (null == this.SweepExp) ? 0 : this.SweepExp.Count;
		TableBase.WriteVariant(ref stream, nCount);
		for (int i = 0; i < nCount; ++i)
		{
			TableBase.WriteInteger(ref stream, this.SweepExp[i]);
		}
		nCount = (null == this.Waves) ? 0 : this.Waves.Count;
		TableBase.WriteVariant(ref stream, nCount);
		for (int i = 0; i < nCount; ++i)
		{
			TableBase.WriteInteger(ref stream, this.Waves[i]);
		}
		nCount = (null == this.ShowEnemyMonster) ? 0 : this.ShowEnemyMonster.Count;
		TableBase.WriteVariant(ref stream, nCount);
		for (int i = 0; i < nCount; ++i)
		{
			TableBase.WriteInteger(ref stream, this.ShowEnemyMonster[i]);
		}
		nCount = (null == this.ShowEnemyBoss) ? 0 : this.ShowEnemyBoss.Count;
		TableBase.WriteVariant(ref stream, nCount);
		for (int i = 0; i < nCount; ++i)
		{
			TableBase.WriteInteger(ref stream, this.ShowEnemyBoss[i]);
		}
		nCount = (null == this.ShowEnemyBossIntro) ? 0 : this.ShowEnemyBossIntro.Count;
		TableBase.WriteVariant(ref stream, nCount);
		for (int i = 0; i < nCount; ++i)
		{
			TableBase.WriteInteger(ref stream, this.ShowEnemyBossIntro[i]);
		}
		// CheckLevel is the last value of an item; in SceneTable's stream the next bytes are the
		// next dictionary key.
		TableBase.WriteInteger(ref stream, this.CheckLevel);
	}

	// 反序列化，流的读取 
	public void Deserialize(Stream stream)
	{
		this.ActiveOpenLevel = TableBase.ReadInteger(stream);
		this.BossFlag = TableBase.ReadInteger(stream);
		this.DropID = TableBase.ReadInteger(stream);
		this.DungeonID = TableBase.ReadInteger(stream);
		this.Energy = TableBase.ReadInteger(stream);
		this.HeroExp = TableBase.ReadInteger(stream);
		this.Money = TableBase.ReadInteger(stream);
		this.MonsterBox = TableBase.ReadInteger(stream);
		this.PosX = TableBase.ReadInteger(stream);
		this.PosY = TableBase.ReadInteger(stream);
		this.PreDungeonID = TableBase.ReadInteger(stream);
		this.RushMax = TableBase.ReadInteger(stream);
		this.ShipCoin = TableBase.ReadInteger(stream);
		this.TeamExp = TableBase.ReadInteger(stream);
		this.Turn = TableBase.ReadInteger(stream);
		this.Type = TableBase.ReadInteger(stream);
		this.Name = TableBase.ReadString(stream);
		this.Dialog = TableBase.ReadString(stream);
		this.Description = TableBase.ReadString(stream);
		this.Path = TableBase.ReadString(stream);
		this.DungeonType = TableBase.ReadInteger(stream);
		this.UnlockDescription = TableBase.ReadString(stream);
		// Every list is recreated here, so Deserialize never leaves a list null, unlike Parse.
		int nCount = TableBase.ReadVariant(stream);
		// nCount sets the initial capacity, and the loop adds exactly that many integers.
		this.DropList = new List<int>(nCount);
		for (int i = 0; i < nCount; ++i)
		{
			this.DropList.Add(TableBase.ReadInteger(stream));
		}
		nCount = TableBase.ReadVariant(stream);
		this.ShowMonster = new List<int>(nCount);
		for (int i = 0; i < nCount; ++i)
		{
			this.ShowMonster.Add(TableBase.ReadInteger(stream));
		}
		nCount = TableBase.ReadVariant(stream);
		this.StarJudgement = new List<int>(nCount);
		for (int i = 0; i < nCount; ++i)
		{
			this.StarJudgement.Add(TableBase.ReadInteger(stream));
		}
		nCount = TableBase.ReadVariant(stream);
		this.SweepExp = new List<int>(nCount);
		for (int i = 0; i < nCount; ++i)
		{
			this.SweepExp.Add(TableBase.ReadInteger(stream));
		}
		nCount = TableBase.ReadVariant(stream);
		this.Waves = new List<int>(nCount);
		for (int i = 0; i < nCount; ++i)
		{
			this.Waves.Add(TableBase.ReadInteger(stream));
		}
		nCount = TableBase.ReadVariant(stream);
		this.ShowEnemyMonster = new List<int>(nCount);
		for (int i = 0; i < nCount; ++i)
		{
			this.ShowEnemyMonster.Add(TableBase.ReadInteger(stream));
		}
		nCount = TableBase.ReadVariant(stream);
		this.ShowEnemyBoss = new List<int>(nCount);
		for (int i = 0; i < nCount; ++i)
		{
			this.ShowEnemyBoss.Add(TableBase.ReadInteger(stream));
		}
		nCount = TableBase.ReadVariant(stream);
		this.ShowEnemyBossIntro = new List<int>(nCount);
		for (int i = 0; i < nCount; ++i)
		{
			this.ShowEnemyBossIntro.Add(TableBase.ReadInteger(stream));
		}
		this.CheckLevel = TableBase.ReadInteger(stream);
	}
	// 从 Json 解析 
	public void Parse(Dictionary<object, object> jsonObj)
	{
		// Required integer and string keys use the indexer, so a missing key throws
		// KeyNotFoundException and an unexpected value type throws InvalidCastException;
		// SceneTable.Converter catches either and drops the whole row.
		this.ActiveOpenLevel = (int)jsonObj["ActiveOpenLevel"];
		this.BossFlag = (int)jsonObj["BossFlag"];
		this.DropID = (int)jsonObj["DropID"];
		this.DungeonID = (int)jsonObj["DungeonID"];
		this.Energy = (int)jsonObj["Energy"];
		this.HeroExp = (int)jsonObj["HeroExp"];
		this.Money = (int)jsonObj["Money"];
		this.MonsterBox = (int)jsonObj["MonsterBox"];
		this.PosX = (int)jsonObj["PosX"];
		this.PosY = (int)jsonObj["PosY"];
		this.PreDungeonID = (int)jsonObj["PreDungeonID"];
		this.RushMax = (int)jsonObj["RushMax"];
		this.ShipCoin = (int)jsonObj["ShipCoin"];
		this.TeamExp = (int)jsonObj["TeamExp"];
		this.Turn = (int)jsonObj["Turn"];
		this.Type = (int)jsonObj["Type"];
		this.Name = (string)jsonObj["Name"];
		this.Dialog = (string)jsonObj["Dialog"];
		this.Description = (string)jsonObj["Description"];
		this.UnlockDescription = (string)jsonObj["UnlockDescription"];
		// DungeonType is optional and defaults to 0 when the key is absent.
		this.DungeonType = jsonObj.ContainsKey("DungeonType") ? (int)jsonObj["DungeonType"] : 0;
		if (jsonObj.ContainsKey("Path"))
		{
			this.Path = (string)jsonObj["Path"];
		}
		else
		{
			// A missing Path becomes string.Empty, so Path is never null after Parse.
			this.Path = string.Empty;
		}

		// List keys must exist, but a null value leaves that list unset, so it stays null on a
		// freshly created item.
		List<object> jsonList = (List<object>)jsonObj["DropList"];
		if (null != jsonList)
		{
			this.DropList = new List<int>(jsonList.Count);
			for (int i = 0; i < jsonList.Count; ++i)
			{
				// Each element is unboxed as int, so a number boxed as another type, such as long
				// or double, throws.
				this.DropList.Add((int)jsonList[i]);
			}
		}

		// ShowMonster, StarJudgement, Waves and the three ShowEnemy lists follow the same rule as
		// DropList.
		jsonList = (List<object>)jsonObj["ShowMonster"];
		if (null != jsonList)
		{
			this.ShowMonster = new List<int>(jsonList.Count);
			for (int i = 0; i < jsonList.Count; ++i)
			{
				this.ShowMonster.Add((int)jsonList[i]);
			}
		}
		jsonList = (List<object>)jsonObj["StarJudgement"];
		if (null != jsonList)
		{
			this.StarJudgement = new List<int>(jsonList.Count);
			for (int i = 0; i < jsonList.Count; ++i)
			{
				this.StarJudgement.Add((int)jsonList[i]);
			}
		}
		// SweepExp is read through its text form and split on ',' by StringUtil.split2Int rather
		// than as a JSON list; a null result leaves SweepExp unset.
		string SweepExpStr = jsonObj["SweepExp"].ToString();
		int[] SweepExpIntList = StringUtil.split2Int(SweepExpStr, ',');
		if (null != SweepExpIntList)
		{
			this.SweepExp = new List<int>(SweepExpIntList.Length);
			// AddRange copies the parsed values, so the array returned by split2Int is not kept.
			this.SweepExp.AddRange(SweepExpIntList);
		}
		jsonList = (List<object>)jsonObj["Waves"];
		if (null != jsonList)
		{
			this.Waves = new List<int>(jsonList.Count);
			for (int i = 0; i < jsonList.Count; ++i)
			{
				this.Waves.Add((int)jsonList[i]);
			}
		}
		jsonList = (List<object>)jsonObj["ShowEnemyMonster"];
		if (null != jsonList)
		{
			this.ShowEnemyMonster = new List<int>(jsonList.Count);
			for (int i = 0; i < jsonList.Count; ++i)
			{
				this.ShowEnemyMonster.Add((int)jsonList[i]);
			}
		}
		jsonList = (List<object>)jsonObj["ShowEnemyBoss"];
		if (null != jsonList)
		{
			this.ShowEnemyBoss = new List<int>(jsonList.Count);
			for (int i = 0; i < jsonList.Count; ++i)
			{
				this.ShowEnemyBoss.Add((int)jsonList[i]);
			}
		}
		jsonList = (List<object>)jsonObj["ShowEnemyBossIntro"];
		if (null != jsonList)
		{
			this.ShowEnemyBossIntro = new List<int>(jsonList.Count);
			for (int i = 0; i < jsonList.Count; ++i)
			{
				this.ShowEnemyBossIntro.Add((int)jsonList[i]);
			}
		}
		// Data without CheckLevel still serializes it, as 0.
		if (jsonObj.ContainsKey("CheckLevel"))
		{
			this.CheckLevel = (int)jsonObj["CheckLevel"];
		}
		else
		{
			this.CheckLevel = 0;
		}
	}
};
