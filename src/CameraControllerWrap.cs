/*
 * Exposes the Unity component CameraController to Lua. Register adds a CameraController library
 * whose methods and field accessors are static callbacks that receive the Lua state pointer. Each
 * callback reads its arguments from fixed stack slots, converts them to C# values, calls into the
 * component and pushes any result back. Each one returns the count of values it pushed.
 */
using LuaInterface;

public class CameraControllerWrap
{
	/// <summary>
	/// Cached type that GetClassType pushes, so Lua scripts can obtain the System.Type of
	/// CameraController.
	/// </summary>
	private static System.Type classType = typeof(CameraController);

	public static void Register(System.IntPtr L)
	{
		// Each field entry pairs a getter with a setter, and the last argument gives MonoBehaviour
		// as the base type of the registered library.
		LuaScriptMgr.RegisterLib(L, "CameraController", typeof(CameraController), new LuaMethod[]
		{
			new LuaMethod("ChangePosition", ChangePosition),
			new LuaMethod("New", _CreateCameraController),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		}, new LuaField[]
		{
			new LuaField("m_nowcameracount", get_m_nowcameracount, set_m_nowcameracount),
			new LuaField("m_cameracount", get_m_cameracount, set_m_cameracount)
		}, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateCameraController(System.IntPtr L)
	{
		// luaL_error raises a Lua error, so calling New from Lua fails rather than creating an
		// instance.
		LuaDLL.luaL_error(L, "CameraController class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_nowcameracount(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CameraController selfObject = (CameraController)obj;

		// A null self comes from either a plain table or a non-object value such as nil, and the
		// error message names which of the two it was.
		if (selfObject == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_nowcameracount");
			else
				LuaDLL.luaL_error(L, "attempt to index m_nowcameracount on a nil value");
		}

		// One value is pushed, the stored float widened to a Lua number.
		LuaScriptMgr.Push(L, selfObject.m_nowcameracount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_cameracount(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CameraController selfObject = (CameraController)obj;

		if (selfObject == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_cameracount");
			else
				LuaDLL.luaL_error(L, "attempt to index m_cameracount on a nil value");
		}

		LuaScriptMgr.Push(L, selfObject.m_cameracount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_nowcameracount(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CameraController selfObject = (CameraController)obj;

		if (selfObject == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_nowcameracount");
			else
				LuaDLL.luaL_error(L, "attempt to index m_nowcameracount on a nil value");
		}

		// Slot 3 holds the assigned value, with slot 2 holding the field name as in a __newindex
		// call. The Lua double is narrowed to float, so 0.1 is stored as about 0.1000000015.
		selfObject.m_nowcameracount = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_cameracount(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CameraController selfObject = (CameraController)obj;

		if (selfObject == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_cameracount");
			else
				LuaDLL.luaL_error(L, "attempt to index m_cameracount on a nil value");
		}

		selfObject.m_cameracount = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ChangePosition(System.IntPtr L)
    {
        // Exactly three values are required: the component as self, then the two numbers passed on
        // as floats.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CameraController obj = (CameraController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CameraController");
        float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
        obj.ChangePosition(arg0, arg1);
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, which also treats a destroyed object as
		// equal to null.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
