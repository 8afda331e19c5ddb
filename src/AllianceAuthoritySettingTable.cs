/*
 * Holds a row of integer function codes and a name, keyed by id, with the same stream and
 * dictionary paths as the other table rows. Unlike rows that index their fields directly,
 * Converter here uses TryGetValue. A row missing AuthorityFunc or AuthorityName therefore still
 * loads, with that property left null.
 */
using System.Collections.Generic;
using System.IO;

public class AllianceAuthoritySettingTable : TableBase
{
    public AllianceAuthoritySettingTable(){}
    
    public List<int> AuthorityFunc { get; private set; }
    public string AuthorityName { get; private set; }

    public override void Dispose()
    {
        if (null != AuthorityFunc)
        {
            AuthorityFunc.Clear();
        }
        AuthorityFunc = null;
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream  = stream;
        this.WriteInteger(id);
        // A null list is written as count 0. After a round trip through Deserialize, the property
        // becomes an empty list rather than null.
        int length_109 = AuthorityFunc != null ? AuthorityFunc.Count : 0;
        // The count comes first as a variable-length integer, followed by each code. Deserialize
        // reads the same layout and then the name.
        WriteVariant(ref stream, length_109);for (int i = 0; i < length_109; ++i)
        {
            this.WriteInteger(AuthorityFunc[i]);
            }
        this.WriteString(AuthorityName);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int length_109 = ReadVariant(stream);
        // Capacity comes straight from the stream count. A count of 0 gives an empty list.
        AuthorityFunc = new List<int>(length_109);
        for (int i = 0; i < length_109; ++i)
        {
            this.AuthorityFunc.Add(ReadInteger(stream));
        }
        AuthorityName = ReadString(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int length = ReadVariant(stream);
        var dictionary = new Dictionary<int, TableBase>(length);
        for (int i = 0; i < length; ++i)
        {
            AllianceAuthoritySettingTable item = new AllianceAuthoritySettingTable();
            item.Deserialize(stream);
            dictionary.Add(item.id, (TableBase)item);
        }
        return dictionary;
    }

    public static Dictionary<int, TableBase>    Converter(object jsonData)
    {
        if (null == jsonData)
        {
            return null;
        }
        var srcDictionary = (Dictionary<object, object>) jsonData;//转化为字典类
        Dictionary<int, TableBase> dataDictionary = new Dictionary<int, TableBase>(srcDictionary.Count);
        foreach (var pair in srcDictionary)
        {
            // This cast is outside the try, so a non-int key propagates out of Converter.
            int id = (int)pair.Key;
            var item = (Dictionary<object, object>)pair.Value;
            try
            {
                AllianceAuthoritySettingTable table = new AllianceAuthoritySettingTable();
                table.id = id;
                object key_134;
                // key_134 is reused as the out variable for both lookups. Each result is used
                // before the next call overwrites it.
                if (item.TryGetValue("AuthorityFunc", out key_134))
                {
                    var key_108     = (List<object>)key_134;
                    table.AuthorityFunc = new List<int>();
                    for (int i = 0, max = key_108.Count; i < max; ++i)
                    {
                        table.AuthorityFunc.Add((int)key_108[i]);
                    }
                }
                if (item.TryGetValue("AuthorityName", out key_134))
                {
                    table.AuthorityName = key_134.ToString();
                }
                dataDictionary.Add(id, table);
            }
            catch (System.Exception exception)
            {
                // A failure inside the row, such as a list element that is not a boxed int, logs
                // the id and stack trace and drops only this row.
                Log.e("加载 AllianceAuthoritySettingTable 表格失败:{0}, {1}", id, exception.StackTrace);
            }
        }
        return dataDictionary;
    }
}
