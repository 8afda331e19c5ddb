// Stand-in for ulua's LuaInterface.LuaState, LuaBase, LuaTable, LuaFunction, LuaException and
// MonoPInvokeCallbackAttribute: references to Lua values kept in the real Lua registry.
using System;

namespace LuaInterface
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
        public LuaException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>Marks a method that native code calls back; Mono's AOT reads it, nothing else does.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }

    /// <summary>One Lua state, opened with the standard libraries.</summary>
    public class LuaState : IDisposable
    {
        public IntPtr L;

        public LuaState()
        {
            L = LuaDLL.luaL_newstate();
            LuaDLL.luaL_openlibs(L);
            LuaScriptMgr.OpenState(L);
        }

        public void Close()
        {
            if (L != IntPtr.Zero)
            {
                LuaDLL.lua_close(L);
                L = IntPtr.Zero;
            }
        }

        public void Dispose() { Close(); }
    }

    /// <summary>A Lua value pinned in the registry by luaL_ref until Dispose.</summary>
    public class LuaBase : IDisposable
    {
        public string name;
        protected int reference;
        protected IntPtr L;

        protected LuaBase(int reference, IntPtr L)
        {
            this.reference = reference;
            this.L = L;
        }

        public int GetReference() { return reference; }

        public void Push(IntPtr L)
        {
            LuaDLL.lua_rawgeti(L, (int)LuaIndexes.LUA_REGISTRYINDEX, reference);
        }

        public void Dispose()
        {
            if (reference > 0 && LuaScriptMgr.IsOpen(L))
                LuaDLL.luaL_unref(L, (int)LuaIndexes.LUA_REGISTRYINDEX, reference);
            reference = 0;
        }

        public void Release() { Dispose(); }
    }

    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaState state) : base(reference, state.L) { }
        public LuaTable(int reference, IntPtr L) : base(reference, L) { }

        public object this[string field]
        {
            get { return Get(() => LuaDLL.lua_pushstring(L, field)); }
            set { Set(() => LuaDLL.lua_pushstring(L, field), value); }
        }

        public object this[int index]
        {
            get { return Get(() => LuaDLL.lua_pushnumber(L, index)); }
            set { Set(() => LuaDLL.lua_pushnumber(L, index), value); }
        }

        /// <summary>The length of the array part, as Lua's # gives it.</summary>
        public int Count
        {
            get
            {
                Push(L);
                int n = (int)LuaDLL.lua_objlen(L, -1);
                LuaDLL.lua_pop(L, 1);
                return n;
            }
        }

        /// <summary>The function stored under name in this table itself (no metatable), or null.</summary>
        public LuaFunction RawGetFunc(string name)
        {
            int top = LuaDLL.lua_gettop(L);
            Push(L);
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.lua_rawget(L, -2);
            LuaFunction f = LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TFUNCTION ? new LuaFunction(LuaDLL.luaL_ref(L, (int)LuaIndexes.LUA_REGISTRYINDEX), L) : null;
            LuaDLL.lua_settop(L, top);
            return f;
        }

        /// <summary>Items 1..Count, a nested table again as an array of its items.</summary>
        public object[] ToArrayDepth()
        {
            object[] items = new object[Count];
            for (int i = 0; i < items.Length; i++)
            {
                object o = this[i + 1];
                LuaTable t = o as LuaTable;
                if (t != null)
                {
                    o = t.ToArrayDepth();
                    t.Dispose();
                }
                items[i] = o;
            }
            return items;
        }

        /// <summary>Items 1..Count, each converted to T (CacheResPoolMgr reads string lists so).</summary>
        public T[] ToArray<T>()
        {
            T[] items = new T[Count];
            for (int i = 0; i < items.Length; i++)
            {
                object o = this[i + 1];
                items[i] = o is T ? (T)o : (T)Convert.ChangeType(o, typeof(T));
            }
            return items;
        }

        object Get(Action pushKey)
        {
            int top = LuaDLL.lua_gettop(L);
            Push(L);
            pushKey();
            LuaDLL.lua_gettable(L, -2);
            object o = LuaScriptMgr.GetVarObject(L, -1);
            LuaDLL.lua_settop(L, top);
            return o;
        }

        void Set(Action pushKey, object value)
        {
            int top = LuaDLL.lua_gettop(L);
            Push(L);
            pushKey();
            LuaScriptMgr.PushVarObject(L, value);
            LuaDLL.lua_settable(L, -3);
            LuaDLL.lua_settop(L, top);
        }
    }

    public class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, IntPtr L) : base(reference, L) { }
        public LuaFunction(int reference, LuaState state) : base(reference, state.L) { }

        /// <summary>Pushes the function; the arguments go on after it. Returns the top to hand to PCall and EndPCall.</summary>
        public int BeginPCall()
        {
            int oldTop = LuaDLL.lua_gettop(L);
            Push(L);
            return oldTop;
        }

        /// <summary>Calls the function pushed by BeginPCall with the args pushed since; a Lua error throws LuaException.</summary>
        public bool PCall(int oldTop, int args)
        {
            if (LuaDLL.lua_pcall(L, args, -1, 0) != 0)
            {
                string err = LuaDLL.lua_tostring(L, -1);
                LuaDLL.lua_settop(L, oldTop);
                throw new LuaException(err);
            }
            return true;
        }

        public object[] PopValues(int oldTop)
        {
            return LuaScriptMgr.PopValues(L, oldTop);
        }

        public void EndPCall(int oldTop)
        {
            LuaDLL.lua_settop(L, oldTop);
        }

        public object[] Call(params object[] args)
        {
            int oldTop = BeginPCall();
            if (args != null)
                foreach (object arg in args)
                    LuaScriptMgr.PushVarObject(L, arg);
            PCall(oldTop, args == null ? 0 : args.Length);
            return PopValues(oldTop);
        }
    }
}
