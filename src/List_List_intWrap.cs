/// <summary>
/// Exposes a List&lt;List&lt;int&gt;&gt; to Lua scripts through static callbacks that read
/// arguments from the Lua stack, call the matching List&lt;T&gt; member and push any result back.
/// Register builds the method and field tables, reusing cached delegates, and hands them to
/// LuaScriptMgr.RegisterLib under the Lua name ListDataTable. Each instance callback takes the list
/// from stack slot 1 and its arguments from slot 2 onward. Overloads are picked mostly by argument
/// count, and each callback returns how many values it pushed. Predicate, Action and Comparison
/// parameters accept either a .NET delegate or a Lua function, which is wrapped in a closure that
/// calls back into the same Lua state.
/// </summary>
public class List_List_intWrap
{
	/// <summary>
	/// Each field caches the delegate for one callback. Register creates a delegate only while its
	/// field is null, so repeated registration reuses the same instances, and the static reference
	/// keeps each delegate reachable from managed code.
	/// </summary>
	static LuaInterface.LuaCSFunction addFunc;
	static LuaInterface.LuaCSFunction addRangeFunc;
	static LuaInterface.LuaCSFunction asReadOnlyFunc;
	static LuaInterface.LuaCSFunction binarySearchFunc;
	static LuaInterface.LuaCSFunction clearFunc;
	static LuaInterface.LuaCSFunction containsFunc;
	static LuaInterface.LuaCSFunction copyToFunc;
	static LuaInterface.LuaCSFunction existsFunc;
	static LuaInterface.LuaCSFunction findFunc;
	static LuaInterface.LuaCSFunction findAllFunc;
	static LuaInterface.LuaCSFunction findIndexFunc;
	static LuaInterface.LuaCSFunction findLastFunc;
	static LuaInterface.LuaCSFunction findLastIndexFunc;
	static LuaInterface.LuaCSFunction forEachFunc;
	static LuaInterface.LuaCSFunction getEnumeratorFunc;
	static LuaInterface.LuaCSFunction getRangeFunc;
	static LuaInterface.LuaCSFunction indexOfFunc;
	static LuaInterface.LuaCSFunction insertFunc;
	static LuaInterface.LuaCSFunction insertRangeFunc;
	static LuaInterface.LuaCSFunction lastIndexOfFunc;
	static LuaInterface.LuaCSFunction removeFunc;
	static LuaInterface.LuaCSFunction removeAllFunc;
	static LuaInterface.LuaCSFunction removeAtFunc;
	static LuaInterface.LuaCSFunction removeRangeFunc;
	static LuaInterface.LuaCSFunction reverseFunc;
	static LuaInterface.LuaCSFunction sortFunc;
	static LuaInterface.LuaCSFunction toArrayFunc;
	static LuaInterface.LuaCSFunction trimExcessFunc;
	static LuaInterface.LuaCSFunction trueForAllFunc;
	static LuaInterface.LuaCSFunction getItemFunc;
	static LuaInterface.LuaCSFunction setItemFunc;
	static LuaInterface.LuaCSFunction createFunc;
	static LuaInterface.LuaCSFunction getClassTypeFunc;
	static LuaInterface.LuaCSFunction getCapacityFunc;
	static LuaInterface.LuaCSFunction setCapacityFunc;
	static LuaInterface.LuaCSFunction getCountFunc;

