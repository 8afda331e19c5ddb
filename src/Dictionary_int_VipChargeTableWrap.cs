/*
 * Exposes Dictionary<int, VipChargeTable> to Lua scripts as the library "DictVipChargeTable".
 * Register builds a table of method callbacks and a table of read-only property getters and hands
 * both to LuaScriptMgr.RegisterLib. Every callback takes its arguments from the Lua stack, with
 * the dictionary itself at index 1 for instance members, calls the matching .NET member, pushes
 * any results and returns how many values it pushed. The "New" callback chooses a constructor
 * overload by argument count and runtime type checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

public class Dictionary_int_VipChargeTableWrap
{
	/// <summary>
	/// Cached once for the class and handed back to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(Dictionary<int, VipChargeTable>);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDictionary_int_VipChargeTable(IntPtr L)
	{
		// The argument count picks the overload: New() gives an empty dictionary, New(16) one with
		// capacity 16, New(other) a copy and New(16, cmp) a capacity plus key comparer. With one
		// argument the Int32 check runs first, so a number is always read as a capacity and never
		// tested as a dictionary or comparer.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			var obj = new Dictionary<int, VipChargeTable>();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof (Int32)))
		{
			int c = (int)LuaScriptMgr.GetNumber(L, 1);
			var obj = new Dictionary<int,VipChargeTable>(c);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof (IDictionary<int, VipChargeTable>)))
		{
			IDictionary<int, VipChargeTable> arg0 = (IDictionary<int, VipChargeTable>)LuaScriptMgr.GetNetObject(L, 1, typeof(IDictionary<int, VipChargeTable>));
			// Copies every entry of the source at construction time, so later changes to either
			// dictionary do not affect the other.
			var obj = new Dictionary<int, VipChargeTable>(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof (IEqualityComparer<int>)))
		{
			IEqualityComparer<int> arg0 = (IEqualityComparer<int>)LuaScriptMgr.GetNetObject(L, 1, typeof(IEqualityComparer<int>));
			var obj = new Dictionary<int, VipChargeTable>(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof (Int32), typeof(IEqualityComparer<int>)))
		{
			int c = (int)LuaScriptMgr.GetNumber(L, 1);
			IEqualityComparer<int> arg1 = (IEqualityComparer<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(IEqualityComparer<int>));
			var obj = new Dictionary<int,VipChargeTable>(c, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof (IDictionary<int, VipChargeTable>), typeof(IEqualityComparer<int>)))
		{
			IDictionary<int, VipChargeTable> arg0 = (IDictionary<int, VipChargeTable>)LuaScriptMgr.GetNetObject(L, 1, typeof(IDictionary<int, VipChargeTable>));
			IEqualityComparer<int> arg1 = (IEqualityComparer<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(IEqualityComparer<int>));
			// If two source keys compare equal under the supplied comparer, the Dictionary
			// constructor throws ArgumentException for the duplicate key.
			var obj = new Dictionary<int, VipChargeTable>(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// Reached when no branch matched, for example two numbers or more than two arguments.
		LuaDLL.luaL_error(L, "invalid arguments to method: Dictionary<int,VipChargeTable>.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		// Index 1 holds the receiver; a null result means it is not a wrapped dictionary. A Lua
		// table there is reported as an unknown member, anything else as indexing a nil value.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Dictionary<int,VipChargeTable> obj = (Dictionary<int,VipChargeTable>)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Count");
			else
				LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Comparer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Dictionary<int,VipChargeTable> obj = (Dictionary<int,VipChargeTable>)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Comparer");
			else
				LuaDLL.luaL_error(L, "attempt to index Comparer on a nil value");
		}

		// This is the comparer passed to New, or the default int comparer when none was given.
		LuaScriptMgr.PushObject(L, obj.Comparer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Keys(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Dictionary<int,VipChargeTable> obj = (Dictionary<int,VipChargeTable>)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Keys");
			else
				LuaDLL.luaL_error(L, "attempt to index Keys on a nil value");
		}

		// The key collection is a live view, so it reflects later Add, Remove and Clear calls on
		// the same dictionary.
		LuaScriptMgr.PushObject(L, obj.Keys);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Values(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Dictionary<int,VipChargeTable> obj = (Dictionary<int,VipChargeTable>)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Values");
			else
				LuaDLL.luaL_error(L, "attempt to index Values on a nil value");
		}

		// Like Keys, this value collection is a live view of the dictionary rather than a
		// snapshot.
		LuaScriptMgr.PushObject(L, obj.Values);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Exactly two stack values are required, the dictionary and the key; the string is the
		// type name used in the error when the receiver is wrong.
		Dictionary<int,VipChargeTable> obj = (Dictionary<int,VipChargeTable>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,VipChargeTable>");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// A missing key throws KeyNotFoundException; Lua code that cannot be sure the key exists
		// should use ContainsKey or TryGetValue.
		var o = obj[arg0];
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Dictionary<int,VipChargeTable> obj = (Dictionary<int,VipChargeTable>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,VipChargeTable>");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        VipChargeTable arg1 = (VipChargeTable)LuaScriptMgr.GetNetObject(L, 3, typeof(VipChargeTable));
		// The indexer setter adds the key if absent and overwrites the value if present, so it
		// never fails on an existing key.
		obj[arg0] = arg1;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Add(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Dictionary<int,VipChargeTable> obj = (Dictionary<int,VipChargeTable>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,VipChargeTable>");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        VipChargeTable arg1 = (VipChargeTable)LuaScriptMgr.GetNetObject(L, 3, typeof(VipChargeTable));
		// Unlike set_Item, Add throws ArgumentException when the key is already present.
		obj.Add(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Dictionary<int,VipChargeTable> obj = (Dictionary<int,VipChargeTable>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,VipChargeTable>");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainsKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Dictionary<int,VipChargeTable> obj = (Dictionary<int,VipChargeTable>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,VipChargeTable>");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.ContainsKey(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainsValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Dictionary<int,VipChargeTable> obj = (Dictionary<int,VipChargeTable>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,VipChargeTable>");
        VipChargeTable arg0 = (VipChargeTable)LuaScriptMgr.GetNetObject(L, 2, typeof(VipChargeTable));
		// ContainsValue scans every entry and compares with the default equality comparer for
		// VipChargeTable, so its cost grows with Count.
		bool o = obj.ContainsValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetObjectData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Dictionary<int,VipChargeTable> obj = (Dictionary<int,VipChargeTable>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,VipChargeTable>");
        System.Runtime.Serialization.SerializationInfo arg0 = (System.Runtime.Serialization.SerializationInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Runtime.Serialization.SerializationInfo));
        System.Runtime.Serialization.StreamingContext arg1 = (System.Runtime.Serialization.StreamingContext)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Runtime.Serialization.StreamingContext));
		obj.GetObjectData(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDeserialization(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Dictionary<int,VipChargeTable> obj = (Dictionary<int,VipChargeTable>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,VipChargeTable>");
        // Any Lua value is accepted here and passed through unconverted as an object.
        object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		obj.OnDeserialization(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Remove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Dictionary<int,VipChargeTable> obj = (Dictionary<int,VipChargeTable>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,VipChargeTable>");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// A missing key yields false rather than an exception.
		bool o = obj.Remove(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryGetValue(IntPtr L)
	{
		// Three stack values are required, so a Lua caller must pass a placeholder third argument
		// for the out parameter, e.g. d:TryGetValue(5, nil).
		LuaScriptMgr.CheckArgsCount(L, 3);
		Dictionary<int,VipChargeTable> obj = (Dictionary<int,VipChargeTable>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,VipChargeTable>");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        VipChargeTable arg1;
		// When the key is absent, arg1 receives the default value of VipChargeTable, and that
		// value is still pushed as the second result.
		bool o = obj.TryGetValue(arg0,out arg1);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.PushObject(L, arg1);
		// Two results reach Lua in this order: the found flag, then the value.
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnumerator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Dictionary<int,VipChargeTable> obj = (Dictionary<int,VipChargeTable>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,VipChargeTable>");
		// The struct enumerator is boxed as a non-generic IEnumerator, so Lua sees each Current as
		// a boxed KeyValuePair; changing the dictionary during iteration makes the next MoveNext
		// throw InvalidOperationException.
		var o = obj.GetEnumerator();
		LuaScriptMgr.Push(L, (IEnumerator)o);
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The first string of each entry is the name Lua code calls; "New" is bound to the
		// overload-dispatching constructor above.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("get_Item", get_Item),
			new LuaMethod("set_Item", set_Item),
			new LuaMethod("Add", Add),
			new LuaMethod("Clear", Clear),
			new LuaMethod("ContainsKey", ContainsKey),
			new LuaMethod("ContainsValue", ContainsValue),
			new LuaMethod("GetObjectData", GetObjectData),
			new LuaMethod("OnDeserialization", OnDeserialization),
			new LuaMethod("Remove", Remove),
			new LuaMethod("TryGetValue", TryGetValue),
			new LuaMethod("GetEnumerator", GetEnumerator),
			new LuaMethod("New", _CreateDictionary_int_VipChargeTable),
			new LuaMethod("GetClassType", GetClassType),
		};
		// Each property is registered with a null setter, so Lua can read Count, Comparer, Keys
		// and Values but cannot assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Count", get_Count, null),
			new LuaField("Comparer", get_Comparer, null),
			new LuaField("Keys", get_Keys, null),
			new LuaField("Values", get_Values, null),
		};

		// Binds both tables to the dictionary type under the Lua-visible name
		// "DictVipChargeTable".
		LuaScriptMgr.RegisterLib(L, "DictVipChargeTable", typeof(Dictionary<int, VipChargeTable>), regs, fields, typeof(VipChargeTable));
	}
}
