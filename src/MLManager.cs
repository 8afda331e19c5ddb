/*
 * Holds the active language, its string table, and sprite-to-texture and sprite-to-material maps
 * as static state. Init picks a language from the saved preference or the system language.
 * Assigning language reloads the strings and notifies the game, resource, UI and data-table
 * managers. Lookups call Init lazily while no language is set. Strings and maps come from asset
 * bundles, using a copy under the patch folder when one exists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using LuaInterface;
using System;
using System.IO;

public class MLManager
{
    /// <summary>
    /// Current language's strings, cleared and refilled by Reload on each language switch.
    /// </summary>
    private static Dictionary<string, string> dict = new Dictionary<string, string>();
    /// <summary>
    /// Sprite-name maps are filled once from a Lua script and shared by all languages.
    /// </summary>
    private static Dictionary<string, string> sprites_texture_map = new Dictionary<string, string>();
    private static Dictionary<string, string> sprites_material_map = new Dictionary<string, string>();

    private static bool sprites_texture_map_loaded = false;

    private static string m_Language;

    private static List<string> supportList;

    public static string language
    {
        get { return m_Language; }
        set
        {
            // Empty, unchanged or unsupported values are ignored, so nothing is saved, reloaded or
            // broadcast for them.
            if (string.IsNullOrEmpty(value) || value == m_Language)
                return;

            if (!IsSupportLanguage(value))
                return;

            m_Language = value;
            PlayerPrefs.SetString("language", m_Language);
            // Reload runs before the managers are notified, so they read the new strings.
            Reload();

            if (GameMgr.Instance != null)
            {
                GameMgr.Instance.ReloadLuaTipsLanguage();
            }

            if (ResMgr.Instance != null)
            {
                ResMgr.Instance.ReleaseLanguageTextureSpritesPool();
            }

            if (UIManager.Instance != null)
            {
                UIManager.Instance.OnLanguageChanged();
            }

            DataTableMgr.Instance.Translate();
        }
    }

    public static string default_sprite_package
    {
        get
        {
            return "language/" + language + "/sprites";
        }
    }

    public static bool IsSupportLanguage(string str)
    {
        // False for every value until LoadSupportList has filled the list.
        return supportList != null && supportList.Contains(str);
    }

    // load(and init if has not) important language data once game is started
    public static void Init()
    {
        // Once a language is set, Init returns at once.
        if (!string.IsNullOrEmpty(m_Language))
            return;

        // read support list
        if (supportList == null)
        {
            LoadSupportList();
        }

        string language = PlayerPrefs.GetString("language");
        if (string.IsNullOrEmpty(language))
        {
            // A system language such as ChineseSimplified becomes "chinesesimplified", which the
            // next check maps to "chinese".
            language = Application.systemLanguage.ToString().ToLower();
        }
        if(language == "chinesesimplified")
        {
            language = "chinese";
        }
        

        // An unsupported choice falls back to the first listed language. With an empty list the
        // setter rejects the value, m_Language stays empty, and each later lookup calls Init
        // again.
        if (!supportList.Contains(language) && supportList.Count > 0)
        {
            language = supportList[0];
        }

        MLManager.language = language;
    }

    static void LoadSupportList()
    {
        // The list is created before loading, so a failed load leaves it empty rather than null,
        // and Init will not try again.
        supportList = new List<string>();

        try
        {
            TextAsset asset = LoadText("language/support", "support.json.bytes");
            JSONObject json = new JSONObject(asset.text);
            // The asset is read as a JSON array of language-name strings.
            for (int i = 0; i < json.Count; ++i)
            {
                supportList.Add(json[i].str);
                Log.W("add support language:{0}", json[i].str);
            }
        }

        catch (Exception e)
        {
            Log.E("can't LoadSupportList:{0}, {1}", e.Message, e.StackTrace);
        }
    }

    public static void SetLuaTableFields(LuaTable luaTable)
    {
        Dictionary<string, string>.Enumerator enumer = dict.GetEnumerator();

        while (enumer.MoveNext())
        {
            luaTable[enumer.Current.Key] = enumer.Current.Value;
        }
    }

    static TextAsset LoadText(string packageName, string name)
    {
        // For packageName "language/support" this tries
        // "{DocumentPath}/Patch/language/support.bin" and falls back to the same name under
        // BaseAssetBundlePath.
        string ab_path = string.Format("{0}/Patch/{1}{2}", Platform.DocumentPath, packageName, ".bin");
        if (!File.Exists(ab_path))
        {
            ab_path = string.Format("{0}/{1}{2}", Platform.BaseAssetBundlePath, packageName, ".bin");
        }

        AssetBundle ab = AssetBundle.LoadFromFile(ab_path);
        if (ab == null)
        {
            Log.E("LoadText from {0} failed", ab_path);
            // Callers read .text on the result inside try blocks, so a null return ends up logged
            // by their catch.
            return null;
        }

        // The bundle is unloaded right away; the loaded asset stays valid.
        TextAsset asset = ab.LoadAsset<TextAsset>(name);
        ab.Unload(false);
        return asset;
    }

    static void Reload()
    {
        try
        {
            dict.Clear();

            // The flag is only set after both maps are read, so an exception before that makes the
            // next Reload try again.
            if (!sprites_texture_map_loaded)    // only load once
            {
                sprites_texture_map.Clear();
                sprites_material_map.Clear();

                {
                    // read maps
                    TextAsset sprites_map = LoadText("language/sprites_map", "sprites_map.lua.bytes");
                    // The sprite map script runs in its own Lua state. Its SpriteTextures and
                    // SpriteMaterials globals are copied out, and then the state is closed.
                    IntPtr L = LuaDLL.luaL_newstate();
                    LuaDLL.luaL_openlibs(L);
                    LuaDLL.luaL_dostring(L, sprites_map.text);
                    FetchLuaTableToDict(L, "SpriteTextures", sprites_texture_map);
                    FetchLuaTableToDict(L, "SpriteMaterials", sprites_material_map);
                    LuaDLL.lua_close(L);
                }

                sprites_texture_map_loaded = true;
            }

            // Each language has its own strings bundle, e.g. "language/english/strings".
            TextAsset strings = LoadText("language/" + language + "/strings", "strings.json.bytes");
            JSONObject json = new JSONObject(strings.text);
            FetchJSONToDict(json, dict);
            Log.W("MLManager loaded!");
        }

        catch (Exception e)
        {
            Log.E("can't load language {0} strings file:{1}, {2}", language, e.Message, e.StackTrace);
        }
    }

    public static bool HasKey(string name)
    {
        return dict.ContainsKey(name);
    }

    public static string GetString(string name)
    {
        // A null or empty key is returned unchanged without starting Init.
        if (string.IsNullOrEmpty(name))
            return name;

        if (string.IsNullOrEmpty(m_Language))
            Init();

        if (!dict.ContainsKey(name))
        {
            // A missing key returns the key itself, so callers never get null for a non-empty key.
            return name;
        }

        return dict[name];
    }

    public static string TryReplaceRichText(string str)
    {
        if (string.IsNullOrEmpty(m_Language))
            Init();

        string retval = str;
        // Matches a paired tag such as <color=red>hp</color>: group 1 is the tag name, which must
        // be repeated in the closing tag, and group 2 is the inner text.
        string pattern = @"<(.+?)\b.*?>(.+?)</\1>";
        if (Regex.IsMatch(str, pattern))
        {
            MatchCollection mc = Regex.Matches(str, pattern);
            foreach (var m in mc)
            {
                Group group = (m as Match).Groups[2];
                if (HasKey(group.Value))
                {
                    // Replace swaps every occurrence of the inner text in the whole string, not
                    // only the one inside this tag.
                    retval = retval.Replace(group.Value, GetString(group.Value));
                }
            }
        }
        else
        {
            // Text without tags is translated only if it is an exact key.
            if(HasKey(str))
            {
                retval = GetString(str);
            }
        }

        return retval;
    }

    public static void SetImage(Image img, string name)
    {
        if (img != null)
        {
            // Uses the default "sprites" path and keeps the image's current preserveAspect
            // setting.
            SetImage(img, name, string.Empty, img.preserveAspect);
        }
    }

    public static void SetImage(Image img, string name, string path, bool preserveAspect)
    {
        DateTime begT = DateTime.Now;

        if (string.IsNullOrEmpty(m_Language))
            Init();

        // With the default, the package is "language/<language>/sprites", the same as
        // default_sprite_package.
        if (string.IsNullOrEmpty(path))
            path = "sprites";

        // A material is applied only to sprites listed in the material map. The callback checks
        // the image again, because it may have been destroyed by the time the material loads.
        if(sprites_material_map.ContainsKey(name))
        {
            ResMgr.Instance.LoadMaterialAsset("language/" + language + "/" + path, sprites_material_map[name], (Material mat) => {
                if (img != null && mat != null)
                {
                    img.material = mat;
                }
            });
        }

        // The sprite is set whether or not a material was requested.
        UIUtility.SyncSetImage(img, "language/" + language + "/" + path, name, preserveAspect);
    }

    public static string GetSpriteTextureName(string spriteAssetName)
    {
        if (sprites_texture_map.ContainsKey(spriteAssetName))
            return sprites_texture_map[spriteAssetName];

        Log.E("GetSpriteTextureName error:图片名称{0}, 没有找到相应的贴图！", spriteAssetName);
        // Unmapped names are logged and give an empty string.
        return string.Empty;
    }

    /// <summary>
    /// The named table is kept through a registry reference so the wrapper can use it later. The
    /// stack top is restored either way, and null is returned when the table cannot be pushed.
    /// </summary>
    static LuaTable GetLuaTable(LuaState lua, string name)
    {
        LuaBase lb = null;
        IntPtr l = lua.L;
        int top = LuaDLL.lua_gettop(l);

        if (LuaScriptMgr.PushLuaTable(l, name))
        {
            int reference = LuaDLL.luaL_ref(l, LuaIndexes.LUA_REGISTRYINDEX);
            lb = new LuaTable(reference, lua);
            lb.name = name;
        }

        LuaDLL.lua_settop(l, top);
        return lb as LuaTable;
    }

    /// <summary>
    /// Entries are added over what is already in the dictionary and existing keys are overwritten;
    /// Reload clears the dictionary first.
    /// </summary>
    static void FetchJSONToDict(JSONObject json, Dictionary<string, string> outputDict)
    {
        Dictionary<string, string> JSONDict = json.ToDictionary();

        int totalCount = 0;
        foreach (var kvp in JSONDict)
        {
            outputDict[kvp.Key] = kvp.Value;
            ++totalCount;
        }

        Log.W("FetchJSONToDict: total count {0}", totalCount);
    }

    static void FetchLuaTableToDict(IntPtr L, string tableName, Dictionary<string, string> outputDict)
    {
        // The output map is cleared first, so a missing or non-table global leaves it empty.
        outputDict.Clear();

        int oldTop = LuaDLL.lua_gettop(L);
        LuaDLL.lua_getglobal(L, tableName);

        if (LuaDLL.lua_type(L, -1) != LuaTypes.LUA_TTABLE)
        {
            LuaDLL.lua_pop(L, 1);
            return;
        }

        // table1 is to the lua stack at top index
        LuaDLL.lua_pushnil(L);  // first key
        // lua_next pops the previous key and pushes the next key and value, returning 0 when the
        // table is finished.
        while (LuaDLL.lua_next(L, -2) != 0)
        {
            // uses 'key' (at index -2) and 'value' (at index -1)
            if (LuaDLL.lua_isstring(L, -2) && LuaDLL.lua_isstring(L, -1))
            {
                outputDict[LuaDLL.lua_tostring(L, -2)] = LuaDLL.lua_tostring(L, -1);
            }

            // removes 'value', keeps 'key' for next iteration
            LuaDLL.lua_pop(L, 1);
        }

        Log.W("FetchLuaTableToDict: total count {0}, tableName {1}", outputDict.Count, tableName);
        // Restoring the saved top removes the table, leaving the stack as it was on entry.
        LuaDLL.lua_settop(L, oldTop);
    }

    /// <summary>
    /// Writes every current string into an existing Lua global table, overwriting fields with the
    /// same key; nothing happens if the global is not a table.
    /// </summary>
    public static void PushDictToLuaTable(IntPtr L, string tableName)
    {
        LuaDLL.lua_getglobal(L, tableName);

        if (LuaDLL.lua_type(L, -1) != LuaTypes.LUA_TTABLE)
        {
            LuaDLL.lua_pop(L, 1);
            return;
        }

        Dictionary<string, string>.Enumerator enumerator = dict.GetEnumerator();
        while (enumerator.MoveNext())
        {
            LuaDLL.lua_pushstring(L, enumerator.Current.Key);
            LuaDLL.lua_pushstring(L, enumerator.Current.Value);
            // With the key and value pushed, the table sits at -3; settable pops both.
            LuaDLL.lua_settable(L, -3);
        }

        // Pops the table, so the stack ends up balanced.
        LuaDLL.lua_pop(L, 1);
    }

    /// <summary>
    /// Replaces tokens like "rand_name_FirstName_12" and "rand_name_LastName_7" with their
    /// translations, first names first. Tokens with no key are left in place.
    /// </summary>
    public static string TranslateRandName(string str)
    {
        string retval = str;
        string pattern = @"rand_name_FirstName_[0-9]+";
        if (Regex.IsMatch(str, pattern))
        {
            MatchCollection mc = Regex.Matches(str, pattern);
            foreach (var m in mc)
            {
                string text = (m as Match).Value;
                if (HasKey(text))
                {
                    retval = retval.Replace(text, GetString(text));
                }
            }
        }

        pattern = @"rand_name_LastName_[0-9]+";
        if (Regex.IsMatch(str, pattern))
        {
            MatchCollection mc = Regex.Matches(str, pattern);
            foreach (var m in mc)
            {
                string text = (m as Match).Value;
                if (HasKey(text))
                {
                    retval = retval.Replace(text, GetString(text));
                }
            }
        }

        return retval;
    }
}
