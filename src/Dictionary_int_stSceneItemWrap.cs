using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LuaInterface;

public class Dictionary_int_stSceneItemWrap
{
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

	/// <summary>
	/// Registers the library with Lua under the name "DictDataTable". The 13 methods and 4
	/// read-only fields below are what scripts see on Dictionary&lt;int, stSceneItem&gt; objects.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The array length must equal the number of entries filled below. An unfilled slot would
		// register a default LuaMethod.
		LuaMethod[] array = new LuaMethod[13];
		ref LuaMethod reference = ref array[0];
		string name = "get_Item";
		// The delegate is cached in a static field so that one delegate instance is reused across
		// Register calls. It also stays referenced while native Lua holds a pointer to it. A
		// delegate created inline could be collected while Lua can still call it.
		if (getItemFunction == null)
		{
			getItemFunction = get_Item;
		}

		reference = new LuaMethod(name, getItemFunction);
		ref LuaMethod reference2 = ref array[1];
		string name2 = "set_Item";
		if (setItemFunction == null)
		{
			setItemFunction = set_Item;
		}

		reference2 = new LuaMethod(name2, setItemFunction);
		ref LuaMethod reference3 = ref array[2];
		string name3 = "Add";
		if (addFunction == null)
		{
			addFunction = Add;
		}

		reference3 = new LuaMethod(name3, addFunction);
		ref LuaMethod reference4 = ref array[3];
		string name4 = "Clear";
		if (clearFunction == null)
		{
			clearFunction = Clear;
		}

		reference4 = new LuaMethod(name4, clearFunction);
		ref LuaMethod reference5 = ref array[4];
		string name5 = "ContainsKey";
		if (containsKeyFunction == null)
		{
			containsKeyFunction = ContainsKey;
		}

		reference5 = new LuaMethod(name5, containsKeyFunction);
		ref LuaMethod reference6 = ref array[5];
		string name6 = "ContainsValue";
		if (containsValueFunction == null)
		{
			containsValueFunction = ContainsValue;
		}

		reference6 = new LuaMethod(name6, containsValueFunction);
		ref LuaMethod reference7 = ref array[6];
		string name7 = "GetObjectData";
		if (getObjectDataFunction == null)
		{
			getObjectDataFunction = GetObjectData;
		}

		reference7 = new LuaMethod(name7, getObjectDataFunction);
		ref LuaMethod reference8 = ref array[7];
		string name8 = "OnDeserialization";
		if (onDeserializationFunction == null)
		{
			onDeserializationFunction = OnDeserialization;
		}

		reference8 = new LuaMethod(name8, onDeserializationFunction);
		ref LuaMethod reference9 = ref array[8];
		string name9 = "Remove";
		if (removeFunction == null)
		{
			removeFunction = Remove;
		}

		reference9 = new LuaMethod(name9, removeFunction);
		ref LuaMethod reference10 = ref array[9];
		string name10 = "TryGetValue";
		if (tryGetValueFunction == null)
		{
			tryGetValueFunction = TryGetValue;
		}

		reference10 = new LuaMethod(name10, tryGetValueFunction);
		ref LuaMethod reference11 = ref array[10];
		string name11 = "GetEnumerator";
		if (getEnumeratorFunction == null)
		{
			getEnumeratorFunction = GetEnumerator;
		}

		reference11 = new LuaMethod(name11, getEnumeratorFunction);
		ref LuaMethod reference12 = ref array[11];
		string name12 = "New";
		if (createFunction == null)
		{
			createFunction = _CreateDictionary_int_stSceneItem;
		}

		reference12 = new LuaMethod(name12, createFunction);
		ref LuaMethod reference13 = ref array[12];
		string name13 = "GetClassType";
		if (getClassTypeFunction == null)
		{
			getClassTypeFunction = GetClassType;
		}

		reference13 = new LuaMethod(name13, getClassTypeFunction);
		LuaMethod[] regs = array;
		LuaField[] array2 = new LuaField[4];
		ref LuaField reference14 = ref array2[0];
		string name14 = "Count";
		if (getCountFunction == null)
		{
			getCountFunction = get_Count;
		}

