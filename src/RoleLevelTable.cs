/// <summary>
/// 角色等级， Json文件对应表
/// </summary>
public class RoleLevelTable : TableBase
{
    /// <summary>
    /// Gets the energy.
    /// </summary>
    /// <value>The energy.</value>
    public int Energy
    {
        get;
        private set;
    }

    /// <summary>
    /// Gets the exp.
    /// </summary>
    /// <value>The exp.</value>
    public int Exp
    {
        get;
        private set;
    }

    /// <summary>
    /// Gets the fellow level.
    /// </summary>
    /// <value>The fellow level.</value>
    public int FellowLevel
    {
        get;
        private set;
    }

    /// <summary>
    /// Gets the hero exp.
    /// </summary>
    /// <value>The hero exp.</value>
    public int HeroExp
    {
        get;
        private set;
    }

    /// <summary>
    /// Gets the reward.
    /// </summary>
    /// <value>The reward.</value>
    public int Reward
    {
        get;
        private set;
    }

    /// <summary>
    /// Gets the stamina.
    /// </summary>
    /// <value>The stamina.</value>
    public int Stamina
    {
        get;
        private set;
    }

    /// <summary>
    /// Gets the total exp.
    /// </summary>
    /// <value>The total exp.</value>
    public int TotalExp
    {
        get;
        private set;
    }

    /// <summary>
    /// Holds 0 when the source record has no "equip_max_level" key, and it is the last value
    /// Serialize writes and Deserialize reads, so a new column has to be placed in the same
    /// position in both.
    /// </summary>
    public int EquipMaxLevel
    {
        get;
        private set;
    }

    #region implemented abstract members of ITable



    public override void Dispose()
    {
    }

    /// <summary>
    /// Writes the id and then the eight integer columns in a fixed order; Deserialize must read
    /// them back in exactly this order or every later value lands in the wrong property.
    /// </summary>
    public override void Serialize(ref System.IO.Stream stream)
    {
        // The WriteInteger overload used below takes no stream argument, so the target stream is
        // stored on the instance before anything is written.
        this.stream = stream;

        WriteInteger(id);
        WriteInteger(Energy);
        WriteInteger(Exp);
        WriteInteger(FellowLevel);
        WriteInteger(HeroExp);
        WriteInteger(Reward);
        WriteInteger(Stamina);
        WriteInteger(TotalExp);
        WriteInteger(EquipMaxLevel);
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger(stream);
        Energy = ReadInteger(stream);
        Exp = ReadInteger(stream);
        FellowLevel = ReadInteger(stream);
        HeroExp = ReadInteger(stream);
        Reward = ReadInteger(stream);
        Stamina = ReadInteger(stream);
        TotalExp = ReadInteger(stream);
        EquipMaxLevel = ReadInteger(stream);
    }

    /// <summary>
    /// Reads a record count and then that many records, keying each by its id; a repeated id makes
    /// Dictionary.Add throw, and nothing here catches it, so one bad record ends the whole load.
    /// </summary>
    public static System.Collections.Generic.Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int count = ReadVariant(stream);
        var dic = new System.Collections.Generic.Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            var table = new RoleLevelTable();
            table.Deserialize(stream);
            dic.Add(table.id, table);
        }

        return dic;
    }

    /// <summary>
    /// Builds records from parsed JSON: a dictionary from boxed int ids to dictionaries of column
    /// name to boxed value. Null input returns null rather than an empty dictionary.
    /// </summary>
    public static System.Collections.Generic.Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }

        var rawDic = (System.Collections.Generic.Dictionary<object, object>)jsonData;
        var dic = new System.Collections.Generic.Dictionary<int, TableBase>(rawDic.Count);

        foreach (var pair in rawDic)
        {
            // These two casts sit outside the try, so a non-int key or a non-dictionary value
            // throws out of Converter instead of skipping one record.
            int id = (int)pair.Key;
            var table_ = (System.Collections.Generic.Dictionary<object, object>)pair.Value;

            // Each (int) unboxing needs exactly a boxed int; a missing key or a boxed long or
            // double throws, and the catch drops only this record, so the result can be smaller
            // than rawDic.
            try
            {
                var table = new RoleLevelTable();
                table.id = id;
                table.Energy = (int)table_["Energy"];
                table.Exp = (int)table_["Exp"];
                table.FellowLevel = (int)table_["FellowLevel"];
                table.HeroExp = (int)table_["HeroExp"];
                table.Reward = (int)table_["Reward"];
                table.Stamina = (int)table_["Stamina"];
                table.TotalExp = (int)table_["TotalExp"];
                // The only optional column; for example a record without "equip_max_level" ends up
                // with EquipMaxLevel 0 instead of being dropped.
                if (table_.ContainsKey("equip_max_level")) {
                    table.EquipMaxLevel = (int)table_["equip_max_level"];
                } else {
                    table.EquipMaxLevel = 0;
                }
                dic.Add(id, table);
            }
            catch (System.Exception e)
            {
                Log.e("解析 RoleLevelTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return dic;
    }

    #endregion
}
