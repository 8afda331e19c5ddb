/*
 * Exposes NpcPlayerActor to Lua scripts through the LuaInterface binding layer. Register pairs
 * Lua-visible names with the static callbacks below and hands both tables to
 * LuaScriptMgr.RegisterLib, naming PlayerActor as the base type. Each callback receives the Lua
 * state, reads its arguments from the stack (index 1 is the receiver for instance members), calls
 * the matching NpcPlayerActor member, pushes any result and returns how many values it pushed. The
 * property getters all follow one pattern: they fetch the object at index 1 and raise a Lua error
 * if it is null. Overloaded methods pick a C# overload by argument count, and Initialize also
 * checks argument types.
 */
using System;
using LuaInterface;

public class NpcPlayerActorWrap
{
	/// <summary>
	/// Binds script-facing names to the callbacks in this class. The string in each LuaMethod or
	/// LuaField is the name Lua code uses, so changing a string here changes the script API even
	/// though the C# member keeps its name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// "New" maps to _CreateNpcPlayerActor, so scripts build an instance with
		// NpcPlayerActor.New(id) rather than through a C# constructor name.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Initialize", Initialize),
			new LuaMethod("SetAttributeNPC", SetAttributeNPC),
			new LuaMethod("SetSkillLevels", SetSkillLevels),
			new LuaMethod("New", _CreateNpcPlayerActor),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every field passes null as its setter, so these bindings only let Lua read the values.
		// None of them let Lua assign.
		LuaField[] fields = new LuaField[]{
			new LuaField("NpcData", get_NpcData, null),
			new LuaField("NPCID", get_NPCID, null),
			new LuaField("IsNpc", get_IsNpc, null),
			new LuaField("IsElite", get_IsElite, null),
			new LuaField("IsBoss", get_IsBoss, null),
			new LuaField("IsImmunityHitFly", get_IsImmunityHitFly, null),
			new LuaField("IsImmunityHitBack", get_IsImmunityHitBack, null),
			new LuaField("IsDisableMove", get_IsDisableMove, null),
			new LuaField("Power", get_Power, null),
			new LuaField("Agility", get_Agility, null),
			new LuaField("Intelligence", get_Intelligence, null),
			new LuaField("Physique", get_Physique, null),
			new LuaField("Perception", get_Perception, null),
			new LuaField("Life", get_Life, null),
			new LuaField("Attack", get_Attack, null),
			new LuaField("Defense", get_Defense, null),
			new LuaField("MagicAttack", get_MagicAttack, null),
			new LuaField("MagicDefense", get_MagicDefense, null),
			new LuaField("Crit", get_Crit, null),
			new LuaField("Accuracy", get_Accuracy, null),
			new LuaField("CompareCombatPower", get_CompareCombatPower, null),
		};

