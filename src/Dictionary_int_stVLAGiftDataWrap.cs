/*
 * Exposes Dictionary<int, stVLAGiftData> to Lua scripts through LuaInterface. Register hands
 * LuaScriptMgr.RegisterLib a set of method callbacks and read-only property getters under the Lua
 * name "DictDataTable". Each callback reads the target dictionary from stack index 1 and its
 * remaining arguments from later indices. It then calls the matching Dictionary member, pushes any
 * results back onto the Lua stack, and returns how many values it pushed. The static fields hold
 * one delegate per callback, so the registered instances stay referenced for the life of the
 * class.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization;
using LuaInterface;

public class Dictionary_int_stVLAGiftDataWrap
{
	/// <summary>
	/// Each delegate wraps one static callback below; Register puts these instances, not new ones,
	/// into the Lua tables.
	/// </summary>
	private static LuaCSFunction _get_Item = new LuaCSFunction(get_Item);
	private static LuaCSFunction _set_Item = new LuaCSFunction(set_Item);
	private static LuaCSFunction _Add = new LuaCSFunction(Add);
	private static LuaCSFunction _Clear = new LuaCSFunction(Clear);
	private static LuaCSFunction _ContainsKey = new LuaCSFunction(ContainsKey);
	private static LuaCSFunction _ContainsValue = new LuaCSFunction(ContainsValue);
	private static LuaCSFunction _GetObjectData = new LuaCSFunction(GetObjectData);
	private static LuaCSFunction _OnDeserialization = new LuaCSFunction(OnDeserialization);
	private static LuaCSFunction _Remove = new LuaCSFunction(Remove);
	private static LuaCSFunction _TryGetValue = new LuaCSFunction(TryGetValue);
	private static LuaCSFunction _GetEnumerator = new LuaCSFunction(GetEnumerator);
	/// <summary>
	/// Lua's "New" is backed by the constructor dispatcher rather than a method named New.
	/// </summary>
	private static LuaCSFunction _New = new LuaCSFunction(_CreateDictionary_int_stVLAGiftData);
	private static LuaCSFunction _GetClassType = new LuaCSFunction(GetClassType);
	private static LuaCSFunction _get_Count = new LuaCSFunction(get_Count);
	private static LuaCSFunction _get_Comparer = new LuaCSFunction(get_Comparer);
	private static LuaCSFunction _get_Keys = new LuaCSFunction(get_Keys);
	private static LuaCSFunction _get_Values = new LuaCSFunction(get_Values);

	/// <summary>
	/// Builds the method and field tables and registers them for the dictionary type; it must run
	/// before Lua code can call any of these members.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("get_Item", _get_Item),
			new LuaMethod("set_Item", _set_Item),
			new LuaMethod("Add", _Add),
			new LuaMethod("Clear", _Clear),
			new LuaMethod("ContainsKey", _ContainsKey),
			new LuaMethod("ContainsValue", _ContainsValue),
			new LuaMethod("GetObjectData", _GetObjectData),
			new LuaMethod("OnDeserialization", _OnDeserialization),
			new LuaMethod("Remove", _Remove),
			new LuaMethod("TryGetValue", _TryGetValue),
			new LuaMethod("GetEnumerator", _GetEnumerator),
			new LuaMethod("New", _New),
			new LuaMethod("GetClassType", _GetClassType)
		};

		// Each property passes a getter and a null setter, so only reads of Count, Comparer, Keys
		// and Values are wired up from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Count", _get_Count, null),
			new LuaField("Comparer", _get_Comparer, null),
			new LuaField("Keys", _get_Keys, null),
			new LuaField("Values", _get_Values, null),
		};

		LuaScriptMgr.RegisterLib(L, "DictDataTable", typeof(Dictionary<int, stVLAGiftData>), regs, fields, typeof(stVLAGiftData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDictionary_int_stVLAGiftData(IntPtr L)
	{
		// Picks a Dictionary constructor from the number of Lua arguments and their types; the
		// first branch whose check passes wins, so the order of the branches decides ambiguous
		// calls.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			Dictionary<int, stVLAGiftData> obj = new Dictionary<int, stVLAGiftData>();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			Dictionary<int, stVLAGiftData> obj = new Dictionary<int, stVLAGiftData>(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(IDictionary<int, stVLAGiftData>)))
		{
			IDictionary<int, stVLAGiftData> arg0 = (IDictionary<int, stVLAGiftData>)LuaScriptMgr.GetNetObject(L, 1, typeof(IDictionary<int, stVLAGiftData>));
			Dictionary<int, stVLAGiftData> obj = new Dictionary<int, stVLAGiftData>(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(IEqualityComparer<int>)))
		{
			IEqualityComparer<int> arg0 = (IEqualityComparer<int>)LuaScriptMgr.GetNetObject(L, 1, typeof(IEqualityComparer<int>));
			Dictionary<int, stVLAGiftData> obj = new Dictionary<int, stVLAGiftData>(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(IEqualityComparer<int>)))
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			IEqualityComparer<int> arg1 = (IEqualityComparer<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(IEqualityComparer<int>));
			Dictionary<int, stVLAGiftData> obj = new Dictionary<int, stVLAGiftData>(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(IDictionary<int, stVLAGiftData>), typeof(IEqualityComparer<int>)))
		{
			IDictionary<int, stVLAGiftData> arg0 = (IDictionary<int, stVLAGiftData>)LuaScriptMgr.GetNetObject(L, 1, typeof(IDictionary<int, stVLAGiftData>));
			IEqualityComparer<int> arg1 = (IEqualityComparer<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(IEqualityComparer<int>));
			Dictionary<int, stVLAGiftData> obj = new Dictionary<int, stVLAGiftData>(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Reached when no branch matched, for example three arguments or a single string.
		LuaDLL.luaL_error(L, "invalid arguments to method: Dictionary<int,stVLAGiftData>.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type object held in classType, which is initialised once at class load.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		// The dictionary is read from index 1 as a plain Lua object without a type-checked self
		// lookup, so a null result is handled explicitly below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Dictionary<int, stVLAGiftData> obj = (Dictionary<int, stVLAGiftData>)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table at index 1 means the member lookup went to a class table rather than an
			// instance, hence the "unknown member" message; anything else is reported as indexing
			// nil.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Count");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Comparer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Dictionary<int, stVLAGiftData> obj = (Dictionary<int, stVLAGiftData>)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Comparer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Comparer on a nil value");
			}
		}

		// Pushes the comparer object the dictionary uses for key equality, which is the default
		// int comparer unless one was passed to New.
		LuaScriptMgr.PushObject(L, obj.Comparer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Keys(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Dictionary<int, stVLAGiftData> obj = (Dictionary<int, stVLAGiftData>)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Keys");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Keys on a nil value");
			}
		}

		// Pushes the live KeyCollection, a view of the dictionary, so later additions or removals
		// show through it.
		LuaScriptMgr.PushObject(L, obj.Keys);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Values(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Dictionary<int, stVLAGiftData> obj = (Dictionary<int, stVLAGiftData>)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Values");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Values on a nil value");
			}
		}

		// Pushes the live ValueCollection view, which follows later changes to the dictionary like
		// Keys does.
		LuaScriptMgr.PushObject(L, obj.Values);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Item(IntPtr L)
	{
		// Expects exactly two stack values: the dictionary and the key.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Dictionary<int, stVLAGiftData> obj = (Dictionary<int, stVLAGiftData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stVLAGiftData>");
		// The Lua number is cast to int before it is used as the key.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The indexer throws KeyNotFoundException for a missing key; TryGetValue is the
		// non-throwing path.
		stVLAGiftData o = obj[arg0];
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Dictionary<int, stVLAGiftData> obj = (Dictionary<int, stVLAGiftData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stVLAGiftData>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		stVLAGiftData arg1 = (stVLAGiftData)LuaScriptMgr.GetNetObject(L, 3, typeof(stVLAGiftData));
		// Indexer assignment adds the entry or overwrites an existing one, whereas Add below
		// throws ArgumentException on a duplicate key.
		obj[arg0] = arg1;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Add(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Dictionary<int, stVLAGiftData> obj = (Dictionary<int, stVLAGiftData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stVLAGiftData>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		stVLAGiftData arg1 = (stVLAGiftData)LuaScriptMgr.GetNetObject(L, 3, typeof(stVLAGiftData));
		// Adding key 5 twice fails on the second call because the key is already present.
		obj.Add(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Dictionary<int, stVLAGiftData> obj = (Dictionary<int, stVLAGiftData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stVLAGiftData>");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainsKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Dictionary<int, stVLAGiftData> obj = (Dictionary<int, stVLAGiftData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stVLAGiftData>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Pushes a Lua boolean.
		bool o = obj.ContainsKey(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainsValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Dictionary<int, stVLAGiftData> obj = (Dictionary<int, stVLAGiftData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stVLAGiftData>");
		stVLAGiftData arg0 = (stVLAGiftData)LuaScriptMgr.GetNetObject(L, 2, typeof(stVLAGiftData));
		// ContainsValue compares with the default equality for stVLAGiftData and scans every
		// entry, so its cost grows with Count.
		bool o = obj.ContainsValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetObjectData(IntPtr L)
	{
		// Expects the dictionary, a SerializationInfo and a StreamingContext, which the dictionary
		// fills with its own serialized state.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Dictionary<int, stVLAGiftData> obj = (Dictionary<int, stVLAGiftData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stVLAGiftData>");
		SerializationInfo arg0 = (SerializationInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(SerializationInfo));
		StreamingContext arg1 = (StreamingContext)LuaScriptMgr.GetNetObject(L, 3, typeof(StreamingContext));
		obj.GetObjectData(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDeserialization(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Dictionary<int, stVLAGiftData> obj = (Dictionary<int, stVLAGiftData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stVLAGiftData>");
		// The sender argument is read as any Lua value and passed on untyped.
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		obj.OnDeserialization(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Remove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Dictionary<int, stVLAGiftData> obj = (Dictionary<int, stVLAGiftData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stVLAGiftData>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Returns false rather than failing when the key is absent.
		bool o = obj.Remove(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryGetValue(IntPtr L)
	{
		// Three stack values are required: the dictionary, the key and a placeholder for the out
		// parameter. The placeholder is never read.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Dictionary<int, stVLAGiftData> obj = (Dictionary<int, stVLAGiftData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stVLAGiftData>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		stVLAGiftData arg1;
		// On a miss, arg1 is left at the default value for stVLAGiftData.
		bool o = obj.TryGetValue(arg0, out arg1);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.PushObject(L, arg1);
		// Two results go back to Lua, the found flag first and then the value, so a script writes
		// "local ok, v = d:TryGetValue(k, nil)".
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnumerator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Dictionary<int, stVLAGiftData> obj = (Dictionary<int, stVLAGiftData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stVLAGiftData>");
		// Dictionary.Enumerator is a struct; casting it to IEnumerator boxes a copy, and Lua
		// advances that boxed copy. Changing the dictionary during iteration makes MoveNext throw.
		Dictionary<int, stVLAGiftData>.Enumerator o = obj.GetEnumerator();
		LuaScriptMgr.Push(L, (IEnumerator)o);
		return 1;
	}

	/// <summary>
	/// Shared by GetClassType; set once when the class is first used.
	/// </summary>
	static Type classType = typeof(Dictionary<int, stVLAGiftData>);
}
