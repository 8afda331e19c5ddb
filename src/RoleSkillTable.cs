/// <summary>
/// 角色技能， Json文件对应表
/// </summary>
public class RoleSkillTable : TableBase
{
    /// <summary>
    /// 是否受击
    /// </summary>
    /// <value><c>true</c> if behurting; otherwise, <c>false</c>.</value>
    public bool Behurting
    {
        get;
        private set;
    }

    /// <summary>
    /// 能否中断
    /// </summary>
    /// <value><c>true</c> if can break; otherwise, <c>false</c>.</value>
    public bool CanBreak
    {
        get;
        private set;
    }

    /// <summary>
    /// 是否击倒
    /// </summary>
    /// <value><c>true</c> if downing; otherwise, <c>false</c>.</value>
    public bool Downing
    {
        get;
        private set;
    }

    /// <summary>
    /// 功能类型
    /// </summary>
    /// <value>The type of the function.</value>
    public int FunctionType
    {
        get;
        private set;
    }

    /// <summary>
    /// 技能行动动作ID
    /// </summary>
    /// <value>The role action identifier.</value>
    public int RoleActionID
    {
        get;
        private set;
    }

    /// <summary>
    /// 选中目标类型
    /// </summary>
    /// <value>The type of the select target.</value>
    public int SelectTargetType
    {
        get;
        private set;
    }

    /// <summary>
    /// 技能距离
    /// </summary>
    /// <value>The skill distance.</value>
    public int SkillDistance
    {
        get;
        private set;
    }

    /// <summary>
    /// 技能特写
    /// </summary>
    /// <value>The sskill screen.</value>
    public int SskillScreen
    {
        get;
        private set;
    }

    /// <summary>
    /// 开机开始的Buffer（角色配置用）
    /// </summary>
    /// <value>The start buff.</value>
    public int StartBuff
    {
        get;
        private set;
    }

    /// <summary>
    /// 目标地格类型
    /// </summary>
    /// <value>The type of the target floor.</value>
    public int TargetFloorType
    {
        get;
        private set;
    }

    /// <summary>
    /// 目标数量
    /// </summary>
    /// <value>The target number.</value>
    public int TargetNum
    {
        get;
        private set;
    }

    /// <summary>
    /// 目标阵营类型
    /// </summary>
    /// <value>The type of the target team.</value>
    public int TargetTeamType
    {
        get;
        private set;
    }

    /// <summary>
    /// 技能名称
    /// </summary>
    /// <value>The name of the skill.</value>
    public string SkillName
    {
        get;
        private set;
    }

    /// <summary>
    /// 目的地描述
    /// </summary>
    /// <value>The destination desc.</value>
    public string DestinationDesc
    {
        get;
        private set;
    }

    /// <summary>
    /// 全耀描述
    /// </summary>
    /// <value>The full effect desc.</value>
    public string FullEffectDesc
    {
        get;
        private set;
    }

    /// <summary>
    /// 半伤描述
    /// </summary>
    /// <value>The half.</value>
    public string Half
    {
        get;
        private set;
    }

    /// <summary>
    /// 伤害类型描述
    /// </summary>
    /// <value>The type of the hurt desc.</value>
    public string HurtTypeDesc
    {
        get;
        private set;
    }

    /// <summary>
    /// 技能特征描述
    /// </summary>
    /// <value>The skill characteristc desc.</value>
    public string SkillCharacteristcDesc
    {
        get;
        private set;
    }

    /// <summary>
    /// 技能描述
    /// </summary>
    /// <value>The skill desc.</value>
    public string SkillDesc
    {
        get;
        private set;
    }

    /// <summary>
    /// 技能图标名称
    /// </summary>
    /// <value>The name of the skill icon.</value>
    public string SkillIcon
    {
        get;
        private set;
    }

    /// <summary>
    /// 目标选择规则:
    /// 0：{距离}
    /// 1：{距离，自身}
    /// 2：{距离，自身，间隔步数}
    /// 3：{无目标}
    /// </summary>
    public int[] SelectTargetRule
    {
        // Converter sets an empty array rather than null when the source column is missing or
        // malformed; Dispose sets it to null.
        get;
        private set;
    }

    /// <summary>
    /// 目标过滤规则:
    /// 0：{无}
    /// 1：{等级范围，等级}
    /// </summary>
    public int[] FilterTargetRule
    {
        get;
        private set;
    }

    #region implemented abstract members of ITable

    /// <summary>
    /// Drops only the two rule arrays; the other columns are value types or strings and are kept.
    /// </summary>
    public override void Dispose()
    {
        SelectTargetRule = null;
        FilterTargetRule = null;
    }

