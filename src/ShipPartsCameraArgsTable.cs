/*
 * Holds one camera setting per table instance: a position list, a rotation list, both of floats,
 * and a field-of-view value, with Parser keying each instance by its id. Unlike the row-based
 * tables, there is no nested dictionary. The binary layout is the id, a variant count and floats
 * for Position, the same for Rotation, and then Fov. Converter builds the same objects from a
 * parsed JSON-like dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class ShipPartsCameraArgsTable : TableBase
{
    public ShipPartsCameraArgsTable()
    {
    }

    public List<Single> Position { get; private set; } //	相机位置
    public List<Single> Rotation { get; private set; } //	相机旋转
    public Single Fov { get; private set; } //	视角

    /// <summary>
    /// Clears and nulls both lists; Fov is a value and keeps its number.
    /// </summary>
    public override void Dispose()
    {
        if (Position != null)
            Position.Clear();
        Position = null;
        if (Rotation != null)
            Rotation.Clear();
        Rotation = null;
    }

    /// <summary>
    /// Stores the stream first because the one-argument WriteInteger and WriteFloat calls write
    /// through the instance field.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        // A null list is written as count 0, so it reads back as an empty list.
        Int32 Count = Position == null ? 0 : Position.Count;
        WriteVariant(ref this.stream, Count);
        for (Int32 i = 0; i < Count; ++i)
        {
            WriteFloat(Position[i]);
        }
        Count = Rotation == null ? 0 : Rotation.Count;
        WriteVariant(ref this.stream, Count);
        for (Int32 i = 0; i < Count; ++i)
        {
            WriteFloat(Rotation[i]);
        }
        WriteFloat(Fov);
    }

    /// <summary>
    /// Reads the fields in the order Serialize wrote them, reusing and clearing existing lists
    /// instead of replacing them.
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        Int32 Count = ReadVariant(stream);
        if(Position == null)
            Position = new List<Single>(Count);
        else
            Position.Clear();
        for (Int32 i = 0; i < Count; ++i)
        {
            Single item = ReadFloat(stream);
            Position.Add(item);
        }
        Count = ReadVariant(stream);
        if(Rotation == null)
            Rotation = new List<Single>(Count);
        else
            Rotation.Clear();
        for (Int32 i = 0; i < Count; ++i)
        {
            Single item = ReadFloat(stream);
            Rotation.Add(item);
        }
        // Fov comes last, after both lists, matching the write order.
        Fov = ReadFloat(stream);
    }

    /// <summary>
    /// Reads the record count, deserializes each record from the same stream, and keys it by the id
    /// it read; a repeated id throws from Dictionary.Add.
    /// </summary>
    public static Dictionary<Int32, TableBase> Parser(Stream stream)
    {
        Int32 Count = TableBase.ReadVariant(stream);
        Dictionary<Int32, TableBase> dic = new Dictionary<int, TableBase>(Count);
        for (Int32 i = 0; i < Count; ++i)
        {
            ShipPartsCameraArgsTable table = new ShipPartsCameraArgsTable();
            table.Deserialize(stream);
            dic.Add(table.id, table);
        }
        return dic;
    }

    /// <summary>
    /// Reads the lowercase keys "fov", "position" and "rotation". Values are unboxed as Single, so
    /// a boxed Double or Int32 throws InvalidCastException; the record is then logged and skipped.
    /// </summary>
    public static Dictionary<Int32, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
            return null;
        Dictionary<object, object> obj = (Dictionary<object, object>)jsonData;
        Dictionary<Int32, TableBase> dic = new Dictionary<int, TableBase>(obj.Count);
        foreach (KeyValuePair<object, object> kvp in obj)
        {
            Int32 id = (Int32)kvp.Key;
            Dictionary<object, object> jsonTable = (Dictionary<object, object>)kvp.Value;
            try
            {
                ShipPartsCameraArgsTable table = new ShipPartsCameraArgsTable();
                table.id = id;
                table.Fov = (Single)jsonTable["fov"];
                List<object> Position = (List<object>)jsonTable["position"];
                if(table.Position == null)
                    table.Position = new List<Single>(Position.Count);
                else
                    table.Position.Clear();
                for (Int32 i = 0; i < Position.Count; ++i)
                {
                    Single item = (Single)Position[i];
                    table.Position.Add(item);
                }
                // The same local variable now holds the rotation source list for the loop below.
                Position = (List<object>)jsonTable["rotation"];
                if(table.Rotation == null)
                    table.Rotation = new List<Single>(Position.Count);
                else
                    table.Rotation.Clear();
                for (Int32 i = 0; i < Position.Count; ++i)
                {
                    Single item = (Single)Position[i];
                    table.Rotation.Add(item);
                }
                // A record is added only after all three fields converted.
                dic.Add(id, table);
            }
            catch (Exception e)
            {
                Log.e("解析 ShipPartsCameraArgsTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return dic;
    }
}
