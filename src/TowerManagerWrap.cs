/*
 * Exposes TowerManager to Lua scripts through the LuaInterface binding layer. Register builds one
 * table of method callbacks and one table of field getters and setters, then passes both to
 * LuaScriptMgr.RegisterLib under the Lua name "TowerManager". Every callback follows the Lua
 * C-function convention: it reads its arguments from the stack of L, treats slot 1 as the
 * instance, and returns the number of values it pushed. Field callbacks share a guard that raises
 * a Lua error when slot 1 does not resolve to a TowerManager. Method callbacks check the argument
 * count first, then convert each argument and forward the call to the instance.
 */
using System;
using LuaInterface;

/// <summary>
/// Keeps no per-call state: every member is static, and classType is the only field.
/// </summary>
public class TowerManagerWrap
{
	/// <summary>
	/// Builds the method and field tables and hands them to LuaScriptMgr.RegisterLib. The callbacks
	/// below are private and are referenced only from these tables, so Lua cannot reach any of them
	/// until Register has run on the state L.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each LuaMethod pairs a Lua-visible name with its callback. "New" maps to
		// _CreateTowerManager and "GetClassType" to a static lookup. Every other entry forwards to
		// the TowerManager instance method of the same name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("EnterTower", EnterTower),
			new LuaMethod("Initialize", Initialize),
			new LuaMethod("SetBattleUI", SetBattleUI),
			new LuaMethod("ShowTowerUI", ShowTowerUI),
			new LuaMethod("HideTowerUI", HideTowerUI),
			new LuaMethod("SetCurrentTowerInfo", SetCurrentTowerInfo),
			new LuaMethod("AlignScene", AlignScene),
			new LuaMethod("HideScene", HideScene),
			new LuaMethod("StartBattle", StartBattle),
			new LuaMethod("StartNextBattle", StartNextBattle),
			new LuaMethod("EndBattle", EndBattle),
			new LuaMethod("ExitTower", ExitTower),
			new LuaMethod("PlayRepair", PlayRepair),
			new LuaMethod("IsPlayingRepair", IsPlayingRepair),
			new LuaMethod("SampleReset", SampleReset),
			new LuaMethod("SampleRepaired", SampleRepaired),
			new LuaMethod("RequestTowerInfo", RequestTowerInfo),
			new LuaMethod("RequestStartTower", RequestStartTower),
			new LuaMethod("RequestEndTower", RequestEndTower),
			new LuaMethod("RequestRepair", RequestRepair),
			new LuaMethod("New", _CreateTowerManager),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each LuaField supplies a getter and a setter. FlageCount and CurrentTowerData pass null
		// as the setter, so this table gives Lua no way to assign them. Every other field here is
		// read-write.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("FlageCount", get_FlageCount, null),
			new LuaField("Type", get_Type, set_Type),
			new LuaField("CurrentTowerData", get_CurrentTowerData, null),
			new LuaField("IsTowerMode", get_IsTowerMode, set_IsTowerMode),
			new LuaField("IsScreenLoaded", get_IsScreenLoaded, set_IsScreenLoaded),
			new LuaField("IsRequesting", get_IsRequesting, set_IsRequesting),
			new LuaField("PosTowerSelf", get_PosTowerSelf, set_PosTowerSelf),
			new LuaField("PosTowerTriggers", get_PosTowerTriggers, set_PosTowerTriggers),
			new LuaField("PosNormal", get_PosNormal, set_PosNormal),
			new LuaField("PosBroken", get_PosBroken, set_PosBroken),
			new LuaField("PosTop", get_PosTop, set_PosTop),
			new LuaField("PosBgTop", get_PosBgTop, set_PosBgTop),
			new LuaField("PosBg1", get_PosBg1, set_PosBg1),
			new LuaField("PosBg2", get_PosBg2, set_PosBg2),
			new LuaField("PosBg3", get_PosBg3, set_PosBg3),
			new LuaField("NameNormal", get_NameNormal, set_NameNormal),
			new LuaField("NameBroken", get_NameBroken, set_NameBroken),
			new LuaField("NameTop", get_NameTop, set_NameTop),
			new LuaField("NameBgTop", get_NameBgTop, set_NameBgTop),
			new LuaField("NameBg1", get_NameBg1, set_NameBg1),
			new LuaField("NameBg2", get_NameBg2, set_NameBg2),
			new LuaField("NameBg3", get_NameBg3, set_NameBg3),
		};

		// Registers the class under the Lua name "TowerManager", with typeof(object) passed to
		// RegisterLib as the base type.
		LuaScriptMgr.RegisterLib(L, "TowerManager", typeof(TowerManager), regs, fields, typeof(object));
	}

	/// <summary>
	/// Backs TowerManager.New. Only a call with no arguments produces an instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTowerManager(IntPtr L)
	{
		// lua_gettop returns how many values are on the stack, which here is the number of
		// arguments passed to New. A call to TowerManager.New() gives 0.
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form is supported. A call such as New(5) gives a count of 1 and
		// falls through to the error below.
		if (count == 0)
		{
			TowerManager obj = new TowerManager();
			// Wraps the new instance for Lua and leaves it as the single result, which matches the
			// return value of 1.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Any nonzero argument count reaches this error. The return of 0 reports that nothing was
		// pushed.
		LuaDLL.luaL_error(L, "invalid arguments to method: TowerManager.New");
		return 0;
	}

	/// <summary>
	/// Set once when the class is initialised, so GetClassType pushes the same Type object on every
	/// call.
	/// </summary>
	static Type classType = typeof(TowerManager);

	/// <summary>
	/// Returns the System.Type of TowerManager to Lua as one result. It reads no arguments, so
	/// anything else on the stack is ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Shared pattern for every get_ callback below: slot 1 holds the object being indexed, the
	/// property value is pushed, and 1 is returned as the result count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FlageCount(IntPtr L)
	{
		// GetLuaObject maps the Lua value in slot 1 back to a C# object. A null result stays null
		// through the reference cast and is handled by the check below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		// A null here means slot 1 did not resolve to an instance. The branch then chooses the
		// error message from the Lua type of that slot.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// When slot 1 is a plain Lua table, the message reports an unknown member. For any
			// other type, nil included, it reports indexing a nil value.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FlageCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FlageCount on a nil value");
			}
		}

		// FlageCount has no setter in the field table, so this getter is its only binding.
		LuaScriptMgr.Push(L, obj.FlageCount);
		return 1;
	}

	/// <summary>
	/// Same slot 1 guard as get_FlageCount. Returns the Type property, which set_Type writes as an
	/// int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Type);
		return 1;
	}

	/// <summary>
	/// Same guard as the other getters. CurrentTowerData is read-only from Lua, because its field
	/// entry has a null setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentTowerData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentTowerData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentTowerData on a nil value");
			}
		}

		// Uses PushObject, unlike the Push calls in the other getters.
		LuaScriptMgr.PushObject(L, obj.CurrentTowerData);
		return 1;
	}

	/// <summary>
	/// Same guard as the other getters. IsTowerMode can be written back through set_IsTowerMode,
	/// which reads a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsTowerMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsTowerMode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsTowerMode on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsTowerMode);
		return 1;
	}

	/// <summary>
	/// Getter for IsScreenLoaded. Its setter, set_IsScreenLoaded, converts slot 3 with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsScreenLoaded(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsScreenLoaded");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsScreenLoaded on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsScreenLoaded);
		return 1;
	}

	/// <summary>
	/// Getter for IsRequesting. Like the other flags it is pushed with Push and yields one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRequesting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsRequesting);
		return 1;
	}

	/// <summary>
	/// First of the position getters. PosTowerSelf through PosBg3 each push their property, and
	/// their setters read the replacement value with GetVector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PosTowerSelf(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosTowerSelf");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosTowerSelf on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PosTowerSelf);
		return 1;
	}

	/// <summary>
	/// Getter for PosTowerTriggers. Both error messages name PosTowerTriggers, so a failing script
	/// can be traced to this field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PosTowerTriggers(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosTowerTriggers");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosTowerTriggers on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PosTowerTriggers);
		return 1;
	}

	/// <summary>
	/// Getter for PosNormal. It uses the same two-message guard on slot 1 as the other getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PosNormal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosNormal");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosNormal on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PosNormal);
		return 1;
	}

	/// <summary>
	/// Getter for PosBroken. The error text names the member, and the value is pushed as one
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PosBroken(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosBroken");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosBroken on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PosBroken);
		return 1;
	}

	/// <summary>
	/// Getter for PosTop. Its paired setter is set_PosTop.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PosTop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosTop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosTop on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PosTop);
		return 1;
	}

	/// <summary>
	/// Getter for PosBgTop. Its paired setter is set_PosBgTop.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PosBgTop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosBgTop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosBgTop on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PosBgTop);
		return 1;
	}

	/// <summary>
	/// Getter for PosBg1. It is guarded the same way as the other position getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PosBg1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosBg1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosBg1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PosBg1);
		return 1;
	}

	/// <summary>
	/// Getter for PosBg2. It is guarded the same way as the other position getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PosBg2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosBg2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosBg2 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PosBg2);
		return 1;
	}

	/// <summary>
	/// Getter for PosBg3, the last of the position getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PosBg3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosBg3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosBg3 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PosBg3);
		return 1;
	}

	/// <summary>
	/// First of the name getters. NameNormal through NameBg3 each push their property, and their
	/// setters read the replacement with GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameNormal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NameNormal");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NameNormal on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NameNormal);
		return 1;
	}

	/// <summary>
	/// Getter for NameBroken. Both error messages name NameBroken.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameBroken(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NameBroken");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NameBroken on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NameBroken);
		return 1;
	}

	/// <summary>
	/// Getter for NameTop. Its paired setter is set_NameTop.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameTop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NameTop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NameTop on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NameTop);
		return 1;
	}

	/// <summary>
	/// Getter for NameBgTop. Its paired setter is set_NameBgTop.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameBgTop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NameBgTop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NameBgTop on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NameBgTop);
		return 1;
	}

	/// <summary>
	/// Getter for NameBg1. It uses the same slot 1 guard as the other name getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameBg1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NameBg1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NameBg1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NameBg1);
		return 1;
	}

	/// <summary>
	/// Getter for NameBg2. It uses the same slot 1 guard as the other name getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameBg2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NameBg2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NameBg2 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NameBg2);
		return 1;
	}

	/// <summary>
	/// Getter for NameBg3, the last getter in the field table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameBg3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NameBg3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NameBg3 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NameBg3);
		return 1;
	}

	/// <summary>
	/// Shared pattern for every set_ callback below: slot 1 holds the object and slot 3 holds the
	/// assigned value, while slot 2 is not read. Each setter returns 0 because it pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Type(IntPtr L)
	{
		// Resolves the target object the same way the getters do. A null result leads to the same
		// choice between two error messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		}

		// The (int) cast truncates a fractional Lua number toward zero, so assigning 2.9 stores 2
		// and assigning -2.9 stores -2.
		obj.Type = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for IsTowerMode. The value in slot 3 is converted with GetBoolean before it is
	/// stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsTowerMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsTowerMode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsTowerMode on a nil value");
			}
		}

		obj.IsTowerMode = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for IsScreenLoaded. It converts slot 3 with GetBoolean, just as set_IsTowerMode does.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsScreenLoaded(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsScreenLoaded");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsScreenLoaded on a nil value");
			}
		}

		obj.IsScreenLoaded = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for IsRequesting. It also converts slot 3 with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRequesting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		obj.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// First of the position setters. Slot 3 is converted with GetVector3, and the result replaces
	/// the whole property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PosTowerSelf(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosTowerSelf");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosTowerSelf on a nil value");
			}
		}

		obj.PosTowerSelf = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for PosTowerTriggers. It converts slot 3 with GetVector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PosTowerTriggers(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosTowerTriggers");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosTowerTriggers on a nil value");
			}
		}

		obj.PosTowerTriggers = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for PosNormal. It converts slot 3 with GetVector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PosNormal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosNormal");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosNormal on a nil value");
			}
		}

		obj.PosNormal = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for PosBroken. It converts slot 3 with GetVector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PosBroken(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosBroken");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosBroken on a nil value");
			}
		}

		obj.PosBroken = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for PosTop. It converts slot 3 with GetVector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PosTop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosTop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosTop on a nil value");
			}
		}

		obj.PosTop = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for PosBgTop. It converts slot 3 with GetVector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PosBgTop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosBgTop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosBgTop on a nil value");
			}
		}

		obj.PosBgTop = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for PosBg1. It converts slot 3 with GetVector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PosBg1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosBg1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosBg1 on a nil value");
			}
		}

		obj.PosBg1 = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for PosBg2. It converts slot 3 with GetVector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PosBg2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosBg2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosBg2 on a nil value");
			}
		}

		obj.PosBg2 = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for PosBg3, the last position setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PosBg3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosBg3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosBg3 on a nil value");
			}
		}

		obj.PosBg3 = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	/// <summary>
	/// First of the name setters. Slot 3 is read with GetString and stored directly on the
	/// property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NameNormal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NameNormal");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NameNormal on a nil value");
			}
		}

		obj.NameNormal = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for NameBroken. It reads slot 3 with GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NameBroken(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NameBroken");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NameBroken on a nil value");
			}
		}

		obj.NameBroken = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for NameTop. It reads slot 3 with GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NameTop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NameTop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NameTop on a nil value");
			}
		}

		obj.NameTop = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for NameBgTop. It reads slot 3 with GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NameBgTop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NameBgTop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NameBgTop on a nil value");
			}
		}

		obj.NameBgTop = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for NameBg1. It reads slot 3 with GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NameBg1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NameBg1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NameBg1 on a nil value");
			}
		}

		obj.NameBg1 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for NameBg2. It reads slot 3 with GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NameBg2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NameBg2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NameBg2 on a nil value");
			}
		}

		obj.NameBg2 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for NameBg3, the last setter in the field table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NameBg3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TowerManager obj = (TowerManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NameBg3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NameBg3 on a nil value");
			}
		}

		obj.NameBg3 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Shared pattern for the method callbacks below: CheckArgsCount includes self in its count. A
	/// colon call such as tower:EnterTower(3) therefore arrives as 2 values, with self in slot 1
	/// and the argument in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnterTower(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf resolves slot 1 as the instance, passing "TowerManager" as the expected
		// type name. Every method callback below uses the same call.
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		// The (int) cast drops any fraction of the Lua number, so 3.5 reaches EnterTower as 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.EnterTower(arg0);
		return 0;
	}

	/// <summary>
	/// Initialize takes nothing beyond self, which is why the expected count is 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Initialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		obj.Initialize();
		return 0;
	}

	/// <summary>
	/// Requires exactly one argument after self. Slot 2 is fetched with GetUnityObject, requesting
	/// UIBasePage, and then forwarded.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBattleUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		UIBasePage arg0 = (UIBasePage)LuaScriptMgr.GetUnityObject(L, 2, typeof(UIBasePage));
		obj.SetBattleUI(arg0);
		return 0;
	}

	/// <summary>
	/// ShowTowerUI takes no arguments beyond self and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowTowerUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		obj.ShowTowerUI();
		return 0;
	}

	/// <summary>
	/// HideTowerUI takes no arguments beyond self and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideTowerUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		obj.HideTowerUI();
		return 0;
	}

	/// <summary>
	/// SetCurrentTowerInfo receives nothing from Lua except self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCurrentTowerInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		obj.SetCurrentTowerInfo();
		return 0;
	}

	/// <summary>
	/// Takes one int from slot 2, truncated by the (int) cast in the same way as EnterTower.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AlignScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.AlignScene(arg0);
		return 0;
	}

	/// <summary>
	/// HideScene takes only self and pushes no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		obj.HideScene();
		return 0;
	}

	/// <summary>
	/// StartBattle takes only self and pushes no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		obj.StartBattle();
		return 0;
	}

	/// <summary>
	/// StartNextBattle takes only self and pushes no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartNextBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		obj.StartNextBattle();
		return 0;
	}

	/// <summary>
	/// EndBattle takes only self and pushes no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EndBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		obj.EndBattle();
		return 0;
	}

	/// <summary>
	/// ExitTower takes only self and pushes no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExitTower(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		obj.ExitTower();
		return 0;
	}

	/// <summary>
	/// Takes a GameObject in slot 2, converted with GetUnityObject, and forwards it to PlayRepair.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayRepair(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		obj.PlayRepair(arg0);
		return 0;
	}

	/// <summary>
	/// The only instance-method binding here that returns a value: the bool result is pushed and 1
	/// is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsPlayingRepair(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		bool o = obj.IsPlayingRepair(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes a GameObject in slot 2 and forwards it to SampleReset without returning anything.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SampleReset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		obj.SampleReset(arg0);
		return 0;
	}

	/// <summary>
	/// Takes a GameObject in slot 2 and forwards it to SampleRepaired without returning anything.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SampleRepaired(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		obj.SampleRepaired(arg0);
		return 0;
	}

	/// <summary>
	/// RequestTowerInfo takes only self and pushes no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestTowerInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		obj.RequestTowerInfo();
		return 0;
	}

	/// <summary>
	/// RequestStartTower takes only self and pushes no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestStartTower(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		obj.RequestStartTower();
		return 0;
	}

	/// <summary>
	/// The only binding that expects 3 values: self plus two ints from slots 2 and 3. Each int is
	/// truncated by its (int) cast before the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEndTower(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.RequestEndTower(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// RequestRepair takes only self and, like the other Request bindings, pushes no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestRepair(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TowerManager obj = (TowerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "TowerManager");
		obj.RequestRepair();
		return 0;
	}
}
