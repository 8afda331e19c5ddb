// Stand-in for ulua's LuaScriptMgr (continued): class registration, and the values C# and Lua hand each other.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using LuaInterface;
using UnityEngine;

public partial class LuaScriptMgr
{
    const int REG = (int)LuaIndexes.LUA_REGISTRYINDEX;

    // Each class's metatable (registry "cs.types", by type name) finds a member in its getters ('.g'),
    // then its methods ('.m', the class's global table), then along the registered bases ('.c').
    // As __index/__newindex are, a getter is called with (object or class table, name), a setter with (.., name, value).
    // Each C# function is wrapped in a Lua function that raises, in Lua's own frame, the error the trampoline returns.
    // Class tables share their class's metatable: __eq compares objects only, two tables stay equal only to themselves.
    const string Bootstrap = @"
local types, cache, gc, eq, tostr = ...
setmetatable(cache, { __mode = 'v' })
local rawget, rawset, rawequal, getmetatable, setmetatable, tostring, type, error, pairs = rawget, rawset, rawequal, getmetatable, setmetatable, tostring, type, error, pairs
local fail = {}
local function check(first, ...)
  if rawequal(first, fail) then error((...), 0) end
  return first, ...
end
local function wrap(f) return function(...) return check(f(...)) end end
gc, eq, tostr = wrap(gc), wrap(eq), wrap(tostr)
local function equals(a, b) return type(a) == 'userdata' and eq(a, b) end
local function index(self, k)
  local mt = getmetatable(self)
  local chain = mt['.c']
  for i = 0, #chain do
    local m = i == 0 and mt or types[chain[i]]
    if m then
      local g = m['.g'][k]
      if g then return g(self, k) end
      local f = rawget(m['.m'], k)
      if f ~= nil then return f end
    end
  end
end
local function newindex(self, k, v)
  local mt = getmetatable(self)
  local chain = mt['.c']
  for i = 0, #chain do
    local m = i == 0 and mt or types[chain[i]]
    if m then
      local s = m['.s'][k]
      if s then s(self, k, v) return end
      if m['.g'][k] then error('field ' .. tostring(k) .. ' is read-only', 2) end
    end
  end
  if type(self) == 'table' then rawset(self, k, v) else error('unknown member name ' .. tostring(k), 2) end
end
local function register(name, key, methods, getters, setters, chain)
  local mt = types[key] or {}
  mt['.m'], mt['.g'], mt['.s'], mt['.c'] = methods, getters, setters, chain
  mt.__index, mt.__newindex, mt.__gc, mt.__eq, mt.__tostring = index, newindex, gc, equals, tostr
  types[key] = mt
  if not name then return end
  setmetatable(methods, mt)
  local t = _G
  local last
  for part in name:gmatch('[^%.]+') do
    if last then
      local n = rawget(t, last)
      if type(n) ~= 'table' then n = {} rawset(t, last, n) end
      t = n
    end
    last = part
  end
  local old = rawget(t, last)
  if type(old) == 'table' and not rawequal(old, methods) then
    for k, v in pairs(old) do if rawget(methods, k) == nil then rawset(methods, k, v) end end
  end
  rawset(t, last, methods)
end
register(nil, '', {}, {}, {}, {})
return register, wrap, fail";

    static readonly List<LuaCSFunction> s_Functions = new List<LuaCSFunction>();
    static readonly Dictionary<LuaCSFunction, int> s_FunctionIds = new Dictionary<LuaCSFunction, int>();
    static readonly LuaCSFunction s_Trampoline = Trampoline;
    static readonly IntPtr s_TrampolinePtr = Marshal.GetFunctionPointerForDelegate(s_Trampoline);
    static readonly LuaCSFunction s_Collect = Collect, s_Equals = EqualsObjects, s_ToString = ObjectToString;
    static readonly Dictionary<int, object> s_Objects = new Dictionary<int, object>();
    static readonly Dictionary<object, int> s_ObjectIds = new Dictionary<object, int>(new ReferenceComparer());
    static readonly HashSet<IntPtr> s_States = new HashSet<IntPtr>();
    static int s_NextId = 1;

    class ReferenceComparer : IEqualityComparer<object>
    {
        public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
        public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
    }

