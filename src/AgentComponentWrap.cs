/*
 * Exposes AgentComponent to Lua scripts through the LuaInterface binding layer. Register builds a
 * table of callable methods and a table of property accessors, then hands both to
 * LuaScriptMgr.RegisterLib under the name AgentComponent with MonoBehaviour as the base type. Each
 * callback receives the Lua state and reads its arguments from numbered stack slots, with the
 * target object in slot 1. It then calls or touches the matching C# member, pushes any result and
 * returns how many values it pushed. Every field getter and setter uses the same guard, which
 * turns a missing target into a Lua error whose text depends on whether slot 1 held a table.
 */
using System;
using LuaInterface;

public class AgentComponentWrap
{
	/// <summary>
	/// Lua code indexes the exact string names in both arrays, so renaming an entry breaks any
	/// script that still uses the old name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The entry named __eq lets Lua_Eq serve as Lua's equality metamethod, so == between
		// wrapped values in Lua is decided by Unity object equality.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("GotoNextStep", new LuaCSFunction(AgentComponentWrap.GotoNextStep)),
			new LuaMethod("HorizontalAngle", new LuaCSFunction(AgentComponentWrap.HorizontalAngle)),
			new LuaMethod("MakeSmooth", new LuaCSFunction(AgentComponentWrap.MakeSmooth)),
			new LuaMethod("New", new LuaCSFunction(AgentComponentWrap._CreateAgentComponent)),
			new LuaMethod("GetClassType", new LuaCSFunction(AgentComponentWrap.GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(AgentComponentWrap.Lua_Eq))
		};
		// Each LuaField pairs a getter with a setter: reading the name in Lua calls the first, and
		// assigning to it calls the second.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("agent", new LuaCSFunction(AgentComponentWrap.get_agent), new LuaCSFunction(AgentComponentWrap.set_agent)),
			new LuaField("smoothPath", new LuaCSFunction(AgentComponentWrap.get_smoothPath), new LuaCSFunction(AgentComponentWrap.set_smoothPath)),
			new LuaField("showGizmo", new LuaCSFunction(AgentComponentWrap.get_showGizmo), new LuaCSFunction(AgentComponentWrap.set_showGizmo)),
			new LuaField("showPath", new LuaCSFunction(AgentComponentWrap.get_showPath), new LuaCSFunction(AgentComponentWrap.set_showPath)),
			new LuaField("gizmoColorPath", new LuaCSFunction(AgentComponentWrap.get_gizmoColorPath), new LuaCSFunction(AgentComponentWrap.set_gizmoColorPath))
		};
		LuaScriptMgr.RegisterLib(L, "AgentComponent", typeof(AgentComponent), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateAgentComponent(IntPtr L)
	{
		// Calling AgentComponent.New from Lua always raises this error, and no object is built or
		// pushed.
		LuaDLL.luaL_error(L, "AgentComponent class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the cached System.Type held in classType as the single result.
		LuaScriptMgr.Push(L, AgentComponentWrap.classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_agent(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AgentComponent agentComponent = (AgentComponent)luaObject;
		// The null branch tells apart two cases: a plain Lua table in slot 1, which means a lookup
		// of a member this binding does not define, and any other value, which means indexing nil
		// or a value with no mapped object.
		if (agentComponent == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name agent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index agent on a nil value");
			}
		}
		// agent is pushed as a general object, while the bool and colour fields below use typed
		// Push overloads.
		LuaScriptMgr.PushObject(L, agentComponent.agent);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_smoothPath(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AgentComponent agentComponent = (AgentComponent)luaObject;
		if (agentComponent == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name smoothPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index smoothPath on a nil value");
			}
		}
		LuaScriptMgr.Push(L, agentComponent.smoothPath);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showGizmo(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AgentComponent agentComponent = (AgentComponent)luaObject;
		if (agentComponent == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name showGizmo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index showGizmo on a nil value");
			}
		}
		LuaScriptMgr.Push(L, agentComponent.showGizmo);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showPath(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AgentComponent agentComponent = (AgentComponent)luaObject;
		if (agentComponent == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name showPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index showPath on a nil value");
			}
		}
		LuaScriptMgr.Push(L, agentComponent.showPath);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gizmoColorPath(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AgentComponent agentComponent = (AgentComponent)luaObject;
		if (agentComponent == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gizmoColorPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gizmoColorPath on a nil value");
			}
		}
		LuaScriptMgr.Push(L, agentComponent.gizmoColorPath);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_agent(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AgentComponent agentComponent = (AgentComponent)luaObject;
		if (agentComponent == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name agent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index agent on a nil value");
			}
		}
		// Setters read the new value from slot 3 because a Lua assignment handler receives the
		// target, then the key, then the value.
		agentComponent.agent = (Agent)LuaScriptMgr.GetNetObject(L, 3, typeof(Agent));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_smoothPath(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AgentComponent agentComponent = (AgentComponent)luaObject;
		if (agentComponent == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name smoothPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index smoothPath on a nil value");
			}
		}
		agentComponent.smoothPath = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showGizmo(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AgentComponent agentComponent = (AgentComponent)luaObject;
		if (agentComponent == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name showGizmo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index showGizmo on a nil value");
			}
		}
		agentComponent.showGizmo = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showPath(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AgentComponent agentComponent = (AgentComponent)luaObject;
		if (agentComponent == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name showPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index showPath on a nil value");
			}
		}
		agentComponent.showPath = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gizmoColorPath(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AgentComponent agentComponent = (AgentComponent)luaObject;
		if (agentComponent == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gizmoColorPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gizmoColorPath on a nil value");
			}
		}
		agentComponent.gizmoColorPath = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GotoNextStep(IntPtr L)
	{
		// Only the component itself is expected on the stack. Nothing is pushed afterwards, so the
		// Lua call returns no values.
		LuaScriptMgr.CheckArgsCount(L, 1);
		AgentComponent agentComponent = (AgentComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AgentComponent");
		agentComponent.GotoNextStep();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HorizontalAngle(IntPtr L)
	{
		// Five stack values are expected: the component in slot 1 and four numbers in slots 2 to
		// 5, passed in that order to HorizontalAngle.
		LuaScriptMgr.CheckArgsCount(L, 5);
		AgentComponent agentComponent = (AgentComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AgentComponent");
		// Lua numbers arrive as doubles and are narrowed to float, losing precision past about
		// seven significant digits; for example, 0.1 becomes 0.100000001490116.
		float x = (float)LuaScriptMgr.GetNumber(L, 2);
		float x2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float x3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float x4 = (float)LuaScriptMgr.GetNumber(L, 5);
		// The float result is pushed back as a Lua number, so the call yields one value.
		float d = agentComponent.HorizontalAngle(x, x2, x3, x4);
		LuaScriptMgr.Push(L, d);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int MakeSmooth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		AgentComponent agentComponent = (AgentComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AgentComponent");
		// Slot 2 is fetched with GetNetObject as a List<Vector3> object, and the list returned by
		// MakeSmooth is pushed back with PushObject.
		System.Collections.Generic.List<UnityEngine.Vector3> netObject = (System.Collections.Generic.List<UnityEngine.Vector3>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.Vector3>));
		System.Collections.Generic.List<UnityEngine.Vector3> smoothed = agentComponent.MakeSmooth(netObject);
		LuaScriptMgr.PushObject(L, smoothed);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts give null for values that are not UnityEngine.Object, so comparing two such
		// values yields true. The == below is Unity's overloaded operator, which also treats a
		// destroyed object as equal to null.
		UnityEngine.Object x = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object y = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool b = x == y;
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// A static initializer sets this Type before any callback that reads it runs.
	/// </summary>
	private static Type classType = typeof(AgentComponent);
}
