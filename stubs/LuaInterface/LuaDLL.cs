// Stand-in for ulua's LuaInterface.LuaDLL: the Lua 5.1 C API, called in Debian's liblua5.1 (liblua5.1-0),
// with the 5.1 macros (lua_pop, lua_getglobal, luaL_dostring, ...) written over the library's functions.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    public enum LuaIndexes
    {
        LUA_REGISTRYINDEX = -10000,
        LUA_ENVIRONINDEX = -10001,
        LUA_GLOBALSINDEX = -10002,
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int LuaCSFunction(IntPtr L);

    public static class LuaDLL
    {
        const string LIB = "liblua5.1.so.0";

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr luaL_newstate();
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void luaL_openlibs(IntPtr L);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_close(IntPtr L);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_gettop(IntPtr L);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_settop(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_remove(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_insert(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern LuaTypes lua_type(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_isnumber")] static extern int lua_isnumber_(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_isstring")] static extern int lua_isstring_(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern double lua_tonumber(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_toboolean")] static extern int lua_toboolean_(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern UIntPtr lua_objlen(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushnil(IntPtr L);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] static extern void lua_pushlstring(IntPtr L, byte[] s, UIntPtr len);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushboolean(IntPtr L, int b);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushlightuserdata(IntPtr L, IntPtr p);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_newuserdata(IntPtr L, UIntPtr size);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_gettable(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_settable(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_getfield(IntPtr L, int idx, string k);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_setfield(IntPtr L, int idx, string k);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawget(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawgeti(IntPtr L, int idx, int n);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawseti(IntPtr L, int idx, int n);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_getmetatable(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_next(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_call(IntPtr L, int nargs, int nresults);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_pcall(IntPtr L, int nargs, int nresults, int errfunc);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_error(IntPtr L);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_gc(IntPtr L, int what, int data);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int luaL_ref(IntPtr L, int t);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void luaL_unref(IntPtr L, int t, int r);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] static extern int luaL_loadbuffer(IntPtr L, byte[] buff, UIntPtr sz, string name);

        public static int luaL_ref(IntPtr L, LuaIndexes t) { return luaL_ref(L, (int)t); }
        public static void lua_pop(IntPtr L, int n) { lua_settop(L, -n - 1); }
        public static void lua_newtable(IntPtr L) { lua_createtable(L, 0, 0); }
        public static void lua_getglobal(IntPtr L, string name) { lua_getfield(L, (int)LuaIndexes.LUA_GLOBALSINDEX, name); }
        public static void lua_setglobal(IntPtr L, string name) { lua_setfield(L, (int)LuaIndexes.LUA_GLOBALSINDEX, name); }
        public static int lua_upvalueindex(int i) { return (int)LuaIndexes.LUA_GLOBALSINDEX - i; }
        public static bool lua_isnumber(IntPtr L, int idx) { return lua_isnumber_(L, idx) != 0; }
        public static bool lua_isstring(IntPtr L, int idx) { return lua_isstring_(L, idx) != 0; }
        public static bool lua_toboolean(IntPtr L, int idx) { return lua_toboolean_(L, idx) != 0; }
        public static bool lua_isnil(IntPtr L, int idx) { return lua_type(L, idx) == LuaTypes.LUA_TNIL; }

        public static string lua_tostring(IntPtr L, int idx)
        {
            UIntPtr len;
            IntPtr p = lua_tolstring(L, idx, out len);
            if (p == IntPtr.Zero) return null;
            byte[] bytes = new byte[(int)len];
            Marshal.Copy(p, bytes, 0, bytes.Length);
            return Encoding.UTF8.GetString(bytes);
        }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) { lua_pushnil(L); return; }
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            lua_pushlstring(L, bytes, (UIntPtr)bytes.Length);
        }

        public static int luaL_loadbuffer(IntPtr L, string chunk, string name)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(chunk);
            return luaL_loadbuffer(L, bytes, (UIntPtr)bytes.Length, name);
        }

        public static int luaL_loadbuffer(IntPtr L, byte[] chunk, string name)
        {
            return luaL_loadbuffer(L, chunk, (UIntPtr)chunk.Length, name);
        }

        /// <summary>Runs the chunk; 0 on success, else the error message is left on the stack.</summary>
        public static bool luaL_dostring(IntPtr L, string chunk)
        {
            return luaL_loadbuffer(L, chunk, chunk) != 0 || lua_pcall(L, 0, -1, 0) != 0;
        }

        /// <summary>
        /// Raises a Lua error with the message. Here it throws a LuaException, which the one trampoline every
        /// C# function goes through (LuaScriptMgr) hands back to the function's Lua wrapper, which raises it,
        /// so Lua's longjmp never crosses Mono's frames.
        /// </summary>
        public static int luaL_error(IntPtr L, string message)
        {
            // The message goes out exactly as given. The C library's luaL_error takes a
            // printf-style format and prefixes the current chunk name and line, which this stub
            // leaves out.
            throw new LuaException(message);
        }
    }
}
