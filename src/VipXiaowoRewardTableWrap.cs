/*
 * Exposes VipXiaowoRewardTable to Lua in the same shape as the mall wrapper above. Register passes
 * seven methods and three read-only fields to LuaScriptMgr.RegisterLib under TableBase. Each
 * callback reads its arguments from the Lua stack behind L and returns the count of values it
 * pushed. Getters index the instance at slot 1, and instance methods take self at slot 1. Parser
 * and Converter are static calls that yield an int-keyed dictionary of TableBase entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;
public class VipXiaowoRewardTableWrap
{
	private static LuaMethod[] methods = new LuaMethod[]
	{
		new LuaMethod("Dispose", new LuaInterface.LuaCSFunction(VipXiaowoRewardTableWrap.Dispose)),
		new LuaMethod("Serialize", new LuaInterface.LuaCSFunction(VipXiaowoRewardTableWrap.Serialize)),
		new LuaMethod("Deserialize", new LuaInterface.LuaCSFunction(VipXiaowoRewardTableWrap.Deserialize)),
		new LuaMethod("Parser", new LuaInterface.LuaCSFunction(VipXiaowoRewardTableWrap.Parser)),
		new LuaMethod("Converter", new LuaInterface.LuaCSFunction(VipXiaowoRewardTableWrap.Converter)),
		new LuaMethod("New", new LuaInterface.LuaCSFunction(VipXiaowoRewardTableWrap._CreateVipXiaowoRewardTable)),
		new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(VipXiaowoRewardTableWrap.GetClassType))
	};

	/// <summary>
	/// Getter-only entries with null setters, so OpenLevel, RewardName and Reward can be read but
	/// not assigned from Lua.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("OpenLevel", new LuaInterface.LuaCSFunction(VipXiaowoRewardTableWrap.get_OpenLevel), null),
		new LuaField("RewardName", new LuaInterface.LuaCSFunction(VipXiaowoRewardTableWrap.get_RewardName), null),
		new LuaField("Reward", new LuaInterface.LuaCSFunction(VipXiaowoRewardTableWrap.get_Reward), null)
	};

	private static Type classType = typeof(VipXiaowoRewardTable);

	/// <summary>
	/// Must run against the Lua state before scripts use VipXiaowoRewardTable; typeof(TableBase)
	/// links it to the base registration.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "VipXiaowoRewardTable", typeof(VipXiaowoRewardTable), VipXiaowoRewardTableWrap.methods, VipXiaowoRewardTableWrap.fields, typeof(TableBase));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateVipXiaowoRewardTable(IntPtr L)
	{
		// Only a zero-argument call creates an instance; any argument leads to the
		// invalid-arguments error.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			VipXiaowoRewardTable o = new VipXiaowoRewardTable();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: VipXiaowoRewardTable.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, VipXiaowoRewardTableWrap.classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OpenLevel(IntPtr L)
	{
		// A non-null object of another type makes the cast throw; a null one reaches the split
		// between the unknown-member message for a Lua table and the nil-index message for
		// anything else.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipXiaowoRewardTable vipXiaowoRewardTable = (VipXiaowoRewardTable)luaObject;
		if (vipXiaowoRewardTable == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name OpenLevel");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index OpenLevel on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipXiaowoRewardTable.OpenLevel);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RewardName(IntPtr L)
	{
		// Same lookup and error split as get_OpenLevel, for RewardName.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipXiaowoRewardTable vipXiaowoRewardTable = (VipXiaowoRewardTable)luaObject;
		if (vipXiaowoRewardTable == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name RewardName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index RewardName on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipXiaowoRewardTable.RewardName);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Reward(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipXiaowoRewardTable vipXiaowoRewardTable = (VipXiaowoRewardTable)luaObject;
		if (vipXiaowoRewardTable == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Reward");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Reward on a nil value");
			}
		}
		// Reward is the only member in either wrapper sent through PushArray instead of Push.
		LuaScriptMgr.PushArray(L, vipXiaowoRewardTable.Reward);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		// The instance is the only expected argument, as in obj:Dispose(); nothing is returned to
		// Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipXiaowoRewardTable vipXiaowoRewardTable = (VipXiaowoRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipXiaowoRewardTable");
		vipXiaowoRewardTable.Dispose();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipXiaowoRewardTable vipXiaowoRewardTable = (VipXiaowoRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipXiaowoRewardTable");
		Stream stream = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		// The stream is passed by ref, so whichever stream the variable holds afterward is pushed
		// back as the result.
		vipXiaowoRewardTable.Serialize(ref stream);
		LuaScriptMgr.PushObject(L, stream);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipXiaowoRewardTable vipXiaowoRewardTable = (VipXiaowoRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipXiaowoRewardTable");
		Stream stream = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		// Reads from the stream given at slot 2 and, unlike Serialize, returns no value.
		vipXiaowoRewardTable.Deserialize(stream);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Parser(IntPtr L)
	{
		// Static call with the Stream at slot 1; the resulting dictionary is pushed as one object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Stream stream_p = (Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(Stream));
		Dictionary<int, TableBase> o = VipXiaowoRewardTable.Parser(stream_p);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Any Lua value at slot 1 is handed to VipXiaowoRewardTable.Converter, which decides what
		// it accepts.
		object vars_p = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> o = VipXiaowoRewardTable.Converter(vars_p);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
