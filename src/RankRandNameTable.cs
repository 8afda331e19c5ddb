/*
 * Keeps lists of strings by row id, converting between a binary stream, a parsed-JSON list and
 * live instances, and offers an in-place Translate pass over the strings. In the stream each row
 * is its integer id, a variant count and that many strings. Parser expects the rows back to back
 * after a leading variant row count. Converter takes a list whose positions become the ids, so the
 * first inner list becomes row 0.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

public class RankRandNameTable : TableBase
{
    public List<string> NameList
    {
        get;private set;
    }

    public override void Dispose()
    {
        if(NameList != null)
        {
            NameList.Clear();
        }
        NameList = null;
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        // 序列化ID
        this.WriteInteger(id);

        // 序列化NameList
        int NameListLen = NameList == null ? 0 : NameList.Count;
        TableBase.WriteVariant(ref this.stream, NameListLen);
        for (int _iter1 = 0; _iter1 < NameListLen; _iter1++)
        {
            string NameListArrayElement = NameList[_iter1];
            this.WriteString(NameListArrayElement);
        }

    }

    public override void Deserialize(Stream stream)
    {
        // 反序列化ID
        this.id = TableBase.ReadInteger(stream);

        // 反序列化NameList
        int NameListLen = TableBase.ReadVariant(stream);
        // A reused instance is cleared so names from an earlier read cannot linger; a new one gets
        // a list sized to the count.
        if (NameList == null)
        {
            NameList = new List<string>(NameListLen);
        }
        else
        {
            NameList.Clear();
        }

        for (int _iter1 = 0; _iter1 < NameListLen; _iter1++)
        {
            string NameListArrayElement = TableBase.ReadString(stream);
            NameList.Add(NameListArrayElement);
        }

    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            RankRandNameTable data = new RankRandNameTable();
            data.Deserialize(stream);
            // A repeated id makes Dictionary.Add throw, and Parser lets that end the load.
            datas.Add(data.id, data);
        }
        return datas;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        List<object> allData = (List<object>)jsonData;
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(allData.Count);
        for (int index = 0; index < allData.Count; ++index)
        {
            // The id is the position in the outer list, e.g. the third inner list gets id 2.
            int tableID = index;
            List<object> serverData = (List<object>)allData[index];
            
            try
            {
            RankRandNameTable data = new RankRandNameTable();

                // 解析ID
                data.id = tableID;

                // 解析NameList
                if (data.NameList == null)
                {
                    data.NameList = new List<string>(serverData.Count);
                }
                else
                {
                    data.NameList.Clear();
                }
                for (int _iter2 = 0; _iter2 < serverData.Count; _iter2++)
                {
                    // A non-string element makes the cast throw; the catch logs the position and
                    // leaves the whole row out, while later rows still load.
                    string NameListArrayElement = (string)serverData[_iter2];
                    data.NameList.Add(NameListArrayElement);
                }

            datas.Add(tableID, data);

            }
            catch (Exception exp)
            {
                Log.e("解析 RankRandNameTable 表格失败：{0}, {1}", tableID, exp.StackTrace);
            }
        }

        return datas;
    }

    /// <summary>
    /// Overwrites each name in place with what MLManager.GetString returns for it, so the
    /// untranslated names are gone afterwards and a second call would pass the already replaced
    /// strings back in.
    /// </summary>
    public override void Translate()
    {
        for (int _iter = 0; _iter < NameList.Count; _iter++)
        {
            NameList[_iter] = MLManager.GetString(NameList[_iter]);
        }
    }
}
