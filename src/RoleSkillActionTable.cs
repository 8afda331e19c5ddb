/*
 * Holds skill action records, each an id plus an ordered list of stRoleSkillActItem rows, and
 * moves them between parsed JSON, a binary stream and memory. Converter builds records from JSON
 * in which every row is a positional list of columns handed to stRoleSkillActItem.Parse. Parser
 * reads a record count and calls Deserialize once per record. Serialize writes the id, a row count
 * and then each row through stRoleSkillActItem.Serialize, whose column order must match what
 * stRoleSkillActItem.Deserialize reads. Integer-list columns travel as a WriteVariant count
 * followed by that many integers, and text columns go through WriteString.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 角色技能动作， Json文件对应表
/// </summary>
public class RoleSkillActionTable : TableBase
{
    /// <summary>
    /// 行动效果
    /// </summary>
    /// <value>The Skill actions.</value>
    public List<stRoleSkillActItem> SkillActions
    {
        get;
        private set;
    }

    #region implemented abstract members of ITable

    /// <summary>
    /// Empties each row's integer lists through stRoleSkillActItem.Dispose, then clears and drops
    /// the row list; a second call does nothing because SkillActions is null by then.
    /// </summary>
    public override void Dispose()
    {
        if (SkillActions != null) {
            for (int i = 0; i < SkillActions.Count; ++i) {
                SkillActions[i].Dispose();
            }

            SkillActions.Clear();
            SkillActions = null;
        }
    }

    /// <summary>
    /// Layout is the id, the row count via WriteVariant, then each row's columns back to back; a
    /// null SkillActions is written as a count of 0, so Deserialize later returns it as an empty
    /// list rather than null.
    /// </summary>
    public override void Serialize(ref System.IO.Stream stream)
    {
        // WriteInteger(id) below writes to this stored stream, while the row count and the rows
        // are written to the stream passed by ref.
        this.stream = stream;

        WriteInteger(id);
        int count = SkillActions == null ? 0 : SkillActions.Count;
        WriteVariant(ref stream, count);
        for (int i = 0; i < count; ++i) {
            SkillActions[i].Serialize(ref stream);
        }
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger(stream);
        // The count must be read right after the id, matching the order Serialize wrote them.
        int count = ReadVariant(stream);
        // An existing list is cleared and reused, so deserializing into the same record twice does
        // not append the second read's rows to the first.
        if (SkillActions == null) {
            SkillActions = new List<stRoleSkillActItem>(count);
        } else {
            SkillActions.Clear();
        }

        for (int i = 0; i < count; ++i) {
            // Rows carry no length prefix, so a row that reads one value too many or too few
            // shifts every later row and every later record in the stream.
            stRoleSkillActItem actItem = new stRoleSkillActItem();
            actItem.Deserialize(stream);
            SkillActions.Add(actItem);
        }
    }

    /// <summary>
    /// Reads a record count, then records one after another; Dictionary.Add throws on a repeated id
    /// and nothing is caught, so one bad record stops the whole load.
    /// </summary>
    public static System.Collections.Generic.Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int count = ReadVariant(stream);
        var dic = new System.Collections.Generic.Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            var table = new RoleSkillActionTable();
            table.Deserialize(stream);
            dic.Add(table.id, table);
        }

        return dic;

    }

    /// <summary>
    /// Expects a dictionary from boxed int ids to lists of rows, each row itself a
    /// List&lt;object&gt; of positional columns; null input yields null.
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
            // These casts are outside the try, so a non-int key or a value that is not a
            // List<object> throws out of Converter instead of skipping the record.
            int id = (int)pair.Key;
            var dataList = (System.Collections.Generic.List<object>)pair.Value;

            // Any failure inside, such as a row that is not a list, a short row or a bad column
            // type, drops the whole record and logs its id; the remaining records still load.
            try
            {
                var table = new RoleSkillActionTable();
                table.id = id;
                // Sized to the number of JSON rows, which is also the number of rows added when no
                // row throws.
                table.SkillActions = new System.Collections.Generic.List<stRoleSkillActItem>(dataList.Count);
                for (int i = 0; i < dataList.Count; ++i) {
                    var item = (System.Collections.Generic.List<object>)dataList[i];
                    stRoleSkillActItem actItem = new stRoleSkillActItem();
                    actItem.Parse(item);

                    table.SkillActions.Add(actItem);
                }

                dic.Add(id, table);
            }
            catch (System.Exception e)
            {
                Log.e("解析 RoleSkillActionTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return dic;
    }

    #endregion

    /// <summary>
    /// One action row of 39 positional columns, param0 to param38. The index used in Parse, the
    /// write order in Serialize and the read order in Deserialize must all agree. An instance made
    /// with new has every list and string null until Parse or Deserialize fills it.
    /// </summary>
    public struct stRoleSkillActItem
    {
        /// <summary>
        /// 动作类型
        /// </summary>
        public int param0 { get; private set; }

        /// <summary>
        /// 施放目标类型
        /// </summary>
        public int param1 { get; private set; }

        /// <summary>
        /// 施放目标层数范围
        /// </summary>
        public List<int> param2 { get; private set; }

        /// <summary>
        /// 施放目标距离范围
        /// </summary>
        public int param3 { get; private set; }

        /// <summary>
        /// 恢复类型
        /// </summary>
        public int param4 { get; private set; }

        /// <summary>
        /// 选择目标类型
        /// </summary>
        public int param5 { get; private set; }

        /// <summary>
        /// 每次目标执行ID
        /// </summary>
        public int param6 { get; private set; }

        /// <summary>
        /// 效果开始时间
        /// </summary>
        public int param7 { get; private set; }

        /// <summary>
        /// 平行动作执行ID
        /// </summary>
        public List<int> param8 { get; private set; }

        /// <summary>
        /// 位移类型
        /// </summary>
        public int param9 { get; private set; }

        /// <summary>
        /// 位移目标类型
        /// </summary>
        public int param10 { get; private set; }

        /// <summary>
        /// 中心1攻击格子
        /// </summary>
        public string param11 { get; private set; }

        /// <summary>
        /// 中心2击打位置
        /// </summary>
        public string param12 { get; private set; }

        /// <summary>
        /// 中心2范围
        /// </summary>
        public string param13 { get; private set; }

        /// <summary>
        /// 技能作用伤害时机
        /// </summary>
        public int param14 { get; private set; }

        /// <summary>
        /// 能量比例
        /// </summary>
        public List<int> param15 { get; private set; }

        /// <summary>
        /// 作用模式
        /// </summary>
        public int param16 { get; private set; }

        /// <summary>
        /// 作用影响类型
        /// </summary>
        public List<int> param17 { get; private set; }

        /// <summary>
        /// 作用影响目标ID
        /// </summary>
        public List<int> param18 { get; private set; }

        /// <summary>
        /// 动作播放类型
        /// </summary>
        public int param19 { get; private set; }

        /// <summary>
        /// 播放后自动移动
        /// </summary>
        public List<int> param20 { get; private set; }

        /// <summary>
        /// 播放特效类型
        /// </summary>
        public int param21 { get; private set; }

        /// <summary>
        /// 特效播放BONE节点_目标身上
        /// </summary>
        public List<int> param22 { get; private set; }

        /// <summary>
        /// 动作音效结尾类型
        /// </summary>
        public int param23 { get; private set; }

        /// <summary>
        /// 受击2
        /// </summary>
        public string param24 { get; private set; }

        /// <summary>
        /// hat点动作3
        /// </summary>
        public List<int> param25 { get; private set; }

        /// <summary>
        /// 动作音效2
        /// </summary>
        public List<int> param26 { get; private set; }

        /// <summary>
        /// 作用类型4
        /// </summary>
        public int param27 { get; private set; }

        /// <summary>
        /// 作用目标5
        /// </summary>
        public int param28 { get; private set; }

        /// <summary>
        /// 退出动作类型
        /// </summary>
        public int param29 { get; private set; }

        /// <summary>
        /// (特效播放类型2
        /// </summary>
        public int param30 { get; private set; }

        /// <summary>
        /// (复制角色动作类型)
        /// </summary>
        public int param31 { get; private set; }

        /// <summary>
        /// 古董怪小手B
        /// </summary>
        public string param32 { get; private set; }

        /// <summary>
        /// 受击3
        /// </summary>
        public int param33 { get; private set; }

        /// <summary>
        /// 受击4
        /// </summary>
        public int param34 { get; private set; }

        /// <summary>
        /// 受击5
        /// </summary>
        public int param35 { get; private set; }

        /// <summary>
        /// 受击6
        /// </summary>
        public int param36 { get; private set; }

        /// <summary>
        /// 受击7
        /// </summary>
        public string param37 { get; private set; }

        /// <summary>
        /// 受击动作播放类型1
        /// </summary>
        public string param38 { get; private set; }

        /// <summary>
        /// Clears and drops the nine integer-list columns; each null check lets it run on a row
        /// that was never filled. Integer and string columns are left as they are.
        /// </summary>
        public void Dispose()
        {
            if (param2 != null) {
                param2.Clear();
            }

            param2 = null;

            if (param8 != null) {
                param8.Clear();
            }

            param8 = null;

            if (param15 != null) {
                param15.Clear();
            }

            param15 = null;

            if (param17 != null) {
                param17.Clear();
            }

            param17 = null;

            if (param18 != null) {
                param18.Clear();
            }

            param18 = null;

            if (param20 != null) {
                param20.Clear();
            }

            param20 = null;

            if (param22 != null) {
                param22.Clear();
            }

            param22 = null;
            if (param25 != null) {
                param25.Clear();
            }

            param25 = null;
            if (param26 != null) {
                param26.Clear();
            }

            param26 = null;
        }

        /// <summary>
        /// Integer columns go out through WriteInteger and text columns through WriteString; each
        /// list column is a WriteVariant count followed by its elements. For example param2 holding
        /// {3, 5} is written as count 2, then 3, then 5, and a null list is written as count 0.
        /// </summary>
        public void Serialize(ref System.IO.Stream stream)
        {
            WriteInteger(ref stream, param0);
            WriteInteger(ref stream, param1);
            // The same count variable is reused for every list column, each time recomputed from
            // that column.
            int count = param2 == null ? 0 : param2.Count;

            WriteVariant(ref stream, count);
            for (int i = 0; i < count; ++i) {
                WriteInteger(ref stream, param2[i]);
            }

            WriteInteger(ref stream, param3);
            WriteInteger(ref stream, param4);
            WriteInteger(ref stream, param5);
            WriteInteger(ref stream, param6);
            WriteInteger(ref stream, param7);
            count = param8 == null ? 0 : param8.Count;
            WriteVariant(ref stream, count);
            for (int i = 0; i < count; ++i) {
                WriteInteger(ref stream, param8[i]);
            }

            WriteInteger(ref stream, param9);
            WriteInteger(ref stream, param10);
            WriteString(ref stream, param11);
            WriteString(ref stream, param12);
            WriteString(ref stream, param13);
            WriteInteger(ref stream, param14);
            count = param15 == null ? 0 : param15.Count;
            WriteVariant(ref stream, count);
            for (int i = 0; i < count; ++i) {
                WriteInteger(ref stream, param15[i]);
            }

            WriteInteger(ref stream, param16);
            count = param17 == null ? 0 : param17.Count;
            WriteVariant(ref stream, count);
            for (int i = 0; i < count; ++i) {
                WriteInteger(ref stream, param17[i]);
            }

            count = param18 == null ? 0 : param18.Count;
            WriteVariant(ref stream, count);
            for (int i = 0; i < count; ++i) {
                WriteInteger(ref stream, param18[i]);
            }

            WriteInteger(ref stream, param19);
            count = param20 == null ? 0 : param20.Count;
            WriteVariant(ref stream, count);
            for (int i = 0; i < count; ++i) {
                WriteInteger(ref stream, param20[i]);
            }

            WriteInteger(ref stream, param21);
            count = param22 == null ? 0 : param22.Count;
            WriteVariant(ref stream, count);
            for (int i = 0; i < count; ++i) {
                WriteInteger(ref stream, param22[i]);
            }

            WriteInteger(ref stream, param23);
            WriteString(ref stream, param24);
            count = param25 == null ? 0 : param25.Count;
            WriteVariant(ref stream, count);
            for (int i = 0; i < count; ++i) {
                WriteInteger(ref stream, param25[i]);
            }

            count = param26 == null ? 0 : param26.Count;
            WriteVariant(ref stream, count);
            for (int i = 0; i < count; ++i) {
                WriteInteger(ref stream, param26[i]);
            }

            WriteInteger(ref stream, param27);
            WriteInteger(ref stream, param28);
            WriteInteger(ref stream, param29);
            WriteInteger(ref stream, param30);
            WriteInteger(ref stream, param31);
            WriteString(ref stream, param32);
            WriteInteger(ref stream, param33);
            WriteInteger(ref stream, param34);
            WriteInteger(ref stream, param35);
            WriteInteger(ref stream, param36);
            WriteString(ref stream, param37);
            WriteString(ref stream, param38);
        }

        /// <summary>
        /// Mirrors Serialize column for column and always allocates new lists, so after a read
        /// every list column is non-null, even one that was null when it was written.
        /// </summary>
        public void Deserialize(System.IO.Stream stream)
        {
            param0 = ReadInteger(stream);
            param1 = ReadInteger(stream);
            // Each list column starts with its element count, read the way Serialize wrote it with
            // WriteVariant, and the list is presized to it.
            int count = ReadVariant(stream);
            param2 = new List<int>(count);
            for (int i = 0; i < count; ++i) {
                param2.Add(ReadInteger(stream));
            }

            param3 = ReadInteger(stream);
            param4 = ReadInteger(stream);
            param5 = ReadInteger(stream);
            param6 = ReadInteger(stream);
            param7 = ReadInteger(stream);
            count = ReadVariant(stream);
            param8 = new List<int>(count);
            for (int i = 0; i < count; ++i) {
                param8.Add(ReadInteger(stream));
            }

            param9 = ReadInteger(stream);
            param10 = ReadInteger(stream);
            param11 = ReadString(stream);
            param12 = ReadString(stream);
            param13 = ReadString(stream);
            param14 = ReadInteger(stream);
            count = ReadVariant(stream);
            param15 = new List<int>(count);
            for (int i = 0; i < count; ++i) {
                param15.Add(ReadInteger(stream));
            }

            param16 = ReadInteger(stream);
            count = ReadVariant(stream);
            param17 = new List<int>(count);
            for (int i = 0; i < count; ++i) {
                param17.Add(ReadInteger(stream));
            }

            count = ReadVariant(stream);
            param18 = new List<int>(count);
            for (int i = 0; i < count; ++i) {
                param18.Add(ReadInteger(stream));
            }

            param19 = ReadInteger(stream);
            count = ReadVariant(stream);
            param20 = new List<int>(count);
            for (int i = 0; i < count; ++i) {
                param20.Add(ReadInteger(stream));
            }

            param21 = ReadInteger(stream);
            count = ReadVariant(stream);
            param22 = new List<int>(count);
            for (int i = 0; i < count; ++i) {
                param22.Add(ReadInteger(stream));
            }

            param23 = ReadInteger(stream);
            param24 = ReadString(stream);
            count = ReadVariant(stream);
            param25 = new List<int>(count);
            for (int i = 0; i < count; ++i) {
                param25.Add(ReadInteger(stream));
            }

            count = ReadVariant(stream);
            param26 = new List<int>(count);
            for (int i = 0; i < count; ++i) {
                param26.Add(ReadInteger(stream));
            }

            param27 = ReadInteger(stream);
            param28 = ReadInteger(stream);
            param29 = ReadInteger(stream);
            param30 = ReadInteger(stream);
            param31 = ReadInteger(stream);
            param32 = ReadString(stream);
            param33 = ReadInteger(stream);
            param34 = ReadInteger(stream);
            param35 = ReadInteger(stream);
            param36 = ReadInteger(stream);
            param37 = ReadString(stream);
            param38 = ReadString(stream);
        }

        /// <summary>
        /// Reads column i from jsonObj[i], so a row needs at least 39 entries; a shorter row throws
        /// ArgumentOutOfRangeException, which Converter catches and then drops the whole record.
        /// </summary>
        public void Parse(System.Collections.Generic.List<object> jsonObj)
        {
            // Integer columns are unboxed with (int), so the JSON value must be exactly a boxed
            // int; a long or double here throws InvalidCastException.
            param0 = (int)jsonObj[0];
            param1 = (int)jsonObj[1];
            // List columns are taken as text and turned into integers by
            // StringUtil.convert2IntList with ',' as the separator; calling ToString first also
            // accepts a non-string value in its text form, while a null entry throws.
            param2 = StringUtil.convert2IntList(jsonObj[2].ToString(), ',');
            param3 = (int)jsonObj[3];
            param4 = (int)jsonObj[4];
            param5 = (int)jsonObj[5];
            param6 = (int)jsonObj[6];
            param7 = (int)jsonObj[7];
            param8 = StringUtil.convert2IntList(jsonObj[8].ToString(), ',');
            param9 = (int)jsonObj[9];
            param10 = (int)jsonObj[10];
            // Text columns keep the ToString form of whatever the column holds; a null entry
            // throws NullReferenceException and fails the record.
            param11 = (jsonObj[11].ToString());
            param12 = (jsonObj[12].ToString());
            param13 = (jsonObj[13].ToString());
            param14 = (int)jsonObj[14];
            param15 = StringUtil.convert2IntList(jsonObj[15].ToString(), ',');
            param16 = (int)jsonObj[16];
            param17 = StringUtil.convert2IntList(jsonObj[17].ToString(), ',');
            param18 = StringUtil.convert2IntList(jsonObj[18].ToString(), ',');
            param19 = (int)jsonObj[19];
            param20 = StringUtil.convert2IntList(jsonObj[20].ToString(), ',');
            param21 = (int)jsonObj[21];
            param22 = StringUtil.convert2IntList(jsonObj[22].ToString(), ',');
            param23 = (int)jsonObj[23];
            param24 = (jsonObj[24].ToString());
            param25 = StringUtil.convert2IntList(jsonObj[25].ToString(), ',');
            param26 = StringUtil.convert2IntList(jsonObj[26].ToString(), ',');
            param27 = (int)jsonObj[27];
            param28 = (int)jsonObj[28];
            param29 = (int)jsonObj[29];
            param30 = (int)jsonObj[30];
            param31 = (int)jsonObj[31];
            param32 = (jsonObj[32].ToString());
            param33 = (int)jsonObj[33];
            param34 = (int)jsonObj[34];
            param35 = (int)jsonObj[35];
            param36 = (int)jsonObj[36];
            param37 = (jsonObj[37].ToString());
            param38 = (jsonObj[38].ToString());
        }
    }
}
