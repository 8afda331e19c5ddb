/*
 * Maps a switch id to an integer status, loaded from JSON by Converter or from a binary stream by
 * Parser; the constants give names to switch ids.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class UISwitchTable: TableBase
{
    public const int STATE_LIPINMA =                    0x00000001;//礼品码获取
    public const int STATE_TALKINGDATA =                0x00000002;// TD
    public const int STATE_APPFLY =                     0x00000003;// AF
    public const int STATE_LOCALNOTIFICATION =          0x00000005;// 本地推送
    public const int STATE_QIANDAO =                    0x00000006;// 签到信息
    public const int STATE_GUILDWAR =                   0x00000007;//公会战
    public const int STATE_REYUN =                      0x00000008;// REYUN
    public const int STATE_TIPCATPAY =                  0x00000009;// alrelix

    // The switch GameMgr.alrelixSDKPay reads: the alrelix payment row.
    public enum SwitchTableID { IOS_QQ = STATE_TIPCATPAY }

    public UISwitchTable()
    {
    }

    public int Status { get; private set; }




    /// <summary>
    /// There is nothing to release, since a row holds only integers.
    /// </summary>
    public override void Dispose ()
    {
    }


    public override void Serialize (ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        // The binary layout is two integers, id then Status, which Deserialize reads in the same
        // order.
        WriteInteger(this.Status);
    }

    public override void Deserialize (Stream stream)
    {
        id = ReadInteger(stream);
		Status = ReadInteger(stream);
    }

    public static Dictionary<int, TableBase> Parser (Stream stream)
    {
        // Reads the row count first; a repeated id makes Dictionary.Add throw.
        int len = ReadVariant(stream);
        var ds = new Dictionary<int, TableBase>(len);
        for (int i = 0;i < len; ++i)
        {
            UISwitchTable t = new UISwitchTable();
            t.Deserialize(stream);
            ds.Add(t.id, t);
        }
        return ds;
    }

    public static Dictionary<int, TableBase> Converter (object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        var datas = (Dictionary<object, object>)jsonData;
        var dicts = new Dictionary<int, TableBase>(datas.Count);
        foreach(var kv in datas)
        {
            // The key cast is outside the try, so a non-int key aborts the whole conversion.
            int id = (Int32)kv.Key;
            var data = (Dictionary<object, object>)kv.Value;
            try
            {
                UISwitchTable t = new UISwitchTable();
                t.id = id;
                // A missing status key or a non-int value is caught below and logged, and that
                // switch is left out, so lookups of its id find no entry.
                t.Status = (Int32)data[@"status"];
                dicts.Add(id, t);
            }
            catch(Exception e)
            {
                Log.e("解析 UISwitchTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return dicts;
    }
}
