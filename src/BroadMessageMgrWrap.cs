/*
 * Exposes BroadMessageMgr to Lua scripts through LuaInterface. Register builds a table of method
 * callbacks and a table of field accessors, then hands both to LuaScriptMgr.RegisterLib under the
 * Lua name "BroadMessageMgr". Each callback follows the same pattern: it reads the receiver from
 * Lua stack index 1 and any arguments from the slots after it, calls the matching member on the
 * managed object, pushes any results, and returns how many values it pushed. Lua cannot construct
 * an instance, because New raises an error, so scripts reach the manager through the read-only
 * Instance field.
 */
using System;
using LuaInterface;

/// <summary>
/// Every callback here is static and stateless, and the only shared value is classType. All
/// per-call data travels on the Lua stack.
/// </summary>
public class BroadMessageMgrWrap
{
	/// <summary>
	/// Register BroadMessageMgr class to LUA.
	/// </summary>
	/// <param name="L">The Lua state.</param>
	public static void Register(System.IntPtr L)
	{
		// Each entry pairs the name Lua scripts call with its C# callback. "New" is bound to a
		// callback that only raises an error, so listing it here does not make construction
		// possible.
		LuaMethod[] methods = 
		{
			new LuaMethod("Init", Init),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("GetMsgCount", GetMsgCount),
			new LuaMethod("GetGMNoticeCount", GetGMNoticeCount),
			new LuaMethod("GetHornQueueCount", GetHornQueueCount),
			new LuaMethod("GetHeadHorn", GetHeadHorn),
			new LuaMethod("GetPlayerName", GetPlayerName),
			new LuaMethod("GetPlayerSpeak", GetPlayerSpeak),
			new LuaMethod("GetPlayerVipLevel", GetPlayerVipLevel),
			new LuaMethod("ClearPlayer", ClearPlayer),
			new LuaMethod("StartNotice", StartNotice),
			new LuaMethod("StartGMNotice", StartGMNotice),
			new LuaMethod("CleanExpiredMsg", CleanExpiredMsg),
			new LuaMethod("Stop", Stop),
			new LuaMethod("Resume", Resume),
			new LuaMethod("AddMessage", AddMessage),
			new LuaMethod("GetHeadMessage", GetHeadMessage),
			new LuaMethod("GetHeadGMNotice", GetHeadGMNotice),
			new LuaMethod("DeleteHeadMessage", DeleteHeadMessage),
			new LuaMethod("ClearList", ClearList),
			new LuaMethod("New", _CreateBroadMessageMgr),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Counter and CounterGMNotice have both a getter and a setter, so scripts can read and
		// assign them. Instance has a null setter, which leaves it readable but not assignable
		// from Lua.
		LuaField[] fields = 
		{
			new LuaField("Counter", get_Counter, set_Counter),
			new LuaField("CounterGMNotice", get_CounterGMNotice, set_CounterGMNotice),
			new LuaField("Instance", get_Instance, null),
		};

		// The typeof(object) argument registers the class with object as its base type.
		LuaScriptMgr.RegisterLib(L, "BroadMessageMgr", typeof(BroadMessageMgr), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBroadMessageMgr(IntPtr L)
	{
		// The callback raises a Lua error for any call to New. The return value exists to satisfy
		// the LuaCSFunction delegate signature.
		LuaDLL.luaL_error(L, "BroadMessageMgr class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// This pushes the System.Type held in classType, not an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Counter(IntPtr L)
	{
		// The instance comes from stack index 1. When that slot holds no managed object, the error
		// text depends on the Lua type there: a table gets "unknown member name", and anything
		// else, such as nil, gets "attempt to index ... on a nil value".
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Counter");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Counter on a nil value");
			}
		}

		// The getter pushes exactly one value and reports 1 to Lua.
		LuaScriptMgr.Push(L, obj.Counter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CounterGMNotice(IntPtr L)
	{
		// Null handling matches get_Counter, with the CounterGMNotice name in both messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CounterGMNotice");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CounterGMNotice on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CounterGMNotice);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// This getter reads nothing from the stack and pushes the static BroadMessageMgr.Instance,
		// so it works whether it is called on the class or on an object.
		LuaScriptMgr.PushObject(L, BroadMessageMgr.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Counter(IntPtr L)
	{
		// Null handling matches the getters. The new value is read from stack index 3, not index
		// 2.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Counter");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Counter on a nil value");
			}
		}

		// The (int) cast truncates toward zero, so assigning 2.7 from Lua stores 2 and assigning
		// -1.5 stores -1.
		obj.Counter = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CounterGMNotice(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CounterGMNotice");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CounterGMNotice on a nil value");
			}
		}

		// The conversion here is the same as in set_Counter, so a fractional value such as 3.9 is
		// stored as 3.
		obj.CounterGMNotice = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// CheckArgsCount requires exactly one stack value, the receiver. GetNetObjectSelf fetches
		// that value as a BroadMessageMgr, using the given class name.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMsgCount(IntPtr L)
	{
		// Overloads are chosen by stack size alone. For example, mgr:GetMsgCount() leaves 1 value
		// on the stack, mgr:GetMsgCount(t) leaves 2, and mgr:GetMsgCount(t, true) leaves 3. Any
		// other count raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
			int o = obj.GetMsgCount();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
			// The second stack slot is fetched as an ENU_MSG_TYPE and passed to the one-argument
			// overload.
			BroadMessageMgr.ENU_MSG_TYPE arg0 = (BroadMessageMgr.ENU_MSG_TYPE)LuaScriptMgr.GetNetObject(L, 2, typeof(BroadMessageMgr.ENU_MSG_TYPE));
			int o = obj.GetMsgCount(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
			BroadMessageMgr.ENU_MSG_TYPE arg0 = (BroadMessageMgr.ENU_MSG_TYPE)LuaScriptMgr.GetNetObject(L, 2, typeof(BroadMessageMgr.ENU_MSG_TYPE));
			// The third slot is read as a boolean and forwarded with the enum to the two-argument
			// overload.
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			int o = obj.GetMsgCount(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: BroadMessageMgr.GetMsgCount");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGMNoticeCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		int o = obj.GetGMNoticeCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHornQueueCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		int o = obj.GetHornQueueCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeadHorn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		// PushArray sends the whole string array to Lua as a single return value.
		string[] o = obj.GetHeadHorn();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		string o = obj.GetPlayerName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerSpeak(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		string o = obj.GetPlayerSpeak();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerVipLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		int o = obj.GetPlayerVipLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearPlayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		obj.ClearPlayer();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartNotice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		// The second stack slot must hold a managed JSONObject, which is passed unchanged to
		// StartNotice.
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.StartNotice(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartGMNotice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		// This callback works like StartNotice but forwards the JSONObject to StartGMNotice
		// instead.
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.StartGMNotice(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CleanExpiredMsg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		obj.CleanExpiredMsg();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Stop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		obj.Stop();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Resume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		obj.Resume();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		// The JSONObject at index 2 is forwarded to AddMessage, and nothing is returned to Lua.
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.AddMessage(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeadMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		string o = obj.GetHeadMessage();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeadGMNotice(IntPtr L)
	{
		// Two stack values are demanded, but only the receiver at index 1 is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		float arg0;
		// The float out parameter has no Lua counterpart, so it becomes a second return value. A
		// call such as local text, f = mgr:GetHeadGMNotice(x) receives the string first and the
		// float second, matching the push order below.
		string o = obj.GetHeadGMNotice(out arg0);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.Push(L, arg0);
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeleteHeadMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		// DeleteHeadMessage takes only the receiver and pushes no results.
		obj.DeleteHeadMessage();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BroadMessageMgr obj = (BroadMessageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "BroadMessageMgr");
		obj.ClearList();
		return 0;
	}

	/// <summary>
	/// Holds the Type that GetClassType hands back to Lua. Its static initializer sets it when the
	/// class is first used.
	/// </summary>
	static Type classType = typeof(BroadMessageMgr);
}
