/// <summary>
/// Exposes a System.Collections.Generic.List&lt;PlayerActor&gt; to Lua by wrapping list operations
/// in static callbacks that read their arguments from the Lua stack, call the matching List member
/// and push any result back. Register must run against a Lua state before scripts can use these
/// bindings; it binds 33 callbacks plus the Capacity and Count properties under the Lua name
/// "ListDataTable". Every callback except New and GetClassType takes the list from stack slot 1,
/// and overloaded members choose an overload mostly by argument count, raising a Lua error for
/// counts they do not handle. Members that take a predicate, action or comparison accept either a
/// .NET delegate or a Lua function; a Lua function is wrapped in a closure that makes one protected
/// Lua call per element. Each callback returns the number of values it pushed as results.
/// </summary>
public class List_PlayerActorWrap 
{
	public static void Register(System.IntPtr L)
	{
		// The length 33 must match the number of entries filled below. Adding a binding without
		// growing the array throws IndexOutOfRangeException here, and a slot that is never filled
		// stays null.
		LuaMethod[] methods=new LuaMethod[33];
		methods[0]=new LuaMethod("Add",Add);
		methods[1]=new LuaMethod("AddRange",AddRange);
		methods[2]=new LuaMethod("AsReadOnly",AsReadOnly);
		methods[3]=new LuaMethod("BinarySearch",BinarySearch);
		methods[4]=new LuaMethod("Clear",Clear);
		methods[5]=new LuaMethod("Contains",Contains);
		methods[6]=new LuaMethod("CopyTo",CopyTo);
		methods[7]=new LuaMethod("Exists",Exists);
		methods[8]=new LuaMethod("Find",Find);
		methods[9]=new LuaMethod("FindAll",FindAll);
		methods[10]=new LuaMethod("FindIndex",FindIndex);
		methods[11]=new LuaMethod("FindLast",FindLast);
		methods[12]=new LuaMethod("FindLastIndex",FindLastIndex);
		methods[13]=new LuaMethod("ForEach",ForEach);
		methods[14]=new LuaMethod("GetEnumerator",GetEnumerator);
		methods[15]=new LuaMethod("GetRange",GetRange);
		methods[16]=new LuaMethod("IndexOf",IndexOf);
		methods[17]=new LuaMethod("Insert",Insert);
		methods[18]=new LuaMethod("InsertRange",InsertRange);
		methods[19]=new LuaMethod("LastIndexOf",LastIndexOf);
		methods[20]=new LuaMethod("Remove",Remove);
		methods[21]=new LuaMethod("RemoveAll",RemoveAll);
		methods[22]=new LuaMethod("RemoveAt",RemoveAt);
		methods[23]=new LuaMethod("RemoveRange",RemoveRange);
		methods[24]=new LuaMethod("Reverse",Reverse);
		methods[25]=new LuaMethod("Sort",Sort);
		methods[26]=new LuaMethod("ToArray",ToArray);
		methods[27]=new LuaMethod("TrimExcess",TrimExcess);
		methods[28]=new LuaMethod("TrueForAll",TrueForAll);
		methods[29]=new LuaMethod("get_Item",get_Item);
		methods[30]=new LuaMethod("set_Item",set_Item);
		// The Lua-side constructor is named "New" and maps to the argument-count dispatcher below.
		// GetClassType hands back the cached System.Type.
		methods[31]=new LuaMethod("New",_CreateList_PlayerActor);
		methods[32]=new LuaMethod("GetClassType",GetClassType);
		LuaField[] fields=new LuaField[2];
		// Capacity gets both a getter and a setter. Count's setter is null, so scripts can only
		// read it.
		fields[0]=new LuaField("Capacity",get_Capacity,set_Capacity);
		fields[1]=new LuaField("Count",get_Count,null);
		// Scripts reach these bindings through the Lua name "ListDataTable", not through the C#
		// type name.
		LuaScriptMgr.RegisterLib(L,"ListDataTable",typeof(System.Collections.Generic.List<PlayerActor>),methods,fields,typeof(PlayerActor));
	}
	/// <summary>
	/// The constructor is called without a receiver, so its first argument is in slot 1. Zero
	/// arguments give an empty list, one number sets the initial capacity, and one enumerable
	/// copies its items. Any other shape ends in luaL_error, including two arguments or a single
	/// argument of another type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateList_PlayerActor(System.IntPtr L)
	{
		int argCount=LuaInterface.LuaDLL.lua_gettop(L);
		if(argCount==0){
			System.Collections.Generic.List<PlayerActor> list=new System.Collections.Generic.List<PlayerActor>();
			LuaScriptMgr.PushObject(L,list);
			return 1;
		}
		else if(argCount==1 && LuaScriptMgr.CheckTypes(L,1,typeof(int))){
			int capacity=(int)LuaScriptMgr.GetNumber(L,1);
			System.Collections.Generic.List<PlayerActor> list=new System.Collections.Generic.List<PlayerActor>(capacity);
			LuaScriptMgr.PushObject(L,list);
			return 1;
		}
		else if(argCount==1 && LuaScriptMgr.CheckTypes(L,1,typeof(System.Collections.Generic.IEnumerable<PlayerActor>))){
			System.Collections.Generic.IEnumerable<PlayerActor> collection=(System.Collections.Generic.IEnumerable<PlayerActor>)LuaScriptMgr.GetNetObject(L,1,typeof(System.Collections.Generic.IEnumerable<PlayerActor>));
			// Items are copied in enumeration order. The new list does not follow later changes to
			// the source.
			System.Collections.Generic.List<PlayerActor> list=new System.Collections.Generic.List<PlayerActor>(collection);
			LuaScriptMgr.PushObject(L,list);
			return 1;
		}
		// luaL_error raises a Lua error. The return that follows exists only so the method has a
		// value to return.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<PlayerActor>.New");
		return 0;
	}
	/// <summary>
	/// Takes no arguments from the stack and pushes the static classType field.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L,classType);
		return 1;
	}
	/// <summary>
	/// Reads slot 1 with GetLuaObject rather than GetNetObjectSelf, so this getter words its own
	/// error for a missing list.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Capacity(System.IntPtr L)
	{
		object obj=LuaScriptMgr.GetLuaObject(L,1);
		// Casting null gives null. A non-null object of another type makes the cast throw
		// InvalidCastException before the null check is reached.
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)obj;
		// When slot 1 is a Lua table the error reads as an unknown member; for any other value it
		// reads as indexing nil. In both cases luaL_error raises before list.Capacity is read.
		if(list==null){LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,1);if(luaType==LuaInterface.LuaTypes.LUA_TTABLE){LuaInterface.LuaDLL.luaL_error(L, "unknown member name Capacity");} else {LuaInterface.LuaDLL.luaL_error(L, "attempt to index Capacity on a nil value");}}
		// Capacity is the number of allocated slots and is never below Count. After New(16) and
		// three Adds, it is 16 while Count is 3.
		LuaScriptMgr.Push(L,list.Capacity);
		return 1;
	}
	/// <summary>
	/// Uses the same null handling and error wording as get_Capacity, but reports the number of
	/// stored items rather than the allocated slots.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Count(System.IntPtr L)
	{
		object obj=LuaScriptMgr.GetLuaObject(L,1);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)obj;
		if(list==null){LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,1);if(luaType==LuaInterface.LuaTypes.LUA_TTABLE){LuaInterface.LuaDLL.luaL_error(L, "unknown member name Count");} else {LuaInterface.LuaDLL.luaL_error(L, "attempt to index Count on a nil value");}}
		LuaScriptMgr.Push(L,list.Count);
		return 1;
	}
	/// <summary>
	/// The new value comes from slot 3, not slot 2, so the caller must place it third after the
	/// receiver. List throws ArgumentOutOfRangeException when the value is below Count. For
	/// example, with Count 3, Capacity=2 throws and Capacity=10 reallocates the storage.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Capacity(System.IntPtr L)
	{
		object obj=LuaScriptMgr.GetLuaObject(L,1);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)obj;
		if(list==null){LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,1);if(luaType==LuaInterface.LuaTypes.LUA_TTABLE){LuaInterface.LuaDLL.luaL_error(L, "unknown member name Capacity");} else {LuaInterface.LuaDLL.luaL_error(L, "attempt to index Capacity on a nil value");}}
		list.Capacity=(int)LuaScriptMgr.GetNumber(L,3);
		// A setter pushes no results, so it returns 0.
		return 0;
	}
	/// <summary>
	/// CheckArgsCount demands exactly two stack values, the list and the item. The item is appended
	/// at index Count, and the backing array grows when it is full, for example from capacity 4 to
	/// 8.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Add(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,2);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		PlayerActor item=(PlayerActor)LuaScriptMgr.GetNetObject(L,2,typeof(PlayerActor));
		list.Add(item);
		return 0;
	}
	/// <summary>
	/// Slot 2 must convert to IEnumerable&lt;PlayerActor&gt;. Its items are appended after the
	/// current last item, in enumeration order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddRange(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,2);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		System.Collections.Generic.IEnumerable<PlayerActor> items=(System.Collections.Generic.IEnumerable<PlayerActor>)LuaScriptMgr.GetNetObject(L,2,typeof(System.Collections.Generic.IEnumerable<PlayerActor>));
		list.AddRange(items);
		return 0;
	}
	/// <summary>
	/// The read-only wrapper is pushed as its own object, not as a list. It reflects later changes
	/// to this list but offers no mutating members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AsReadOnly(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,1);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		System.Collections.ObjectModel.ReadOnlyCollection<PlayerActor> readOnly=list.AsReadOnly();
		LuaScriptMgr.PushObject(L,readOnly);
		return 1;
	}
	/// <summary>
	/// The overload is chosen only by count: 2 uses the default comparer, 3 takes a comparer, and 5
	/// searches a subrange with a comparer. A count of 4 or any other count raises an error. The
	/// result is the index when the item is found, otherwise the bitwise complement of the
	/// insertion point. For example, in a sorted [A, C], searching for B returns ~1 = -2, and
	/// inserting at ~(-2) = 1 keeps the order. The list must already be sorted by the same
	/// ordering.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int BinarySearch(System.IntPtr L)
	{
		int argCount=LuaInterface.LuaDLL.lua_gettop(L);
		if(argCount==2){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			PlayerActor item=(PlayerActor)LuaScriptMgr.GetNetObject(L,2,typeof(PlayerActor));
			int result=list.BinarySearch(item);
			LuaScriptMgr.Push(L,result);
			return 1;
		}
		else if(argCount==3){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			PlayerActor item=(PlayerActor)LuaScriptMgr.GetNetObject(L,2,typeof(PlayerActor));
			System.Collections.Generic.IComparer<PlayerActor> comparer=(System.Collections.Generic.IComparer<PlayerActor>)LuaScriptMgr.GetNetObject(L,3,typeof(System.Collections.Generic.IComparer<PlayerActor>));
			int result=list.BinarySearch(item,comparer);
			LuaScriptMgr.Push(L,result);
			return 1;
		}
		else if(argCount==5){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			// Only index..index+count-1 is searched, and that range must lie inside the list, or
			// List throws.
			int index=(int)LuaScriptMgr.GetNumber(L,2);
			int count=(int)LuaScriptMgr.GetNumber(L,3);
			PlayerActor item=(PlayerActor)LuaScriptMgr.GetNetObject(L,4,typeof(PlayerActor));
			System.Collections.Generic.IComparer<PlayerActor> comparer=(System.Collections.Generic.IComparer<PlayerActor>)LuaScriptMgr.GetNetObject(L,5,typeof(System.Collections.Generic.IComparer<PlayerActor>));
			int result=list.BinarySearch(index,count,item,comparer);
			LuaScriptMgr.Push(L,result);
			return 1;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<PlayerActor>.BinarySearch");
		return 0;
	}
	/// <summary>
	/// Clear sets Count to 0 but leaves Capacity unchanged. Use TrimExcess or set Capacity to
	/// release the storage.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Clear(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,1);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		list.Clear();
		return 0;
	}
	/// <summary>
	/// Scans linearly using the default equality comparer for PlayerActor and stops at the first
	/// equal item.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Contains(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,2);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		PlayerActor item=(PlayerActor)LuaScriptMgr.GetNetObject(L,2,typeof(PlayerActor));
		bool result=list.Contains(item);
		LuaScriptMgr.Push(L,result);
		return 1;
	}
	/// <summary>
	/// With 2 arguments the whole list is copied into the array from index 0. With 3, copying
	/// starts at arrayIndex. With 5, count items starting at list index are copied to arrayIndex.
	/// The array must have room: 3 items copied into a length-4 array at arrayIndex 2 throws
	/// ArgumentException, because only 2 slots remain.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CopyTo(System.IntPtr L)
	{
		int argCount=LuaInterface.LuaDLL.lua_gettop(L);
		if(argCount==2){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			PlayerActor[] array=LuaScriptMgr.GetArrayObject<PlayerActor>(L,2);
			list.CopyTo(array);
			return 0;
		}
		else if(argCount==3){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			PlayerActor[] array=LuaScriptMgr.GetArrayObject<PlayerActor>(L,2);
			int arrayIndex=(int)LuaScriptMgr.GetNumber(L,3);
			list.CopyTo(array,arrayIndex);
			return 0;
		}
		else if(argCount==5){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			int index=(int)LuaScriptMgr.GetNumber(L,2);
			PlayerActor[] array=LuaScriptMgr.GetArrayObject<PlayerActor>(L,3);
			int arrayIndex=(int)LuaScriptMgr.GetNumber(L,4);
			int count=(int)LuaScriptMgr.GetNumber(L,5);
			list.CopyTo(index,array,arrayIndex,count);
			return 0;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<PlayerActor>.CopyTo");
		return 0;
	}
	/// <summary>
	/// Slot 2 is used as a .NET Predicate unless it is a Lua function, in which case it is wrapped.
	/// Exists returns true at the first match, so the Lua function may run fewer times than Count.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Exists(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,2);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		System.Predicate<PlayerActor> match=null;LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,2);
		if(luaType!=LuaInterface.LuaTypes.LUA_TFUNCTION){
			match=(System.Predicate<PlayerActor>)LuaScriptMgr.GetNetObject(L,2, typeof(System.Predicate<PlayerActor>));
		}
		else{
		LuaInterface.LuaFunction func=LuaScriptMgr.GetLuaFunction(L,2);
		// Each invocation makes one protected Lua call. It pushes the item as the only argument,
		// collects the results, ends the call and unboxes the first result to bool. The Lua
		// function must therefore return a boolean: any other value, including null, makes the
		// cast throw. The closure captures L and func and is used only during this call to Exists.
		match=(param0)=>{
			int fref=func.BeginPCall();
			LuaScriptMgr.PushObject(L,param0);
			func.PCall(fref,1);
			object[] objs=func.PopValues(fref);
			func.EndPCall(fref);
			return (bool)objs[0];
		};
		}
		bool result=list.Exists(match);
		LuaScriptMgr.Push(L,result);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Find(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,2);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		System.Predicate<PlayerActor> match=null;LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,2);
		if(luaType!=LuaInterface.LuaTypes.LUA_TFUNCTION){
			match=(System.Predicate<PlayerActor>)LuaScriptMgr.GetNetObject(L,2, typeof(System.Predicate<PlayerActor>));
		}
		else{
		LuaInterface.LuaFunction func=LuaScriptMgr.GetLuaFunction(L,2);
		match=(param0)=>{
			int fref=func.BeginPCall();
			LuaScriptMgr.PushObject(L,param0);
			func.PCall(fref,1);
			object[] objs=func.PopValues(fref);
			func.EndPCall(fref);
			return (bool)objs[0];
		};
		}
		// Returns the first match, or default(PlayerActor) when no item matches. The predicate is
		// wrapped the same way as in Exists.
		PlayerActor result=list.Find(match);
		LuaScriptMgr.PushObject(L,result);
		return 1;
	}
	/// <summary>
	/// The predicate runs once for every item. The matches go into a new list, in their original
	/// order, which is pushed as a separate object, so changing it does not touch the source list.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindAll(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,2);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		System.Predicate<PlayerActor> match=null;LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,2);
		if(luaType!=LuaInterface.LuaTypes.LUA_TFUNCTION){
			match=(System.Predicate<PlayerActor>)LuaScriptMgr.GetNetObject(L,2, typeof(System.Predicate<PlayerActor>));
		}
		else{
		LuaInterface.LuaFunction func=LuaScriptMgr.GetLuaFunction(L,2);
		match=(param0)=>{
			int fref=func.BeginPCall();
			LuaScriptMgr.PushObject(L,param0);
			func.PCall(fref,1);
			object[] objs=func.PopValues(fref);
			func.EndPCall(fref);
			return (bool)objs[0];
		};
		}
		System.Collections.Generic.List<PlayerActor> result=list.FindAll(match);
		LuaScriptMgr.PushObject(L,result);
		return 1;
	}
	/// <summary>
	/// With 2 arguments the whole list is searched, with 3 the search runs from startIndex to the
	/// end, and with 4 it covers count items from startIndex. The predicate's slot moves with the
	/// count (2, 3 or 4). The result is -1 when nothing matches.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindIndex(System.IntPtr L)
	{
		int argCount=LuaInterface.LuaDLL.lua_gettop(L);
		if(argCount==2){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			System.Predicate<PlayerActor> match=null;LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,2);
			if(luaType!=LuaInterface.LuaTypes.LUA_TFUNCTION){
				match=(System.Predicate<PlayerActor>)LuaScriptMgr.GetNetObject(L,2, typeof(System.Predicate<PlayerActor>));
			}
			else{
			LuaInterface.LuaFunction func=LuaScriptMgr.GetLuaFunction(L,2);
			match=(param0)=>{
				int fref=func.BeginPCall();
				LuaScriptMgr.PushObject(L,param0);
				func.PCall(fref,1);
				object[] objs=func.PopValues(fref);
				func.EndPCall(fref);
				return (bool)objs[0];
			};
			}
			int result=list.FindIndex(match);
			LuaScriptMgr.Push(L,result);
			return 1;
		}
		else if(argCount==3){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			int startIndex=(int)LuaScriptMgr.GetNumber(L,2);
			System.Predicate<PlayerActor> match=null;LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,3);
			if(luaType!=LuaInterface.LuaTypes.LUA_TFUNCTION){
				match=(System.Predicate<PlayerActor>)LuaScriptMgr.GetNetObject(L,3, typeof(System.Predicate<PlayerActor>));
			}
			else{
			LuaInterface.LuaFunction func=LuaScriptMgr.GetLuaFunction(L,3);
			match=(param0)=>{
				int fref=func.BeginPCall();
				LuaScriptMgr.PushObject(L,param0);
				func.PCall(fref,1);
				object[] objs=func.PopValues(fref);
				func.EndPCall(fref);
				return (bool)objs[0];
			};
			}
			// For example, with Count 5, FindIndex(2, f) tests indexes 2, 3 and 4. A startIndex of
			// 5 returns -1 without calling f, and 6 throws ArgumentOutOfRangeException.
			int result=list.FindIndex(startIndex,match);
			LuaScriptMgr.Push(L,result);
			return 1;
		}
		else if(argCount==4){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			int startIndex=(int)LuaScriptMgr.GetNumber(L,2);
			int count=(int)LuaScriptMgr.GetNumber(L,3);
			System.Predicate<PlayerActor> match=null;LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,4);
			if(luaType!=LuaInterface.LuaTypes.LUA_TFUNCTION){
				match=(System.Predicate<PlayerActor>)LuaScriptMgr.GetNetObject(L,4, typeof(System.Predicate<PlayerActor>));
			}
			else{
			LuaInterface.LuaFunction func=LuaScriptMgr.GetLuaFunction(L,4);
			match=(param0)=>{
				int fref=func.BeginPCall();
				LuaScriptMgr.PushObject(L,param0);
				func.PCall(fref,1);
				object[] objs=func.PopValues(fref);
				func.EndPCall(fref);
				return (bool)objs[0];
			};
			}
			// Tests indexes startIndex through startIndex+count-1, which must all lie within the
			// list.
			int result=list.FindIndex(startIndex,count,match);
			LuaScriptMgr.Push(L,result);
			return 1;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<PlayerActor>.FindIndex");
		return 0;
	}
	/// <summary>
	/// Scans from the last item toward the first and returns the last match, or
	/// default(PlayerActor) when none matches.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindLast(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,2);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		System.Predicate<PlayerActor> match=null;LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,2);
		if(luaType!=LuaInterface.LuaTypes.LUA_TFUNCTION){
			match=(System.Predicate<PlayerActor>)LuaScriptMgr.GetNetObject(L,2, typeof(System.Predicate<PlayerActor>));
		}
		else{
		LuaInterface.LuaFunction func=LuaScriptMgr.GetLuaFunction(L,2);
		match=(param0)=>{
			int fref=func.BeginPCall();
			LuaScriptMgr.PushObject(L,param0);
			func.PCall(fref,1);
			object[] objs=func.PopValues(fref);
			func.EndPCall(fref);
			return (bool)objs[0];
		};
		}
		PlayerActor result=list.FindLast(match);
		LuaScriptMgr.PushObject(L,result);
		return 1;
	}
	/// <summary>
	/// Searches backward and returns -1 when nothing matches. The overloads and predicate slots
	/// follow the same pattern as FindIndex.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindLastIndex(System.IntPtr L)
	{
		int argCount=LuaInterface.LuaDLL.lua_gettop(L);
		if(argCount==2){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			System.Predicate<PlayerActor> match=null;LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,2);
			if(luaType!=LuaInterface.LuaTypes.LUA_TFUNCTION){
				match=(System.Predicate<PlayerActor>)LuaScriptMgr.GetNetObject(L,2, typeof(System.Predicate<PlayerActor>));
			}
			else{
			LuaInterface.LuaFunction func=LuaScriptMgr.GetLuaFunction(L,2);
			match=(param0)=>{
				int fref=func.BeginPCall();
				LuaScriptMgr.PushObject(L,param0);
				func.PCall(fref,1);
				object[] objs=func.PopValues(fref);
				func.EndPCall(fref);
				return (bool)objs[0];
			};
			}
			int result=list.FindLastIndex(match);
			LuaScriptMgr.Push(L,result);
			return 1;
		}
		else if(argCount==3){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			int startIndex=(int)LuaScriptMgr.GetNumber(L,2);
			System.Predicate<PlayerActor> match=null;LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,3);
			if(luaType!=LuaInterface.LuaTypes.LUA_TFUNCTION){
				match=(System.Predicate<PlayerActor>)LuaScriptMgr.GetNetObject(L,3, typeof(System.Predicate<PlayerActor>));
			}
			else{
			LuaInterface.LuaFunction func=LuaScriptMgr.GetLuaFunction(L,3);
			match=(param0)=>{
				int fref=func.BeginPCall();
				LuaScriptMgr.PushObject(L,param0);
				func.PCall(fref,1);
				object[] objs=func.PopValues(fref);
				func.EndPCall(fref);
				return (bool)objs[0];
			};
			}
			// The search runs from startIndex down to 0. For example, FindLastIndex(3, f) tests 3,
			// 2, 1 and 0, stopping at the first true result.
			int result=list.FindLastIndex(startIndex,match);
			LuaScriptMgr.Push(L,result);
			return 1;
		}
		else if(argCount==4){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			int startIndex=(int)LuaScriptMgr.GetNumber(L,2);
			int count=(int)LuaScriptMgr.GetNumber(L,3);
			System.Predicate<PlayerActor> match=null;LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,4);
			if(luaType!=LuaInterface.LuaTypes.LUA_TFUNCTION){
				match=(System.Predicate<PlayerActor>)LuaScriptMgr.GetNetObject(L,4, typeof(System.Predicate<PlayerActor>));
			}
			else{
			LuaInterface.LuaFunction func=LuaScriptMgr.GetLuaFunction(L,4);
			match=(param0)=>{
				int fref=func.BeginPCall();
				LuaScriptMgr.PushObject(L,param0);
				func.PCall(fref,1);
				object[] objs=func.PopValues(fref);
				func.EndPCall(fref);
				return (bool)objs[0];
			};
			}
			// Covers count items ending at startIndex, so FindLastIndex(5, 3, f) tests 5, 4 and 3.
			int result=list.FindLastIndex(startIndex,count,match);
			LuaScriptMgr.Push(L,result);
			return 1;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<PlayerActor>.FindLastIndex");
		return 0;
	}
	/// <summary>
	/// Calls the action once for each item, in order. When slot 2 is a Lua function, the wrapper
	/// pushes the item and calls it, but never pops values, so anything the Lua function returns is
	/// ignored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ForEach(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,2);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		System.Action<PlayerActor> action=null;LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,2);
		if(luaType!=LuaInterface.LuaTypes.LUA_TFUNCTION){
			action=(System.Action<PlayerActor>)LuaScriptMgr.GetNetObject(L,2, typeof(System.Action<PlayerActor>));
		}
		else{
		LuaInterface.LuaFunction func=LuaScriptMgr.GetLuaFunction(L,2);
		action=(param0)=>{
			int fref=func.BeginPCall();
			LuaScriptMgr.PushObject(L,param0);
			func.PCall(fref,1);
			func.EndPCall(fref);
		};
		}
		list.ForEach(action);
		return 0;
	}
	/// <summary>
	/// The List&lt;PlayerActor&gt;.Enumerator struct is boxed into IEnumerator, so Lua holds a
	/// single boxed copy and each MoveNext advances that copy. Changing the list afterwards makes
	/// MoveNext throw InvalidOperationException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetEnumerator(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,1);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		System.Collections.Generic.List<PlayerActor>.Enumerator enumerator=list.GetEnumerator();
		LuaScriptMgr.Push(L,(System.Collections.IEnumerator)enumerator);
		return 1;
	}
	/// <summary>
	/// Returns a new list holding the same elements, so adding or removing items in either list
	/// leaves the other alone. For example, with Count 5, GetRange(3, 2) returns items 3 and 4,
	/// while GetRange(4, 2) throws ArgumentException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRange(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,3);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		int index=(int)LuaScriptMgr.GetNumber(L,2);
		int count=(int)LuaScriptMgr.GetNumber(L,3);
		System.Collections.Generic.List<PlayerActor> range=list.GetRange(index,count);
		LuaScriptMgr.PushObject(L,range);
		return 1;
	}
	/// <summary>
	/// With 2 arguments the whole list is searched, with 3 the search runs from index to the end,
	/// and with 4 it covers count items from index. The result is -1 when the item is absent.
	/// Equality is decided the same way as in Contains.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IndexOf(System.IntPtr L)
	{
		int argCount=LuaInterface.LuaDLL.lua_gettop(L);
		if(argCount==2){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			PlayerActor item=(PlayerActor)LuaScriptMgr.GetNetObject(L,2,typeof(PlayerActor));
			int result=list.IndexOf(item);
			LuaScriptMgr.Push(L,result);
			return 1;
		}
		else if(argCount==3){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			PlayerActor item=(PlayerActor)LuaScriptMgr.GetNetObject(L,2,typeof(PlayerActor));
			int index=(int)LuaScriptMgr.GetNumber(L,3);
			int result=list.IndexOf(item,index);
			LuaScriptMgr.Push(L,result);
			return 1;
		}
		else if(argCount==4){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			PlayerActor item=(PlayerActor)LuaScriptMgr.GetNetObject(L,2,typeof(PlayerActor));
			int index=(int)LuaScriptMgr.GetNumber(L,3);
			int count=(int)LuaScriptMgr.GetNumber(L,4);
			int result=list.IndexOf(item,index,count);
			LuaScriptMgr.Push(L,result);
			return 1;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<PlayerActor>.IndexOf");
		return 0;
	}
	/// <summary>
	/// The index may range from 0 to Count inclusive, and Count appends. Later items shift up one
	/// place: with Count 3, Insert(1, x) moves the old items 1 and 2 to indexes 2 and 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Insert(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,3);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		int index=(int)LuaScriptMgr.GetNumber(L,2);
		PlayerActor item=(PlayerActor)LuaScriptMgr.GetNetObject(L,3,typeof(PlayerActor));
		list.Insert(index,item);
		return 0;
	}
	/// <summary>
	/// Uses the same index range as Insert. The enumerable's items are placed in order starting at
	/// index, and later items shift up by their number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InsertRange(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,3);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		int index=(int)LuaScriptMgr.GetNumber(L,2);
		System.Collections.Generic.IEnumerable<PlayerActor> items=(System.Collections.Generic.IEnumerable<PlayerActor>)LuaScriptMgr.GetNetObject(L,3,typeof(System.Collections.Generic.IEnumerable<PlayerActor>));
		list.InsertRange(index,items);
		return 0;
	}
	/// <summary>
	/// Searches backward from the end, or from index down to 0 with 3 arguments, or over count
	/// items ending at index with 4. The result is -1 when the item is absent.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LastIndexOf(System.IntPtr L)
	{
		int argCount=LuaInterface.LuaDLL.lua_gettop(L);
		if(argCount==2){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			PlayerActor item=(PlayerActor)LuaScriptMgr.GetNetObject(L,2,typeof(PlayerActor));
			int result=list.LastIndexOf(item);
			LuaScriptMgr.Push(L,result);
			return 1;
		}
		else if(argCount==3){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			PlayerActor item=(PlayerActor)LuaScriptMgr.GetNetObject(L,2,typeof(PlayerActor));
			int index=(int)LuaScriptMgr.GetNumber(L,3);
			int result=list.LastIndexOf(item,index);
			LuaScriptMgr.Push(L,result);
			return 1;
		}
		else if(argCount==4){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			PlayerActor item=(PlayerActor)LuaScriptMgr.GetNetObject(L,2,typeof(PlayerActor));
			int index=(int)LuaScriptMgr.GetNumber(L,3);
			int count=(int)LuaScriptMgr.GetNumber(L,4);
			int result=list.LastIndexOf(item,index,count);
			LuaScriptMgr.Push(L,result);
			return 1;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<PlayerActor>.LastIndexOf");
		return 0;
	}
	/// <summary>
	/// Removes only the first equal item and pushes true. When the item is absent it pushes false
	/// and the list is unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Remove(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,2);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		PlayerActor item=(PlayerActor)LuaScriptMgr.GetNetObject(L,2,typeof(PlayerActor));
		bool result=list.Remove(item);
		LuaScriptMgr.Push(L,result);
		return 1;
	}
	/// <summary>
	/// The predicate is tested once per item, and the number of removed items is pushed. The
	/// remaining items keep their relative order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveAll(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,2);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		System.Predicate<PlayerActor> match=null;LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,2);
		if(luaType!=LuaInterface.LuaTypes.LUA_TFUNCTION){
			match=(System.Predicate<PlayerActor>)LuaScriptMgr.GetNetObject(L,2, typeof(System.Predicate<PlayerActor>));
		}
		else{
		LuaInterface.LuaFunction func=LuaScriptMgr.GetLuaFunction(L,2);
		match=(param0)=>{
			int fref=func.BeginPCall();
			LuaScriptMgr.PushObject(L,param0);
			func.PCall(fref,1);
			object[] objs=func.PopValues(fref);
			func.EndPCall(fref);
			return (bool)objs[0];
		};
		}
		int result=list.RemoveAll(match);
		LuaScriptMgr.Push(L,result);
		return 1;
	}
	/// <summary>
	/// The index must be between 0 and Count-1. Items after it shift down one place.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveAt(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,2);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		int index=(int)LuaScriptMgr.GetNumber(L,2);
		list.RemoveAt(index);
		return 0;
	}
	/// <summary>
	/// For example, with Count 5, RemoveRange(1, 3) removes items 1 to 3 and leaves the old items 0
	/// and 4.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveRange(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,3);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		int index=(int)LuaScriptMgr.GetNumber(L,2);
		int count=(int)LuaScriptMgr.GetNumber(L,3);
		list.RemoveRange(index,count);
		return 0;
	}
	/// <summary>
	/// One argument reverses the whole list, and three reverse count items from index; two
	/// arguments raise an error. For example, [a, b, c, d] with Reverse(1, 2) becomes [a, c, b, d].
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Reverse(System.IntPtr L)
	{
		int argCount=LuaInterface.LuaDLL.lua_gettop(L);
		if(argCount==1){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			list.Reverse();
			return 0;
		}
		else if(argCount==3){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			int index=(int)LuaScriptMgr.GetNumber(L,2);
			int count=(int)LuaScriptMgr.GetNumber(L,3);
			list.Reverse(index,count);
			return 0;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<PlayerActor>.Reverse");
		return 0;
	}
	/// <summary>
	/// With one argument the default comparer is used, so PlayerActor must implement
	/// IComparable&lt;PlayerActor&gt; or IComparable, or Sort throws InvalidOperationException.
	/// List.Sort is not stable, so equal items may change order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Sort(System.IntPtr L)
	{
		int argCount=LuaInterface.LuaDLL.lua_gettop(L);
		if(argCount==1){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			list.Sort();
			return 0;
		}
		else if(argCount==2 && LuaScriptMgr.CheckTypes(L,1,typeof(System.Collections.Generic.List<PlayerActor>),typeof(System.Comparison<PlayerActor>))){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			System.Comparison<PlayerActor> comparison=null;LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,2);
			if(luaType!=LuaInterface.LuaTypes.LUA_TFUNCTION){
				// A non-function value is fetched with GetLuaObject and cast; anything that is not
				// a Comparison<PlayerActor> makes the cast throw.
				comparison=(System.Comparison<PlayerActor>)LuaScriptMgr.GetLuaObject(L,2);
			}
			else{
			LuaInterface.LuaFunction func=LuaScriptMgr.GetLuaFunction(L,2);
			// The Lua comparer gets both items and only the sign of its first result, a number, is
			// used. Negative means param0 sorts first, zero means equal, and positive means param1 sorts
			// first. The result must be consistent, or List.Sort may throw or produce an arbitrary
			// order.
			comparison=(param0,param1)=>{
				int fref=func.BeginPCall();
				LuaScriptMgr.PushObject(L,param0);
				LuaScriptMgr.PushObject(L,param1);
				func.PCall(fref,2);
				object[] objs=func.PopValues(fref);
				func.EndPCall(fref);
				return System.Math.Sign(System.Convert.ToDouble(objs[0]));
			};
			}
			list.Sort(comparison);
			return 0;
		}
		else if(argCount==2 && LuaScriptMgr.CheckTypes(L,1,typeof(System.Collections.Generic.List<PlayerActor>),typeof(System.Collections.Generic.IComparer<PlayerActor>))){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			System.Collections.Generic.IComparer<PlayerActor> comparer=(System.Collections.Generic.IComparer<PlayerActor>)LuaScriptMgr.GetLuaObject(L,2);
			list.Sort(comparer);
			return 0;
		}
		else if(argCount==4){
			System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
			int index=(int)LuaScriptMgr.GetNumber(L,2);
			int count=(int)LuaScriptMgr.GetNumber(L,3);
			System.Collections.Generic.IComparer<PlayerActor> comparer=(System.Collections.Generic.IComparer<PlayerActor>)LuaScriptMgr.GetNetObject(L,4,typeof(System.Collections.Generic.IComparer<PlayerActor>));
			list.Sort(index,count,comparer);
			return 0;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<PlayerActor>.Sort");
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ToArray(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,1);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		// ToArray copies the items into a new array, which PushArray sends to Lua, so later
		// changes to the list do not reach it.
		PlayerActor[] array=list.ToArray();
		LuaScriptMgr.PushArray(L,array);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TrimExcess(System.IntPtr L)
	{
		// TrimExcess lowers Capacity to Count only when Count is below about 90% of Capacity. For
		// example, Capacity 16 with Count 3 becomes 3, while Capacity 10 with Count 10 is left
		// unchanged.
		LuaScriptMgr.CheckArgsCount(L,1);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		list.TrimExcess();
		return 0;
	}
	/// <summary>
	/// Returns true for an empty list without calling the predicate, and stops at the first false
	/// result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TrueForAll(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,2);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		System.Predicate<PlayerActor> match=null;LuaInterface.LuaTypes luaType=LuaInterface.LuaDLL.lua_type(L,2);
		if(luaType!=LuaInterface.LuaTypes.LUA_TFUNCTION){
			match=(System.Predicate<PlayerActor>)LuaScriptMgr.GetNetObject(L,2, typeof(System.Predicate<PlayerActor>));
		}
		else{
		LuaInterface.LuaFunction func=LuaScriptMgr.GetLuaFunction(L,2);
		match=(param0)=>{
			int fref=func.BeginPCall();
			LuaScriptMgr.PushObject(L,param0);
			func.PCall(fref,1);
			object[] objs=func.PopValues(fref);
			func.EndPCall(fref);
			return (bool)objs[0];
		};
		}
		bool result=list.TrueForAll(match);
		LuaScriptMgr.Push(L,result);
		return 1;
	}
	/// <summary>
	/// Indexes are zero-based, unlike Lua sequences, so index 0 is the first item. With Count 3,
	/// get_Item(3) and negative indexes throw ArgumentOutOfRangeException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Item(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,2);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		// The int conversion discards any fractional part, so an index of 1.9 reads as 1.
		int index=(int)LuaScriptMgr.GetNumber(L,2);
		PlayerActor item=list[index];
		LuaScriptMgr.PushObject(L,item);
		return 1;
	}
	/// <summary>
	/// Replaces an existing item only. An index equal to Count throws instead of appending, so use
	/// Add to grow the list.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Item(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L,3);
		System.Collections.Generic.List<PlayerActor> list=(System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObjectSelf(L,1,"List<PlayerActor>");
		int index=(int)LuaScriptMgr.GetNumber(L,2);
		PlayerActor item=(PlayerActor)LuaScriptMgr.GetNetObject(L,3,typeof(PlayerActor));
		list[index]=item;
		return 0;
	}
	/// <summary>
	/// Set once when the class is initialized and pushed by GetClassType. It is the same closed
	/// generic type that Register passes to RegisterLib.
	/// </summary>
	static System.Type classType=typeof(System.Collections.Generic.List<PlayerActor>);
}
