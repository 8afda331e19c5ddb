// Stand-in for ulua's LuaScriptMgr: runs the game's Lua scripts on the real Lua 5.1 library and binds
// C# classes through the *Wrap classes' RegisterLib calls. A C# object in Lua is a userdata holding an id
// into this class's object table, with the metatable of its registered class or nearest registered base.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using LuaInterface;
using UnityEngine;

public partial class LuaScriptMgr
{
    public static LuaScriptMgr Instance;
    public LuaState lua;
    string m_LuaPath;

    public LuaScriptMgr(string luaPath)
    {
        Instance = this;
        m_LuaPath = luaPath;
    }

    /// <summary>The folder the game's scripts are read from: Lua under the data folder.</summary>
    public static string LuaPath()
    {
        return Application.dataPath + "/Lua";
    }

    /// <summary>
    /// Opens the state, lets require find the script folder, binds the first group of classes, then runs the
    /// game's boot script (Main.lua of the script folder, when it holds one) and calls its Main(), as the ulua
    /// runtime does.
    /// </summary>
    public void Start()
    {
        lua = new LuaState();
        IntPtr L = lua.L;
        LuaDLL.lua_getglobal(L, "package");
        LuaDLL.lua_getfield(L, -1, "path");
        string searchPath = Path.Combine(m_LuaPath, "?.lua") + ";" + LuaDLL.lua_tostring(L, -1);
        LuaDLL.lua_pop(L, 1);
        LuaDLL.lua_pushstring(L, searchPath);
        LuaDLL.lua_setfield(L, -2, "path");
        LuaDLL.lua_settop(L, 0);
        Bind("FirstBind");
        if (File.Exists(Path.Combine(m_LuaPath, "Main.lua")))
        {
            DoFile("Main");
            CallLuaFunction("Main");
        }
    }

    public void BindOthers()
    {
        Bind("Bind");
    }

    /// <summary>
    /// Calls LuaBinder (src/LuaBinder.cs) by name: it compiles only once every Wrap class it lists does, and
    /// this runtime must build before them.
    /// </summary>
    void Bind(string method)
    {
        Type binder = typeof(LuaScriptMgr).Assembly.GetType("LuaBinder");
        if (binder == null)
        {
            Console.Error.WriteLine("LuaScriptMgr: LuaBinder is not built, no classes bound by " + method);
            return;
        }
        try { binder.GetMethod(method).Invoke(null, new object[] { lua.L }); }
        catch (System.Reflection.TargetInvocationException e) { throw e.InnerException; }
    }

    public object[] DoString(string chunk)
    {
        return Run(chunk, LuaDLL.luaL_loadbuffer(lua.L, chunk, chunk));
    }

    /// <summary>Runs a script of the script folder, named with or without ".lua".</summary>
    public object[] DoFile(string fileName)
    {
        string path = Path.Combine(m_LuaPath, fileName.EndsWith(".lua") ? fileName : fileName + ".lua");
        if (!File.Exists(path))
            throw new LuaException("cannot open " + fileName + ": no such file " + path);
        return Run(fileName, LuaDLL.luaL_loadbuffer(lua.L, File.ReadAllBytes(path), "@" + fileName));
    }

    object[] Run(string name, int loadStatus)
    {
        IntPtr L = lua.L;
        int oldTop = LuaDLL.lua_gettop(L) - 1;
        if (loadStatus != 0 || LuaDLL.lua_pcall(L, 0, -1, 0) != 0)
        {
            string err = LuaDLL.lua_tostring(L, -1);
            LuaDLL.lua_settop(L, oldTop);
            throw new LuaException(err);
        }
        return PopValues(L, oldTop);
    }

    /// <summary>The table at a dotted path from the globals ("MainCity", "LuaTips"), or null.</summary>
    public LuaTable GetLuaTable(string path)
    {
        IntPtr L = lua.L;
        int top = LuaDLL.lua_gettop(L);
        LuaTable t = PushLuaTable(L, path) ? new LuaTable(LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX), L) { name = path } : null;
        LuaDLL.lua_settop(L, top);
        return t;
    }

    public LuaFunction GetLuaFunction(string path)
    {
        IntPtr L = lua.L;
        int top = LuaDLL.lua_gettop(L);
        LuaFunction f = null;
        if (PushPath(L, path) && LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TFUNCTION)
            f = new LuaFunction(LuaDLL.luaL_ref(L, (int)LuaIndexes.LUA_REGISTRYINDEX), L) { name = path };
        LuaDLL.lua_settop(L, top);
        return f;
    }

    /// <summary>Calls the function at a dotted path with the args; null when there is no such function.</summary>
    public object[] CallLuaFunction(string name, params object[] args)
    {
        LuaFunction f = GetLuaFunction(name);
        if (f == null) return null;
        try { return f.Call(args); }
        finally { f.Dispose(); }
    }

    public void Update() { CallGlobal("Update"); }
    public void LateUpate() { CallGlobal("LateUpdate"); }
    public void FixedUpdate() { CallGlobal("FixedUpdate"); }

    void CallGlobal(string name)
    {
        if (lua == null || lua.L == IntPtr.Zero) return;
        LuaDLL.lua_getglobal(lua.L, name);
        bool isFunction = LuaDLL.lua_type(lua.L, -1) == LuaTypes.LUA_TFUNCTION;
        LuaDLL.lua_pop(lua.L, 1);
        if (isFunction) CallLuaFunction(name);
    }

    /// <summary>Lets Lua collect what the scripts no longer hold.</summary>
    public void Release()
    {
        if (lua != null && lua.L != IntPtr.Zero)
            LuaDLL.lua_gc(lua.L, 2, 0);
    }

    public void Destroy()
    {
        if (lua != null)
        {
            s_States.Remove(lua.L);
            lua.Close();
            lua = null;
        }
        if (Instance == this) Instance = null;
    }

    static bool PushPath(IntPtr L, string path)
    {
        LuaDLL.lua_pushvalue(L, (int)LuaIndexes.LUA_GLOBALSINDEX);
        foreach (string part in path.Split('.'))
        {
            if (LuaDLL.lua_type(L, -1) != LuaTypes.LUA_TTABLE)
            {
                LuaDLL.lua_pop(L, 1);
                return false;
            }
            LuaDLL.lua_getfield(L, -1, part);
            LuaDLL.lua_remove(L, -2);
        }
        return true;
    }

    /// <summary>Pushes the table at a dotted path; false (with nothing pushed) when it is not a table.</summary>
    public static bool PushLuaTable(IntPtr L, string fullPath)
    {
        if (!PushPath(L, fullPath)) return false;
        if (LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TTABLE) return true;
        LuaDLL.lua_pop(L, 1);
        return false;
    }
}
