/// <summary>
/// Exposes LevelAnimController to Lua through LuaScriptMgr: Register builds a method table and a
/// field table of getter/setter callbacks and registers both under the Lua name
/// "LevelAnimController", with MonoBehaviour passed as the base type. Each callback receives the
/// Lua state pointer and reads its inputs from fixed stack slots. Slot 1 always holds the
/// controller instance, and slots 2 and 3 hold call arguments or the value being assigned. The int
/// each callback returns is the number of values it pushed back onto the Lua stack. Every field
/// accessor follows the same pattern: fetch the instance, raise a Lua error if it is missing, then
/// read or write the member.
/// </summary>
public class LevelAnimControllerWrap
{
	public LevelAnimControllerWrap()
	{
	}

	public static void Register(System.IntPtr L)
	{
		// The array length must equal the number of entries filled below, so adding a method means
		// raising this size as well.
		LuaMethod[] regs = new LuaMethod[4];
		regs[0] = new LuaMethod("PlayObjectAnim", PlayObjectAnim);
		regs[1] = new LuaMethod("New", _CreateLevelAnimController);
		regs[2] = new LuaMethod("GetClassType", GetClassType);
		regs[3] = new LuaMethod("__eq", Lua_Eq);
		// PlayingSpeed is given a null setter, so only its getter is registered.
		LuaField[] fields = new LuaField[]{ new LuaField("controlFlag", get_controlFlag, set_controlFlag), new LuaField("eventAction", get_eventAction, set_eventAction), new LuaField("eventValue", get_eventValue, set_eventValue), new LuaField("ActiveAnimName", get_ActiveAnimName, set_ActiveAnimName), new LuaField("PlayingSpeed", get_PlayingSpeed, null), };
		LuaScriptMgr.RegisterLib(L, "LevelAnimController", typeof(LevelAnimController), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateLevelAnimController(System.IntPtr L)
	{
		// Lua scripts cannot create controllers through New; calling it always raises a Lua error.
		LuaInterface.LuaDLL.luaL_error(L, "LevelAnimController class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// The Type is cached once in a static field, so GetClassType pushes the same Type object on
	/// every call.
	/// </summary>
	static System.Type classType = typeof(LevelAnimController);

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_controlFlag(System.IntPtr L)
	{
		// GetLuaObject returns the managed object behind slot 1, and the cast turns it into a
		// controller reference.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LevelAnimController obj = (LevelAnimController)o;

		// A null instance produces one of two errors. A table in slot 1 means a key was looked up
		// on a table that has no controller behind it, so the error is "unknown member". Any other
		// value is reported as indexing nil.
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name controlFlag");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index controlFlag on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.controlFlag);

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_eventAction(System.IntPtr L)
	{
		// This uses the same lookup and error pattern as get_controlFlag; only the member read
		// differs.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LevelAnimController obj = (LevelAnimController)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name eventAction");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index eventAction on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.eventAction);

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_eventValue(System.IntPtr L)
	{
		// This uses the same lookup and error pattern; it pushes eventValue.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LevelAnimController obj = (LevelAnimController)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name eventValue");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index eventValue on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.eventValue);

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ActiveAnimName(System.IntPtr L)
	{
		// This uses the same lookup and error pattern; it pushes the string ActiveAnimName.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LevelAnimController obj = (LevelAnimController)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ActiveAnimName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ActiveAnimName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActiveAnimName);

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PlayingSpeed(System.IntPtr L)
	{
		// This uses the same lookup and error pattern; PlayingSpeed can only be read from Lua.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LevelAnimController obj = (LevelAnimController)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name PlayingSpeed");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index PlayingSpeed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PlayingSpeed);

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_controlFlag(System.IntPtr L)
	{
		// A field assignment passes the object, the key and the new value, so the object is in
		// slot 1 and the value is in slot 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LevelAnimController obj = (LevelAnimController)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name controlFlag");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index controlFlag on a nil value");
			}
		}

		// The cast truncates a fractional Lua number toward zero, so assigning 2.9 stores 2 and
		// assigning -2.9 stores -2.
		obj.controlFlag = (int)LuaScriptMgr.GetNumber(L, 3);
		// The setter returns 0 because it pushes nothing back onto the stack.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_eventAction(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LevelAnimController obj = (LevelAnimController)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name eventAction");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index eventAction on a nil value");
			}
		}

		// As with controlFlag, the value comes from slot 3 and is truncated to an int.
		obj.eventAction = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_eventValue(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LevelAnimController obj = (LevelAnimController)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name eventValue");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index eventValue on a nil value");
			}
		}

		// The same slot 3 read and int truncation apply to eventValue.
		obj.eventValue = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ActiveAnimName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LevelAnimController obj = (LevelAnimController)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ActiveAnimName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ActiveAnimName on a nil value");
			}
		}

		// The new animation name is read as a string from slot 3.
		obj.ActiveAnimName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayObjectAnim(System.IntPtr L)
	{
		// The call needs exactly three stack values: the controller as self, then a GameObject,
		// then a string.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Slot 1 is the self value that a colon-style Lua call supplies.
		LevelAnimController obj = (LevelAnimController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LevelAnimController");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// The method returns 0 because nothing is pushed back for Lua.
		obj.PlayObjectAnim(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		// This callback implements the __eq metamethod, which passes exactly the two operands.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// The comparison uses UnityEngine.Object's == operator. A value in either slot that is not
		// a UnityEngine.Object becomes null through the as cast. As a result, two such values
		// compare equal.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		// One boolean result is pushed, so the callback returns 1.
		return 1;
	}
}
