// Remakes the shipped system table, Assets/StreamingAssets/sysconfig/systable, from its readable rows
// (build/systable/<table>.json, each in the shape its table's Converter reads), through the game's own
// writer: DataTableMgr.ConvertJsonData2Table, then ConfigData.SaveSysTable (persistentDataPath/Patch/sysconfig),
// whose file is copied to the streaming assets. JSON objects become Dictionary<object, object> (keys that
// are whole numbers become int keys), whole numbers int, numbers with a point float, as the table download's
// MessagePack decoder hands them to the Converters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

static class SysTable
{
    public static int Make(string rowsDir)
    {
        string root = Path.GetDirectoryName(Application.dataPath);
        rowsDir = Path.Combine(root, rowsDir);
        int failed = 0;
        foreach (string file in Directory.GetFiles(rowsDir, "*.json").OrderBy(f => f, StringComparer.Ordinal))
        {
            string name = Path.GetFileNameWithoutExtension(file);
            object rows = Shape(MiniJSON.Json.Deserialize(File.ReadAllText(file)));
            DataTableMgr.Instance.ConvertJsonData2Table(name, rows, true);
            var table = DataTableMgr.Instance.GetTableByName(name);
            int count = table == null ? 0 : table.Count;
            Console.WriteLine("{0}: {1} rows", name, count);
            if (count == 0) failed++;
        }
        if (failed > 0)
        {
            Console.Error.WriteLine("{0} tables read no row; systable not written", failed);
            return 1;
        }

        Directory.CreateDirectory(Application.persistentDataPath + "/Patch/sysconfig");
        Run(ConfigData.Instance.SaveSysTable());
        string shipped = Application.streamingAssetsPath + "/sysconfig/systable";
        Directory.CreateDirectory(Path.GetDirectoryName(shipped));
        File.Copy(Application.persistentDataPath + "/Patch/sysconfig/systable", shipped, true);
        Console.WriteLine("wrote {0} ({1} bytes)", shipped, new FileInfo(shipped).Length);
        return 0;
    }

    static void Run(IEnumerator steps)
    {
        while (steps.MoveNext()) { }
    }

    static object Shape(object json)
    {
        var map = json as Dictionary<string, object>;
        if (map != null)
        {
            var shaped = new Dictionary<object, object>();
            foreach (var kv in map)
            {
                int key;
                shaped[int.TryParse(kv.Key, out key) ? (object)key : kv.Key] = Shape(kv.Value);
            }
            return shaped;
        }
        var list = json as List<object>;
        if (list != null) return list.Select(Shape).ToList();
        if (json is long) return (long)json >= int.MinValue && (long)json <= int.MaxValue ? (object)(int)(long)json : json;
        if (json is double) return (float)(double)json;
        return json;
    }
}