    /// <summary>
    /// Layout is the id, three booleans, nine integers, eight strings and the two rule arrays;
    /// Deserialize reads the same sequence, so a new column has to be added at the same position in
    /// both methods.
    /// </summary>
    public override void Serialize(ref System.IO.Stream stream)
    {
        // The writers below take no stream argument, so the target stream is stored on the
        // instance first.
        this.stream = stream;

        WriteInteger(id);
        WriteBoolean(Behurting);
        WriteBoolean(CanBreak);
        WriteBoolean(Downing);
        WriteInteger(FunctionType);
        WriteInteger(RoleActionID);
        WriteInteger(SelectTargetType);
        WriteInteger(SkillDistance);
        WriteInteger(SskillScreen);
        WriteInteger(StartBuff);
        WriteInteger(TargetFloorType);
        WriteInteger(TargetNum);
        WriteInteger(TargetTeamType);
        WriteString(SkillName);
        WriteString(DestinationDesc);
        WriteString(FullEffectDesc);
        WriteString(Half);
        WriteString(HurtTypeDesc);
        WriteString(SkillCharacteristcDesc);
        WriteString(SkillDesc);
        WriteString(SkillIcon);

        WriteIntegerArray(SelectTargetRule);
        WriteIntegerArray(FilterTargetRule);
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger(stream);
        Behurting = ReadBoolean(stream);
        CanBreak = ReadBoolean(stream);
        Downing = ReadBoolean(stream);
        FunctionType = ReadInteger(stream);
        RoleActionID = ReadInteger(stream);

        SelectTargetType = ReadInteger(stream);
        SkillDistance = ReadInteger(stream);
        SskillScreen = ReadInteger(stream);
        StartBuff = ReadInteger(stream);
        TargetFloorType = ReadInteger(stream);
        TargetNum = ReadInteger(stream);
        TargetTeamType = ReadInteger(stream);
        SkillName = ReadString(stream);
        DestinationDesc = ReadString(stream);
        FullEffectDesc = ReadString(stream);
        Half = ReadString(stream);
        HurtTypeDesc = ReadString(stream);
        SkillCharacteristcDesc = ReadString(stream);
        SkillDesc = ReadString(stream);
        SkillIcon = ReadString(stream);
        // The two arrays come last because Serialize writes them last, after all of the strings.
        SelectTargetRule = ReadIntegerArray(stream);
        FilterTargetRule = ReadIntegerArray(stream);


    }

    /// <summary>
    /// Reads a record count, then that many records keyed by id; Dictionary.Add throws on a
    /// repeated id and nothing is caught, so one bad record ends the whole load.
    /// </summary>
    public static System.Collections.Generic.Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int count = ReadVariant(stream);
        var dic = new System.Collections.Generic.Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            var table = new RoleSkillTable();
            table.Deserialize(stream);
            dic.Add(table.id, table);
        }

        return dic;
    }

    /// <summary>
    /// Expects a dictionary from boxed int ids to dictionaries of column name to boxed value; null
    /// input returns null. Columns are looked up by name, so the assignment order here does not
    /// affect the binary layout.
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
            // These casts sit outside the try, so a bad key or value type throws out of Converter
            // instead of skipping one record.
            int id = (int)pair.Key;
            var table_ = (System.Collections.Generic.Dictionary<object, object>)pair.Value;

            try
            {
                var table = new RoleSkillTable();
                table.id = id;
                // Flags are stored as integers in the JSON: 1 or 2 gives true and 0 gives false. A
                // missing key or a non-int value throws and the whole record is skipped.
                table.Behurting = (int)table_["Behurting"] != 0;
                table.CanBreak = (int)table_["CanBreak"] != 0;
                // The (string) cast lets a null value through, so a null text column stays null; a
                // non-string value throws and drops the record.
                table.DestinationDesc = (string)table_["DestinationDesc"];
                table.Downing = (int)table_["Downing"] != 0;
                table.FullEffectDesc = (string)table_["FullEffectDesc"];
                table.FunctionType = (int)table_["FunctionType"];
                table.Half = (string)table_["Half"];
                table.HurtTypeDesc = (string)table_["HurtTypeDesc"];
                table.RoleActionID = (int)table_["RoleActionID"];
                table.SelectTargetType = (int)table_["SelectTargetType"];
                table.SkillCharacteristcDesc = (string)table_["SkillCharacteristcDesc"];
                table.SkillDesc = (string)table_["SkillDesc"];
                table.SkillDistance = (int)table_["SkillDistance"];
                table.SkillIcon = (string)table_["SkillIcon"];
                table.SkillName = (string)table_["SkillName"];
                table.SskillScreen = (int)table_["SskillScreen"];
                table.StartBuff = (int)table_["StartBuff"];
                table.TargetFloorType = (int)table_["TargetFloorType"];
                table.TargetNum = (int)table_["TargetNum"];
                table.TargetTeamType = (int)table_["TargetTeamType"];
                // Unlike the columns above, a failure here does not drop the record: a missing
                // key, a null or non-list value, or a non-int element leaves an empty array. For
                // example [0, 3] becomes {0, 3} and an absent key becomes an empty array.
                try
                {
                    table.SelectTargetRule = ((System.Collections.Generic.List<object>)table_["SelectTargetRule"]).ConvertAll((a) => (int)a).ToArray();
                }
                catch
                {
                    table.SelectTargetRule = new int[0];
                }

                try
                {
                    table.FilterTargetRule = ((System.Collections.Generic.List<object>)table_["FilterTargetRule"]).ConvertAll((a) => (int)a).ToArray();
                }
                catch
                {
                    table.FilterTargetRule = new int[0];
                }
                // Reached only when every required column has converted, so a record is either
                // added whole or not at all.
                dic.Add(id, table);
            }
            catch (System.Exception e)
            {
                // Logs the id and stack trace and carries on, so the returned dictionary can hold
                // fewer records than rawDic.
                Log.e("解析 RoleSkillTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return dic;
    }

    #endregion
}
