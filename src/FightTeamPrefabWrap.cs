/*
 * Exposes FightTeamPrefab to Lua scripts. Register builds one table of callable methods and one of
 * property accessors, then hands both to LuaScriptMgr.RegisterLib under the name FightTeamPrefab.
 * Every callback receives the Lua state, reads its arguments from fixed stack slots, calls the
 * matching FightTeamPrefab member and returns how many values it pushed back. Property getters and
 * setters look up the instance in slot 1 and raise a Lua error naming the member when it is
 * missing. Methods take their instance through GetNetObjectSelf after checking the exact argument
 * count. The class keeps no state beyond the cached Type handed out by GetClassType.
 */
using System;
using Object = UnityEngine.Object;
using LuaInterface;
using System.Collections.Generic;

public class FightTeamPrefabWrap
{
	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	private static Type classType = typeof(FightTeamPrefab);

	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua code calls with its callback. New maps to
		// _CreateFightTeamPrefab, so a Lua call to New is what constructs an instance.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("FetchFellowFightPowers", FetchFellowFightPowers),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("SetIndex", SetIndex),
			new LuaMethod("SetName", SetName),
			new LuaMethod("IsContainsRelationID", IsContainsRelationID),
			new LuaMethod("SetActive", SetActive),
			new LuaMethod("OnEquipUpgrade", OnEquipUpgrade),
			new LuaMethod("SwitchMember", SwitchMember),
			new LuaMethod("GetAnalogCalculation", GetAnalogCalculation),
			new LuaMethod("SetCaptain", SetCaptain),
			new LuaMethod("EquipGem", EquipGem),
			new LuaMethod("SwitchActorEquipment", SwitchActorEquipment),
			new LuaMethod("Sort", Sort),
			new LuaMethod("SetRelation", SetRelation),
			new LuaMethod("IsMember", IsMember),
			new LuaMethod("RequestGlobalTeamInfo", RequestGlobalTeamInfo),
			new LuaMethod("RequestTeamInfo", RequestTeamInfo),
			new LuaMethod("New", _CreateFightTeamPrefab),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field gives a getter and an optional setter. A null setter leaves the property
		// read-only from Lua, so only IsOtherPlayer and CombatPower can be assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Name", get_Name, null),
			new LuaField("TeamIndex", get_TeamIndex, null),
			new LuaField("TeamState", get_TeamState, null),
			new LuaField("IsActive", get_IsActive, null),
			new LuaField("TeamActors", get_TeamActors, null),
			new LuaField("RelationItemID", get_RelationItemID, null),
			new LuaField("Actors", get_Actors, null),
			new LuaField("IsNpc", get_IsNpc, null),
			new LuaField("ActorNumInTeam", get_ActorNumInTeam, null),
			new LuaField("CaptainID", get_CaptainID, null),
			new LuaField("Captain", get_Captain, null),
			new LuaField("IsOtherPlayer", get_IsOtherPlayer, set_IsOtherPlayer),
			new LuaField("CombatPower", get_CombatPower, set_CombatPower),
			new LuaField("CompareCombatPower", get_CompareCombatPower, null),
		};

		// The names in both tables exist on the Lua side only after this call, so it has to run
		// before any script touches FightTeamPrefab.
		LuaScriptMgr.RegisterLib(L, "FightTeamPrefab", typeof(FightTeamPrefab), methods, fields, typeof(object));
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute lets these static methods be handed to native Lua as
	/// function pointers on ahead-of-time compiled platforms; every callback below carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFightTeamPrefab(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only an empty argument list is accepted. New() yields a fresh instance, while New(x)
		// with any argument raises an error instead of ignoring the extra value.
		if (count == 0)
		{
			FightTeamPrefab obj = new FightTeamPrefab();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FightTeamPrefab.New");
		}

		// Zero results are reported for the error branch, which pushes nothing.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		// Slot 1 holds the indexed object, and GetLuaObject maps it back to the C# instance. The
		// explicit cast throws if slot 1 held a C# object of another type; a null simply passes
		// through to the check below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A Lua table in slot 1 means a plain table was indexed with a name it lacks, so the
			// message reports an unknown member; any other type gets the nil-value message. Every
			// getter and setter below repeats this same check.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TeamIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TeamIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TeamIndex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TeamIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TeamState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TeamState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TeamState on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TeamState);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsActive(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsActive");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsActive on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsActive);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TeamActors(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TeamActors");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TeamActors on a nil value");
			}
		}

		// Array-valued properties go through PushArray, unlike the scalar ones, which are passed
		// to Push.
		LuaScriptMgr.PushArray(L, obj.TeamActors);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RelationItemID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RelationItemID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RelationItemID on a nil value");
			}
		}

		// RelationItemID and Captain are pushed with PushObject, the same call New uses to hand a
		// fresh instance to Lua.
		LuaScriptMgr.PushObject(L, obj.RelationItemID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Actors(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Actors");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Actors on a nil value");
			}
		}

		LuaScriptMgr.PushArray(L, obj.Actors);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsNpc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsNpc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsNpc on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsNpc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActorNumInTeam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActorNumInTeam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActorNumInTeam on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActorNumInTeam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CaptainID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CaptainID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CaptainID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CaptainID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Captain(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Captain");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Captain on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.Captain);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsOtherPlayer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsOtherPlayer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsOtherPlayer on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsOtherPlayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CombatPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CombatPower");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CombatPower on a nil value");
			}
		}

		// CombatPower is the one property pushed with PushValue; its setter reads the value back
		// as an SInt.
		LuaScriptMgr.PushValue(L, obj.CombatPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CompareCombatPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CompareCombatPower");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CompareCombatPower on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CompareCombatPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsOtherPlayer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsOtherPlayer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsOtherPlayer on a nil value");
			}
		}

		// A property assignment reaches the setter with the object in slot 1, the key in slot 2
		// and the new value in slot 3. That is why the value is read from slot 3 and not slot 2.
		obj.IsOtherPlayer = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CombatPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CombatPower");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CombatPower on a nil value");
			}
		}

		// The assigned value is fetched from slot 3 with SInt as the expected type, so Lua has to
		// supply a value of that type.
		obj.CombatPower = (SInt)LuaScriptMgr.GetNetObject(L, 3, typeof(SInt));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FetchFellowFightPowers(IntPtr L)
	{
		// The count includes self, so 1 means no arguments beyond the instance, as in
		// team:FetchFellowFightPowers().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf resolves the receiver in slot 1 under the type name FightTeamPrefab.
		// Every method below repeats this step before reading its own arguments.
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		List<int[]> o = obj.FetchFellowFightPowers();
		// The whole List<int[]> goes to PushObject as a single value, not through PushArray as the
		// array-valued fields do.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		// Nothing is pushed after Dispose, so the Lua call returns no value.
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		// GetNumber returns the Lua number as floating point, and the cast truncates toward zero.
		// For example, 2.9 becomes 2 and -2.9 becomes -2. The same narrowing applies to every int
		// and long argument below.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetIndex(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetName(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsContainsRelationID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The bool result is pushed back, so the Lua call yields true or false directly.
		bool o = obj.IsContainsRelationID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetActive(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEquipUpgrade(IntPtr L)
	{
		// Four slots hold the instance, one int and two longs. The numbers are read from slots 2
		// to 4 in the order OnEquipUpgrade takes them, so swapped arguments in Lua reach the wrong
		// parameters without any check.
		LuaScriptMgr.CheckArgsCount(L, 4);
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		long arg1 = (long)LuaScriptMgr.GetNumber(L, 3);
		long arg2 = (long)LuaScriptMgr.GetNumber(L, 4);
		obj.OnEquipUpgrade(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchMember(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SwitchMember(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAnalogCalculation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		// Both actors come from slots 2 and 3 through GetNetObject with PlayerActor as the
		// expected type. The int result is then pushed as the single return value.
		PlayerActor arg0 = (PlayerActor)LuaScriptMgr.GetNetObject(L, 2, typeof(PlayerActor));
		PlayerActor arg1 = (PlayerActor)LuaScriptMgr.GetNetObject(L, 3, typeof(PlayerActor));
		int o = obj.GetAnalogCalculation(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCaptain(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The second argument is read with GetBoolean, so Lua calls this as SetCaptain(number,
		// boolean), with self making up the third slot.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetCaptain(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipGem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		long arg1 = (long)LuaScriptMgr.GetNumber(L, 3);
		// Slot 2 is narrowed to int and slot 3 to long, matching the parameter types of EquipGem.
		obj.EquipGem(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchActorEquipment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		// Same layout as OnEquipUpgrade: one int followed by two longs, with four slots counting
		// self.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		long arg1 = (long)LuaScriptMgr.GetNumber(L, 3);
		long arg2 = (long)LuaScriptMgr.GetNumber(L, 4);
		obj.SwitchActorEquipment(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Sort(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		// Sort takes only the instance and returns nothing to Lua; SetRelation below has the same
		// shape.
		obj.Sort();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRelation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		obj.SetRelation();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsMember(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The membership test pushes its bool back as the single return value.
		bool o = obj.IsMember(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGlobalTeamInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		long arg1 = (long)LuaScriptMgr.GetNumber(L, 3);
		// Takes an int and a long and pushes the int result back to Lua. RequestTeamInfo below
		// does the same with a single long.
		int o = obj.RequestGlobalTeamInfo(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestTeamInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FightTeamPrefab obj = (FightTeamPrefab)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightTeamPrefab");
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		// A single long from slot 2; the count of 2 covers self plus this argument.
		int o = obj.RequestTeamInfo(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
