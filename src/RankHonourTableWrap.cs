/*
 * Exposes RankHonourTable to Lua with a constructor, a class-type query, GetReward and the
 * read-only fields RHId and Reward, plus Dispose, stream serialization and two static loaders.
 * Instance methods take the row as self in stack slot 1 and a stream or an index in slot 2. Parser
 * reads a System.IO.Stream and Converter accepts any Lua value, and both push a Dictionary<int,
 * TableBase> back to Lua. The return count tells Lua how many results a call leaves: one for
 * queries, loaders and Serialize, and none for Dispose and Deserialize.
 */
#pragma warning disable 414
using LuaInterface;

public class RankHonourTableWrap
{
	static System.Type classType = typeof(RankHonourTable);
	public static void Register(System.IntPtr L)
	{
		// Each entry binds a Lua name to one callback below; the fields have null setters, so RHId
		// and Reward are read-only from Lua.
		LuaScriptMgr.RegisterLib(L, "RankHonourTable", typeof(RankHonourTable), new LuaMethod[] {
			new LuaMethod("GetReward", GetReward),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateRankHonourTable),
			new LuaMethod("GetClassType", GetClassType),
		}, new LuaField[] {
			new LuaField("RHId", get_RHId, null),
			new LuaField("Reward", get_Reward, null),
		}, typeof(TableBase));
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateRankHonourTable(System.IntPtr L)
	{
		// Only a call with no arguments builds a new row; any argument raises the error instead.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			RankHonourTable obj = new RankHonourTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: RankHonourTable.New");
		}

		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_RHId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RankHonourTable obj = (RankHonourTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A bare Lua table in slot 1 is reported as an unknown member, and any other value as
			// indexing nil.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RHId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RHId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.RHId);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Reward(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RankHonourTable obj = (RankHonourTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Reward");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Reward on a nil value");
			}
		}

		// PushArray hands Reward to Lua as an array, matching the challenge-reward wrapper.
		LuaScriptMgr.PushArray(L, obj.Reward);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetReward(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		RankHonourTable obj = (RankHonourTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RankHonourTable");
		// The index is truncated to int, so 4.6 gives 4.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ItemData o = obj.GetReward(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Dispose runs on the row in slot 1 and nothing is pushed, so the Lua call returns no
		// values.
		RankHonourTable obj = (RankHonourTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RankHonourTable");
		obj.Dispose();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Serialize(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		RankHonourTable obj = (RankHonourTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RankHonourTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Serialize takes the stream by ref, so arg0 is pushed only after the call, and Lua
		// receives whatever stream the variable holds then, which may differ from the one passed
		// in.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Deserialize(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		RankHonourTable obj = (RankHonourTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RankHonourTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Deserialize is called on the existing row with the stream, and nothing is pushed, so Lua
		// gets no return value.
		obj.Deserialize(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Parser(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Parser is static, so slot 1 holds the stream itself and there is no self object.
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		System.Collections.Generic.Dictionary<int, TableBase> o = RankHonourTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Converter(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject accepts any Lua value and no type check happens here, so Converter alone
		// decides which inputs it can turn into the dictionary.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		System.Collections.Generic.Dictionary<int, TableBase> o = RankHonourTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