		// Registers the tables under the Lua name "NpcPlayerActor" and names PlayerActor as the
		// base type after the two tables.
		LuaScriptMgr.RegisterLib(L, "NpcPlayerActor", typeof(NpcPlayerActor), regs, fields, typeof(PlayerActor));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateNpcPlayerActor(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which is the argument count for this
		// call.
		int count = LuaDLL.lua_gettop(L);

		// Only the one-argument form is accepted. NpcPlayerActor.New(1001) gives count 1, but
		// colon syntax NpcPlayerActor:New(1001) passes the table as an extra first argument,
		// making count 2, so it hits the error branch.
		if (count == 1)
		{
			// GetNumber returns a Lua number as a double, and the int cast truncates toward zero,
			// so 12.9 becomes 12 and -3.5 becomes -3.
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			NpcPlayerActor obj = new NpcPlayerActor(id);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return to this code, so the return 0
			// below is reached only in form.
			LuaDLL.luaL_error(L, "invalid arguments to method: NpcPlayerActor.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached classType so scripts can get the System.Type of NpcPlayerActor.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NpcData(IntPtr L)
	{
		// Index 1 holds the value being indexed, which for obj.NpcData in Lua is obj itself. A
		// null result sends control to the error branch.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table at index 1 means the lookup reached a plain Lua table instead of a wrapped
			// object, so the message reports an unknown member. Any other type, such as nil, gets
			// the nil-index message.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NpcData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NpcData on a nil value");
			}
		}

		// This line runs only when obj is non-null, because both error calls above leave the
		// function. PushObject is used here for the NpcData object, while the other getters use
		// Push.
		LuaScriptMgr.PushObject(L, obj.NpcData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NPCID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NPCID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NPCID on a nil value");
			}
		}

		// Push is an overloaded call, so which overload runs depends on the declared C# type of
		// NPCID.
		LuaScriptMgr.Push(L, obj.NPCID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsNpc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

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

		// The boolean flags from IsNpc through IsDisableMove are pushed one at a time the same
		// way. Each returns 1 because exactly one value is left on the stack.
		LuaScriptMgr.Push(L, obj.IsNpc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsElite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsElite");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsElite on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsElite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsBoss(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsBoss");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsBoss on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsBoss);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsImmunityHitFly(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsImmunityHitFly");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsImmunityHitFly on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsImmunityHitFly);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsImmunityHitBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsImmunityHitBack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsImmunityHitBack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsImmunityHitBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDisableMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDisableMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDisableMove on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsDisableMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Power(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Power");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Power on a nil value");
			}
		}

		// The attribute getters from Power through Accuracy push a single stat value. They read
		// the property at call time, so Lua sees the current value each time rather than a copy
		// stored at registration.
		LuaScriptMgr.Push(L, obj.Power);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Agility(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Agility");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Agility on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Agility);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Intelligence(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Intelligence");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Intelligence on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Intelligence);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Physique(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Physique");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Physique on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Physique);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Perception(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Perception");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Perception on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Perception);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Life(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Life");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Life on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Life);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Attack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Attack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Attack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Attack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Defense(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Defense");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Defense on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Defense);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MagicAttack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MagicAttack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MagicAttack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MagicAttack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MagicDefense(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MagicDefense");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MagicDefense on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MagicDefense);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Crit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Crit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Crit on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Crit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Accuracy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Accuracy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Accuracy on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Accuracy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CompareCombatPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcPlayerActor obj = (NpcPlayerActor)o;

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

		// CompareCombatPower is exposed like the other stats: read-only and pushed by its declared
		// type.
		LuaScriptMgr.Push(L, obj.CompareCombatPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// CheckArgsCount requires exactly one argument, the receiver, which matches obj:Dispose()
		// in Lua. Passing extra arguments fails this check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads the receiver at index 1 as an NpcPlayerActor. The cast expects
		// that type.
		NpcPlayerActor obj = (NpcPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "NpcPlayerActor");
		// Returns 0 because Dispose pushes nothing back to Lua.
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Initialize(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Both Initialize overloads take three stack values (receiver plus two arguments), so
		// CheckTypes tells them apart. The int,int form is tested first. For example,
		// obj:Initialize(3, 7) takes this branch, while obj:Initialize(3, data) with an
		// NpcBaseData value fails it and falls to the next branch.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(NpcPlayerActor), typeof(int), typeof(int)))
		{
			NpcPlayerActor obj = (NpcPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "NpcPlayerActor");
			// lua_tonumber is read directly without the GetNumber helper because CheckTypes has
			// already confirmed the types at indexes 2 and 3. The int cast truncates any fraction.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			obj.Initialize(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(NpcPlayerActor), typeof(int), typeof(NpcBaseData)))
		{
			NpcPlayerActor obj = (NpcPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "NpcPlayerActor");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			// GetLuaObject returns the wrapped object at index 3, which CheckTypes has matched
			// against NpcBaseData.
			NpcBaseData arg1 = (NpcBaseData)LuaScriptMgr.GetLuaObject(L, 3);
			obj.Initialize(arg0, arg1);
			return 0;
		}
		else
		{
			// This branch is reached for any count other than 3, or for a third argument matching
			// neither int nor NpcBaseData.
			LuaDLL.luaL_error(L, "invalid arguments to method: NpcPlayerActor.Initialize");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAttributeNPC(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Overloads are chosen by count alone, with no type check, and the count includes the
		// receiver. Count 2 calls the single-int form. obj:SetAttributeNPC(1, 2, 3, {4, 5}) gives
		// count 5 and calls the three-int-plus-array form. Count 7 calls the five-int-plus-array
		// form.
		if (count == 2)
		{
			NpcPlayerActor obj = (NpcPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "NpcPlayerActor");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.SetAttributeNPC(arg0);
			return 0;
		}
		else if (count == 5)
		{
			NpcPlayerActor obj = (NpcPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "NpcPlayerActor");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			// GetArrayNumber<int> converts the Lua value at index 5 into an int array for the last
			// parameter of the four-argument overload.
			int[] arg3 = LuaScriptMgr.GetArrayNumber<int>(L, 5);
			obj.SetAttributeNPC(arg0, arg1, arg2, arg3);
			return 0;
		}
		else if (count == 7)
		{
			NpcPlayerActor obj = (NpcPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "NpcPlayerActor");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
			// In the seven-value form the array moves to index 7, after five scalar ints at
			// indexes 2 through 6.
			int[] arg5 = LuaScriptMgr.GetArrayNumber<int>(L, 7);
			obj.SetAttributeNPC(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		else
		{
			// Counts such as 3, 4 or 6 match no overload and raise this error.
			LuaDLL.luaL_error(L, "invalid arguments to method: NpcPlayerActor.SetAttributeNPC");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkillLevels(IntPtr L)
	{
		// Requires exactly two stack values: the receiver and the array of levels.
		LuaScriptMgr.CheckArgsCount(L, 2);
		NpcPlayerActor obj = (NpcPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "NpcPlayerActor");
		// The Lua value at index 2 is converted to an int array before being passed to
		// SetSkillLevels.
		int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
		obj.SetSkillLevels(arg0);
		return 0;
	}

	/// <summary>
	/// Holds typeof(NpcPlayerActor) for GetClassType to push. It is a static field, so it is set
	/// once for the class before GetClassType first reads it.
	/// </summary>
	static Type classType = typeof(NpcPlayerActor);
}
