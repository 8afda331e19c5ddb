/// <summary>
/// Exposes the generic Dictionary&lt;string, object&gt; to Lua scripts under the name
/// DictDataTable. Register passes a table of method callbacks and a table of read-only field
/// getters to LuaScriptMgr.RegisterLib. Each callback receives the Lua state and reads its
/// arguments from stack slots, with slot 1 holding the dictionary for instance members. It then
/// calls the matching dictionary member, pushes any results and returns how many values it pushed.
/// New picks a constructor from the argument count and types, and GetEnumerator boxes the
/// enumerator so that Lua holds a single reference to it.
/// </summary>
public class Dictionary_string_objectWrap {
	public Dictionary_string_objectWrap () {
	}

	/// <summary>
	/// Must run against the Lua state before any script uses DictDataTable, because the callbacks
	/// below are reachable only through the tables built here.
	/// </summary>
	public static void Register (System.IntPtr L) {
		// Each entry maps a Lua-visible name to a callback. "New" maps to the constructor
		// dispatcher, and GetClassType returns the wrapped System.Type without touching an
		// instance.
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod ("get_Item", get_Item),
			new LuaMethod ("set_Item", set_Item),
			new LuaMethod ("Add", Add),
			new LuaMethod ("Clear", Clear),
			new LuaMethod ("ContainsKey", ContainsKey),
			new LuaMethod ("ContainsValue", ContainsValue),
			new LuaMethod ("GetObjectData", GetObjectData),
			new LuaMethod ("OnDeserialization", OnDeserialization),
			new LuaMethod ("Remove", Remove),
			new LuaMethod ("TryGetValue", TryGetValue),
			new LuaMethod ("GetEnumerator", GetEnumerator),
			new LuaMethod ("New", _CreateDictionary_string_object),
			new LuaMethod ("GetClassType", GetClassType),
		};

		// Every field gets a getter and a null setter, so Count, Comparer, Keys and Values have no
		// assignment callback.
		LuaField[] fields = new LuaField[] {
			new LuaField ("Count", get_Count, null),
			new LuaField ("Comparer", get_Comparer, null),
			new LuaField ("Keys", get_Keys, null),
			new LuaField ("Values", get_Values, null),
		};