    /// <summary>Sets up a new state for C# objects and classes.</summary>
    public static void OpenState(IntPtr L)
    {
        s_States.Add(L);
        LuaDLL.luaL_loadbuffer(L, Bootstrap, "LuaScriptMgr");
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushvalue(L, -1);
        LuaDLL.lua_setfield(L, REG, "cs.types");
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushvalue(L, -1);
        LuaDLL.lua_setfield(L, REG, "cs.ud");
        PushTrampoline(L, s_Collect);
        PushTrampoline(L, s_Equals);
        PushTrampoline(L, s_ToString);
        if (LuaDLL.lua_pcall(L, 5, 3, 0) != 0)
            throw new LuaException(LuaDLL.lua_tostring(L, -1));
        LuaDLL.lua_setfield(L, REG, "cs.fail");
        LuaDLL.lua_setfield(L, REG, "cs.wrap");
        LuaDLL.lua_setfield(L, REG, "cs.register");
    }

    public static bool IsOpen(IntPtr L) { return s_States.Contains(L); }

    /// <summary>
    /// The one function every C# function handed to Lua runs through: a C# exception must not cross Lua's C
    /// frames, and Lua's error must not jump over Mono's, so it returns the "cs.fail" marker and the message,
    /// and the function's Lua wrapper (Bootstrap's wrap) raises the error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Trampoline(IntPtr L)
    {
        string error;
        try
        {
            return s_Functions[(int)LuaDLL.lua_tonumber(L, LuaDLL.lua_upvalueindex(1))](L);
        }
        catch (LuaException e) { error = e.Message; }
        catch (Exception e) { error = e.GetType().FullName + ": " + e.Message; }
        LuaDLL.lua_settop(L, 0);
        LuaDLL.lua_getfield(L, REG, "cs.fail");
        LuaDLL.lua_pushstring(L, error);
        return 2;
    }

    /// <summary>Pushes f as a Lua function: the trampoline calling it, in its Lua wrapper.</summary>
    public static void PushFunction(IntPtr L, LuaCSFunction f)
    {
        if (f == null) { LuaDLL.lua_pushnil(L); return; }
        LuaDLL.lua_getfield(L, REG, "cs.wrap");
        PushTrampoline(L, f);
        LuaDLL.lua_call(L, 1, 1);
    }

    static void PushTrampoline(IntPtr L, LuaCSFunction f)
    {
        int id;
        if (!s_FunctionIds.TryGetValue(f, out id))
        {
            id = s_Functions.Count;
            s_Functions.Add(f);
            s_FunctionIds[f] = id;
        }
        LuaDLL.lua_pushnumber(L, id);
        LuaDLL.lua_pushcclosure(L, s_TrampolinePtr, 1);
    }

    static string TypeKey(Type t) { return t.FullName ?? t.Name; }

    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
    {
        int top = LuaDLL.lua_gettop(L);
        LuaDLL.lua_getfield(L, REG, "cs.register");
        LuaDLL.lua_pushstring(L, libName);
        LuaDLL.lua_pushstring(L, t == null ? "lib:" + libName : TypeKey(t));
        LuaDLL.lua_newtable(L);
        foreach (LuaMethod m in regs ?? new LuaMethod[0])
        {
            PushFunction(L, m.func);
            LuaDLL.lua_setfield(L, -2, m.name);
        }
        for (int pass = 0; pass < 2; pass++)
        {
            LuaDLL.lua_newtable(L);
            foreach (LuaField f in fields ?? new LuaField[0])
            {
                LuaCSFunction fn = pass == 0 ? f.getter : f.setter;
                if (fn == null) continue;
                PushFunction(L, fn);
                LuaDLL.lua_setfield(L, -2, f.name);
            }
        }
        LuaDLL.lua_newtable(L);
        int n = 1;
        for (Type b = baseType; b != null; b = b.BaseType)
        {
            LuaDLL.lua_pushstring(L, TypeKey(b));
            LuaDLL.lua_rawseti(L, -2, n++);
        }
        int status = LuaDLL.lua_pcall(L, 6, 0, 0);
        string err = status != 0 ? LuaDLL.lua_tostring(L, -1) : null;
        LuaDLL.lua_settop(L, top);
        if (err != null) throw new LuaException(err);
    }

    /// <summary>A library of functions with no class behind it.</summary>
    public static void RegisterLib(IntPtr L, string libName, LuaMethod[] regs)
    {
        RegisterLib(L, libName, null, regs, null, null);
    }

