/*
 * Exposes the static Platform class to Lua as the library "Platform", with six read-only path
 * properties, an Initialize call and a New that builds an instance. Because the members are
 * static, none of the callbacks reads an object from the stack. Lua sees only getters for the
 * paths, since each field's setter is null.
 */
using System;
using LuaInterface;
using UnityEngine;

public class PlatformWrap {
    static LuaMethod[] LuaMethods = new LuaMethod[] {
		new LuaMethod("Initialize", Initialize),
		new LuaMethod("New", _CreatePlatform),
		new LuaMethod("GetClassType", GetClassType),
	};

    /// <summary>
    /// A null setter makes each path readable but not assignable from Lua.
    /// </summary>
    static LuaField[] LuaFields = new LuaField[] {
		new LuaField("DataPath", get_DataPath, null),
		new LuaField("StreamingAssetsPath", get_StreamingAssetsPath, null),
		new LuaField("PersistentDataPath", get_PersistentDataPath, null),
		new LuaField("DocumentPath", get_DocumentPath, null),
		new LuaField("BaseAssetBundlePath", get_BaseAssetBundlePath, null),
		new LuaField("BaseAssetBundleUrl", get_BaseAssetBundleUrl, null),
	};

    public static void Register(IntPtr L) {
        LuaScriptMgr.RegisterLib(L, "Platform", typeof(Platform), LuaMethods, LuaFields, typeof(System.Object));
    }

    /// <summary>
    /// Only a call with zero arguments constructs and pushes a Platform, so Platform.New() succeeds
    /// while Platform.New(1) raises "invalid arguments".
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreatePlatform(IntPtr L) {
        int count = LuaDLL.lua_gettop(L);
        if (count == 0) {
            Platform obj = new Platform();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else {
            LuaDLL.luaL_error(L, "invalid arguments to method: Platform.New");
        }
        return 0;
    }

    private static Type classType = typeof(Platform);

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L) {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// Reads the static property directly, so no object is needed at slot 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DataPath(IntPtr L) {
        LuaScriptMgr.Push(L, Platform.DataPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StreamingAssetsPath(IntPtr L) {
        LuaScriptMgr.Push(L, Platform.StreamingAssetsPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PersistentDataPath(IntPtr L) {
        LuaScriptMgr.Push(L, Platform.PersistentDataPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DocumentPath(IntPtr L) {
        LuaScriptMgr.Push(L, Platform.DocumentPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BaseAssetBundlePath(IntPtr L) {
        LuaScriptMgr.Push(L, Platform.BaseAssetBundlePath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BaseAssetBundleUrl(IntPtr L) {
        LuaScriptMgr.Push(L, Platform.BaseAssetBundleUrl);
        return 1;
    }

    /// <summary>
    /// Exactly zero arguments are accepted; the call forwards to Platform.Initialize and pushes no
    /// result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Initialize(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 0);
        Platform.Initialize();
        return 0;
    }
}