		// The Lua-facing name DictDataTable differs from the C# type name that appears in the
		// error messages below.
		LuaScriptMgr.RegisterLib (L, "DictDataTable", typeof (System.Collections.Generic.Dictionary<string, object>), regs, fields, typeof (object));
	}

	/// <summary>
	/// Picks a Dictionary constructor from the Lua arguments, and the first branch whose count and
	/// types match wins. The int test for a single argument therefore runs before the IDictionary
	/// and IEqualityComparer tests. For example, New() pushes a default dictionary, and New(16)
	/// pushes an empty one presized for 16 entries.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int _CreateDictionary_string_object (System.IntPtr L) {
		int count = LuaInterface.LuaDLL.lua_gettop (L);

		if (count == 0) {
			System.Collections.Generic.Dictionary<string, object> obj = new System.Collections.Generic.Dictionary<string, object>();
			LuaScriptMgr.PushObject (L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes (L, 1, typeof(int))) {
			// The Lua number is cast to int, so a capacity of 10.7 becomes 10. A negative capacity
			// makes the Dictionary constructor throw.
			int arg0 = (int)LuaScriptMgr.GetNumber (L, 1);
			System.Collections.Generic.Dictionary<string, object> obj = new System.Collections.Generic.Dictionary<string, object>(arg0);
			LuaScriptMgr.PushObject (L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes (L, 1, typeof(System.Collections.Generic.IDictionary<string, object>))) {
			System.Collections.Generic.IDictionary<string, object> arg0 = (System.Collections.Generic.IDictionary<string, object>)LuaScriptMgr.GetNetObject (L, 1, typeof(System.Collections.Generic.IDictionary<string, object>));
			// The entries are copied once, so later changes to the source dictionary do not show
			// up in the new one.
			System.Collections.Generic.Dictionary<string, object> obj = new System.Collections.Generic.Dictionary<string, object>(arg0);
			LuaScriptMgr.PushObject (L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes (L, 1, typeof(System.Collections.Generic.IEqualityComparer<string>))) {
			System.Collections.Generic.IEqualityComparer<string> arg0 = (System.Collections.Generic.IEqualityComparer<string>)LuaScriptMgr.GetNetObject (L, 1, typeof(System.Collections.Generic.IEqualityComparer<string>));
			// The comparer decides key equality. With a case-insensitive comparer, "Key" and "key"
			// address the same entry.
			System.Collections.Generic.Dictionary<string, object> obj = new System.Collections.Generic.Dictionary<string, object>(arg0);
			LuaScriptMgr.PushObject (L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes (L, 1, typeof(int), typeof(System.Collections.Generic.IEqualityComparer<string>))) {
			int arg0 = (int)LuaScriptMgr.GetNumber (L, 1);
			System.Collections.Generic.IEqualityComparer<string> arg1 = (System.Collections.Generic.IEqualityComparer<string>)LuaScriptMgr.GetNetObject (L, 2, typeof(System.Collections.Generic.IEqualityComparer<string>));
			System.Collections.Generic.Dictionary<string, object> obj = new System.Collections.Generic.Dictionary<string, object>(arg0,arg1);
			LuaScriptMgr.PushObject (L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes (L, 1, typeof(System.Collections.Generic.IDictionary<string, object>), typeof(System.Collections.Generic.IEqualityComparer<string>))) {
			System.Collections.Generic.IDictionary<string, object> arg0 = (System.Collections.Generic.IDictionary<string, object>)LuaScriptMgr.GetNetObject (L, 1, typeof(System.Collections.Generic.IDictionary<string, object>));
			System.Collections.Generic.IEqualityComparer<string> arg1 = (System.Collections.Generic.IEqualityComparer<string>)LuaScriptMgr.GetNetObject (L, 2, typeof(System.Collections.Generic.IEqualityComparer<string>));
			// Copying under a different comparer can make keys collide. A source holding both "a"
			// and "A", combined with a case-insensitive comparer, makes this constructor throw on
			// the second key.
			System.Collections.Generic.Dictionary<string, object> obj = new System.Collections.Generic.Dictionary<string, object>(arg0,arg1);
			LuaScriptMgr.PushObject (L, obj);
			return 1;
		}
		// Reached when no branch matched, such as with three arguments or a single string. The
		// error is raised in Lua and nothing is pushed.
		LuaInterface.LuaDLL.luaL_error (L, "invalid arguments to method: Dictionary<string,object>.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int GetClassType (System.IntPtr L) {
		// Pushes the static classType, so this call needs no instance on the stack.
		LuaScriptMgr.Push (L, classType);
		return 1;
	}

	/// <summary>
	/// The property getters do not check the argument count and read the instance from slot 1. If
	/// GetLuaObject yields null, the error message tells a Lua table apart from nil or any other
	/// value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int get_Count (System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		System.Collections.Generic.Dictionary<string, object> obj = (System.Collections.Generic.Dictionary<string, object>)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);

			// A plain Lua table in slot 1 means the member was looked up on something that is not
			// a wrapped dictionary, so the message reports an unknown member.
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name Count");
			}
			else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index Count on a nil value");
			}
		}

		LuaScriptMgr.Push (L, obj.Count);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int get_Comparer (System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		System.Collections.Generic.Dictionary<string, object> obj = (System.Collections.Generic.Dictionary<string, object>)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name Comparer");
			}
			else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index Comparer on a nil value");
			}
		}

		// Pushes the comparer instance that the dictionary itself uses for key equality.
		LuaScriptMgr.PushObject (L, obj.Comparer);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int get_Keys (System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		System.Collections.Generic.Dictionary<string, object> obj = (System.Collections.Generic.Dictionary<string, object>)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name Keys");
			}
			else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index Keys on a nil value");
			}
		}

		// KeyCollection is a live view rather than a snapshot, so later Add, Remove or Clear calls
		// on the dictionary show through it.
		LuaScriptMgr.PushObject (L, obj.Keys);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int get_Values (System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		System.Collections.Generic.Dictionary<string, object> obj = (System.Collections.Generic.Dictionary<string, object>)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name Values");
			}
			else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index Values on a nil value");
			}
		}

		// ValueCollection is likewise a live view over the dictionary's current values.
		LuaScriptMgr.PushObject (L, obj.Values);
		return 1;
	}

	/// <summary>
	/// Takes exactly self and key. A missing key makes the indexer throw KeyNotFoundException, so a
	/// script that may look up an absent key should use TryGetValue or ContainsKey instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int get_Item (System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount (L, 2);
		System.Collections.Generic.Dictionary<string, object> obj = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObjectSelf (L, 1, "Dictionary<string,object>");
		string arg0 = LuaScriptMgr.GetLuaString (L, 2);
		object o = obj[arg0];
		LuaScriptMgr.PushVarObject (L, o);
		return 1;
	}

	/// <summary>
	/// Assigning through the indexer replaces the value of an existing key instead of failing. For
	/// example, setting "hp" twice keeps only the second value and leaves Count unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int set_Item (System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount (L, 3);
		System.Collections.Generic.Dictionary<string, object> obj = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObjectSelf (L, 1, "Dictionary<string,object>");
		string arg0 = LuaScriptMgr.GetLuaString (L, 2);
		// The value is read as a general object to match the dictionary's object value type.
		object arg1 = LuaScriptMgr.GetVarObject (L, 3);
		obj[arg0] = arg1;
		return 0;
	}

	/// <summary>
	/// Adding a key that is already present throws ArgumentException. Use set_Item to replace a
	/// value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int Add (System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount (L, 3);
		System.Collections.Generic.Dictionary<string, object> obj = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObjectSelf (L, 1, "Dictionary<string,object>");
		string arg0 = LuaScriptMgr.GetLuaString (L, 2);
		object arg1 = LuaScriptMgr.GetVarObject (L, 3);
		obj.Add (arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Empties the dictionary and sets Count to 0. Any Keys or Values view pushed earlier becomes
	/// empty as well.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int Clear (System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount (L, 1);
		System.Collections.Generic.Dictionary<string, object> obj = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObjectSelf (L, 1, "Dictionary<string,object>");
		obj.Clear ();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int ContainsKey (System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount (L, 2);
		System.Collections.Generic.Dictionary<string, object> obj = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObjectSelf (L, 1, "Dictionary<string,object>");
		string arg0 = LuaScriptMgr.GetLuaString (L, 2);
		bool o = obj.ContainsKey (arg0);
		LuaScriptMgr.Push (L, o);
		return 1;
	}

	/// <summary>
	/// ContainsValue scans every value using default equality, so its cost grows with Count.
	/// ContainsKey uses a hash lookup instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int ContainsValue (System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount (L, 2);
		System.Collections.Generic.Dictionary<string, object> obj = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObjectSelf (L, 1, "Dictionary<string,object>");
		object arg0 = LuaScriptMgr.GetVarObject (L, 2);
		bool o = obj.ContainsValue (arg0);
		LuaScriptMgr.Push (L, o);
		return 1;
	}

	/// <summary>
	/// Forwards to the serialization hook. Slot 2 must hold a SerializationInfo and slot 3 a
	/// StreamingContext. Because StreamingContext is a struct, the cast unboxes whatever
	/// GetNetObject returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int GetObjectData (System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount (L, 3);
		System.Collections.Generic.Dictionary<string, object> obj = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObjectSelf (L, 1, "Dictionary<string,object>");
		System.Runtime.Serialization.SerializationInfo arg0 = (System.Runtime.Serialization.SerializationInfo)LuaScriptMgr.GetNetObject (L, 2, typeof(System.Runtime.Serialization.SerializationInfo));
		System.Runtime.Serialization.StreamingContext arg1 = (System.Runtime.Serialization.StreamingContext)LuaScriptMgr.GetNetObject (L, 3, typeof(System.Runtime.Serialization.StreamingContext));
		obj.GetObjectData (arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards the deserialization-completed callback, passing the sender object read from slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int OnDeserialization (System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount (L, 2);
		System.Collections.Generic.Dictionary<string, object> obj = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObjectSelf (L, 1, "Dictionary<string,object>");
		object arg0 = LuaScriptMgr.GetVarObject (L, 2);
		obj.OnDeserialization (arg0);
		return 0;
	}

	/// <summary>
	/// Returns false rather than throwing when the key is absent. The result is pushed as a single
	/// boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int Remove (System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount (L, 2);
		System.Collections.Generic.Dictionary<string, object> obj = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObjectSelf (L, 1, "Dictionary<string,object>");
		string arg0 = LuaScriptMgr.GetLuaString (L, 2);
		bool o = obj.Remove (arg0);
		LuaScriptMgr.Push (L, o);
		return 1;
	}

	/// <summary>
	/// Requires three arguments even though slot 3 is never read, because the out value is produced
	/// here. The callback returns two values: the found flag, then the value. For a missing key,
	/// those are false and whatever PushVarObject pushes for null.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int TryGetValue (System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount (L, 3);
		System.Collections.Generic.Dictionary<string, object> obj = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObjectSelf (L, 1, "Dictionary<string,object>");
		string arg0 = LuaScriptMgr.GetLuaString (L, 2);
		object arg1 = null;
		// arg1 starts as null, and TryGetValue sets it to null again when the key is missing.
		bool o = obj.TryGetValue (arg0, out arg1);
		LuaScriptMgr.Push (L, o);
		LuaScriptMgr.PushVarObject (L, arg1);
		return 2;
	}

	/// <summary>
	/// Dictionary's Enumerator is a struct. Casting it to IEnumerator boxes it, so Lua receives one
	/// reference, and each MoveNext call advances that shared state. Changing the dictionary after
	/// this point makes later MoveNext calls throw InvalidOperationException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	static int GetEnumerator (System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount (L, 1);
		System.Collections.Generic.Dictionary<string, object> obj = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObjectSelf (L, 1, "Dictionary<string,object>");
		System.Collections.Generic.Dictionary<string, object>.Enumerator o = obj.GetEnumerator();
		LuaScriptMgr.Push (L, (System.Collections.IEnumerator)o);
		return 1;
	}

	/// <summary>
	/// Set once during class initialization and returned by GetClassType.
	/// </summary>
	static System.Type classType = typeof(System.Collections.Generic.Dictionary<string, object>);
}
