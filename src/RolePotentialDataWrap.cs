/// <summary>
/// Exposes RolePotentialData to Lua: Register binds five Lua names to static callbacks, with no
/// fields and object as the base type. Each callback reads its arguments from the Lua stack at L,
/// calls into RolePotentialData, pushes any result and returns how many values it pushed. Lua code
/// cannot create instances.
/// </summary>
public class RolePotentialDataWrap {
	public RolePotentialDataWrap() {
	}
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("GetStamulateNeed", GetStamulateNeed),
			new LuaMethod("IsAllAttrMax", IsAllAttrMax),
			new LuaMethod("New", _CreateRolePotentialData),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "RolePotentialData", typeof(RolePotentialData), regs, fields, typeof(object));
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateRolePotentialData(System.IntPtr L)
	{
		// Raises a Lua error, so calling New from Lua fails.
		LuaInterface.LuaDLL.luaL_error(L, "RolePotentialData class does not have a constructor function");
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Argument 1 must be the RolePotentialData instance, called with colon syntax.
		RolePotentialData obj = (RolePotentialData)LuaScriptMgr.GetNetObjectSelf(L, 1, "RolePotentialData");
		obj.Dispose();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetStamulateNeed(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Lua numbers are cast to int, so fractions are cut off: 2.7 becomes 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Static call, so no instance is read from the stack.
		System.Collections.Generic.List<ItemData> result = RolePotentialData.GetStamulateNeed(arg0, arg1);
		LuaScriptMgr.PushObject(L, result);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsAllAttrMax(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		RolePotentialData obj = (RolePotentialData)LuaScriptMgr.GetNetObjectSelf(L, 1, "RolePotentialData");
		bool result = obj.IsAllAttrMax();
		LuaScriptMgr.Push(L, result);
		return 1;
	}
	static System.Type classType = typeof(RolePotentialData);
}
