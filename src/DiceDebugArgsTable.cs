/// <summary>
/// Holds one record of four tuning values (three floats and an int) under an id, and moves it
/// between a binary stream and a parsed dictionary. Parser reads a variant-encoded record count,
/// then that many records through Deserialize, whose read order must match Serialize field for
/// field. Converter builds the same records from a dictionary of id to field dictionaries, logging
/// and skipping any record that fails. Both return a dictionary keyed by id, so a repeated id in a
/// stream makes Dictionary.Add throw and ends the whole parse.
/// </summary>
public class DiceDebugArgsTable : TableBase
{
    public DiceDebugArgsTable() { }
    #region Properties
    public float ShakeMaxValidInterval { get; private set; }

    public float MaxShakeTime { get; private set; }

    public float ShakeThreshold { get; private set; }

    public int ClickTypePlayAnimationTimes { get; private set; }
    #endregion
    public override void Dispose()
    {
        // Resets only the four values; id keeps its value.
        ShakeMaxValidInterval = 0f;
        MaxShakeTime = 0f;
        ShakeThreshold = 0f;
        ClickTypePlayAnimationTimes = 0;
    }

    /// <summary>
    /// The id, then the four values in this order.
    /// </summary>
    public override void Serialize(ref System.IO.Stream stream)
    {
        // Stored on the instance before anything is written, because the Write calls below take no
        // stream argument.
        this.stream = stream;
        WriteInteger(id);
        this.WriteFloat(ShakeMaxValidInterval);
        this.WriteFloat(MaxShakeTime);
        this.WriteFloat(ShakeThreshold);
        WriteInteger(ClickTypePlayAnimationTimes);
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        // Reads must follow the write order of Serialize; reordering two same-typed fields here
        // would load without error but swap their values.
        id = ReadInteger(stream);
        ShakeMaxValidInterval = ReadFloat(stream);
        MaxShakeTime = ReadFloat(stream);
        ShakeThreshold = ReadFloat(stream);
        ClickTypePlayAnimationTimes = ReadInteger(stream);
    }

    public static System.Collections.Generic.Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int count = ReadVariant(stream);
        System.Collections.Generic.Dictionary<int, TableBase> result = new System.Collections.Generic.Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            DiceDebugArgsTable table = new DiceDebugArgsTable();
            table.Deserialize(stream);
            result.Add(table.id, table);
        }
        return result;
    }

    public static System.Collections.Generic.Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }

        System.Collections.Generic.Dictionary<object, object> DataDictionary = jsonData as System.Collections.Generic.Dictionary<object, object>;
        System.Collections.Generic.Dictionary<int, TableBase> result = new System.Collections.Generic.Dictionary<int, TableBase>(DataDictionary.Count);
        foreach (System.Collections.Generic.KeyValuePair<object, object> pair in DataDictionary)
        {
            // The key is unboxed outside the try, so a key that is not a boxed int throws out of
            // Converter instead of being logged and skipped.
            int key = (int)pair.Key;
            System.Collections.Generic.Dictionary<object, object> objects = pair.Value as System.Collections.Generic.Dictionary<object, object>;
            try
            {
                DiceDebugArgsTable t = new DiceDebugArgsTable();

                t.id = key;
                // Unboxing needs the stored object to be exactly a boxed float; a boxed double or
                // int throws InvalidCastException, which the catch logs before skipping this id.
                t.ShakeMaxValidInterval = (float)objects["ShakeMaxValidInterval"];
                t.MaxShakeTime = (float)objects["MaxShakeTime"];
                t.ShakeThreshold = (float)objects["ShakeThreshold"];
                t.ClickTypePlayAnimationTimes = (int)objects["ClickTypePlayAnimationTimes"];

                result.Add(key, t);
            }
            catch (System.Exception e)
            {
                Log.e("解析 DiceDebugArgsTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }

        return result;
    }
}