	public static void Register(System.IntPtr L)
	{
		// The size must equal the highest index used below plus one: 33 entries, indices 0 through
		// 32. Adding a method means raising this count as well as adding an assignment.
		LuaMethod[] methods = new LuaMethod[33];
		// The conditional expression either reads the cached delegate or creates one and stores
		// it, so the field is filled before the LuaMethod is built.
		methods[0] = new LuaMethod("Add", addFunc != null ? addFunc : (addFunc = new LuaInterface.LuaCSFunction(Add)));
		methods[1] = new LuaMethod("AddRange", addRangeFunc != null ? addRangeFunc : (addRangeFunc = new LuaInterface.LuaCSFunction(AddRange)));
		methods[2] = new LuaMethod("AsReadOnly", asReadOnlyFunc != null ? asReadOnlyFunc : (asReadOnlyFunc = new LuaInterface.LuaCSFunction(AsReadOnly)));
		methods[3] = new LuaMethod("BinarySearch", binarySearchFunc != null ? binarySearchFunc : (binarySearchFunc = new LuaInterface.LuaCSFunction(BinarySearch)));
		methods[4] = new LuaMethod("Clear", clearFunc != null ? clearFunc : (clearFunc = new LuaInterface.LuaCSFunction(Clear)));
		methods[5] = new LuaMethod("Contains", containsFunc != null ? containsFunc : (containsFunc = new LuaInterface.LuaCSFunction(Contains)));
		methods[6] = new LuaMethod("CopyTo", copyToFunc != null ? copyToFunc : (copyToFunc = new LuaInterface.LuaCSFunction(CopyTo)));
		methods[7] = new LuaMethod("Exists", existsFunc != null ? existsFunc : (existsFunc = new LuaInterface.LuaCSFunction(Exists)));
		methods[8] = new LuaMethod("Find", findFunc != null ? findFunc : (findFunc = new LuaInterface.LuaCSFunction(Find)));
		methods[9] = new LuaMethod("FindAll", findAllFunc != null ? findAllFunc : (findAllFunc = new LuaInterface.LuaCSFunction(FindAll)));
		methods[10] = new LuaMethod("FindIndex", findIndexFunc != null ? findIndexFunc : (findIndexFunc = new LuaInterface.LuaCSFunction(FindIndex)));
		methods[11] = new LuaMethod("FindLast", findLastFunc != null ? findLastFunc : (findLastFunc = new LuaInterface.LuaCSFunction(FindLast)));
		methods[12] = new LuaMethod("FindLastIndex", findLastIndexFunc != null ? findLastIndexFunc : (findLastIndexFunc = new LuaInterface.LuaCSFunction(FindLastIndex)));
		methods[13] = new LuaMethod("ForEach", forEachFunc != null ? forEachFunc : (forEachFunc = new LuaInterface.LuaCSFunction(ForEach)));
		methods[14] = new LuaMethod("GetEnumerator", getEnumeratorFunc != null ? getEnumeratorFunc : (getEnumeratorFunc = new LuaInterface.LuaCSFunction(GetEnumerator)));
		methods[15] = new LuaMethod("GetRange", getRangeFunc != null ? getRangeFunc : (getRangeFunc = new LuaInterface.LuaCSFunction(GetRange)));
		methods[16] = new LuaMethod("IndexOf", indexOfFunc != null ? indexOfFunc : (indexOfFunc = new LuaInterface.LuaCSFunction(IndexOf)));
		methods[17] = new LuaMethod("Insert", insertFunc != null ? insertFunc : (insertFunc = new LuaInterface.LuaCSFunction(Insert)));
		methods[18] = new LuaMethod("InsertRange", insertRangeFunc != null ? insertRangeFunc : (insertRangeFunc = new LuaInterface.LuaCSFunction(InsertRange)));
		methods[19] = new LuaMethod("LastIndexOf", lastIndexOfFunc != null ? lastIndexOfFunc : (lastIndexOfFunc = new LuaInterface.LuaCSFunction(LastIndexOf)));
		methods[20] = new LuaMethod("Remove", removeFunc != null ? removeFunc : (removeFunc = new LuaInterface.LuaCSFunction(Remove)));
		methods[21] = new LuaMethod("RemoveAll", removeAllFunc != null ? removeAllFunc : (removeAllFunc = new LuaInterface.LuaCSFunction(RemoveAll)));
		methods[22] = new LuaMethod("RemoveAt", removeAtFunc != null ? removeAtFunc : (removeAtFunc = new LuaInterface.LuaCSFunction(RemoveAt)));
		methods[23] = new LuaMethod("RemoveRange", removeRangeFunc != null ? removeRangeFunc : (removeRangeFunc = new LuaInterface.LuaCSFunction(RemoveRange)));
		methods[24] = new LuaMethod("Reverse", reverseFunc != null ? reverseFunc : (reverseFunc = new LuaInterface.LuaCSFunction(Reverse)));
		methods[25] = new LuaMethod("Sort", sortFunc != null ? sortFunc : (sortFunc = new LuaInterface.LuaCSFunction(Sort)));
		methods[26] = new LuaMethod("ToArray", toArrayFunc != null ? toArrayFunc : (toArrayFunc = new LuaInterface.LuaCSFunction(ToArray)));
		methods[27] = new LuaMethod("TrimExcess", trimExcessFunc != null ? trimExcessFunc : (trimExcessFunc = new LuaInterface.LuaCSFunction(TrimExcess)));
		methods[28] = new LuaMethod("TrueForAll", trueForAllFunc != null ? trueForAllFunc : (trueForAllFunc = new LuaInterface.LuaCSFunction(TrueForAll)));
		// Indexer access is exposed as the two methods get_Item and set_Item rather than as a
		// field.
		methods[29] = new LuaMethod("get_Item", getItemFunc != null ? getItemFunc : (getItemFunc = new LuaInterface.LuaCSFunction(get_Item)));
		methods[30] = new LuaMethod("set_Item", setItemFunc != null ? setItemFunc : (setItemFunc = new LuaInterface.LuaCSFunction(set_Item)));
		methods[31] = new LuaMethod("New", createFunc != null ? createFunc : (createFunc = new LuaInterface.LuaCSFunction(_CreateList_List_int)));
		methods[32] = new LuaMethod("GetClassType", getClassTypeFunc != null ? getClassTypeFunc : (getClassTypeFunc = new LuaInterface.LuaCSFunction(GetClassType)));
		// Capacity gets both a getter and a setter. Count is given a null setter, so it has no
		// write callback.
		LuaField[] fields = new LuaField[2];
		fields[0] = new LuaField("Capacity", getCapacityFunc != null ? getCapacityFunc : (getCapacityFunc = new LuaInterface.LuaCSFunction(get_Capacity)), setCapacityFunc != null ? setCapacityFunc : (setCapacityFunc = new LuaInterface.LuaCSFunction(set_Capacity)));
		fields[1] = new LuaField("Count", getCountFunc != null ? getCountFunc : (getCountFunc = new LuaInterface.LuaCSFunction(get_Count)), null);
		// The Lua-visible library name is ListDataTable rather than the C# type name, while the
		// typeof argument ties these entries to List<List<int>>.
		LuaScriptMgr.RegisterLib(L, "ListDataTable", typeof(System.Collections.Generic.List<System.Collections.Generic.List<int>>), methods, fields, typeof(int));
	}

