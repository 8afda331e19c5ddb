/*
 * Holds three integers per id, a mail type, a mail id and a diamond cost. Records load from a
 * binary stream through Parser and Deserialize or from JSON through Converter. Serialize writes
 * id, MailType, MailId and ConsumeMoney in the order Deserialize reads them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LuaInterface;

public class AlliWarGuess : TableBase
{
    /// <summary>
    /// 战果奖励--分享给玩家邮件类型
    /// </summary>
    public int MailType { get; private set; }
    /// <summary>
    /// 战果奖励--分享给玩家邮件ID
    /// </summary>
    public int MailId { get; private set; }
    /// <summary>
    /// 消耗钻石
    /// </summary>
    public int ConsumeMoney { get; private set; }

    public AlliWarGuess()
    {

    }

    [NoToLua]
    public override void Dispose()
    {

    }

    [NoToLua]
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);//int 主键ID
        this.WriteInteger(MailType);
        this.WriteInteger(MailId);
        this.WriteInteger(ConsumeMoney);
    }//end of Serialize

    [NoToLua]
    public override void Deserialize(Stream stream)
    {
        this.id = TableBase.ReadInteger(stream);//int 主键ID
        MailType = TableBase.ReadInteger(stream);
        MailId = TableBase.ReadInteger(stream);
        ConsumeMoney = TableBase.ReadInteger(stream);
    }//end of Deserialize

    [NoToLua]
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            AlliWarGuess info = new AlliWarGuess();
            info.Deserialize(stream);
            // Add throws on a repeated id, and Parser does not catch the exception.
            result.Add(info.id, info as TableBase);
        }

        return result;
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null) return null;

        Dictionary<object, object> jsonObj = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> retObj = new Dictionary<int, TableBase>(jsonObj.Count);
        foreach (KeyValuePair<object, object> pair in jsonObj)
        {
            int key = (int)pair.Key;
            Dictionary<object, object> desc = (Dictionary<object, object>)pair.Value;

            try
            {
                AlliWarGuess info = new AlliWarGuess();
                info.id = key;
                // The JSON keys differ from the property names: Reward_mail_type, Reward_mail_id
                // and Consume_money. All three are required, and if one is missing it throws and
                // the entry is logged and skipped.
                info.MailType = (int)desc["Reward_mail_type"];
                info.MailId = (int)desc["Reward_mail_id"];
                info.ConsumeMoney = (int)desc["Consume_money"];
                retObj.Add(key, info);
            }
            catch (Exception e)
            {
                Log.e("解析 AlliWarGuess 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }

        return retObj;
    }
}
