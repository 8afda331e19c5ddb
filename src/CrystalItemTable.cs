/*
 * Holds one row of numeric item attributes (type, buff, camp, exp, level and addition) plus
 * description and name strings, keyed by id. Serialize and Deserialize share one field order: the
 * integers first, then the two strings. Parser reads a count and that many rows. Converter fills
 * rows from lowercase or snake_case JSON keys, logging and skipping rows that fail.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class CrystalItemTable : TableBase
{
    #region members
    public int AttrType
    {
        get;
        private set;
    }

    public int BuffID
    {
        get;
        private set;
    }

    public int CampType
    {
        get;
        private set;
    }

    public int Exp
    {
        get;
        private set;
    }

    public int Level
    {
        get;
        private set;
    }

    public int Addition
    {
        get;
        private set;
    }

    public string Description
    {
        get;
        private set;
    }

    public string Name
    {
        get;
        private set;
    }

    #endregion
    public CrystalItemTable() { }
    public override void Dispose() {}
    public override void Serialize(ref Stream stream)
    {
		// The Write calls that follow pass no stream, so this assignment must come first.
		this.stream = stream;

        WriteInteger(id);
        WriteInteger(AttrType);
        WriteInteger(BuffID);
        WriteInteger(CampType);
        WriteInteger(Exp);
        WriteInteger(Level);
        WriteInteger(Addition);
        WriteString(Description);
        WriteString(Name);
    }
    public override void Deserialize(Stream stream)
    {
        // Mirrors Serialize exactly: six integers after the id, then Description and Name.
        id = ReadInteger(stream);
        AttrType = ReadInteger(stream);
        BuffID = ReadInteger(stream);
        CampType = ReadInteger(stream);
        Exp = ReadInteger(stream);
        Level = ReadInteger(stream);
        Addition = ReadInteger(stream);
        Description = ReadString(stream);
        Name = ReadString(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(count);

        for (int i = 0; i < count; ++i)
        {
            CrystalItemTable val = new CrystalItemTable();
            val.Deserialize(stream);
            // A repeated id makes Add throw, and the exception is not caught here.
            datas.Add(val.id, val);
        }

        return datas;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null) { return null; }

        Dictionary<object, object> itemDataList = jsonData as Dictionary<object, object>;

        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(itemDataList.Count);
        foreach (KeyValuePair<object, object> item in itemDataList)
        {
            int _id = (int)item.Key;
            Dictionary<object, object> data = item.Value as Dictionary<object, object>;

            try
            {
                CrystalItemTable val = new CrystalItemTable();
                val.id = _id;
                // Every key is required, and the names differ from the properties; for example,
                // attr_type fills AttrType and buffID fills BuffID. A missing key throws, and the
                // row is skipped.
                val.AttrType = (int)data["attr_type"];
                val.BuffID = (int)data["buffID"];
                val.CampType = (int)data["camp_type"];
                val.Exp = (int)data["exp"];
                val.Level = (int)data["level"];
                val.Addition = (int)data["addition"];
                val.Description = (string)data["description"];
                val.Name = (string)data["name"];
                datas.Add(_id, val);
            }
            catch (Exception e)
            {
                Log.e("解析 CrystalItemTable 表格失败：{0}, {1}", _id, e.StackTrace);
            }
        }

        return datas;
    }
}
