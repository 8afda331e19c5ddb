using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LuaInterface;
using System.Reflection;

/// <summary>
/// 基类
/// </summary>
public class TableBase
{
    #region 成员
    /// <summary>
    /// Record key. ConvertTable overwrites it from the source dictionary key, so a RecordConverter
    /// need not set it.
    /// </summary>
    public int id;
    /// <summary>
    /// Write target for the instance Write* helpers, assigned by Serialize. WriteVariant skips
    /// writing when it is null, while the other writers call it directly.
    /// </summary>
    protected Stream stream = null;
    /// <summary>
    /// Read source for the instance Read* helpers, assigned by Deserialize. ReadBoolean and
    /// ReadColor return defaults when it is null, while the other readers pass it straight to the
    /// static readers.
    /// </summary>
    protected Stream readStream = null;
    #endregion

    #region 托管代码
    /// <summary>
    /// Optional Lua hooks, write-only from outside. Each one is called with mLuaTable as its only
    /// argument.
    /// </summary>
    private LuaFunction mLuaDeserializeFun = null;
    private LuaFunction mLuaSerializeFun = null;
    private LuaFunction mLuaDispose = null;
    public LuaFunction LuaDeserializeFun { set { mLuaDeserializeFun = value; } }
    public LuaFunction LuaSerializeFun { set { mLuaSerializeFun = value; } }
    public LuaFunction LuaDispose { set { mLuaDispose = value; } }
    /// <summary>
    /// Lua-side state passed to every hook. Dispose releases it and sets it to null.
    /// </summary>
    private LuaTable mLuaTable = null;
    public LuaTable LuaSysTable { get { return mLuaTable; } set { mLuaTable = value; } }
    #endregion

    //生成代码转换
    public virtual void Translate()
    {
    }

    #region 输出
    //递归输出
    public override string ToString()
    {
        // Properties are appended first, then fields, all to one StringBuilder. Every printed
        // scalar is followed by a tab, so a record whose only printed member is id = 5 yields
        // "5\t". A member is skipped when its declared type reports IsPublic false.
        PropertyInfo[] ps = this.GetType().GetProperties();

        //public切换
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < ps.Length; i++)
        {
            PropertyInfo info = ps[i];

            if (info.PropertyType.IsPublic == false)
                continue;

            PropertyToString(this, info, sb);
        }

        FieldInfo[] fs = this.GetType().GetFields();
        for (int i = 0; i < fs.Length; i++)
        {
            FieldInfo info = fs[i];

            if (info.FieldType.IsPublic == false)
                continue;

            FieldToString(this, info, sb);
        }