		// A null setter makes Count read-only from Lua. Comparer, Keys and Values follow the same
		// rule.
		reference14 = new LuaField(name14, getCountFunction, null);
		ref LuaField reference15 = ref array2[1];
		string name15 = "Comparer";
		if (getComparerFunction == null)
		{
			getComparerFunction = get_Comparer;
		}

		reference15 = new LuaField(name15, getComparerFunction, null);
		ref LuaField reference16 = ref array2[2];
		string name16 = "Keys";
		if (getKeysFunction == null)
		{
			getKeysFunction = get_Keys;
		}

		reference16 = new LuaField(name16, getKeysFunction, null);
		ref LuaField reference17 = ref array2[3];
		string name17 = "Values";
		if (getValuesFunction == null)
		{
			getValuesFunction = get_Values;
		}

		reference17 = new LuaField(name17, getValuesFunction, null);
		LuaField[] regs2 = array2;
		// The last argument registers stSceneItem alongside the dictionary type.
		LuaScriptMgr.RegisterLib(L, "DictDataTable", typeof(Dictionary<int, stSceneItem>), regs, regs2, typeof(stSceneItem));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateDictionary_int_stSceneItem(IntPtr L)
	{
		// The constructor overload is chosen from the argument count and types on the Lua stack.
		// The first matching branch wins, so the int check runs before the object-typed checks.
		int num = LuaDLL.lua_gettop(L);
		if (num == 0)
		{
			Dictionary<int, stSceneItem> o = new Dictionary<int, stSceneItem>();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (num == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			// A fractional Lua number is truncated toward zero, so 7.9 gives capacity 7. A
			// negative capacity makes the Dictionary constructor throw
			// ArgumentOutOfRangeException.
			int capacity = (int)LuaScriptMgr.GetNumber(L, 1);
			Dictionary<int, stSceneItem> o2 = new Dictionary<int, stSceneItem>(capacity);
			LuaScriptMgr.PushObject(L, o2);
			return 1;
		}
		if (num == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(IDictionary<int, stSceneItem>)))
		{
			IDictionary<int, stSceneItem> dictionary = (IDictionary<int, stSceneItem>)LuaScriptMgr.GetNetObject(L, 1, typeof(IDictionary<int, stSceneItem>));
			// The entries are copied into a new dictionary, so later changes to the source are not
			// seen. Duplicate keys cannot occur because the source is itself keyed by int.
			Dictionary<int, stSceneItem> o3 = new Dictionary<int, stSceneItem>(dictionary);
			LuaScriptMgr.PushObject(L, o3);
			return 1;
		}
		if (num == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(IEqualityComparer<int>)))
		{
			IEqualityComparer<int> comparer = (IEqualityComparer<int>)LuaScriptMgr.GetNetObject(L, 1, typeof(IEqualityComparer<int>));
			Dictionary<int, stSceneItem> o4 = new Dictionary<int, stSceneItem>(comparer);
			LuaScriptMgr.PushObject(L, o4);
			return 1;
		}
		if (num == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(IEqualityComparer<int>)))
		{
			int capacity2 = (int)LuaScriptMgr.GetNumber(L, 1);
			IEqualityComparer<int> comparer2 = (IEqualityComparer<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(IEqualityComparer<int>));
			Dictionary<int, stSceneItem> o5 = new Dictionary<int, stSceneItem>(capacity2, comparer2);
			LuaScriptMgr.PushObject(L, o5);
			return 1;
		}
		if (num == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(IDictionary<int, stSceneItem>), typeof(IEqualityComparer<int>)))
		{
			IDictionary<int, stSceneItem> dictionary2 = (IDictionary<int, stSceneItem>)LuaScriptMgr.GetNetObject(L, 1, typeof(IDictionary<int, stSceneItem>));
			IEqualityComparer<int> comparer3 = (IEqualityComparer<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(IEqualityComparer<int>));
			Dictionary<int, stSceneItem> o6 = new Dictionary<int, stSceneItem>(dictionary2, comparer3);
			LuaScriptMgr.PushObject(L, o6);
			return 1;
		}
		// This is reached for any other count or combination of types, including three or more
		// arguments.
		LuaDLL.luaL_error(L, "invalid arguments to method: Dictionary<int,stSceneItem>.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the closed generic type Dictionary<int, stSceneItem>, not stSceneItem.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Count(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)luaObject;
		// A null result means the self argument was not a dictionary. A Lua table there points to
		// a wrong member name, and anything else is reported as indexing nil.
		if (dictionary == null)
		{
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
		// Count is the number of entries, not the capacity given to New.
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
		// KeyCollection is a live view, so later changes to the dictionary show through it. The
		// same holds for Values.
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
		// The count includes the dictionary itself as argument 1, followed by the key.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Argument 1 must be the dictionary itself, so scripts call this with the colon syntax.
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		// The key is truncated toward zero, so 3.7 and 3 address the same entry. A missing key
		// makes the indexer throw KeyNotFoundException. Scripts that are unsure should use
		// ContainsKey or TryGetValue.
		int key = (int)LuaScriptMgr.GetNumber(L, 2);
		stSceneItem o = dictionary[key];
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		// The key is truncated the same way as in get_Item, so 2.5 writes key 2.
		int key = (int)LuaScriptMgr.GetNumber(L, 2);
		stSceneItem value = (stSceneItem)LuaScriptMgr.GetNetObject(L, 3, typeof(stSceneItem));
		// Assigning through the indexer adds the key or replaces an existing entry, and never
		// throws for a duplicate.
		dictionary[key] = value;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Add(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		int key = (int)LuaScriptMgr.GetNumber(L, 2);
		stSceneItem value = (stSceneItem)LuaScriptMgr.GetNetObject(L, 3, typeof(stSceneItem));
		// Unlike set_Item, Add throws ArgumentException when the key is already present.
		dictionary.Add(key, value);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Clear removes every entry but keeps the same object, so other references to it see it
		// empty.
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
		// This is a linear scan over all values using the default equality of stSceneItem. Its
		// cost grows with Count.
		bool o = dictionary.ContainsValue(value);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetObjectData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// GetObjectData only fills the given SerializationInfo and returns nothing to Lua.
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		SerializationInfo info = (SerializationInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(SerializationInfo));
		StreamingContext context = (StreamingContext)LuaScriptMgr.GetNetObject(L, 3, typeof(StreamingContext));
		dictionary.GetObjectData(info, context);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDeserialization(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		// The sender can be any Lua value and is passed through unchanged.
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
		// Returns false, not an error, when the key is absent.
		bool o = dictionary.Remove(key);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TryGetValue(IntPtr L)
	{
		// The third argument is only counted, never read. The value goes back as a second return
		// value instead of through an out parameter.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		int key = (int)LuaScriptMgr.GetNumber(L, 2);
		stSceneItem value;
		// On a miss the value is default(stSceneItem), so scripts must check the boolean before
		// using the value.
		bool o = dictionary.TryGetValue(key, out value);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.PushValue(L, value);
		// Two results are returned to Lua: the found flag and the value.
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEnumerator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Dictionary<int, stSceneItem> dictionary = (Dictionary<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "Dictionary<int,stSceneItem>");
		Dictionary<int, stSceneItem>.Enumerator o = dictionary.GetEnumerator();
		// Dictionary.Enumerator is a struct, so it is boxed once here. Lua then holds a single
		// object whose MoveNext advances it. If the struct were pushed by value, each copy would
		// start over or stay stale.
		LuaScriptMgr.Push(L, (IEnumerator)o);
		return 1;
	}

	/// <summary>
	/// Cached Type object pushed by GetClassType.
	/// </summary>
	private static Type classType = typeof(Dictionary<int, stSceneItem>);
}
