/*
 * Exposes Dictionary<int, stSceneItem> to Lua scripts through LuaInterface. Register collects 13
 * method callbacks and 4 read-only property getters and hands them to LuaScriptMgr.RegisterLib
 * under the Lua name "DictDataTable". Each callback reads its arguments from the Lua stack at L,
 * with the dictionary instance at index 1. It then calls the matching .NET member, pushes any
 * results, and returns how many values it pushed. The static delegate fields are filled the first
 * time Register runs and reused on later calls. The "New" constructor picks a Dictionary overload
 * from the count and types of its arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LuaInterface;

public class Dictionary_int_stSceneItemWrap
{
	/// <summary>
	/// Each of these cached callbacks is assigned once, when it is still null inside Register, and
	/// is never reassigned afterwards.
	/// </summary>
	private static LuaInterface.LuaCSFunction getItemFunction;
	private static LuaInterface.LuaCSFunction setItemFunction;
	private static LuaInterface.LuaCSFunction addFunction;
	private static LuaInterface.LuaCSFunction clearFunction;
	private static LuaInterface.LuaCSFunction containsKeyFunction;
	private static LuaInterface.LuaCSFunction containsValueFunction;
	private static LuaInterface.LuaCSFunction getObjectDataFunction;
	private static LuaInterface.LuaCSFunction onDeserializationFunction;
	private static LuaInterface.LuaCSFunction removeFunction;
	private static LuaInterface.LuaCSFunction tryGetValueFunction;
	private static LuaInterface.LuaCSFunction getEnumeratorFunction;
	private static LuaInterface.LuaCSFunction createFunction;
	private static LuaInterface.LuaCSFunction getClassTypeFunction;
	private static LuaInterface.LuaCSFunction getCountFunction;
	private static LuaInterface.LuaCSFunction getComparerFunction;
	private static LuaInterface.LuaCSFunction getKeysFunction;
	private static LuaInterface.LuaCSFunction getValuesFunction;

	public static void Register(IntPtr L)
	{
		// The array size must equal the number of slots filled below (indexes 0 to 12); adding a
		// method means raising this count, otherwise the next index throws
		// IndexOutOfRangeException.
		LuaMethod[] methods = new LuaMethod[13];
		if (getItemFunction == null)
		{
			getItemFunction = get_Item;
		}

		methods[0] = new LuaMethod("get_Item", getItemFunction);
		if (setItemFunction == null)
		{
			setItemFunction = set_Item;
		}

		methods[1] = new LuaMethod("set_Item", setItemFunction);
		if (addFunction == null)
		{
			addFunction = Add;
		}

		methods[2] = new LuaMethod("Add", addFunction);
		if (clearFunction == null)
		{
			clearFunction = Clear;
		}

		methods[3] = new LuaMethod("Clear", clearFunction);
		if (containsKeyFunction == null)
		{
			containsKeyFunction = ContainsKey;
		}

		methods[4] = new LuaMethod("ContainsKey", containsKeyFunction);
		if (containsValueFunction == null)
		{
			containsValueFunction = ContainsValue;
		}

		methods[5] = new LuaMethod("ContainsValue", containsValueFunction);
		if (getObjectDataFunction == null)
		{
			getObjectDataFunction = GetObjectData;
		}

		methods[6] = new LuaMethod("GetObjectData", getObjectDataFunction);
		if (onDeserializationFunction == null)
		{
			onDeserializationFunction = OnDeserialization;
		}

		methods[7] = new LuaMethod("OnDeserialization", onDeserializationFunction);
		if (removeFunction == null)
		{
			removeFunction = Remove;
		}

		methods[8] = new LuaMethod("Remove", removeFunction);
		if (tryGetValueFunction == null)
		{
			tryGetValueFunction = TryGetValue;
		}

		methods[9] = new LuaMethod("TryGetValue", tryGetValueFunction);
		if (getEnumeratorFunction == null)
		{
			getEnumeratorFunction = GetEnumerator;
		}

		methods[10] = new LuaMethod("GetEnumerator", getEnumeratorFunction);
		if (createFunction == null)
		{
			createFunction = _CreateDictionary_int_stSceneItem;
		}

		// Lua scripts build a dictionary by calling "New"; the C# constructor callback is
		// registered under that name rather than its own.
		methods[11] = new LuaMethod("New", createFunction);
		if (getClassTypeFunction == null)
		{
			getClassTypeFunction = GetClassType;
		}

		methods[12] = new LuaMethod("GetClassType", getClassTypeFunction);
		// Every property is registered with a null setter, so Count, Comparer, Keys and Values can
		// only be read from Lua.
		LuaField[] fields = new LuaField[4];
		if (getCountFunction == null)
		{
			getCountFunction = get_Count;
		}

		fields[0] = new LuaField("Count", getCountFunction, null);
		if (getComparerFunction == null)
		{
			getComparerFunction = get_Comparer;
		}

		fields[1] = new LuaField("Comparer", getComparerFunction, null);
		if (getKeysFunction == null)
		{
			getKeysFunction = get_Keys;
		}

		fields[2] = new LuaField("Keys", getKeysFunction, null);
		if (getValuesFunction == null)
		{
			getValuesFunction = get_Values;
		}

		fields[3] = new LuaField("Values", getValuesFunction, null);
		// Lua code sees the type under "DictDataTable", not under its C# name.
		LuaScriptMgr.RegisterLib(L, "DictDataTable", typeof(Dictionary<int, stSceneItem>), methods, fields, typeof(stSceneItem));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateDictionary_int_stSceneItem(IntPtr L)
	{
		// The overload checks run in a fixed order and the first match wins. A single argument is
		// tested as int first, then as IDictionary, then as IEqualityComparer.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			Dictionary<int, stSceneItem> o = new Dictionary<int, stSceneItem>();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			// The Lua number is truncated by the cast, so New(16.9) creates a dictionary with
			// capacity 16. A negative value makes the Dictionary constructor throw
			// ArgumentOutOfRangeException.
			int capacity = (int)LuaScriptMgr.GetNumber(L, 1);
			Dictionary<int, stSceneItem> o = new Dictionary<int, stSceneItem>(capacity);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(IDictionary<int, stSceneItem>)))
		{
			IDictionary<int, stSceneItem> dictionary = (IDictionary<int, stSceneItem>)LuaScriptMgr.GetNetObject(L, 1, typeof(IDictionary<int, stSceneItem>));
			// The source entries are copied into a new dictionary, so later changes to the source
			// are not reflected. A duplicate key in the source makes the constructor throw.
			Dictionary<int, stSceneItem> o = new Dictionary<int, stSceneItem>(dictionary);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(IEqualityComparer<int>)))
		{
			IEqualityComparer<int> comparer = (IEqualityComparer<int>)LuaScriptMgr.GetNetObject(L, 1, typeof(IEqualityComparer<int>));
			Dictionary<int, stSceneItem> o = new Dictionary<int, stSceneItem>(comparer);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(IEqualityComparer<int>)))
		{
			int capacity = (int)LuaScriptMgr.GetNumber(L, 1);
			IEqualityComparer<int> comparer = (IEqualityComparer<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(IEqualityComparer<int>));
			Dictionary<int, stSceneItem> o = new Dictionary<int, stSceneItem>(capacity, comparer);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(IDictionary<int, stSceneItem>), typeof(IEqualityComparer<int>)))
		{
			IDictionary<int, stSceneItem> dictionary = (IDictionary<int, stSceneItem>)LuaScriptMgr.GetNetObject(L, 1, typeof(IDictionary<int, stSceneItem>));
			IEqualityComparer<int> comparer = (IEqualityComparer<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(IEqualityComparer<int>));
			Dictionary<int, stSceneItem> o = new Dictionary<int, stSceneItem>(dictionary, comparer);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// This branch is reached by any other argument shape, for example three arguments or a
		// single string.
		LuaDLL.luaL_error(L, "invalid arguments to method: Dictionary<int,stSceneItem>.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type object from classType, so every call returns the same Type
		// instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Count(IntPtr L)
	{
		// Unlike the method callbacks, the property getters fetch the instance without a
		// type-checked helper. A value of a different .NET type therefore fails at the cast with
		// InvalidCastException rather than at a Lua check.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)luaObject;
		if (dictionary == null)
		{
			// The error text depends on the slot's Lua type. A plain Lua table is reported as
			// lacking the member, while nil or any other non-table value is reported as a nil
			// index.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Count");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
			}
		}
		LuaScriptMgr.Push(L, dictionary.Count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Comparer(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)luaObject;
		if (dictionary == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Comparer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Comparer on a nil value");
			}
		}
		// Returns the equality comparer chosen at construction, which is the default int comparer
		// unless one was passed to New.
		LuaScriptMgr.PushObject(L, dictionary.Comparer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Keys(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)luaObject;
		if (dictionary == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Keys");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Keys on a nil value");
			}
		}
		// Keys and Values are live views over the dictionary, not copies. Adding or removing
		// entries later changes what they enumerate and invalidates any enumerator already taken
		// from them.
		LuaScriptMgr.PushObject(L, dictionary.Keys);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Values(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)luaObject;
		if (dictionary == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Values");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Values on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, dictionary.Values);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Item(IntPtr L)
	{
		// Requires exactly two Lua values: the instance and the key.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf uses the given type name to word its error when index 1 is not a usable
		// dictionary.
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		int key = (int)LuaScriptMgr.GetNumber(L, 2);
		// A missing key makes the indexer throw KeyNotFoundException; TryGetValue is the
		// non-throwing lookup.
		stSceneItem o = dictionary[key];
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		int key = (int)LuaScriptMgr.GetNumber(L, 2);
		stSceneItem value = (stSceneItem)LuaScriptMgr.GetNetObject(L, 3, typeof(stSceneItem));
		// The indexer overwrites the value of an existing key or adds a new entry. Add, below,
		// instead throws ArgumentException on a duplicate key.
		dictionary[key] = value;
		// Returning 0 tells Lua the call produced no results.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Add(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		int key = (int)LuaScriptMgr.GetNumber(L, 2);
		stSceneItem value = (stSceneItem)LuaScriptMgr.GetNetObject(L, 3, typeof(stSceneItem));
		dictionary.Add(key, value);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		dictionary.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ContainsKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		int key = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = dictionary.ContainsKey(key);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ContainsValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		stSceneItem value = (stSceneItem)LuaScriptMgr.GetNetObject(L, 2, typeof(stSceneItem));
		// ContainsValue scans every entry with the default equality comparer for stSceneItem. Its
		// cost grows with Count, unlike the hashed lookup in ContainsKey.
		bool o = dictionary.ContainsValue(value);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetObjectData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		SerializationInfo info = (SerializationInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(SerializationInfo));
		// Both serialization arguments are passed through untouched to Dictionary.GetObjectData,
		// which writes the dictionary's contents into info.
		StreamingContext context = (StreamingContext)LuaScriptMgr.GetNetObject(L, 3, typeof(StreamingContext));
		dictionary.GetObjectData(info, context);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDeserialization(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		// GetVarObject accepts any Lua value here, so the sender is not restricted to a particular
		// .NET type.
		object sender = LuaScriptMgr.GetVarObject(L, 2);
		dictionary.OnDeserialization(sender);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Remove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		int key = (int)LuaScriptMgr.GetNumber(L, 2);
		// Removing an absent key returns false instead of throwing. The Lua caller receives that
		// bool.
		bool o = dictionary.Remove(key);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TryGetValue(IntPtr L)
	{
		// The argument check demands three values although only the instance and the key are read.
		// A Lua caller must pass a placeholder third argument, which is ignored.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		int key = (int)LuaScriptMgr.GetNumber(L, 2);
		stSceneItem value;
		bool o = dictionary.TryGetValue(key, out value);
		LuaScriptMgr.Push(L, o);
		// The method pushes two results, the found flag and then the value. When the key is absent
		// the value is default(stSceneItem), so callers should test the flag first.
		LuaScriptMgr.PushValue(L, value);
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEnumerator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		Dictionary<int, stSceneItem>.Enumerator o = dictionary.GetEnumerator();
		// Casting the Enumerator struct to IEnumerator boxes it. Lua holds that boxed copy, so
		// each MoveNext advances the same copy. Changing the dictionary afterwards makes MoveNext
		// throw InvalidOperationException.
		LuaScriptMgr.Push(L, (IEnumerator)o);
		return 1;
	}

	/// <summary>
	/// This is set once when the class is initialized, and GetClassType reads it on each call.
	/// </summary>
	private static Type classType = typeof(Dictionary<int, stSceneItem>);
}
