/*
 * Holds, per table id, a list of WarMapBuildInfo records and moves them between three forms: a
 * binary stream, a nested object dictionary, and these objects. Serialize writes the id, then a
 * build count, then each build's own encoding; Deserialize reads them back in exactly that order,
 * so the two must change together. Parser reads a leading table count and then that many tables,
 * and Converter builds the same id-keyed result from nested dictionaries.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

public class WarMapTable : TableBase
{
    public List<WarMapBuildInfo> map_builds;

    public WarMapTable()
    {
    }

    public override void Dispose()
    {
        if (map_builds == null)
            return;
        foreach (WarMapBuildInfo mapBuild in map_builds)
            mapBuild.Dispose();
        // Each build is disposed before the list is cleared; the list object itself stays, so a
        // later Serialize writes a count of zero.
        map_builds.Clear();
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(this.id);
        if (this.map_builds == null)
        {
            // A null list is written as a count of zero, so Deserialize reads it back as an empty
            // list rather than null.
            WriteVariant(0);
        }
        else
        {
            WriteVariant(map_builds.Count);
            for (int i = 0; i < map_builds.Count; i++)
            {
                // Each build writes itself into the same stream right after the count, in list
                // order.
                map_builds[i].Serialize(ref stream);
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
		int pieces_length = ReadVariant(stream);
		map_builds = new List<WarMapBuildInfo>();
        for (int i = 0; i < pieces_length; i++)
        {
            WarMapBuildInfo pieces = new WarMapBuildInfo();
            pieces.Deserialize(stream);
			map_builds.Add(pieces);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
		int count = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> list = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            WarMapTable warMapTable = new WarMapTable();
            warMapTable.Deserialize(stream);
			// Dictionary.Add throws on a repeated id, so a stream holding two tables with the same
			// id aborts the whole parse.
			list.Add(warMapTable.id, warMapTable);
        }
        return list;
    }

    public static Dictionary<int, TableBase> Converter(object objData)
    {
        if (objData == null)
        {
            return null;
        }

        Dictionary<int, TableBase> dictionary = new Dictionary<int, TableBase>();
        foreach (KeyValuePair<object, object> pair in (Dictionary<object, object>)objData)
        {
            int key = (int)pair.Key;
            Dictionary<object, object> value = (Dictionary<object,object>)pair.Value;       

            WarMapTable table = new WarMapTable();
            table.id = key;
            table.map_builds = new List<WarMapBuildInfo>();
            foreach (KeyValuePair<object, object> temppair in value)
            {
                WarMapBuildInfo temptable = new WarMapBuildInfo();
                // The inner key is handed to WarMapBuildInfo.Convert together with its value;
                // builds keep the order in which the source dictionary enumerates them.
                temptable.Convert((int)temppair.Key, temppair.Value);
                table.map_builds.Add(temptable);
            }
            dictionary.Add(table.id, table);
        }
        return dictionary;
    }
}
