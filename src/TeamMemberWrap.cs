/*
 * Exposes TeamMember to Lua through a method table and four properties. Register binds actor, gem,
 * equipment and switching operations as methods, and ActorId, IsCaptain, Actor and Equipments as
 * fields. ActorId and Equipments have getters only. The getter and setter callbacks share one
 * pattern: fetch the object from slot 1, raise a Lua error when it is not a TeamMember, then read
 * or write the property. Method callbacks check the exact argument count, convert Lua numbers to
 * the C# types the method expects, and return the number of values pushed.
 */
using System;
using LuaInterface;

public class TeamMemberWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("RefreshActor", RefreshActor),
			new LuaMethod("SetActorPrePare", SetActorPrePare),
			new LuaMethod("SetActorUnPrePare", SetActorUnPrePare),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("InitEquipments", InitEquipments),
			new LuaMethod("InitGems", InitGems),
			new LuaMethod("EquipGem", EquipGem),
			new LuaMethod("SwitchMemberDown", SwitchMemberDown),
			new LuaMethod("SwitchMemberOn", SwitchMemberOn),
			new LuaMethod("SwitchMember", SwitchMember),
			new LuaMethod("OnEquipUpgrade", OnEquipUpgrade),
			new LuaMethod("SwitchEquipment", SwitchEquipment),
			new LuaMethod("New", _CreateTeamMember),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null in the setter position makes the field read-only from Lua; here that applies to
		// ActorId and Equipments.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ActorId", get_ActorId, null),
			new LuaField("IsCaptain", get_IsCaptain, set_IsCaptain),
			new LuaField("Actor", get_Actor, set_Actor),
			new LuaField("Equipments", get_Equipments, null),
		};

		// Registered with object as the base type, so no other wrapped class is its parent in Lua.
		LuaScriptMgr.RegisterLib(L, "TeamMember", typeof(TeamMember), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTeamMember(IntPtr L)
	{
		// Only the one-argument form is accepted; any other count, including zero, raises a Lua
		// error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// The actor id is truncated from the Lua double, so 7.9 constructs a member for actor
			// 7.
			int actorid = (int)LuaScriptMgr.GetNumber(L, 1);
			TeamMember obj = new TeamMember(actorid);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: TeamMember.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Static field initializers run before the class is first used, so classType is set before
	/// GetClassType can push it.
	/// </summary>
	static Type classType = typeof(TeamMember);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActorId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TeamMember obj = (TeamMember)o;

		// The error text depends on what slot 1 holds: a Lua table that is not a TeamMember gets
		// "unknown member name", while nil or other values get the nil-index message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ActorId");
			else
				LuaDLL.luaL_error(L, "attempt to index ActorId on a nil value");
		}

		// ActorId is pushed as a plain Lua value.
		LuaScriptMgr.Push(L, obj.ActorId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsCaptain(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TeamMember obj = (TeamMember)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsCaptain");
			else
				LuaDLL.luaL_error(L, "attempt to index IsCaptain on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsCaptain);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Actor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TeamMember obj = (TeamMember)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Actor");
			else
				LuaDLL.luaL_error(L, "attempt to index Actor on a nil value");
		}

		// Actor is pushed as an object reference rather than a plain value.
		LuaScriptMgr.PushObject(L, obj.Actor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Equipments(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TeamMember obj = (TeamMember)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Equipments");
			else
				LuaDLL.luaL_error(L, "attempt to index Equipments on a nil value");
		}

		// The Equipments array is pushed with PushArray, as one Lua value.
		LuaScriptMgr.PushArray(L, obj.Equipments);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsCaptain(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TeamMember obj = (TeamMember)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsCaptain");
			else
				LuaDLL.luaL_error(L, "attempt to index IsCaptain on a nil value");
		}

		// The assigned value is read from stack slot 3, not slot 2, and converted with GetBoolean.
		obj.IsCaptain = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Actor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TeamMember obj = (TeamMember)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Actor");
			else
				LuaDLL.luaL_error(L, "attempt to index Actor on a nil value");
		}

		// The new value in slot 3 must convert to a PlayerActor through GetNetObject.
		obj.Actor = (PlayerActor)LuaScriptMgr.GetNetObject(L, 3, typeof(PlayerActor));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshActor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TeamMember obj = (TeamMember)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamMember");
		obj.RefreshActor();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActorPrePare(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TeamMember obj = (TeamMember)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamMember");
		obj.SetActorPrePare();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActorUnPrePare(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TeamMember obj = (TeamMember)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamMember");
		obj.SetActorUnPrePare();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TeamMember obj = (TeamMember)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamMember");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitEquipments(IntPtr L)
	{
		// Takes the receiver plus two arrays, so three arguments in total.
		LuaScriptMgr.CheckArgsCount(L, 3);
		TeamMember obj = (TeamMember)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamMember");
		// Ids are read as 64-bit integers and levels as 32-bit ones; InitEquipments receives both
		// arrays as they were read.
		System.Int64[] equipids = LuaScriptMgr.GetArrayNumber<System.Int64>(L, 2);
		System.Int32[] levels = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
		obj.InitEquipments(equipids,levels);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitGems(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TeamMember obj = (TeamMember)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamMember");
		System.Int64[] gemids = LuaScriptMgr.GetArrayNumber<System.Int64>(L, 2);
		// Gem ids and indices are read as two separate arrays; their lengths are not compared
		// here.
		System.Int32[] indices = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
		obj.InitGems(gemids,indices);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipGem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TeamMember obj = (TeamMember)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamMember");
		// Lua numbers are doubles, so a guid is exact only up to 2^53 before the long cast.
		long guid = (long)LuaScriptMgr.GetNumber(L, 2);
		obj.EquipGem(guid);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchMemberDown(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TeamMember obj = (TeamMember)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamMember");
		obj.SwitchMemberDown();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchMemberOn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TeamMember obj = (TeamMember)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamMember");
		obj.SwitchMemberOn();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchMember(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TeamMember obj = (TeamMember)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamMember");
		// State is passed to SwitchMember as a truncated int, so 1.5 becomes 1.
		int state = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SwitchMember(state);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEquipUpgrade(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TeamMember obj = (TeamMember)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamMember");
		// The old id comes from slot 2 and the new id from slot 3, and they are passed to
		// OnEquipUpgrade in that order.
		long oldid = (long)LuaScriptMgr.GetNumber(L, 2);
		long newid = (long)LuaScriptMgr.GetNumber(L, 3);
		obj.OnEquipUpgrade(oldid,newid);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchEquipment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TeamMember obj = (TeamMember)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamMember");
		// As with OnEquipUpgrade, slot 2 is the guid being replaced and slot 3 the one replacing
		// it; swapping them at the Lua call site swaps the roles.
		long oldGuid = (long)LuaScriptMgr.GetNumber(L, 2);
		long newGuid = (long)LuaScriptMgr.GetNumber(L, 3);
		obj.SwitchEquipment(oldGuid,newGuid);
		return 0;
	}
}
