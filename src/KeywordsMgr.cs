/*
 * Resolves display text: T forwards keys to MLManager, while ActivityBgT reads values from the
 * LuaActivityBg table, which a lazily created singleton fetches once from LuaScriptMgr. Dispose
 * releases that table and clears the singleton, so the next Instance access builds a new one and
 * fetches the table again.
 */
using LuaInterface;
using UnityEngine;

public class KeywordsMgr
{
    private static KeywordsMgr sInstance;

    private LuaTable LuaActivityBg;

    public static KeywordsMgr Instance
    {
        get
        {
            if (KeywordsMgr.sInstance == null)
            {
                KeywordsMgr.sInstance = new KeywordsMgr();
            }
            return KeywordsMgr.sInstance;
        }
    }

    private KeywordsMgr()
    {
        this.LuaActivityBg = LuaScriptMgr.Instance.GetLuaTable("LuaActivityBg");
    }

    public static string T(string key)
    {
        return MLManager.GetString(key);
    }

    /// <summary>
    /// Falls back to defaultVal when the lookup yields null or an empty string.
    /// </summary>
    public static string T(string key, string defaultVal)
    {
        string text = KeywordsMgr.T(key);
        if (string.IsNullOrEmpty(text))
        {
            return defaultVal;
        }
        return text;
    }

    public static string ActivityBgT(string key)
    {
        return KeywordsMgr.Instance.GetActivityBgWords(key);
    }

    public void Dispose()
    {
        if (KeywordsMgr.sInstance == null)
        {
            return;
        }
        if (this.LuaActivityBg != null)
        {
            this.LuaActivityBg.Dispose();
            this.LuaActivityBg = null;
        }
        KeywordsMgr.sInstance = null;
    }

    /// <summary>
    /// A key missing from the Lua table yields an empty string; any other value is converted with
    /// ToString.
    /// </summary>
    public string GetActivityBgWords(string key)
    {
        if (KeywordsMgr.Instance.LuaActivityBg[key] == null)
        {
            return string.Empty;
        }
        return KeywordsMgr.Instance.LuaActivityBg[key].ToString();
    }
}