	/// <summary>
	/// Chooses a List constructor from the argument count and types. No arguments gives an empty
	/// list, one number gives an empty list with that initial capacity, and one enumerable of
	/// List&lt;int&gt; copies its items. The int test runs before the enumerable test, so a value
	/// accepted as a number always takes the capacity path. Each success pushes the new list and
	/// reports one result; any other shape raises a Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateList_List_int(System.IntPtr L)
	{
		// No list object occupies slot 1 here, unlike in the instance callbacks, so a count of 0
		// means New was called with no arguments.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = new System.Collections.Generic.List<System.Collections.Generic.List<int>>();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			// The number is the initial capacity, not a count of elements: New(10) yields a list
			// with Count 0 and Capacity 10. A negative value makes the List constructor throw
			// ArgumentOutOfRangeException.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = new System.Collections.Generic.List<System.Collections.Generic.List<int>>(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.IEnumerable<System.Collections.Generic.List<int>>)))
		{
			System.Collections.Generic.IEnumerable<System.Collections.Generic.List<int>> arg0 = (System.Collections.Generic.IEnumerable<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IEnumerable<System.Collections.Generic.List<int>>));
			// The outer list gets its own storage, but its items are the same List<int> references
			// as in the source, so editing an inner list through either list is seen by both.
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = new System.Collections.Generic.List<System.Collections.Generic.List<int>>(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Reached only when no branch matched, for example with two arguments or with one argument
		// that is neither a number nor an enumerable of List<int>.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<List<int>>.New");
		return 0;
	}

	/// <summary>
	/// Pushes the Type object held in classType and reports one result. It reads no arguments from
	/// the stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Property getter with the target object in stack slot 1. When that slot does not resolve to a
	/// list, the error text separates a Lua table from any other value, so the message says either
	/// that the member is unknown or that the receiver is nil.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Capacity(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Capacity");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Capacity on a nil value");
			}
		}

		// Capacity is the size of the backing storage and is always at least Count. Only Count
		// tells how many items actually exist.
		LuaScriptMgr.Push(L, obj.Capacity);
		return 1;
	}

	/// <summary>
	/// Uses the same null handling as get_Capacity, with Count in the messages. The pushed value is
	/// the number of stored inner lists.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Count(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Count");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}

	/// <summary>
	/// Property setter: the list comes from slot 1 and the new value from slot 3; slot 2 is not
	/// read here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Capacity(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Capacity");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Capacity on a nil value");
			}
		}

		// A capacity below Count makes List<T> throw ArgumentOutOfRangeException. With Count 5,
		// Capacity = 3 fails, while Capacity = 5 shrinks the storage to fit exactly.
		obj.Capacity = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Appends one inner list to the end. The argument count is checked against 2, self plus the
	/// item, before any slot is read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Add(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		// The inner list is stored as the same object, not a copy, so later changes made to it
		// through Lua show up inside the outer list.
		System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
		obj.Add(arg0);
		return 0;
	}

	/// <summary>
	/// Appends every item of the enumerable in its enumeration order, so Count grows by the number
	/// of items: 3 existing plus 2 new gives 5.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddRange(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		System.Collections.Generic.IEnumerable<System.Collections.Generic.List<int>> arg0 = (System.Collections.Generic.IEnumerable<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IEnumerable<System.Collections.Generic.List<int>>));
		obj.AddRange(arg0);
		return 0;
	}

	/// <summary>
	/// Returns a ReadOnlyCollection that wraps this list rather than copying it. Later Add or
	/// Remove calls on the list are visible through the wrapper.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AsReadOnly(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		System.Collections.ObjectModel.ReadOnlyCollection<System.Collections.Generic.List<int>> o = obj.AsReadOnly();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Overloads by count. Two slots search the whole list with the default comparer, three add an
	/// IComparer, and five take index, count, item and comparer in that slot order. The list must
	/// already be sorted by the same ordering. A non-negative result is the match index. A negative
	/// one is the bitwise complement of the insertion point: -3 means not found, and ~(-3) = 2 is
	/// where the item would go.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int BinarySearch(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
			int o = obj.BinarySearch(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
			System.Collections.Generic.IComparer<System.Collections.Generic.List<int>> arg1 = (System.Collections.Generic.IComparer<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.IComparer<System.Collections.Generic.List<int>>));
			int o = obj.BinarySearch(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			// Slots 2 and 3 give the start index and the number of items searched. For example, 2
			// and 3 limit the search to indices 2, 3 and 4.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			System.Collections.Generic.List<int> arg2 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Collections.Generic.List<int>));
			System.Collections.Generic.IComparer<System.Collections.Generic.List<int>> arg3 = (System.Collections.Generic.IComparer<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Collections.Generic.IComparer<System.Collections.Generic.List<int>>));
			int o = obj.BinarySearch(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<List<int>>.BinarySearch");
		return 0;
	}

	/// <summary>
	/// Sets Count to 0 and drops the references to the inner lists. Capacity is left unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Clear(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		obj.Clear();
		return 0;
	}

	/// <summary>
	/// Equality for List&lt;int&gt; is reference equality, so the result is true only when that
	/// very inner list object is present. A different list holding equal numbers gives false.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Contains(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
		bool o = obj.Contains(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Overloads by count. Two slots copy the whole list into the array from index 0, and three
	/// slots start writing at the given array index. Five slots copy count items starting at a list
	/// index. The target array must have room: copying 4 items at array index 2 needs length at
	/// least 6, or List&lt;T&gt; throws ArgumentException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CopyTo(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			System.Collections.Generic.List<int>[] arg0 = LuaScriptMgr.GetArrayObject<System.Collections.Generic.List<int>>(L, 2);
			obj.CopyTo(arg0);
			return 0;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			System.Collections.Generic.List<int>[] arg0 = LuaScriptMgr.GetArrayObject<System.Collections.Generic.List<int>>(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.CopyTo(arg0, arg1);
			return 0;
		}
		else if (count == 5)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			// In the five-slot form the list index comes before the array. Slot 2 is the source
			// index, slot 3 the array, slot 4 the array index and slot 5 the count.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Collections.Generic.List<int>[] arg1 = LuaScriptMgr.GetArrayObject<System.Collections.Generic.List<int>>(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			obj.CopyTo(arg0, arg1, arg2, arg3);
			return 0;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<List<int>>.CopyTo");
		return 0;
	}

	/// <summary>
	/// Returns true as soon as the predicate holds for one item. An empty list gives false without
	/// calling the predicate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Exists(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		System.Predicate<System.Collections.Generic.List<int>> arg0 = null;
		// A Lua function is wrapped in a C# closure. Any other value must already be a .NET
		// Predicate object and is fetched by type.
		LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (System.Predicate<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<System.Collections.Generic.List<int>>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// The closure keeps both func and L. Each call from List<T> therefore pushes the item
			// onto this same Lua state, runs the function with one argument and pops its results
			// between BeginPCall and EndPCall.
			arg0 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs = func.PopValues(top);
				func.EndPCall(top);
				// The Lua callback must return a boolean. A missing result makes objs[0] throw,
				// and a non-boolean fails the unboxing cast.
				return (bool)objs[0];
			};
		}

		bool o = obj.Exists(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returns the first item for which the predicate holds. When none matches, null, the default
	/// for List&lt;int&gt;, is pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Find(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		System.Predicate<System.Collections.Generic.List<int>> arg0 = null;
		LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (System.Predicate<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<System.Collections.Generic.List<int>>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs = func.PopValues(top);
				func.EndPCall(top);
				return (bool)objs[0];
			};
		}

		System.Collections.Generic.List<int> o = obj.Find(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Calls the predicate on every item and pushes a new outer list holding the matching inner
	/// lists by reference. No match gives an empty list, not null.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindAll(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		System.Predicate<System.Collections.Generic.List<int>> arg0 = null;
		LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (System.Predicate<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<System.Collections.Generic.List<int>>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs = func.PopValues(top);
				func.EndPCall(top);
				return (bool)objs[0];
			};
		}

		System.Collections.Generic.List<System.Collections.Generic.List<int>> o = obj.FindAll(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Overloads by count. Two slots search from index 0, three take a start index from slot 2, and
	/// four take a start index and an item count from slots 2 and 3; the predicate is always in the
	/// last slot. Indices are 0-based and pass through without any shift from Lua's 1-based
	/// convention, and -1 means no match.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindIndex(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			System.Predicate<System.Collections.Generic.List<int>> arg0 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<System.Collections.Generic.List<int>>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg0 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					object[] objs = func.PopValues(top);
					func.EndPCall(top);
					return (bool)objs[0];
				};
			}

			int o = obj.FindIndex(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Predicate<System.Collections.Generic.List<int>> arg1 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 3);

			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Predicate<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Predicate<System.Collections.Generic.List<int>>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg1 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					object[] objs = func.PopValues(top);
					func.EndPCall(top);
					return (bool)objs[0];
				};
			}

			int o = obj.FindIndex(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			// With start 1 and count 2, only indices 1 and 2 are tested. A start plus count beyond
			// Count makes List<T> throw ArgumentOutOfRangeException.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			System.Predicate<System.Collections.Generic.List<int>> arg2 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 4);

			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (System.Predicate<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Predicate<System.Collections.Generic.List<int>>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg2 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					object[] objs = func.PopValues(top);
					func.EndPCall(top);
					return (bool)objs[0];
				};
			}

			int o = obj.FindIndex(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<List<int>>.FindIndex");
		return 0;
	}

	/// <summary>
	/// Works like Find but scans from the end. With matches at indices 1 and 4, the item at index 4
	/// is pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindLast(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		System.Predicate<System.Collections.Generic.List<int>> arg0 = null;
		LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (System.Predicate<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<System.Collections.Generic.List<int>>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs = func.PopValues(top);
				func.EndPCall(top);
				return (bool)objs[0];
			};
		}

		System.Collections.Generic.List<int> o = obj.FindLast(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Uses the same slot layout as FindIndex, but the search runs backward from the start index.
	/// With start 4 and count 2, the predicate sees index 4 and then index 3. With a start alone,
	/// it scans from there down to index 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindLastIndex(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			System.Predicate<System.Collections.Generic.List<int>> arg0 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<System.Collections.Generic.List<int>>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg0 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					object[] objs = func.PopValues(top);
					func.EndPCall(top);
					return (bool)objs[0];
				};
			}

			int o = obj.FindLastIndex(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Predicate<System.Collections.Generic.List<int>> arg1 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 3);

			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Predicate<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Predicate<System.Collections.Generic.List<int>>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg1 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					object[] objs = func.PopValues(top);
					func.EndPCall(top);
					return (bool)objs[0];
				};
			}

			int o = obj.FindLastIndex(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			System.Predicate<System.Collections.Generic.List<int>> arg2 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 4);

			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (System.Predicate<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Predicate<System.Collections.Generic.List<int>>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg2 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					object[] objs = func.PopValues(top);
					func.EndPCall(top);
					return (bool)objs[0];
				};
			}

			int o = obj.FindLastIndex(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<List<int>>.FindLastIndex");
		return 0;
	}

	/// <summary>
	/// Runs the callback once per item, in list order. Nothing is pushed back, so the method
	/// reports zero results.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ForEach(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		System.Action<System.Collections.Generic.List<int>> arg0 = null;
		LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (System.Action<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<System.Collections.Generic.List<int>>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				// Unlike the predicate wrappers, this closure never calls PopValues, because an
				// Action has no result to return.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.ForEach(arg0);
		return 0;
	}

	/// <summary>
	/// List&lt;T&gt;.Enumerator is a struct, so the cast to IEnumerator boxes one copy, and
	/// MoveNext calls from Lua advance that boxed copy. The enumerator starts before the first
	/// item, so MoveNext must run before Current is read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetEnumerator(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		System.Collections.Generic.List<System.Collections.Generic.List<int>>.Enumerator o = obj.GetEnumerator();
		LuaScriptMgr.Push(L, (System.Collections.IEnumerator)o);
		return 1;
	}

	/// <summary>
	/// Slots 2 and 3 are the start index and count. GetRange(1, 2) on five items returns a new list
	/// of the items at indices 1 and 2. The copy is shallow, so it shares the inner List&lt;int&gt;
	/// objects with the source.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRange(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> o = obj.GetRange(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Overloads by count: item only, item plus start index, or item plus start index and count.
	/// Matching is by reference, as in Contains, and the result is the first matching index or -1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IndexOf(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
			int o = obj.IndexOf(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int o = obj.IndexOf(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int o = obj.IndexOf(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<List<int>>.IndexOf");
		return 0;
	}

	/// <summary>
	/// Slot 2 is the 0-based position and slot 3 the inner list. The position may equal Count,
	/// which appends. Later items shift up by one, so inserting x at 1 into [a, b, c] gives [a, x,
	/// b, c].
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Insert(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<int> arg1 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		obj.Insert(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Inserts all items of the enumerable at the position from slot 2, keeping their order. Items
	/// already at and after that position move up by the number inserted.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InsertRange(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.IEnumerable<System.Collections.Generic.List<int>> arg1 = (System.Collections.Generic.IEnumerable<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.IEnumerable<System.Collections.Generic.List<int>>));
		obj.InsertRange(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Uses the same slots as IndexOf, but the search runs backward from the start index. In the
	/// four-slot form, start 5 with count 3 covers indices 5, 4 and 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LastIndexOf(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
			int o = obj.LastIndexOf(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int o = obj.LastIndexOf(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int o = obj.LastIndexOf(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<List<int>>.LastIndexOf");
		return 0;
	}

	/// <summary>
	/// Removes only the first occurrence of that exact inner list object, then pushes whether
	/// anything was removed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Remove(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
		bool o = obj.Remove(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Removes every item the predicate matches and pushes how many were removed. If two of five
	/// items match, the result is 2 and Count becomes 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveAll(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		System.Predicate<System.Collections.Generic.List<int>> arg0 = null;
		LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (System.Predicate<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<System.Collections.Generic.List<int>>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs = func.PopValues(top);
				func.EndPCall(top);
				return (bool)objs[0];
			};
		}

		int o = obj.RemoveAll(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Removes the item at the 0-based index from slot 2, and later items shift down. Index 0 on
	/// [a, b, c] leaves [b, c].
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveAt(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RemoveAt(arg0);
		return 0;
	}

	/// <summary>
	/// Slots 2 and 3 are the start index and count. RemoveRange(1, 2) on [a, b, c, d, e] leaves [a,
	/// d, e].
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveRange(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.RemoveRange(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// One slot reverses the whole list. Three slots reverse count items from an index, so
	/// Reverse(1, 3) turns [a, b, c, d, e] into [a, d, c, b, e]. Two slots match no branch and
	/// raise a Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Reverse(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			obj.Reverse();
			return 0;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.Reverse(arg0, arg1);
			return 0;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<List<int>>.Reverse");
		return 0;
	}

	/// <summary>
	/// Overloads. Self only sorts with the default comparer. Two slots choose between a Comparison
	/// and an IComparer by CheckTypes. Four slots sort count items from an index with an IComparer.
	/// The Comparison check runs first, so a value passing both checks is treated as a Comparison.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Sort(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			obj.Sort();
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.List<System.Collections.Generic.List<int>>), typeof(System.Comparison<System.Collections.Generic.List<int>>)))
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			System.Comparison<System.Collections.Generic.List<int>> arg0 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				// In this branch, a value that is not a Lua function is taken as a ready .NET
				// Comparison delegate.
				arg0 = (System.Comparison<System.Collections.Generic.List<int>>)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				// List.Sort calls this once per pair it compares. Both items are pushed in
				// argument order, and PCall(top, 2) runs the Lua function with two arguments. A
				// return of 0.4 maps to 1 and -2.5 maps to -1.
				arg0 = (param0, param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					LuaScriptMgr.PushObject(L, param1);
					func.PCall(top, 2);
					object[] objs = func.PopValues(top);
					func.EndPCall(top);
					// The callback must return a number, and only its sign is used. The sign orders
					// the pair: negative puts param0 first and zero means equal.
					return System.Math.Sign(System.Convert.ToDouble(objs[0]));
				};
			}

			obj.Sort(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.List<System.Collections.Generic.List<int>>), typeof(System.Collections.Generic.IComparer<System.Collections.Generic.List<int>>)))
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			// Here the second slot is read directly as an IComparer object, with no wrapping of a
			// Lua function.
			System.Collections.Generic.IComparer<System.Collections.Generic.List<int>> arg0 = (System.Collections.Generic.IComparer<System.Collections.Generic.List<int>>)LuaScriptMgr.GetLuaObject(L, 2);
			obj.Sort(arg0);
			return 0;
		}
		else if (count == 4)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			// Slots 2 and 3 are the start index and count. Sort(1, 3, c) orders only indices 1
			// through 3 and leaves the other items in place.
			System.Collections.Generic.IComparer<System.Collections.Generic.List<int>> arg2 = (System.Collections.Generic.IComparer<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Collections.Generic.IComparer<System.Collections.Generic.List<int>>));
			obj.Sort(arg0, arg1, arg2);
			return 0;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<List<int>>.Sort");
		return 0;
	}

	/// <summary>
	/// Copies the outer list into a new array of the same length and pushes it with PushArray. The
	/// array holds the same inner list references as the list.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ToArray(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		System.Collections.Generic.List<int>[] o = obj.ToArray();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Lowers Capacity to Count, but List&lt;T&gt; skips this when the list is already at least 90%
	/// full. Capacity 10 with Count 9 therefore stays 10.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TrimExcess(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		obj.TrimExcess();
		return 0;
	}

	/// <summary>
	/// Returns false at the first item the predicate rejects. An empty list gives true without
	/// calling the predicate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TrueForAll(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		System.Predicate<System.Collections.Generic.List<int>> arg0 = null;
		LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (System.Predicate<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<System.Collections.Generic.List<int>>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs = func.PopValues(top);
				func.EndPCall(top);
				return (bool)objs[0];
			};
		}

		bool o = obj.TrueForAll(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Indexer read with a 0-based index from slot 2. Index 0 is the first item, and any index
	/// outside 0 to Count-1 makes List&lt;T&gt; throw ArgumentOutOfRangeException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Item(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<int> o = obj[arg0];
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Replaces the inner list at the index from slot 2 with the one from slot 3. This does not
	/// grow the list, so the index must already be below Count.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Item(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<System.Collections.Generic.List<int>> obj = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<List<int>>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<int> arg1 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		obj[arg0] = arg1;
		return 0;
	}

	/// <summary>
	/// C# initializes this static field before GetClassType first reads it, so the Type that
	/// GetClassType pushes is never null.
	/// </summary>
	static System.Type classType = typeof(System.Collections.Generic.List<System.Collections.Generic.List<int>>);
}
