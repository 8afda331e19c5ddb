/*
 * Exposes ExpeditionData to Lua scripts as a library named ExpeditionData. Register builds arrays
 * of method and field bindings and hands them to LuaScriptMgr.RegisterLib. Each binding is a
 * static callback that reads its arguments off the Lua stack of L, forwards them to an
 * ExpeditionData instance or to its static member, and returns how many values it pushed back.
 * Field getters and setters look for the instance in stack slot 1 and raise a Lua error when none
 * is found. Methods check the argument count first and resolve self through GetNetObjectSelf.
 * Register must run on a state before any script there can call New or touch the fields.
 */
using System;
using LuaInterface;

public class ExpeditionDataWrap
{
	/// <summary>
	/// Lua code uses the strings in the two arrays as its identifiers, so renaming a string changes
	/// the script API even when the C# member keeps its name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// New maps to _CreateExpeditionData, so scripts build instances with ExpeditionData.New().
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Dispose", ExpeditionDataWrap.Dispose),
			new LuaMethod("AddExpeditonShip", ExpeditionDataWrap.AddExpeditonShip),
			new LuaMethod("SortExpeditonShipLit", ExpeditionDataWrap.SortExpeditonShipLit),
			new LuaMethod("GetExpeditonShip", ExpeditionDataWrap.GetExpeditonShip),
			new LuaMethod("GetSceneItem", ExpeditionDataWrap.GetSceneItem),
			new LuaMethod("RequestGetSceneInfo", ExpeditionDataWrap.RequestGetSceneInfo),
			new LuaMethod("RequestGetShipInfo", ExpeditionDataWrap.RequestGetShipInfo),
			new LuaMethod("RequestBuyShipRepairNum", ExpeditionDataWrap.RequestBuyShipRepairNum),
			new LuaMethod("RequestResetScene", ExpeditionDataWrap.RequestResetScene),
			new LuaMethod("New", ExpeditionDataWrap._CreateExpeditionData),
			new LuaMethod("GetClassType", ExpeditionDataWrap.GetClassType)
		};
		// Each LuaField pairs a getter with a setter. Entries that pass null as the setter have no
		// assignment callback, so they are read-only from Lua: RestRepairNumber,
		// BattlefieldResetNumber, RestBattlefieldResetNumber, Battlefields, ShipList and
		// IncreasedDamageDic.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("EXPEDITION_SCENE_COUNT", new LuaCSFunction(ExpeditionDataWrap.get_EXPEDITION_SCENE_COUNT), new LuaCSFunction(ExpeditionDataWrap.set_EXPEDITION_SCENE_COUNT)),
			new LuaField("BuyRepairNumber", new LuaCSFunction(ExpeditionDataWrap.get_BuyRepairNumber), new LuaCSFunction(ExpeditionDataWrap.set_BuyRepairNumber)),
			new LuaField("RepairNumber", new LuaCSFunction(ExpeditionDataWrap.get_RepairNumber), new LuaCSFunction(ExpeditionDataWrap.set_RepairNumber)),
			new LuaField("RestRepairNumber", new LuaCSFunction(ExpeditionDataWrap.get_RestRepairNumber), null),
			new LuaField("BattlefieldResetNumber", new LuaCSFunction(ExpeditionDataWrap.get_BattlefieldResetNumber), null),
			new LuaField("RestBattlefieldResetNumber", new LuaCSFunction(ExpeditionDataWrap.get_RestBattlefieldResetNumber), null),
			new LuaField("Battlefields", new LuaCSFunction(ExpeditionDataWrap.get_Battlefields), null),
			new LuaField("ShipList", new LuaCSFunction(ExpeditionDataWrap.get_ShipList), null),
			new LuaField("CurrentBattleField", new LuaCSFunction(ExpeditionDataWrap.get_CurrentBattleField), new LuaCSFunction(ExpeditionDataWrap.set_CurrentBattleField)),
			new LuaField("CurrentShip", new LuaCSFunction(ExpeditionDataWrap.get_CurrentShip), new LuaCSFunction(ExpeditionDataWrap.set_CurrentShip)),
			new LuaField("IncreasedDamageDic", new LuaCSFunction(ExpeditionDataWrap.get_IncreasedDamageDic), null),
			new LuaField("IsSkipBattle", new LuaCSFunction(ExpeditionDataWrap.get_IsSkipBattle), new LuaCSFunction(ExpeditionDataWrap.set_IsSkipBattle))
		};
		// Registers the bindings under the name ExpeditionData for the ExpeditionData type, with
		// typeof(object) passed as the base type.
		LuaScriptMgr.RegisterLib(L, "ExpeditionData", typeof(ExpeditionData), methods, fields, typeof(object));
	}
	/// <summary>
	/// MonoPInvokeCallback marks a static method that native Lua code calls through a function
	/// pointer, which ahead-of-time compiled Mono targets require; every callback below carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateExpeditionData(IntPtr L)
	{
		// lua_gettop gives the number of arguments, so New accepts only an empty call.
		// ExpeditionData.New() yields a fresh instance, while ExpeditionData.New(5) gives a count
		// of 1 and falls through to the error.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			ExpeditionData obj = new ExpeditionData();
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one result, the pushed object, is on the stack.
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: ExpeditionData.New");
		// Nothing is pushed on the error path, so the result count is 0.
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the Type stored in classType, which is typeof(ExpeditionData).
		LuaScriptMgr.Push(L, ExpeditionDataWrap.classType);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EXPEDITION_SCENE_COUNT(IntPtr L)
	{
		// The value is static, so unlike the instance getters no object is read from slot 1.
		LuaScriptMgr.Push(L, ExpeditionData.EXPEDITION_SCENE_COUNT);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BuyRepairNumber(IntPtr L)
	{
		// Slot 1 holds the receiver of the field access. The cast throws InvalidCastException if
		// that slot holds some other .NET type.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)luaObject;
		// When no instance is found, the error text depends on the Lua type of slot 1. A table
		// there is reported as an unknown member name; anything else is reported as indexing a nil
		// value. The same pattern recurs in every instance getter and setter below.
		if (expeditionData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuyRepairNumber");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuyRepairNumber on a nil value");
			}
		}
		// Pushes the int value and returns 1 so Lua receives exactly one result.
		LuaScriptMgr.Push(L, expeditionData.BuyRepairNumber);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RepairNumber(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)luaObject;
		if (expeditionData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RepairNumber");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RepairNumber on a nil value");
			}
		}
		// Same lookup and error handling as get_BuyRepairNumber; only the member read differs.
		LuaScriptMgr.Push(L, expeditionData.RepairNumber);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RestRepairNumber(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)luaObject;
		if (expeditionData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RestRepairNumber");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RestRepairNumber on a nil value");
			}
		}
		// RestRepairNumber has no setter in Register, so this getter is the only Lua access to it.
		LuaScriptMgr.Push(L, expeditionData.RestRepairNumber);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BattlefieldResetNumber(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)luaObject;
		if (expeditionData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BattlefieldResetNumber");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BattlefieldResetNumber on a nil value");
			}
		}
		// BattlefieldResetNumber is likewise read-only from Lua.
		LuaScriptMgr.Push(L, expeditionData.BattlefieldResetNumber);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RestBattlefieldResetNumber(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)luaObject;
		if (expeditionData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RestBattlefieldResetNumber");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RestBattlefieldResetNumber on a nil value");
			}
		}
		// RestBattlefieldResetNumber is read-only from Lua, like the value above.
		LuaScriptMgr.Push(L, expeditionData.RestBattlefieldResetNumber);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Battlefields(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)luaObject;
		if (expeditionData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Battlefields");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Battlefields on a nil value");
			}
		}
		// Battlefields is pushed with PushArray, the only getter here that uses it. The other
		// reference members go through PushObject.
		LuaScriptMgr.PushArray(L, expeditionData.Battlefields);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShipList(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)luaObject;
		if (expeditionData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShipList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShipList on a nil value");
			}
		}
		// ShipList is pushed through PushObject and has no registered setter.
		LuaScriptMgr.PushObject(L, expeditionData.ShipList);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CurrentBattleField(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)luaObject;
		if (expeditionData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentBattleField");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentBattleField on a nil value");
			}
		}
		// set_CurrentBattleField can replace this member, so the object pushed here is whatever
		// was last assigned.
		LuaScriptMgr.PushObject(L, expeditionData.CurrentBattleField);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CurrentShip(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)luaObject;
		if (expeditionData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentShip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentShip on a nil value");
			}
		}
		// Paired with set_CurrentShip in the same way as CurrentBattleField.
		LuaScriptMgr.PushObject(L, expeditionData.CurrentShip);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IncreasedDamageDic(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)luaObject;
		if (expeditionData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IncreasedDamageDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IncreasedDamageDic on a nil value");
			}
		}
		// Pushed through PushObject like the other reference members; no setter is registered for
		// it.
		LuaScriptMgr.PushObject(L, expeditionData.IncreasedDamageDic);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsSkipBattle(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)luaObject;
		if (expeditionData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSkipBattle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSkipBattle on a nil value");
			}
		}
		// Pushes the flag as a Lua boolean.
		LuaScriptMgr.Push(L, expeditionData.IsSkipBattle);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EXPEDITION_SCENE_COUNT(IntPtr L)
	{
		// Setters read the new value from slot 3, after the receiver and the key that Lua's
		// assignment hook supplies. The (int) cast drops any fraction, so assigning 4.9 stores 4.
		// This setter writes a static member, so the change is shared by all instances rather than
		// tied to one.
		ExpeditionData.EXPEDITION_SCENE_COUNT = (int)LuaScriptMgr.GetNumber(L, 3);
		// An assignment yields no values to Lua, hence 0.
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_BuyRepairNumber(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)luaObject;
		if (expeditionData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuyRepairNumber");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuyRepairNumber on a nil value");
			}
		}
		// Uses the same slot-3 read and truncation as the static setter. No range check is made
		// here, so the truncated value is stored as given.
		expeditionData.BuyRepairNumber = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RepairNumber(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)luaObject;
		if (expeditionData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RepairNumber");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RepairNumber on a nil value");
			}
		}
		// Same pattern as set_BuyRepairNumber, writing RepairNumber.
		expeditionData.RepairNumber = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CurrentBattleField(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)luaObject;
		if (expeditionData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentBattleField");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentBattleField on a nil value");
			}
		}
		// GetNetObject converts slot 3 with ExpeditionSceneItem as the expected type, then the
		// result is cast to that type.
		expeditionData.CurrentBattleField = (ExpeditionSceneItem)LuaScriptMgr.GetNetObject(L, 3, typeof(ExpeditionSceneItem));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CurrentShip(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)luaObject;
		if (expeditionData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentShip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentShip on a nil value");
			}
		}
		// Slot 3 is converted with ExpeditionShipItem as the expected type.
		expeditionData.CurrentShip = (ExpeditionShipItem)LuaScriptMgr.GetNetObject(L, 3, typeof(ExpeditionShipItem));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsSkipBattle(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)luaObject;
		if (expeditionData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSkipBattle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSkipBattle on a nil value");
			}
		}
		// GetBoolean reads slot 3 as the new flag.
		expeditionData.IsSkipBattle = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		// CheckArgsCount counts self, so the colon call data:Dispose() with no further arguments
		// gives exactly 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf resolves slot 1 to the instance, with the type name ExpeditionData
		// passed alongside.
		ExpeditionData expeditionData = (ExpeditionData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExpeditionData");
		expeditionData.Dispose();
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddExpeditonShip(IntPtr L)
	{
		// Two arguments are expected, self plus the ship, as in data:AddExpeditonShip(ship).
		LuaScriptMgr.CheckArgsCount(L, 2);
		ExpeditionData expeditionData = (ExpeditionData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExpeditionData");
		// Slot 2 is converted with ShipItem as the expected type. The wrapped method takes a
		// ShipItem, not an ExpeditionShipItem.
		ShipItem shipItem = (ShipItem)LuaScriptMgr.GetNetObject(L, 2, typeof(ShipItem));
		expeditionData.AddExpeditonShip(shipItem);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SortExpeditonShipLit(IntPtr L)
	{
		// Only self is expected; the call pushes nothing back.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExpeditionData");
		expeditionData.SortExpeditonShipLit();
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetExpeditonShip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ExpeditionData expeditionData = (ExpeditionData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExpeditionData");
		// The index arrives as a Lua number and is truncated to int. No range check is made here,
		// so valid values are whatever GetExpeditonShip accepts.
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		ExpeditionShipItem expeditonShip = expeditionData.GetExpeditonShip(index);
		// The returned ExpeditionShipItem is pushed as the single result.
		LuaScriptMgr.PushObject(L, expeditonShip);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSceneItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ExpeditionData expeditionData = (ExpeditionData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExpeditionData");
		// Slot 2 is truncated to an int index in the same way before GetSceneItem is called.
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		ExpeditionSceneItem sceneItem = expeditionData.GetSceneItem(index);
		LuaScriptMgr.PushObject(L, sceneItem);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RequestGetSceneInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ExpeditionData expeditionData = (ExpeditionData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExpeditionData");
		// The number in slot 2 is truncated and passed on as shipItemId.
		int shipItemId = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int returned by RequestGetSceneInfo goes back to Lua unchanged as the single result.
		int result = expeditionData.RequestGetSceneInfo(shipItemId);
		LuaScriptMgr.Push(L, result);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RequestGetShipInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ExpeditionData expeditionData = (ExpeditionData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExpeditionData");
		// Takes only self, and the int result is pushed for the script to inspect.
		int result = expeditionData.RequestGetShipInfo();
		LuaScriptMgr.Push(L, result);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RequestBuyShipRepairNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ExpeditionData expeditionData = (ExpeditionData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExpeditionData");
		// buyNum is truncated to int, so a Lua value of 2.5 requests 2.
		int buyNum = (int)LuaScriptMgr.GetNumber(L, 2);
		int result = expeditionData.RequestBuyShipRepairNum(buyNum);
		LuaScriptMgr.Push(L, result);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RequestResetScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ExpeditionData expeditionData = (ExpeditionData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExpeditionData");
		// sceneIndex is read and truncated the same way before the reset request is made.
		int sceneIndex = (int)LuaScriptMgr.GetNumber(L, 2);
		int result = expeditionData.RequestResetScene(sceneIndex);
		LuaScriptMgr.Push(L, result);
		return 1;
	}
	/// <summary>
	/// Holds the Type that GetClassType pushes to Lua.
	/// </summary>
	private static Type classType = typeof(ExpeditionData);
}