        return sb.ToString();
    }

    /// <summary>
    /// Returns true when it has fully written host (null, a listed scalar, an array, an IList, or
    /// an IDictionary). The caller then skips the member walk. Returns false for any other object,
    /// and the caller flattens that object's public properties and fields itself. Null returns true
    /// and writes nothing.
    /// </summary>
    protected bool HostToString(object host, StringBuilder sb)
    {
        if (host == null)
            return true;

        Type ht = host.GetType();

        IList hlist = host as IList;
        IDictionary hdict = host as IDictionary;
        // The listed scalar types are printed with their own ToString plus a tab.
        if (ht == typeof(int) || ht == typeof(uint) || ht == typeof(float) || ht == typeof(double) ||
            ht == typeof(bool) || ht == typeof(Byte) || ht == typeof(Int16) || ht == typeof(UInt16) || ht == typeof(Int64) ||
            ht == typeof(UInt64) || ht.IsEnum || ht == typeof(string) || ht == typeof(SInt) || ht == typeof(SFloat) || ht == typeof(SBool) || ht == typeof(sbyte))
        {
            sb.AppendFormat("{0}\t", host.ToString());
            return true;
        }
        else if (ht.IsArray == true)
        {
            // The length is read through reflection, and each element goes through Array.GetValue,
            // which boxes value-type elements.
            PropertyInfo length_property = ht.GetProperty("Length");
            if (length_property != null)
            {
                int length = (int)length_property.GetValue(host, null);
                Array array = (Array)host;
                sb.Append("[");
                for (int i = 0; i < length; ++i)
                {
                    object instance = array.GetValue(i);
                    // Nested collections recurse, so an int[][] of {{1,2},{3}} prints as
                    // "[[1\t2\t][3\t]]".
                    if (HostToString(instance, sb))
                        continue;

                    // Elements HostToString declines are written as their public properties then
                    // fields, with no brackets or separator around each element.
                    Type it = instance.GetType();
                    PropertyInfo[] ips = it.GetProperties();
                    for (int j = 0; ips != null && j < ips.Length; ++j)
                    {
                        PropertyInfo info = ips[j];

                        PropertyToString(instance, info, sb);
                    }

                    FieldInfo[] ifs = it.GetFields();
                    for (int j = 0; ifs != null && j < ifs.Length; ++j)
                    {
                        FieldInfo info = ifs[j];

                        FieldToString(instance, info, sb);
                    }
                }
                sb.Append("]");

                return true;
            }
        }
        else if (hlist != null)
        {
            // IList values are walked through the Count property and the "Item" indexer, passing
            // an int index. If no Count property is found, the method falls through and returns
            // false.
            PropertyInfo length_property = ht.GetProperty("Count");
            if (length_property != null)
            {
                int length = (int)length_property.GetValue(host, null);
                PropertyInfo index_property = ht.GetProperty("Item");
                sb.Append("[");
                for (int i = 0; i < length; ++i)
                {
                    object instance = index_property.GetValue(host, new object[] { i });
                    if (HostToString(instance, sb))
                        continue;

                    Type it = instance.GetType();
                    PropertyInfo[] ips = it.GetProperties();
                    for (int j = 0; ips != null && j < ips.Length; ++j)
                    {
                        PropertyInfo info = ips[j];

                        PropertyToString(instance, info, sb);
                    }

                    FieldInfo[] ifs = it.GetFields();
                    for (int j = 0; ifs != null && j < ifs.Length; ++j)
                    {
                        FieldInfo info = ifs[j];

                        FieldToString(instance, info, sb);
                    }
                }
                sb.Append("]");

                return true;
            }
        }
        else if (hdict != null)
        {
            IDictionary dict = hdict as IDictionary;
            if (dict != null)
            {
                // Each entry writes its key and a tab, then its value.
                // Dictionary<int,string>{{1,"a"}} yields "{1\ta\t}". A null value prints only the
                // key, because HostToString(null) returns true.
                sb.Append("{");
                foreach (object key in dict.Keys)
                {
                    object val = dict[key];
                    sb.AppendFormat("{0}\t", key.ToString());

                    if (HostToString(val, sb))
                        continue;

                    Type it = val.GetType();
                    PropertyInfo[] ips = it.GetProperties();
                    for (int j = 0; ips != null && j < ips.Length; ++j)
                    {
                        PropertyInfo info = ips[j];

                        PropertyToString(val, info, sb);
                    }

                    FieldInfo[] ifs = it.GetFields();
                    for (int j = 0; ifs != null && j < ifs.Length; ++j)
                    {
                        FieldInfo info = ifs[j];

                        FieldToString(val, info, sb);
                    }
                }
                sb.Append("}");

                return true;
            }
        }
        return false;
    }

    protected void PropertyToString(object host, PropertyInfo info, StringBuilder sb)
    {
        // Indexed properties cannot be read without arguments, so they are left out.
        if (info.GetIndexParameters().Length > 0)
            return;

        Type it = info.PropertyType;
        // The branch is chosen by the declared property type, not the runtime value. A property
        // declared as object that holds an int matches no branch and prints nothing.
        if (it == typeof(int) || it == typeof(uint) || it == typeof(float) || it == typeof(double) ||
            it == typeof(bool) || it == typeof(Byte) || it == typeof(Int16) || it == typeof(UInt16) || it == typeof(Int64) ||
            it == typeof(UInt64) || it.IsEnum || it == typeof(string) || it == typeof(SInt) || it == typeof(SFloat) || it == typeof(SBool) || it == typeof(sbyte))
        {
            object val = info.GetValue(host, null);
            if (val != null)
                sb.AppendFormat("{0}\t", val.ToString());
        }
        else if (it.IsArray == true)
        {
            object val = info.GetValue(host, null);
            if (val == null) return;

            PropertyInfo length_property = val.GetType().GetProperty("Length");
            if (length_property != null)
            {
                sb.Append("[");
                int length = (int)length_property.GetValue(val, null);
                Array array = (Array)val;
                for (int i = 0; i < length; ++i)
                {
                    object instance = array.GetValue(i);
                    if (HostToString(instance, sb))
                        continue;

                    Type ht = instance.GetType();
                    PropertyInfo[] hps = ht.GetProperties();
                    for (int j = 0; hps != null && j < hps.Length; ++j)
                    {
                        PropertyInfo hp = hps[j];

                        PropertyToString(instance, hp, sb);
                    }

                    FieldInfo[] ifs = ht.GetFields();
                    for (int j = 0; ifs != null && j < ifs.Length; ++j)
                    {
                        FieldInfo field = ifs[j];

                        FieldToString(instance, field, sb);
                    }
                }
                sb.Append("]");
            }
        }
        else if (it.IsGenericType == true)
        {
            object val = info.GetValue(host, null);
            if (val == null) return;

            Type vt = val.GetType();
            IDictionary dict = val as IDictionary;
            if (dict != null)
            {
                sb.Append("{");
                foreach (object key in dict.Keys)
                {
                    object v = dict[key];
                    sb.AppendFormat("{0}\t", key.ToString());

                    if (HostToString(v, sb))
                        continue;

                    Type ht = v.GetType();
                    PropertyInfo[] hps = ht.GetProperties();
                    for (int j = 0; hps != null && j < hps.Length; ++j)
                    {
                        PropertyInfo hp = hps[j];

                        PropertyToString(v, hp, sb);
                    }

                    FieldInfo[] ifs = ht.GetFields();
                    for (int j = 0; ifs != null && j < ifs.Length; ++j)
                    {
                        FieldInfo field = ifs[j];

                        FieldToString(v, field, sb);
                    }
                }
                sb.Append("}");

                return;
            }

            // The list form needs both a Count property and an "Item" indexer taking an int.
            PropertyInfo length_property = val.GetType().GetProperty("Count");
            if (length_property != null)
            {
                sb.Append("[");
                int length = (int)length_property.GetValue(val, null);
                PropertyInfo index_property = val.GetType().GetProperty("Item");
                for (int i = 0; i < length; ++i)
                {
                    object instance = index_property.GetValue(val, new object[] { i });
                    if (HostToString(instance, sb))
                        continue;

                    Type ht = instance.GetType();
                    PropertyInfo[] hps = ht.GetProperties();
                    for (int j = 0; hps != null && j < hps.Length; ++j)
                    {
                        PropertyInfo hp = hps[j];

                        PropertyToString(instance, hp, sb);
                    }

                    FieldInfo[] ifs = ht.GetFields();
                    for (int j = 0; ifs != null && j < ifs.Length; ++j)
                    {
                        FieldInfo field = ifs[j];

                        FieldToString(instance, field, sb);
                    }
                }
                sb.Append("]");
            }
        }
    }

    /// <summary>
    /// Mirrors PropertyToString for fields, and also returns early on a null host. The branch is
    /// likewise chosen by the declared FieldType.
    /// </summary>
    protected void FieldToString(object host, FieldInfo info, StringBuilder sb)
    {
        if (host == null)
            return;

        Type it = info.FieldType;
        if (it == typeof(int) || it == typeof(uint) || it == typeof(float) || it == typeof(double) ||
            it == typeof(bool) || it == typeof(Byte) || it == typeof(Int16) || it == typeof(UInt16) || it == typeof(Int64) ||
            it == typeof(UInt64) || it.IsEnum || it == typeof(string) || it == typeof(SInt) || it == typeof(SFloat) || it == typeof(SBool) || it == typeof(sbyte))
        {
            object val = info.GetValue(host);
            if (val != null)
                sb.AppendFormat("{0}\t", val.ToString());
        }
        else if (it.IsArray == true)
        {
            object val = info.GetValue(host);
            if (val == null) return;

            PropertyInfo length_property = val.GetType().GetProperty("Length");
            if (length_property != null)
            {
                sb.Append("[");
                int length = (int)length_property.GetValue(val, null);
                Array array = (Array)val;
                for (int i = 0; i < length; ++i)
                {
                    object instance = array.GetValue(i);
                    if (HostToString(instance, sb))
                        continue;

                    Type ht = instance.GetType();
                    PropertyInfo[] hps = ht.GetProperties();
                    for (int j = 0; hps != null && j < hps.Length; ++j)
                    {
                        PropertyInfo hp = hps[j];

                        PropertyToString(instance, hp, sb);
                    }

                    FieldInfo[] ifs = ht.GetFields();
                    for (int j = 0; ifs != null && j < ifs.Length; ++j)
                    {
                        FieldInfo field = ifs[j];

                        FieldToString(instance, field, sb);
                    }
                }
                sb.Append("]");
            }
        }
        else if (it.IsGenericType == true)
        {
            object val = info.GetValue(host);
            if (val == null) return;

            Type vt = val.GetType();
            IDictionary dict = val as IDictionary;
            if (dict != null)
            {
                sb.Append("{");
                foreach (object key in dict.Keys)
                {
                    object v = dict[key];
                    sb.AppendFormat("{0}\t", key.ToString());

                    if (HostToString(v, sb))
                        continue;

                    Type ht = v.GetType();
                    PropertyInfo[] hps = ht.GetProperties();
                    for (int j = 0; hps != null && j < hps.Length; ++j)
                    {
                        PropertyInfo hp = hps[j];

                        PropertyToString(v, hp, sb);
                    }

                    FieldInfo[] ifs = ht.GetFields();
                    for (int j = 0; ifs != null && j < ifs.Length; ++j)
                    {
                        FieldInfo field = ifs[j];

                        FieldToString(v, field, sb);
                    }
                }
                sb.Append("}");

                return;
            }

            PropertyInfo length_property = val.GetType().GetProperty("Count");
            if (length_property != null)
            {
                sb.Append("[");
                int length = (int)length_property.GetValue(val, null);
                PropertyInfo index_property = val.GetType().GetProperty("Item");
                for (int i = 0; i < length; ++i)
                {
                    object instance = index_property.GetValue(val, new object[] { i });
                    if (HostToString(instance, sb))
                        continue;

                    Type ht = instance.GetType();
                    PropertyInfo[] hps = ht.GetProperties();
                    for (int j = 0; hps != null && j < hps.Length; ++j)
                    {
                        PropertyInfo hp = hps[j];

                        PropertyToString(instance, hp, sb);
                    }

                    FieldInfo[] ifs = ht.GetFields();
                    for (int j = 0; ifs != null && j < ifs.Length; ++j)
                    {
                        FieldInfo field = ifs[j];

                        FieldToString(instance, field, sb);
                    }
                }
                sb.Append("]");
            }
        }
    }

    /// <summary>
    /// The Lua hook receives only mLuaTable. Data can come from the stream only through readStream
    /// and the instance Read* methods, so readStream is assigned before the call.
    /// </summary>
    public virtual void Deserialize(Stream stream)
    {
        readStream = stream;

        if (mLuaDeserializeFun != null)
        {
            mLuaDeserializeFun.Call(mLuaTable);
        }
    }

    /// <summary>
    /// The reference is stored before the Lua hook runs, so the instance Write* methods called
    /// during or after it write into this stream.
    /// </summary>
    public virtual void Serialize(ref Stream stream)
    {
        this.stream = stream;

        if (mLuaSerializeFun != null)
        {
            mLuaSerializeFun.Call(mLuaTable);
        }
    }

    /// <summary>
    /// The Lua dispose hook runs while mLuaTable is still alive, then the table is released.
    /// Clearing the field makes a second Dispose skip the table release, though the hook would
    /// still be called, with null.
    /// </summary>
    public virtual void Dispose()
    {
        if (mLuaDispose != null)
        {
            mLuaDispose.Call(mLuaTable);
        }

        if (mLuaTable != null)
        {
            mLuaTable.Dispose();
            mLuaTable = null;
        }
    }
    #endregion
    #region 序列化

    /// <summary>
    /// Writes 12 bytes, x then y then z, matching ReadVector3.
    /// </summary>
    public void WriteVector3(Vector3 v)
    {
        WriteFloat(v.x);
        WriteFloat(v.y);
        WriteFloat(v.z);
    }

    public Vector3 ReadVector3()
    {
        return ReadVector3(readStream);
    }

    public void WriteVector2(Vector2 v)
    {
        WriteFloat(v.x);
        WriteFloat(v.y);
    }

    public Vector2 ReadVector2()
    {
        return ReadVector2(readStream);
    }

    public void WriteString(string str)
    {
        WriteString(ref stream, str);
    }

    public string ReadString()
    {
        return ReadString(readStream);
    }

    public void WriteFloat(float val)
    {
        WriteFloat(ref stream, val);
    }

    public float ReadFloat()
    {
        return ReadFloat(readStream);
    }

    /// <summary>
    /// The layout is a varint count, then 4 big-endian bytes per element. {1f} becomes 01 3F 80 00
    /// 00.
    /// </summary>
    public void WriteFloatArray(float[] values)
    {
        WriteVariant(ref stream, values.Length);
        for (int i = 0; i < values.Length; i++)
            this.WriteFloat(values[i]);
    }

    public float[] ReadFloatArray()
    {
        return ReadFloatArray(readStream);
    }

    public void WriteInteger(int val)
    {
        WriteInteger(ref stream, val);
    }

    public int ReadInteger()
    {
        return ReadInteger(readStream);
    }

    /// <summary>
    /// Same layout as the static overload: a varint count followed by 4 bytes per int.
    /// </summary>
    public void WriteIntegerArray(int[] values)
    {
        WriteVariant(ref stream, values.Length);
        for (int i = 0; i < values.Length; ++i)
            this.WriteInteger(values[i]);
    }

    public static void WriteIntegerArray(ref Stream stream, int[] values)
    {
        WriteVariant(ref stream, values.Length);
        for (int i = 0; i < values.Length; ++i)
            WriteInteger(ref stream, values[i]);
    }

    public int[] ReadIntegerArray()
    {
        return ReadIntegerArray(readStream);
    }

    /// <summary>
    /// Writes the outer count, then each inner array with its own count prefix, matching
    /// ReadIntegerArrayArray.
    /// </summary>
    public void WriteIntegerArrayArray(int[][] values)
    {
        WriteVariant(ref stream, values.Length);
        for (int i = 0; i < values.Length; ++i)
            this.WriteIntegerArray(values[i]);
    }

    public void WriteStringArray(string[] values)
    {
        WriteVariant(ref stream, values.Length);
        for (int i = 0; i < values.Length; ++i)
            this.WriteString(values[i]);
    }

    public static void WriteStringArray(ref Stream stream, string[] values)
    {
        WriteVariant(ref stream, values.Length);
        for (int i = 0; i < values.Length; ++i)
            WriteString(ref stream, values[i]);
    }

    public static void WriteIntegerArrayArray(ref Stream stream, int[][] values)
    {
        WriteVariant(ref stream, values.Length);
        for (int i = 0; i < values.Length; ++i)
            WriteIntegerArray(ref stream, values[i]);
    }

    public int[][] ReadIntegerArrayArray()
    {
        return ReadIntegerArrayArray(readStream);
    }

    public string[] ReadStringArray()
    {
        return ReadStringArray(readStream);
    }

    /// <summary>
    /// Writes one byte, 0 or 1. ReadBoolean treats any non-zero byte as true.
    /// </summary>
    public void WriteBoolean(bool val)
    {
        byte tmpVal = (byte)(val == false ? 0 : 1);
        this.stream.WriteByte(tmpVal);
    }

    public bool ReadBoolean()
    {
        if (readStream != null)
            return ReadBoolean(readStream);

        return false;
    }

    /// <summary>
    /// Each channel is scaled to 0..255 and truncated by the cast, so 0.5 becomes 127.5 and then
    /// 127. The bytes are written r, g, b, a, which ReadColor reads back as one big-endian int with
    /// r in the top byte. 127 decodes to 127/255, about 0.498.
    /// </summary>
    public void WriteColor(float r, float g, float b, float a)
    {
        stream.WriteByte((byte)(r * 255f));
        stream.WriteByte((byte)(g * 255f));
        stream.WriteByte((byte)(b * 255f));
        stream.WriteByte((byte)(a * 255f));
    }

    /// <summary>
    /// Starts from Color.black, so without a readStream the result is (0, 0, 0, 1).
    /// </summary>
    public Color ReadColor()
    {
        Color result = Color.black;
        if (readStream != null)
            ReadColor(readStream, out result.r, out result.g, out result.b, out result.a);

        return result;
    }

    #region 外部调用
    public static Vector3 ReadVector3(Stream input)
    {
        Vector3 result = Vector3.zero;
        result.x = ReadFloat(input);
        result.y = ReadFloat(input);
        result.z = ReadFloat(input);

        return result;
    }

    public static Vector2 ReadVector2(Stream input)
    {
        Vector2 result = Vector2.zero;
        result.x = ReadFloat(input);
        result.y = ReadFloat(input);

        return result;
    }

    /// <summary>
    /// The prefix is the UTF-8 byte count plus one, so 0 means null and 1 means empty. "ab" is
    /// stored as 03 61 62.
    /// </summary>
    public static string ReadString(Stream input)
    {
        int i = ReadVariant(input);

        switch (i)
        {
            case 0:
                {
                    return null;
                }
            case 1:
                {
                    return string.Empty;
                }
            default:
                {
                    // A negative prefix can only come from a corrupt or truncated stream. At end
                    // of stream ReadVariant yields -1.
                    if (i < 0)
                        throw new InvalidDataException();
                    i--;
                    // Before allocating, the remaining bytes of a seekable stream are checked
                    // against the byte count, at one byte each.
                    CheckLength(input, i, 1);
                    byte[] abyte = new byte[i];
                    ReadFully(input, abyte, 0, i);
                    return Encoding.UTF8.GetString(abyte, 0, i);
                }
        }
    }

    /// <summary>
    /// Filling b from index 3 down turns the big-endian wire order into the reversed layout that
    /// WriteFloat produced from BitConverter. The two must stay symmetric.
    /// </summary>
    public static float ReadFloat(Stream input)
    {
        // read it reversed, BigEndian
        byte[] b = new byte[4];
        b[3] = (byte)input.ReadByte();
        b[2] = (byte)input.ReadByte();
        b[1] = (byte)input.ReadByte();
        b[0] = (byte)input.ReadByte();

        return BitConverter.ToSingle(b, 0);
    }

    public static float[] ReadFloatArray(Stream input)
    {
        // Each float takes 4 bytes, so the count is checked against remaining length times 4
        // before the array is allocated.
        int len = CheckLength(input, ReadVariant(input), 4);
        float[] values = new float[len];
        for (int i = 0; i < len; ++i)
            values[i] = ReadFloat(input);

        return values;
    }

    public static int ReadInteger(Stream input)
    {
        // Operands are evaluated left to right, so the first byte read is the most significant.
        // Bytes 00 00 01 02 give 258. A top byte of 0x80 or more shifts into the sign bit, which
        // restores negative values written by WriteInteger.
        return (input.ReadByte() << 24) + (input.ReadByte() << 16) + (input.ReadByte() << 8) + input.ReadByte();
    }

    public static int[] ReadIntegerArray(Stream input)
    {
        int len = CheckLength(input, ReadVariant(input), 4);
        int[] values = new int[len];
        for (int i = 0; i < len; ++i)
            values[i] = ReadInteger(input);

        return values;
    }

    public static int[][] ReadIntegerArrayArray(Stream input)
    {
        // Each inner array needs at least its one-byte count prefix, hence the minimum element
        // size of 1.
        int len = CheckLength(input, ReadVariant(input), 1);
        int[][] values = new int[len][];
        for (int i = 0; i < len; ++i)
            values[i] = ReadIntegerArray(input);

        return values;
    }

    public static string[] ReadStringArray(Stream input)
    {
        // Each string needs at least its one-byte length prefix.
        int len = CheckLength(input, ReadVariant(input), 1);
        string[] values = new string[len];
        for (int i = 0; i < len; ++i)
            values[i] = ReadString(input);

        return values;
    }

    /// <summary>
    /// Any non-zero byte is true. ReadByte returns -1 at end of stream, and that also compares as
    /// true.
    /// </summary>
    protected bool ReadBoolean(Stream input)
    {
        return input.ReadByte() != 0;
    }

    /// <summary>
    /// Reads the four bytes written by WriteColor as one big-endian int and splits them into
    /// channels in 0..1.
    /// </summary>
    protected void ReadColor(Stream input, out float r, out float g, out float b, out float a)
    {
        int v = ReadInteger(input);
        // The long mask promotes v with sign extension and keeps only bits 24-31. A negative v,
        // meaning red is 128 or more, still gives 0..255: red 0xFF yields 255 and then 1.0. The
        // other masks fit inside int.
        r = ((float)((v & 0xff000000L) >> 24)) / 0xff;
        g = ((float)((v & 0x00ff0000) >> 16)) / 0xff;
        b = ((float)((v & 0x0000ff00) >> 8)) / 0xff;
        a = ((float)((v & 0x000000ff) >> 0)) / 0xff;
    }

    /// <summary>
    /// Rejects negative counts. For seekable streams it also rejects counts whose minimum byte size
    /// exceeds what is left, before any allocation happens. The product is computed in long so it
    /// cannot overflow. Example: 1000 ints with 10 bytes left gives 4000 &gt; 10, which throws
    /// EndOfStreamException. Non-seekable streams get only the sign check.
    /// </summary>
    private static int CheckLength(Stream input, int len, int minElementSize)
    {
        if (len < 0)
            throw new InvalidDataException();
        if (input.CanSeek && (long)len * minElementSize > input.Length - input.Position)
            throw new EndOfStreamException();
        return len;
    }

    /// <summary>
    /// Stream.Read may return fewer bytes than asked, so it loops until the buffer is filled. A
    /// return of 0 means end of stream and throws.
    /// </summary>
    private static void ReadFully(Stream input, byte[] buffer, int offset, int length)
    {
        while (length > 0)
        {
            int read = input.Read(buffer, offset, length);
            if (read <= 0)
                throw new EndOfStreamException();
            offset += read;
            length -= read;
        }
    }

    /// <summary>
    /// Decodes up to five groups of 7 bits, lowest group first, with the high bit meaning another
    /// byte follows. Bytes AC 02 give 0x2C | (2 &lt;&lt; 7) = 300. At end of stream ReadByte
    /// returns -1: every group becomes 0x7F and every continuation test passes, so the fifth shift
    /// overflows and the result is -1, which CheckLength and ReadString reject.
    /// </summary>
    public static int ReadVariant(Stream input)
    {
        int b = input.ReadByte();
        int result = b & 0x7F;
        if ((b & 0x80) != 0)
        {
            b = input.ReadByte();
            result |= (b & 0x7F) << 7;
            if ((b & 0x80) != 0)
            {
                b = input.ReadByte();
                result |= (b & 0x7F) << 14;
                if ((b & 0x80) != 0)
                {
                    b = input.ReadByte();
                    result |= (b & 0x7F) << 21;
                    if ((b & 0x80) != 0)
                        result |= (input.ReadByte() & 0x7F) << 28;
                }
            }
        }
        return result;
    }

    public void WriteVariant(int val)
    {
        WriteVariant(ref stream, val);
    }

    /// <summary>
    /// The byte count is chosen by thresholds 127, 16383, 2097151 and 268435455. Every byte except
    /// the last carries the 0x80 continuation bit, and the last group is written unmasked. 300
    /// becomes AC 02. A null stream writes nothing and returns.
    /// </summary>
    public static void WriteVariant(ref Stream stream, int val)
    {
        if (stream == null) return;
        if (val <= Math.Pow(2, 7) - 1)
        {
            stream.WriteByte((byte)val);
        }

        else if (val <= Math.Pow(2, 14) - 1)
        {
            stream.WriteByte((byte)((val & 0x7F) | 0x80));
            stream.WriteByte((byte)(val >> 7));
        }

        else if (val <= Math.Pow(2, 21) - 1)
        {
            stream.WriteByte((byte)((val & 0x7F) | 0x80));
            stream.WriteByte((byte)(((val >> 7) & 0x7F) | 0x80));
            stream.WriteByte((byte)(val >> 14));
        }

        else if (val <= Math.Pow(2, 28) - 1)
        {
            stream.WriteByte((byte)((val & 0x7F) | 0x80));
            stream.WriteByte((byte)(((val >> 7) & 0x7F) | 0x80));
            stream.WriteByte((byte)(((val >> 14) & 0x7F) | 0x80));
            stream.WriteByte((byte)(val >> 21));
        }

        else
        {
            stream.WriteByte((byte)((val & 0x7F) | 0x80));
            stream.WriteByte((byte)(((val >> 7) & 0x7F) | 0x80));
            stream.WriteByte((byte)(((val >> 14) & 0x7F) | 0x80));
            stream.WriteByte((byte)(((val >> 21) & 0x7F) | 0x80));
            stream.WriteByte((byte)(val >> 28));
        }
    }

    /// <summary>
    /// Reverses BitConverter's bytes so the most significant byte goes first, which is the order
    /// ReadInteger expects. The parameter is the write target despite its name.
    /// </summary>
    public static void WriteInteger(ref Stream input, int val)
    {
        byte[] b = BitConverter.GetBytes(val);
        Array.Reverse(b);
        input.Write(b, 0, 4);
    }

    public static void WriteFloat(ref Stream input, float val)
    {
        byte[] b = BitConverter.GetBytes(val);
        Array.Reverse(b);
        input.Write(b, 0, 4);
    }

    /// <summary>
    /// The prefix is the UTF-8 byte count plus one, not the char count, so "é" (two bytes) gets
    /// prefix 3. Null writes only the 0 prefix, and ReadString turns that back into null.
    /// </summary>
    public static void WriteString(ref Stream input, string str)
    {
        if (str == null)
        {
            WriteVariant(ref input, 0);
            return;
        }

        byte[] bytes = Encoding.UTF8.GetBytes(str);
        int strLen = bytes.Length;


        WriteVariant(ref input, strLen + 1);
        input.Write(bytes, 0, bytes.Length);
    }

    /// <summary>
    /// Expects a List&lt;object&gt; of List&lt;object&gt; holding boxed ints. The (int) unbox fails
    /// with InvalidCastException for any other boxed type, such as long or double. Any failure is
    /// logged and an empty outer array is returned, not a partial one.
    /// </summary>
    public static int[][] ConvertTwoDemensionIntArray(object jsonData)
    {
        try
        {
            var list = (List<object>)jsonData;
            var result = new int[list.Count][];
            for (var i = 0; i < list.Count; ++i)
            {
                var row = (List<object>)list[i];
                result[i] = new int[row.Count];
                for (var j = 0; j < row.Count; ++j)
                    result[i][j] = (int)row[j];
            }

            return result;

        }
        catch (Exception e)
        {
            Log.E("{0}, {1}", e.StackTrace, e.Message);
            return new int[0][];
        }
    }

    /// <summary>
    /// Same rules as the two-dimensional version. The log also includes jsonData, and failure
    /// returns an empty array.
    /// </summary>
    public static int[] ConvertIntArray(object jsonData)
    {
        try
        {
            var list = (List<object>)jsonData;
            var result = new int[list.Count];
            for (var i = 0; i < list.Count; ++i)
            {
                result[i] = (int)list[i];
            }

            return result;
        }
        catch (Exception e)
        {
            Log.E("jsonData:{0}, {1}, {2}", jsonData, e.StackTrace, e.Message);
            return new int[0];
        }
    }

    /// <summary>
    /// Null elements pass through the string cast as null. A non-string element throws and the
    /// method returns an empty array.
    /// </summary>
    public static string[] ConvertStringArray(object jsonData)
    {
        try
        {
            var list = (List<object>)jsonData;
            var result = new string[list.Count];
            for (var i = 0; i < list.Count; ++i)
            {
                result[i] = (string)list[i];
            }

            return result;
        }
        catch (Exception e)
        {
            Log.E("{0}, {1}", e.StackTrace, e.Message);
            return new string[0];
        }
    }

    public static void WriteVector3(ref Stream input, Vector3 v)
    {
        WriteFloat(ref input, v.x);
        WriteFloat(ref input, v.y);
        WriteFloat(ref input, v.z);
    }

    public static void WriteVector2(ref Stream input, Vector2 v)
    {
        WriteFloat(ref input, v.x);
        WriteFloat(ref input, v.y);
    }

    /// <summary>
    /// Per-element hooks that let WriteArray, ReadArray and ParseArray handle any element type.
    /// </summary>
    public delegate void ObjectSerializer<T>(ref Stream input, T data);
    public delegate T ObjectDeserializer<T>(Stream input);
    public delegate T ObjectParser<T>(object data);
    /// <summary>
    /// Uses the same layout as the built-in arrays: a varint count, then each element as written by
    /// serializer.
    /// </summary>
    public static void WriteArray<T>(ref Stream input, T[] data, ObjectSerializer<T> serializer)
    {
        WriteVariant(ref input, data.Length);
        for (var i = 0; i < data.Length; ++i)
            serializer(ref input, data[i]);

    }

    public static T[] ReadArray<T>(Stream input, ObjectDeserializer<T> deserializer)
    {
        // A minimum element size of 0 means only the negative-count check applies.
        var len = CheckLength(input, ReadVariant(input), 0);

        // The initial capacity is capped at the bytes left, so a corrupt count cannot preallocate
        // a huge list. A count of 1,000,000 with 50 bytes left reserves 50. Non-seekable streams
        // start at capacity 0.
        var capacity = input.CanSeek ? (int)Math.Min(len, Math.Max(0L, input.Length - input.Position)) : 0;
        var result = new List<T>(capacity);
        for (var i = 0; i < len; ++i)
            result.Add(deserializer(input));

        return result.ToArray();
    }

    public static T[] ParseArray<T>(object data, ObjectParser<T> parser)
    {
        // There is no catch here, so a non-List<object> argument or a failing parser throws to the
        // caller.
        var list = (List<object>)data;

        var result = new T[list.Count];
        for (var i = 0; i < list.Count; ++i)
            result[i] = parser(list[i]);

        return result;
    }

    #endregion
    #endregion

    #region Table
    /// <summary>
    /// RecordConverter builds one record from one row of raw data. The two table delegates return
    /// the id-keyed dictionary ConvertTable produces.
    /// </summary>
    public delegate TableBase RecordConverter(object data);
    public delegate Dictionary<int, TableBase> TableParser(Stream stream);
    public delegate Dictionary<int, TableBase> TableConverter(object data);

    /// <summary>
    /// Returns null for null input. Otherwise it expects a Dictionary&lt;object, object&gt; whose
    /// keys are boxed ints and converts each value with recordConverter. Any exception is logged
    /// and yields null, discarding the rows already converted, for example a wrong key type or a
    /// converter returning null.
    /// </summary>
    public static Dictionary<int, TableBase> ConvertTable(object tableData, RecordConverter recordConverter)
    {
        if (tableData == null)
            return null;
        try
        {
            var result = new Dictionary<int, TableBase>();
            foreach (var kvp in (Dictionary<object, object>)tableData)
            {
                var utd = recordConverter(kvp.Value);
                // The id always comes from the source key, replacing whatever the converter set,
                // and becomes the key of the result.
                utd.id = (int)kvp.Key;
                result.Add(utd.id, utd);
            }
            return result;
        }
        catch (Exception e)
        {
            Log.E("convert table error:{0}, {1}", e.Message, e.StackTrace);
            return null;
        }
    }
    #endregion
}
