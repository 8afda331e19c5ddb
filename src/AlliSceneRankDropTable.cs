/*
 * Stores, per table id, a dictionary from integer keys to lists of integer lists, loaded from a
 * binary stream or a JSON object graph and written back in binary. Parser reads a record count and
 * calls Deserialize per record, while Converter builds the same shape straight from nested JSON
 * lists. The binary layout nests three length-prefixed levels: the entry count, then each entry's
 * key and list count, then each list's length and integers.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class AlliSceneRankDropTable : TableBase
{
    /// <summary>
    /// Wraps one entry's list of integer lists so that Dispose can clear all the lists together.
    /// </summary>
    public struct AlliSceneRankDrop
    {
        public List<List<int>> AlliSceneRankDropList;

        public void Dispose()
        {
            // Inner lists are cleared one by one, skipping nulls, before the outer list is cleared
            // and dropped.
            if (this.AlliSceneRankDropList != null)
            {
                for (int i = 0; i < this.AlliSceneRankDropList.Count; i++)
                    if (this.AlliSceneRankDropList[i] != null)
                    this.AlliSceneRankDropList[i].Clear();

                this.AlliSceneRankDropList.Clear();
                this.AlliSceneRankDropList = null;
            }
        }
    }

    /// <summary>
    /// This field is private and is filled only by Deserialize or Converter. It is null again after
    /// Dispose.
    /// </summary>
    Dictionary<int, AlliSceneRankDrop> AlliSceneRankDropData;
    public AlliSceneRankDropTable()
    {
    }

    public override void Dispose()
    {
        if (this.AlliSceneRankDropData != null)
        {
            foreach (var data in this.AlliSceneRankDropData)
                data.Value.Dispose();
            this.AlliSceneRankDropData.Clear();
            this.AlliSceneRankDropData = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);
        // A null dictionary is written as zero entries, and the loop is then skipped.
        int count = (AlliSceneRankDropData == null) ? 0 : AlliSceneRankDropData.Count;
        TableBase.WriteVariant(ref stream, count);
        if (count > 0)
        {
            foreach (var itemData in AlliSceneRankDropData)
            {
                int key = itemData.Key;
                AlliSceneRankDrop alliRankDrop = itemData.Value;
                this.WriteInteger(key);

                // Each inner list gets its own length prefix, so lists of different sizes
                // round-trip. For example, [[1,2],[3]] writes 2, then 2,1,2, then 1,3.
                TableBase.WriteVariant(ref stream, alliRankDrop.AlliSceneRankDropList.Count);
                for (int i = 0; i < alliRankDrop.AlliSceneRankDropList.Count; i++)
                {
                    List<int> alliSceneDropChance = alliRankDrop.AlliSceneRankDropList[i];
                    TableBase.WriteVariant(ref stream, alliSceneDropChance.Count);
                    for (int j = 0; j < alliSceneDropChance.Count; j++)
                        this.WriteInteger(alliSceneDropChance[j]);

                }
            }
        }
    }//end of Serialize

    public override void Deserialize(Stream stream)
    {
        id = TableBase.ReadInteger(stream);

        int count = TableBase.ReadVariant(stream);
        // Each call builds a new dictionary rather than reusing the previous one.
        AlliSceneRankDropData = new Dictionary<int, AlliSceneRankDrop>(count);
        for (int i = 0; i < count; i++)
        {
            int key = TableBase.ReadInteger(stream);
            AlliSceneRankDrop alliRankDrop = new AlliSceneRankDrop();
            try
            {
                // A read failure inside one entry is logged with the table id, and that key is
                // left out.
                int countSceneRankDrop = TableBase.ReadVariant(stream);
                alliRankDrop.AlliSceneRankDropList = new List<List<int>>(countSceneRankDrop);
                for (int j = 0; j < countSceneRankDrop; j++)
                {
                    int countSceneDrop = TableBase.ReadVariant(stream);
                    List<int> dropInfo = new List<int>();
                    for (int k = 0; k < countSceneDrop; k++)
                    {
                        dropInfo.Add(TableBase.ReadInteger(stream));
                    }
                    alliRankDrop.AlliSceneRankDropList.Add(dropInfo);
                }
                // An entry is added only after all of its lists are read, so a failed entry leaves
                // no partial data in the dictionary.
                AlliSceneRankDropData.Add(key, alliRankDrop);
            }
            catch (Exception e)
            {
                Log.e("解析 AlliSceneRankDrop 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
    }//end of Deserialize

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            AlliSceneRankDropTable info = new AlliSceneRankDropTable();
            info.Deserialize(stream);
            result.Add(info.id, info as TableBase);
        }
        return result;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        // Converter has no try/catch, so any cast failure in the nested JSON propagates out and no
        // partial result is returned.
        if (jsonData == null) return null;

        Dictionary<object, object> jsonObj = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> retObj = new Dictionary<int, TableBase>(jsonObj.Count);
        foreach (KeyValuePair<object, object> pair in jsonObj)
        {
            int key = (int)pair.Key;
            Dictionary<object, object> desc = (Dictionary<object, object>)pair.Value;
            AlliSceneRankDropTable info = new AlliSceneRankDropTable();
            info.id = key;
            info.AlliSceneRankDropData = new Dictionary<int, AlliSceneRankDrop>();

            foreach (var itemDesc in desc)
            {
                int itemKey = (int)itemDesc.Key;
                AlliSceneRankDrop alliRankDrop = new AlliSceneRankDrop();
                alliRankDrop.AlliSceneRankDropList = new List<List<int>>();
                // Each JSON value must be a list of lists of ints. For example, [[101, 5], [102,
                // 3]] becomes two inner lists.
                List<object> alliSceneRankDrop = (List<object>)itemDesc.Value;
                for (int i = 0; i < alliSceneRankDrop.Count; i++)
                {
                    List<object> alliSceneDrop = (List<object>)alliSceneRankDrop[i];
                    List<int> alliSceneDropList = new List<int>();
                    for (int j = 0; j < alliSceneDrop.Count; j++)
                    {
                        alliSceneDropList.Add((int)alliSceneDrop[j]);
                    }
                    alliRankDrop.AlliSceneRankDropList.Add(alliSceneDropList);
                }
                info.AlliSceneRankDropData.Add(itemKey, alliRankDrop);
            }
            retObj.Add(key, info);
        }
        return retObj;
    }
}
