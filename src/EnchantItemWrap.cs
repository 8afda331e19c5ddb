/// <summary>
/// Exposes the C# EnchantItem type to Lua as a library named "EnchantItem", registered with
/// VirtualItem as its base type. Register binds a constructor ("New"), GetClassType, and five
/// read-only property getters. Each getter maps stack slot 1 back to its EnchantItem and pushes one
/// value. A missing object raises a Lua error whose text depends on whether a table or another
/// value was indexed.
/// </summary>
public class EnchantItemWrap
{
	public static void Register(System.IntPtr L)
	{
		// The array length of two must match the slots filled below.
		LuaMethod[] methods = new LuaMethod[2];
		methods[0] = new LuaMethod("New", new LuaInterface.LuaCSFunction(EnchantItemWrap._CreateEnchantItem));
		methods[1] = new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(EnchantItemWrap.GetClassType));
		LuaField[] fields = new LuaField[]
		{
			new LuaField("BuffID", new LuaInterface.LuaCSFunction(EnchantItemWrap.get_BuffID), null),
			new LuaField("EnchantDescribe", new LuaInterface.LuaCSFunction(EnchantItemWrap.get_EnchantDescribe), null),
			new LuaField("NeedBadgeStar", new LuaInterface.LuaCSFunction(EnchantItemWrap.get_NeedBadgeStar), null),
			new LuaField("ConsumeItem", new LuaInterface.LuaCSFunction(EnchantItemWrap.get_ConsumeItem), null),
			new LuaField("PrefixName", new LuaInterface.LuaCSFunction(EnchantItemWrap.get_PrefixName), null)
		};
		// Passing typeof(VirtualItem) as the base type registers EnchantItem under VirtualItem.
		LuaScriptMgr.RegisterLib(L, "EnchantItem", typeof(EnchantItem), methods, fields, typeof(VirtualItem));
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateEnchantItem(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		EnchantItem o;
		// Exactly one argument, the enchant id, is accepted; any other count reaches the error
		// call.
		if (count == 1)
		{
			// The Lua number is truncated to int, so 12.8 becomes id 12.
			int enchantID = (int)LuaScriptMgr.GetNumber(L, 1);
			o = new EnchantItem(enchantID);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: EnchantItem.New");
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, EnchantItemWrap.classType);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_BuffID(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		// A cast of a non-null object of another type throws InvalidCastException before the null
		// test.
		EnchantItem enchantItem = (EnchantItem)luaObject;
		if (enchantItem == null)
		{
			// A table without this member gets "unknown member name"; any other non-object value
			// gets the nil-index message.
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name BuffID");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index BuffID on a nil value");
			}
		}
		LuaScriptMgr.Push(L, enchantItem.BuffID);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EnchantDescribe(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		EnchantItem enchantItem = (EnchantItem)luaObject;
		if (enchantItem == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EnchantDescribe");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EnchantDescribe on a nil value");
			}
		}
		LuaScriptMgr.Push(L, enchantItem.EnchantDescribe);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_NeedBadgeStar(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		EnchantItem enchantItem = (EnchantItem)luaObject;
		if (enchantItem == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name NeedBadgeStar");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index NeedBadgeStar on a nil value");
			}
		}
		LuaScriptMgr.Push(L, enchantItem.NeedBadgeStar);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ConsumeItem(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		EnchantItem enchantItem = (EnchantItem)luaObject;
		if (enchantItem == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ConsumeItem");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ConsumeItem on a nil value");
			}
		}
		// ConsumeItem is pushed with PushArray, so Lua receives it as an array value rather than a
		// single object.
		LuaScriptMgr.PushArray(L, enchantItem.ConsumeItem);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PrefixName(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		EnchantItem enchantItem = (EnchantItem)luaObject;
		if (enchantItem == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name PrefixName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index PrefixName on a nil value");
			}
		}
		LuaScriptMgr.Push(L, enchantItem.PrefixName);
		return 1;
	}
	/// <summary>
	/// Cached type returned by GetClassType for Lua-side typeof queries.
	/// </summary>
	private static System.Type classType = typeof(EnchantItem);
}
