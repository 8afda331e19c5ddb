/*
 * Static logging helpers that format a message and send it to the Unity console as an error or
 * warning with a local timestamp prefix, or upload it through LogUtils. Also holds string
 * utilities for an MD5 hex digest, dash-separated hex dumps and Base64 conversion.
 */
using System;
using System.Linq;
using System.Timers;
using UnityEngine;
using System.IO;
using System.Text;
using System.Security.Cryptography;

public static class Log
{
    static System.IO.FileStream flush_log_file;
    static System.IO.StreamWriter flush_log_writer;

    public static bool EnableDebugLog = true;
    public static void D(string format, params object[] args)
    {
    }
    public static void d(string format, params object[] args)
    {
    }

    /// <summary>
    /// 输出异常
    /// </summary>
    public static void OutputException(Exception e)
    {
        // The stack trace comes before the message in the logged text.
        Log.E("{0} -- {1}", e.StackTrace, e.Message);
    }

    /// <summary>
    /// 抛到服务器
    /// </summary>
    public static void SE(string format, params object[] args)
    {
        // Formats the message and uploads it through LogUtils, without writing to the Unity
        // console.
        string str = string.Format(format, args);
        LogUtils.UploadLog2Server(str);
    }

    public static void E(string format, params object[] args)
    {
        var str = string.Format(format, args);
        // The prefix uses month-day, 24-hour time and milliseconds. E and e produce identical
        // output.
        UnityEngine.Debug.LogError(string.Format("[ {0} ]{1}",DateTime.Now.ToString("M-d HH:mm:ss.fff"), str));
    }
    public static void e(string format, params object[] args)
    {
        var str = string.Format(format, args);
        UnityEngine.Debug.LogError(string.Format("[ {0} ]{1}", DateTime.Now.ToString("M-d HH:mm:ss.fff"), str));
    }

    public static void W(string format, params object[] args)
    {
        var str = string.Format(format, args);
        // Same prefix as E but logged as a warning. W and w are identical.
        UnityEngine.Debug.LogWarning(string.Format("[ {0} ]{1}", DateTime.Now.ToString("M-d HH:mm:ss.fff"), str));
    }
    public static void w(string format, params object[] args)
    {
        var str = string.Format(format, args);
        UnityEngine.Debug.LogWarning(string.Format("[ {0} ]{1}", DateTime.Now.ToString("M-d HH:mm:ss.fff"), str));
    }

    public static void o(object msgObj)
    {
    }

    public static void ow(object msgObj)
    {
        try
        {
            // Uses TimeSync's local time, without milliseconds. If formatting or TimeSync throws,
            // the exception itself is logged as an error instead of the message.
            UnityEngine.Debug.LogWarning(string.Format("[{0}] {1}", TimeSync.LocalDateTime.ToString("M/d HH:mm:ss"), msgObj));
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError(e);
        }
    }

    public static void oe(object msgObj)
    {
        try
        {
            UnityEngine.Debug.LogError(string.Format("[{0}] {1}", TimeSync.LocalDateTime.ToString("M/d HH:mm:ss"), msgObj));
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError(e);
        }
    }

    public static string Encode(string input)
    {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

        // ASCII encoding turns non-ASCII characters into '?' before hashing. The result is always
        // 32 lowercase hex characters.
        var inputBytes = Encoding.ASCII.GetBytes(input);
        var hash = md5.ComputeHash(inputBytes);

        var sb = new StringBuilder();
        for (var i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("X2"));
        }

        return sb.ToString().ToLower();
    }

    public static string HEX(string s, Encoding encoding)
    {
        StringBuilder result = new StringBuilder();

        byte[] bys = encoding.GetBytes(s);

        foreach (byte of in bys)
        {
            // Bytes are not zero-padded, so 0x0A and 0xFF give "A-FF" once the trailing dash is
            // trimmed.
            result.Append(string.Format("{0:X}-", of));
        }

        return result.Length > 0 ? result.ToString(0, result.Length - 1) : string.Empty;
    }
    public static string HEX(byte[] ss)
    {
        StringBuilder result = new StringBuilder();

        foreach (byte of in ss)
        {
            result.Append(string.Format("{0:X}-", of));
        }

        return result.Length > 0 ? result.ToString(0, result.Length - 1) : string.Empty;
    }

    public static string Base64(string str)
    {
        // Encoding.Default depends on the platform, so FromBase64 only round-trips text encoded on
        // the same platform.
        byte[] s = System.Text.Encoding.Default.GetBytes(str);
        return System.Convert.ToBase64String(s);
    }

    public static string FromBase64(string base64)
    {
        byte[] bt = Convert.FromBase64String(base64);
        return Encoding.Default.GetString(bt);
    }

    public static void FlushLog(string s)
    {
    }
}
