/// <summary>
/// Exposes UnlockRequiredTable to Lua scripts. Register binds a no-argument constructor, a type
/// query and three read-only fields into a Lua library named UnlockRequiredTable, with TableBase as
/// its base type. Each callback reads from the Lua stack at L, pushes one value and returns 1, the
/// number of results. The field getters expect the instance at stack index 1.
/// </summary>
public class UnlockRequiredTableWrap
{
	public UnlockRequiredTableWrap ()
	{
	}

	public static void Register (System.IntPtr L)
	{
		// Every field has a null setter, so scripts can read these values but not assign them.
		LuaScriptMgr.RegisterLib (L, "UnlockRequiredTable", typeof(UnlockRequiredTable), new LuaMethod[] {
			new LuaMethod ("New", _CreateUnlockRequiredTable),
			new LuaMethod ("GetClassType", GetClassType)
		}, new LuaField[] {
			new LuaField ("AccessArgument", get_AccessArgument, null),
			new LuaField ("RequiredDesc", get_RequiredDesc, null),
			new LuaField ("UnlockCondition", get_UnlockCondition, null)
		}, typeof(TableBase));
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUnlockRequiredTable (System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop (L);
		// New accepts no arguments. Any argument count above zero raises a Lua error instead of
		// constructing an object.
		if (count == 0) {
			UnlockRequiredTable obj = new UnlockRequiredTable ();
			LuaScriptMgr.PushObject (L, obj);
			return 1;
		} else {
			LuaInterface.LuaDLL.luaL_error (L, "invalid arguments to method: UnlockRequiredTable.New");
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType (System.IntPtr L)
	{
		// Pushes the System.Type held in classType, not an instance.
		LuaScriptMgr.Push (L, classType);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AccessArgument (System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		UnlockRequiredTable obj = (UnlockRequiredTable)o;
		// A null result means index 1 held no UnlockRequiredTable. A plain Lua table gets an
		// unknown-member error, and any other value gets a nil-index error.
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name AccessArgument");
			} else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index AccessArgument on a nil value");
			}
		}
		LuaScriptMgr.PushObject (L, obj.AccessArgument);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_RequiredDesc (System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		UnlockRequiredTable obj = (UnlockRequiredTable)o;
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name RequiredDesc");
			} else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index RequiredDesc on a nil value");
			}
		}
		// RequiredDesc goes through Push, while the other two fields use PushObject.
		LuaScriptMgr.Push (L, obj.RequiredDesc);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UnlockCondition (System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		UnlockRequiredTable obj = (UnlockRequiredTable)o;
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name UnlockCondition");
			} else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index UnlockCondition on a nil value");
			}
		}
		LuaScriptMgr.PushObject (L, obj.UnlockCondition);
		return 1;
	}
	/// <summary>
	/// classType is set once and shared by every GetClassType call.
	/// </summary>
	static System.Type classType = typeof(UnlockRequiredTable);
}
