/*
 * Exposes a MusicMgr component to Lua scripts. Register builds a table of method callbacks and a
 * table of property accessors and hands both to LuaScriptMgr.RegisterLib under the name
 * "MusicMgr", with MonoBehaviour as the base type. Each callback reads its receiver from Lua stack
 * slot 1 and its arguments from the slots after it. It then calls the matching MusicMgr member,
 * pushes any result, and returns how many values it pushed. Property accessors resolve the
 * receiver through GetSelfForMember, while methods use GetSelf.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

public class MusicMgrWrap
{
    /// <summary>
    /// Cached once and pushed back by GetClassType on every call.
    /// </summary>
    static Type classType = typeof(MusicMgr);

    public static void Register(IntPtr L)
    {
        // The "__eq" entry routes Lua's == on two of these values through Lua_Eq instead of the
        // default reference comparison.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("SaveSetting", SaveSetting),
            new LuaMethod("PreloadFightSound", PreloadFightSound),
            new LuaMethod("PreloadUISound", PreloadUISound),
            new LuaMethod("PlaySound", PlaySound),
            new LuaMethod("PlayBGMusicWithLoop", PlayBGMusicWithLoop),
            new LuaMethod("PlayBGMusic", PlayBGMusic),
            new LuaMethod("StopAllMusic", StopAllMusic),
            new LuaMethod("RemoveAllSound", RemoveAllSound),
            new LuaMethod("RemoveSound", RemoveSound),
            new LuaMethod("PlayUISound", PlayUISound),
            new LuaMethod("New", _CreateMusicMgr),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        // Instance has a null setter, so Lua can read it but not assign it; both volume properties
        // have a getter and a setter.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
            new LuaField("SoundVolume", get_SoundVolume, set_SoundVolume),
            new LuaField("MusicVolume", get_MusicVolume, set_MusicVolume),
        };

        LuaScriptMgr.RegisterLib(L, "MusicMgr", typeof(MusicMgr), regs, fields, typeof(MonoBehaviour));
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateMusicMgr(IntPtr L)
    {
        // Raises a Lua error, so New cannot produce a MusicMgr from Lua; the instance has to be
        // reached through Instance.
        LuaDLL.luaL_error(L, "MusicMgr class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Instance(IntPtr L)
    {
        // The cast to UnityEngine.Object selects the Push overload used for Unity objects.
        LuaScriptMgr.Push(L, (Object)MusicMgr.Instance);
        return 1;
    }

    /// <summary>
    /// Picks the error text from what sits in slot 1 when it is not a MusicMgr. A table gives
    /// "unknown member name X"; any other value, such as nil, gives "attempt to index X on a nil
    /// value".
    /// </summary>
    static MusicMgr GetSelfForMember(IntPtr L, string memberName)
    {
        MusicMgr obj = (MusicMgr)LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name " + memberName);
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index " + memberName + " on a nil value");
            }
        }

        return obj;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SoundVolume(IntPtr L)
    {
        MusicMgr obj = GetSelfForMember(L, "SoundVolume");
        LuaScriptMgr.Push(L, obj.SoundVolume);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_MusicVolume(IntPtr L)
    {
        MusicMgr obj = GetSelfForMember(L, "MusicVolume");
        LuaScriptMgr.Push(L, obj.MusicVolume);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_SoundVolume(IntPtr L)
    {
        MusicMgr obj = GetSelfForMember(L, "SoundVolume");
        // The new value is read from slot 3, not slot 2, and narrowed to float before assignment;
        // set_MusicVolume below does the same.
        obj.SoundVolume = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_MusicVolume(IntPtr L)
    {
        MusicMgr obj = GetSelfForMember(L, "MusicVolume");
        obj.MusicVolume = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    static MusicMgr GetSelf(IntPtr L)
    {
        // Unlike the property path, methods resolve the receiver through GetUnityObjectSelf,
        // passing the type name "MusicMgr".
        return (MusicMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MusicMgr");
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SaveSetting(IntPtr L)
    {
        // The expected count includes the receiver, so 1 means a call with no arguments, such as
        // mgr:SaveSetting().
        LuaScriptMgr.CheckArgsCount(L, 1);
        GetSelf(L).SaveSetting();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int PreloadFightSound(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MusicMgr obj = GetSelf(L);
        string[] musicList = LuaScriptMgr.GetArrayString(L, 2);
        // The integer returned by PreloadFightSound becomes the single Lua return value, which is
        // why this callback returns 1.
        int count = obj.PreloadFightSound(musicList);
        LuaScriptMgr.Push(L, count);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int PreloadUISound(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MusicMgr obj = GetSelf(L);
        string[] list = LuaScriptMgr.GetArrayString(L, 2);
        obj.PreloadUISound(list);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int PlaySound(IntPtr L)
    {
        // The PlaySound overload is chosen only by the stack size, receiver included. A count of 2
        // means a path, 3 means a path plus a volume, and 5 means an AudioClip plus three
        // booleans. For example, mgr:PlaySound(clip, true) gives 3, so clip is read as a string
        // and the second overload runs. Counts of 1, 4 or 6 and above reach the error below.
        int count = LuaDLL.lua_gettop(L);

        switch (count)
        {
            case 2:
                {
                    MusicMgr obj = GetSelf(L);
                    string soundPath = LuaScriptMgr.GetLuaString(L, 2);
                    obj.PlaySound(soundPath);
                    return 0;
                }
            case 3:
                {
                    MusicMgr obj = GetSelf(L);
                    string soundPath = LuaScriptMgr.GetLuaString(L, 2);
                    // The volume is read as a Lua string and passed on as a string.
                    string volume = LuaScriptMgr.GetLuaString(L, 3);
                    obj.PlaySound(soundPath, volume);
                    return 0;
                }
            case 5:
                {
                    MusicMgr obj = GetSelf(L);
                    AudioClip clip = (AudioClip)LuaScriptMgr.GetUnityObject(L, 2, typeof(AudioClip));
                    bool isLoop = LuaScriptMgr.GetBoolean(L, 3);
                    bool interrupt = LuaScriptMgr.GetBoolean(L, 4);
                    bool background = LuaScriptMgr.GetBoolean(L, 5);
                    obj.PlaySound(clip, isLoop, interrupt, background);
                    return 0;
                }
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: MusicMgr.PlaySound");
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int PlayBGMusicWithLoop(IntPtr L)
    {
        // Three slots: the receiver, the path and the loop flag.
        LuaScriptMgr.CheckArgsCount(L, 3);
        MusicMgr obj = GetSelf(L);
        string soundPath = LuaScriptMgr.GetLuaString(L, 2);
        bool isLoop = LuaScriptMgr.GetBoolean(L, 3);
        obj.PlayBGMusicWithLoop(soundPath, isLoop);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int PlayBGMusic(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MusicMgr obj = GetSelf(L);
        string soundPath = LuaScriptMgr.GetLuaString(L, 2);
        obj.PlayBGMusic(soundPath);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int StopAllMusic(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        GetSelf(L).StopAllMusic();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RemoveAllSound(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        GetSelf(L).RemoveAllSound();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RemoveSound(IntPtr L)
    {
        // Two slots: the receiver and the path of the sound to remove.
        LuaScriptMgr.CheckArgsCount(L, 2);
        MusicMgr obj = GetSelf(L);
        string path = LuaScriptMgr.GetLuaString(L, 2);
        obj.RemoveSound(path);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int PlayUISound(IntPtr L)
    {
        // Three slots: the receiver, the path and the background flag.
        LuaScriptMgr.CheckArgsCount(L, 3);
        MusicMgr obj = GetSelf(L);
        string soundPath = LuaScriptMgr.GetLuaString(L, 2);
        bool background = LuaScriptMgr.GetBoolean(L, 3);
        obj.PlayUISound(soundPath, background);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Values that are not Unity objects become null through the as cast. The comparison then
        // uses UnityEngine.Object's overloaded ==, so two such values compare equal, and a
        // destroyed object compares equal to null.
        Object left = LuaScriptMgr.GetLuaObject(L, 1) as Object;
        Object right = LuaScriptMgr.GetLuaObject(L, 2) as Object;
        bool equal = left == right;
        LuaScriptMgr.Push(L, equal);
        return 1;
    }
}
