/*
 * Exposes BattleTeamData to Lua as a library named "BattleTeamData". Register binds each callback
 * and the read-only PrefabTeamNames field. Every callback reads its arguments off the Lua stack by
 * position, with the instance at index 1, then calls the matching BattleTeamData method and pushes
 * any result back. The int each callback returns is the number of values it pushed, which Lua
 * takes as its result count. Register has to run on a Lua state before scripts there can use these
 * names.
 */
using System;
using LuaInterface;

public class BattleTeamDataWrap
{
	public static void Register(IntPtr L)
	{
		// Lua constructs instances through "New", which maps to _CreateBattleTeamData rather than
		// to a name matching the C# constructor.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Save", Save),
			new LuaMethod("Load", Load),
			new LuaMethod("GetTeamByType", GetTeamByType),
			new LuaMethod("GetCaptainID", GetCaptainID),
			new LuaMethod("GetTeamPlayerActorByType", GetTeamPlayerActorByType),
			new LuaMethod("SetTeamByType", SetTeamByType),
			new LuaMethod("SetPrefabTeam", SetPrefabTeam),
			new LuaMethod("RemovePrefabTeam", RemovePrefabTeam),
			new LuaMethod("GetPrefabTeamData", GetPrefabTeamData),
			new LuaMethod("GetPrefabTeamCaptain", GetPrefabTeamCaptain),
			new LuaMethod("CreatePrefabTeam", CreatePrefabTeam),
			new LuaMethod("New", _CreateBattleTeamData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The setter slot is null, so Lua can read PrefabTeamNames but has no setter for it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("PrefabTeamNames", get_PrefabTeamNames, null),
		};

		LuaScriptMgr.RegisterLib(L, "BattleTeamData", typeof(BattleTeamData), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBattleTeamData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments constructs an instance; BattleTeamData.New(5) has a count
		// of 1 and raises a Lua error instead.
		if (count == 0)
		{
			BattleTeamData obj = new BattleTeamData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: BattleTeamData.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type cached in classType, so Lua receives the .NET Type object and not an
		// instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PrefabTeamNames(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleTeamData obj = (BattleTeamData)o;

		// The cast yields null when index 1 holds no wrapped object. The error text then depends
		// on the Lua type: a table means the field was looked up on a plain table, and anything
		// else is reported as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PrefabTeamNames");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PrefabTeamNames on a nil value");
			}
		}

		// The whole PrefabTeamNames array is pushed through PushArray on every read.
		LuaScriptMgr.PushArray(L, obj.PrefabTeamNames);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Save(IntPtr L)
	{
		// Only the instance is accepted, so a call with any extra argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleTeamData obj = (BattleTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleTeamData");
		obj.Save();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleTeamData obj = (BattleTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleTeamData");
		obj.Load();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTeamByType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleTeamData obj = (BattleTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleTeamData");
		// The cast truncates the Lua number toward zero, so a team type of 2.7 is passed as 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int[] o = obj.GetTeamByType(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCaptainID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleTeamData obj = (BattleTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleTeamData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetCaptainID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTeamPlayerActorByType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleTeamData obj = (BattleTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleTeamData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		PlayerActor[] o = obj.GetTeamPlayerActorByType(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTeamByType(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Two overloads share a count of four, the instance plus three arguments, and are told
		// apart by the type of argument 3. The PlayerActor array is checked first and the int
		// array second, and any other shape falls through to the Lua error.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(BattleTeamData), typeof(int), typeof(PlayerActor[]), typeof(int)))
		{
			BattleTeamData obj = (BattleTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleTeamData");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			PlayerActor[] arg1 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 3);
			int arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			obj.SetTeamByType(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(BattleTeamData), typeof(int), typeof(int[]), typeof(int)))
		{
			BattleTeamData obj = (BattleTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleTeamData");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			// In this branch argument 3 is read as an array of numbers, each converted to int.
			int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 3);
			int arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			obj.SetTeamByType(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: BattleTeamData.SetTeamByType");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPrefabTeam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		BattleTeamData obj = (BattleTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleTeamData");
		// Prefab teams are keyed by the string name Lua passes at index 2. The same key is read by
		// RemovePrefabTeam, GetPrefabTeamData and GetPrefabTeamCaptain.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.SetPrefabTeam(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemovePrefabTeam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleTeamData obj = (BattleTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleTeamData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.RemovePrefabTeam(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPrefabTeamData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleTeamData obj = (BattleTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleTeamData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int[] o = obj.GetPrefabTeamData(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPrefabTeamCaptain(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleTeamData obj = (BattleTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleTeamData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int o = obj.GetPrefabTeamCaptain(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreatePrefabTeam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleTeamData obj = (BattleTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleTeamData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The string that CreatePrefabTeam returns is pushed back to Lua as the call's single
		// result.
		string o = obj.CreatePrefabTeam(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Created once per process and reused by every GetClassType call.
	/// </summary>
	static Type classType = typeof(BattleTeamData);
}
