/// <summary>
/// Exposes the BoxData class to Lua scripts by registering a library table whose entries point at
/// the static callbacks below, with VirtualItem passed as the base type. Each callback takes the
/// Lua state, reads its arguments by stack position, pushes any results and returns how many it
/// pushed. The property getters expect the BoxData instance in stack slot 1 and raise a Lua error
/// when that slot holds no BoxData. State is the only field with a setter. BoxOpening, BoxCanOpen
/// and BoxNotHave are not read from any object: their getters push fixed integers.
/// </summary>
public class BoxDataWrap
{
	public static void Register(System.IntPtr L)
	{
		// Methods go in the first array and properties in the second. A null setter makes a field
		// read-only from Lua.
		LuaScriptMgr.RegisterLib(L, "BoxData", typeof(BoxData), new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("New", _CreateBoxData),
			new LuaMethod("GetClassType", GetClassType),
		}, new LuaField[]
		{
			new LuaField("BoxOpening", get_BoxOpening, null),
			new LuaField("BoxCanOpen", get_BoxCanOpen, null),
			new LuaField("BoxNotHave", get_BoxNotHave, null),
			new LuaField("Des", get_Des, null),
			new LuaField("Name", get_Name, null),
			new LuaField("ID", get_ID, null),
			new LuaField("Quality", get_Quality, null),
			new LuaField("State", get_State, set_State),
			new LuaField("BoxContent", get_BoxContent, null),
		}, typeof(VirtualItem));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateBoxData(System.IntPtr L)
	{
		// The number of values on the Lua stack is the argument count, so exactly one argument
		// selects the single constructor overload.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// Lua numbers arrive as doubles and the cast truncates them, so 3.7 becomes 3.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			BoxData obj = new BoxData(arg0);
			// Exactly one value, the new object, is pushed, so the method returns 1.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument count other than one, including zero, reports this error to the Lua
			// caller.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: BoxData.New");
		}

		// Zero tells Lua that nothing was pushed.
		return 0;
	}

	/// <summary>
	/// The Type is looked up once and kept for every GetClassType call.
	/// </summary>
	static System.Type classType = typeof(BoxData);

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the System.Type object itself, not an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BoxOpening(System.IntPtr L)
	{
		// Pushes the same value whatever is on the stack, so Lua can compare State against it.
		// BoxCanOpen gives 1 and BoxNotHave gives 0.
		LuaScriptMgr.Push(L, (int)2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BoxCanOpen(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)1);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BoxNotHave(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)0);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Des(System.IntPtr L)
	{
		// Every instance getter follows this pattern: fetch the object in slot 1, cast it, check
		// it, then push one member.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BoxData obj = (BoxData)o;

		// When no object is found, the Lua type of slot 1 chooses the message. A table means a
		// member name this wrapper does not know. Anything else is reported as indexing nil.
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Des");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Des on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Des);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BoxData obj = (BoxData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ID(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BoxData obj = (BoxData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Quality(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BoxData obj = (BoxData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Quality");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Quality);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_State(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BoxData obj = (BoxData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name State");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index State on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.State);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BoxContent(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BoxData obj = (BoxData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name BoxContent");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index BoxContent on a nil value");
			}
		}

		// PushArray hands BoxContent to Lua as an array rather than as a single value.
		LuaScriptMgr.PushArray(L, obj.BoxContent);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_State(System.IntPtr L)
	{
		// The setter checks slot 1 the same way the getters do, so it reports the same errors for
		// a missing object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BoxData obj = (BoxData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name State");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index State on a nil value");
			}
		}

		// The new value is read from slot 3, not slot 2, and is truncated to an int like the
		// constructor argument.
		obj.State = (int)LuaScriptMgr.GetNumber(L, 3);
		// A property set pushes nothing, so the return count is 0.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L)
	{
		// Requires exactly one argument, the object to dispose.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The type name is passed along with the slot so the lookup can name BoxData when slot 1
		// holds something else.
		BoxData obj = (BoxData)LuaScriptMgr.GetNetObjectSelf(L, 1, "BoxData");
		obj.Dispose();
		return 0;
	}
}