    /// <summary>An enum: each entry is read as a value (its function pushes it), IntToEnum is called.</summary>
    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] enums)
    {
        List<LuaMethod> methods = new List<LuaMethod>();
        List<LuaField> values = new List<LuaField>();
        foreach (LuaMethod m in enums)
        {
            if (m.name == "IntToEnum") methods.Add(m);
            else values.Add(new LuaField(m.name, m.func, null));
        }
        RegisterLib(L, libName, t, methods.ToArray(), values.ToArray(), null);
    }

    // ---- C# to Lua ----

    /// <summary>Pushes a value by what it is: nil, boolean, number, string, a Lua reference, a function,
    /// a vector or colour as a table of its fields, else the object itself.</summary>
    public static void Push(IntPtr L, object o)
    {
        // Vectors, quaternions and colours go to Lua here as plain tables of number fields with no
        // metatable, so Lua code gets no vector methods or operators on them. Ulua's LuaScriptMgr
        // instead builds them as instances of its Lua-side Vector2, Vector3, Vector4, Quaternion
        // and Color classes.
        if (o == null) LuaDLL.lua_pushnil(L);
        else if (o is string) LuaDLL.lua_pushstring(L, (string)o);
        else if (o is bool) LuaDLL.lua_pushboolean(L, (bool)o ? 1 : 0);
        else if (o is char) LuaDLL.lua_pushnumber(L, (char)o);
        else if (o is Enum) PushUserdata(L, o);
        else if (o.GetType().IsPrimitive || o is decimal) LuaDLL.lua_pushnumber(L, Convert.ToDouble(o));
        else if (o is LuaBase) ((LuaBase)o).Push(L);
        else if (o is LuaCSFunction) PushFunction(L, (LuaCSFunction)o);
        else if (o is Vector2) { Vector2 v = (Vector2)o; PushFields(L, "x", v.x, "y", v.y); }
        else if (o is Vector3) { Vector3 v = (Vector3)o; PushFields(L, "x", v.x, "y", v.y, "z", v.z); }
        else if (o is Vector4) { Vector4 v = (Vector4)o; PushFields(L, "x", v.x, "y", v.y, "z", v.z, "w", v.w); }
        else if (o is Quaternion) { Quaternion v = (Quaternion)o; PushFields(L, "x", v.x, "y", v.y, "z", v.z, "w", v.w); }
        else if (o is Color) { Color v = (Color)o; PushFields(L, "r", v.r, "g", v.g, "b", v.b, "a", v.a); }
        else PushUserdata(L, o);
    }

    static void PushFields(IntPtr L, params object[] pairs)
    {
        LuaDLL.lua_newtable(L);
        for (int i = 0; i < pairs.Length; i += 2)
        {
            LuaDLL.lua_pushnumber(L, (float)pairs[i + 1]);
            LuaDLL.lua_setfield(L, -2, (string)pairs[i]);
        }
    }

    public static void PushVarObject(IntPtr L, object o) { Push(L, o); }

    /// <summary>Pushes the object itself, never converted to a Lua value.</summary>
    public static void PushObject(IntPtr L, object o)
    {
        if (o == null) LuaDLL.lua_pushnil(L);
        else PushUserdata(L, o);
    }

    public static void PushValue(IntPtr L, object o) { PushObject(L, o); }
    public static void PushArray(IntPtr L, Array a) { PushObject(L, a); }

    static void PushUserdata(IntPtr L, object o)
    {
        bool byReference = !o.GetType().IsValueType;
        int id;
        if (byReference && s_ObjectIds.TryGetValue(o, out id))
        {
            LuaDLL.lua_getfield(L, REG, "cs.ud");
            LuaDLL.lua_rawgeti(L, -1, id);
            LuaDLL.lua_remove(L, -2);
            if (LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TUSERDATA) return;
            LuaDLL.lua_pop(L, 1);
        }
        id = s_NextId++;
        s_Objects[id] = o;
        if (byReference) s_ObjectIds[o] = id;
        Marshal.WriteInt32(LuaDLL.lua_newuserdata(L, (UIntPtr)4), id);
        LuaDLL.lua_getfield(L, REG, "cs.types");
        if (!FindMetatable(L, o.GetType()))
            LuaDLL.lua_getfield(L, -1, "");
        LuaDLL.lua_remove(L, -2);
        LuaDLL.lua_setmetatable(L, -2);
        LuaDLL.lua_getfield(L, REG, "cs.ud");
        LuaDLL.lua_pushvalue(L, -2);
        LuaDLL.lua_rawseti(L, -2, id);
        LuaDLL.lua_pop(L, 1);
    }

    /// <summary>With the types table on top, pushes the metatable of t or its nearest registered base.</summary>
    static bool FindMetatable(IntPtr L, Type t)
    {
        List<Type> candidates = new List<Type>();
        for (Type b = t; b != null; b = b.BaseType) candidates.Add(b);
        candidates.AddRange(t.GetInterfaces());
        foreach (Type b in candidates)
        {
            LuaDLL.lua_getfield(L, -1, TypeKey(b));
            if (LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TTABLE) return true;
            LuaDLL.lua_pop(L, 1);
        }
        return false;
    }

    static int Collect(IntPtr L)
    {
        int id = Marshal.ReadInt32(LuaDLL.lua_touserdata(L, 1));
        object o;
        if (s_Objects.TryGetValue(id, out o))
        {
            s_Objects.Remove(id);
            int current;
            if (o != null && s_ObjectIds.TryGetValue(o, out current) && current == id) s_ObjectIds.Remove(o);
        }
        return 0;
    }

    static int EqualsObjects(IntPtr L)
    {
        LuaDLL.lua_pushboolean(L, Equals(GetLuaObject(L, 1), GetLuaObject(L, 2)) ? 1 : 0);
        return 1;
    }

    static int ObjectToString(IntPtr L)
    {
        object o = GetLuaObject(L, 1);
        LuaDLL.lua_pushstring(L, o == null ? "nil" : o.ToString());
        return 1;
    }

    // ---- Lua to C# ----

    static int AbsIndex(IntPtr L, int idx)
    {
        return idx < 0 && idx > REG ? LuaDLL.lua_gettop(L) + idx + 1 : idx;
    }

    static string TypeName(IntPtr L, int idx)
    {
        return LuaDLL.lua_type(L, idx).ToString().Substring(5).ToLower();
    }

    /// <summary>The C# object a userdata at idx stands for; null for any other value.</summary>
    public static object GetLuaObject(IntPtr L, int idx)
    {
        if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TUSERDATA) return null;
        idx = AbsIndex(L, idx);
        if (LuaDLL.lua_getmetatable(L, idx) == 0) return null;
        LuaDLL.lua_getfield(L, -1, ".c");
        bool ours = LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TTABLE;
        LuaDLL.lua_pop(L, 2);
        object o = null;
        if (ours) s_Objects.TryGetValue(Marshal.ReadInt32(LuaDLL.lua_touserdata(L, idx)), out o);
        return o;
    }

    /// <summary>Any Lua value as C#: null, bool, double, string, a Vector2, Vector3 or Color (a table as Push
    /// makes them), LuaTable, LuaFunction or the object.</summary>
    public static object GetVarObject(IntPtr L, int idx)
    {
        switch (LuaDLL.lua_type(L, idx))
        {
            case LuaTypes.LUA_TBOOLEAN: return LuaDLL.lua_toboolean(L, idx);
            case LuaTypes.LUA_TNUMBER: return LuaDLL.lua_tonumber(L, idx);
            case LuaTypes.LUA_TSTRING: return LuaDLL.lua_tostring(L, idx);
            case LuaTypes.LUA_TTABLE: return GetValueType(L, idx) ?? new LuaTable(Ref(L, idx), L);
            case LuaTypes.LUA_TFUNCTION: return new LuaFunction(Ref(L, idx), L);
            case LuaTypes.LUA_TUSERDATA: return GetLuaObject(L, idx);
            default: return null;
        }
    }

    /// <summary>A table of number fields x, y (Vector2), x, y, z (Vector3) or r, g, b, a (Color) and nothing
    /// else, as Push makes them, read back as that value; null for any other table.</summary>
    static object GetValueType(IntPtr L, int idx)
    {
        idx = AbsIndex(L, idx);
        List<string> keys = new List<string>();
        LuaDLL.lua_pushnil(L);
        while (LuaDLL.lua_next(L, idx) != 0)
        {
            string key = LuaDLL.lua_type(L, -2) == LuaTypes.LUA_TSTRING && LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TNUMBER ? LuaDLL.lua_tostring(L, -2) : null;
            LuaDLL.lua_pop(L, 1);
            if (key == null || key.Length != 1 || "xyzrgba".IndexOf(key[0]) < 0)
            {
                LuaDLL.lua_pop(L, 1);
                return null;
            }
            keys.Add(key);
        }
        keys.Sort(StringComparer.Ordinal);
        switch (string.Concat(keys))
        {
            case "xy": return GetVector2(L, idx);
            case "xyz": return GetVector3(L, idx);
            case "abgr": return GetColor(L, idx);
        }
        return null;
    }

    static int Ref(IntPtr L, int idx)
    {
        LuaDLL.lua_pushvalue(L, idx);
        return LuaDLL.luaL_ref(L, REG);
    }

    static object ToType(object o, Type t, IntPtr L, int idx)
    {
        if (o == null || t.IsInstanceOfType(o)) return o;
        try
        {
            if (t.IsEnum && !(o is string)) return Enum.ToObject(t, Convert.ToInt64(o));
            if (o is IConvertible && (t.IsPrimitive || t == typeof(string) || t == typeof(decimal))) return Convert.ChangeType(o, t);
        }
        catch (Exception) { }
        throw new LuaException(string.Format("invalid arguments: argument {0} is {1}, {2} expected", idx, TypeName(L, idx), t.Name));
    }

    public static object GetNetObject(IntPtr L, int idx, Type t) { return ToType(GetVarObject(L, idx), t, L, idx); }
    public static UnityEngine.Object GetUnityObject(IntPtr L, int idx, Type t) { return (UnityEngine.Object)ToType(GetVarObject(L, idx), t, L, idx); }

    /// <summary>The object a method is called on; a Lua error when there is none.</summary>
    public static object GetNetObjectSelf(IntPtr L, int idx, string typeName)
    {
        object o = GetLuaObject(L, idx);
        if (o == null)
            throw new LuaException(string.Format("trying to call a {0} method on a {1} value", typeName, TypeName(L, idx)));
        return o;
    }

    public static UnityEngine.Object GetUnityObjectSelf(IntPtr L, int idx, string typeName)
    {
        return (UnityEngine.Object)GetNetObjectSelf(L, idx, typeName);
    }

    public static double GetNumber(IntPtr L, int idx)
    {
        if (!LuaDLL.lua_isnumber(L, idx))
            throw new LuaException(string.Format("invalid arguments: argument {0} is {1}, number expected", idx, TypeName(L, idx)));
        return LuaDLL.lua_tonumber(L, idx);
    }

    public static bool GetBoolean(IntPtr L, int idx) { return LuaDLL.lua_toboolean(L, idx); }

    /// <summary>A string, number or object as a string; nil gives null.</summary>
    public static string GetLuaString(IntPtr L, int idx)
    {
        switch (LuaDLL.lua_type(L, idx))
        {
            case LuaTypes.LUA_TNIL: case LuaTypes.LUA_TNONE: return null;
            case LuaTypes.LUA_TSTRING: case LuaTypes.LUA_TNUMBER: return LuaDLL.lua_tostring(L, idx);
            case LuaTypes.LUA_TUSERDATA: object o = GetLuaObject(L, idx); return o == null ? null : o.ToString();
        }
        throw new LuaException(string.Format("invalid arguments: argument {0} is {1}, string expected", idx, TypeName(L, idx)));
    }

    public static string GetString(IntPtr L, int idx) { return GetLuaString(L, idx); }

    public static LuaFunction GetLuaFunction(IntPtr L, int idx)
    {
        return (LuaFunction)ToType(GetVarObject(L, idx), typeof(LuaFunction), L, idx);
    }

    public static LuaFunction ToLuaFunction(IntPtr L, int idx) { return GetLuaFunction(L, idx); }

    public static LuaTable GetLuaTable(IntPtr L, int idx)
    {
        if (LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TTABLE) return new LuaTable(Ref(L, idx), L);
        return (LuaTable)ToType(GetVarObject(L, idx), typeof(LuaTable), L, idx);
    }

    public static Type GetTypeObject(IntPtr L, int idx)
    {
        object o = GetVarObject(L, idx);
        if (o is string)
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (assembly.GetType((string)o) != null) return assembly.GetType((string)o);
        return (Type)ToType(o, typeof(Type), L, idx);
    }

    public static object[] GetParamsObject(IntPtr L, int stackPos, int count)
    {
        object[] list = new object[Math.Max(count, 0)];
        for (int i = 0; i < list.Length; i++) list[i] = GetVarObject(L, stackPos + i);
        return list;
    }

    /// <summary>An array passed as itself, or a Lua table's items 1..n converted to T.</summary>
    public static T[] GetArrayObject<T>(IntPtr L, int idx)
    {
        LuaTypes type = LuaDLL.lua_type(L, idx);
        if (type != LuaTypes.LUA_TTABLE)
            return (T[])ToType(GetVarObject(L, idx), typeof(T[]), L, idx);
        idx = AbsIndex(L, idx);
        T[] list = new T[(int)LuaDLL.lua_objlen(L, idx)];
        for (int i = 0; i < list.Length; i++)
        {
            LuaDLL.lua_rawgeti(L, idx, i + 1);
            list[i] = (T)ToType(GetVarObject(L, -1), typeof(T), L, idx);
            LuaDLL.lua_pop(L, 1);
        }
        return list;
    }

    public static T[] GetArrayNumber<T>(IntPtr L, int idx) { return GetArrayObject<T>(L, idx); }
    public static string[] GetArrayString(IntPtr L, int idx) { return GetArrayObject<string>(L, idx); }

    static float Field(IntPtr L, int idx, string name)
    {
        LuaDLL.lua_getfield(L, idx, name);
        float f = (float)LuaDLL.lua_tonumber(L, -1);
        LuaDLL.lua_pop(L, 1);
        return f;
    }

    /// <summary>A table {x=, y=, z=} (as Push makes it) or a Vector3 object.</summary>
    public static Vector3 GetVector3(IntPtr L, int idx)
    {
        if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TTABLE) return (Vector3)ToType(GetVarObject(L, idx), typeof(Vector3), L, idx);
        idx = AbsIndex(L, idx);
        return new Vector3 { x = Field(L, idx, "x"), y = Field(L, idx, "y"), z = Field(L, idx, "z") };
    }

    public static Vector2 GetVector2(IntPtr L, int idx)
    {
        if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TTABLE) return (Vector2)ToType(GetVarObject(L, idx), typeof(Vector2), L, idx);
        idx = AbsIndex(L, idx);
        return new Vector2 { x = Field(L, idx, "x"), y = Field(L, idx, "y") };
    }

    public static Color GetColor(IntPtr L, int idx)
    {
        if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TTABLE) return (Color)ToType(GetVarObject(L, idx), typeof(Color), L, idx);
        idx = AbsIndex(L, idx);
        return new Color { r = Field(L, idx, "r"), g = Field(L, idx, "g"), b = Field(L, idx, "b"), a = Field(L, idx, "a") };
    }

    /// <summary>Puts a changed copy of a value type back behind the userdata at idx.</summary>
    public static void SetValueObject(IntPtr L, int idx, object o)
    {
        if (GetLuaObject(L, idx) != null)
            s_Objects[Marshal.ReadInt32(LuaDLL.lua_touserdata(L, idx))] = o;
    }

    public static void CheckArgsCount(IntPtr L, int count)
    {
        int n = LuaDLL.lua_gettop(L);
        if (n != count)
            throw new LuaException(string.Format("no overload for method takes '{0}' arguments, {1} expected", n, count));
    }

    /// <summary>Whether the values from begin on can be read as the types, as the Wraps pick an overload.</summary>
    public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
    {
        for (int i = 0; i < types.Length; i++)
            if (!CheckType(L, types[i], begin + i)) return false;
        return true;
    }

    static bool CheckType(IntPtr L, Type t, int pos)
    {
        if (t == typeof(object)) return true;
        switch (LuaDLL.lua_type(L, pos))
        {
            case LuaTypes.LUA_TNIL: return !t.IsValueType;
            case LuaTypes.LUA_TNUMBER: return (t.IsPrimitive && t != typeof(bool)) || t.IsEnum || t == typeof(decimal);
            case LuaTypes.LUA_TSTRING: return t == typeof(string);
            case LuaTypes.LUA_TBOOLEAN: return t == typeof(bool);
            case LuaTypes.LUA_TTABLE: return t == typeof(LuaTable) || t.IsArray || t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color);
            case LuaTypes.LUA_TFUNCTION: return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
            case LuaTypes.LUA_TUSERDATA: return t.IsInstanceOfType(GetLuaObject(L, pos));
        }
        return false;
    }

    /// <summary>The values above oldTop, as C#, popped.</summary>
    public static object[] PopValues(IntPtr L, int oldTop)
    {
        object[] values = GetParamsObject(L, oldTop + 1, LuaDLL.lua_gettop(L) - oldTop);
        LuaDLL.lua_settop(L, oldTop);
        return values;
    }
}
