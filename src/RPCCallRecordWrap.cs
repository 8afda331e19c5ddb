/*
 * Exposes RPCCallRecord to Lua as a library table named RPCCallRecord. Register installs a
 * zero-argument constructor, a class-type query and read-only fields, and Lua then reaches each of
 * them through the callbacks below. Every callback reads its arguments from the stack at L and
 * returns how many results it pushed. The status-code and cooldown fields push literal values held
 * in this wrapper, so Lua sees exactly those numbers, while Instance reads the live singleton on
 * each access.
 */
#pragma warning disable 414
using LuaInterface;

public class RPCCallRecordWrap
{
	static System.Type classType = typeof(RPCCallRecord);
	public static void Register(System.IntPtr L)
	{
		// Each field pairs a getter with a null setter, so Lua can read these values but not
		// assign them; typeof(object) is passed as the base type.
		LuaScriptMgr.RegisterLib(L, "RPCCallRecord", typeof(RPCCallRecord), new LuaMethod[] {
			new LuaMethod("New", _CreateRPCCallRecord),
			new LuaMethod("GetClassType", GetClassType),
		}, new LuaField[] {
			new LuaField("RPC_Call_CD_Time", get_RPC_Call_CD_Time, null),
			new LuaField("PRC_CALL_NONE", get_PRC_CALL_NONE, null),
			new LuaField("RPC_CALL_SUCCESS", get_RPC_CALL_SUCCESS, null),
			new LuaField("RPC_CALL_REQUESTING", get_RPC_CALL_REQUESTING, null),
			new LuaField("RPC_CALL_NOT_CONDITION", get_RPC_CALL_NOT_CONDITION, null),
			new LuaField("RPC_CALL_IN_CD", get_RPC_CALL_IN_CD, null),
			new LuaField("RPC_CALL_ONLY_ONE", get_RPC_CALL_ONLY_ONE, null),
			new LuaField("Instance", get_Instance, null),
		}, typeof(object));
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateRPCCallRecord(System.IntPtr L)
	{
		// lua_gettop counts the arguments on the stack, so any argument at all, as in
		// RPCCallRecord.New(5), takes the error branch instead of constructing.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			RPCCallRecord obj = new RPCCallRecord();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: RPCCallRecord.New");
		}

		// Reached only if control returns from luaL_error; it reports no results to Lua.
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_RPC_Call_CD_Time(System.IntPtr L)
	{
		// This float is written here as a literal and is not read from RPCCallRecord.
		LuaScriptMgr.Push(L, 0.3f);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PRC_CALL_NONE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, -1);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_RPC_CALL_SUCCESS(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 0);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_RPC_CALL_REQUESTING(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 1);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_RPC_CALL_NOT_CONDITION(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 2);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_RPC_CALL_IN_CD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 3);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_RPC_CALL_ONLY_ONE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 4);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		// The singleton is read on every access, so Lua gets whatever object
		// RPCCallRecord.Instance holds at that moment rather than a value cached at registration.
		LuaScriptMgr.PushObject(L, RPCCallRecord.Instance);
		return 1;
	}
}
