/*
 * Exposes the game's SeaBattleManager to Lua scripts through the LuaInterface binding layer.
 * Register builds one table of method wrappers and one of property accessors, then passes both to
 * LuaScriptMgr.RegisterLib under the Lua name "SeaBattleManager". Most instance wrappers work the
 * same way: check the Lua argument count, take the manager from stack slot 1, convert the later
 * slots to C# values, call the matching manager member, push any result, and return how many
 * values were pushed. Property accessors also read the object from slot 1 and raise a Lua error
 * when it is absent. Response callbacks may be given as a Lua function, which is wrapped in a C#
 * delegate that calls back into Lua.
 */
using System;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Holds only static entry points with the LuaCSFunction signature; each takes the raw Lua state
/// pointer and returns the count of results it left on the Lua stack.
/// </summary>
public class SeaBattleManagerWrap {
	/// <summary>
	/// Binds every wrapper below to a Lua-visible name, so a wrapper that is not listed here cannot
	/// be reached from scripts.
	/// </summary>
	public static void Register(IntPtr L) {
		// The Lua names mostly match the C# methods, except that Lua's "New" maps to
		// _CreateSeaBattleManager.
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("ReleaseCurrentInstance", ReleaseCurrentInstance),
			new LuaMethod("isFinished", isFinished),
			new LuaMethod("inHistroyFinishIdList", inHistroyFinishIdList),
			new LuaMethod("GetBuyNum", GetBuyNum),
			new LuaMethod("GetRefreshPrice", GetRefreshPrice),
			new LuaMethod("RequestRefresh", RequestRefresh),
			new LuaMethod("GetSeaBattleMaxEnterCount", GetSeaBattleMaxEnterCount),
			new LuaMethod("GetSeaBattleQuicklyFightMinVipLevel", GetSeaBattleQuicklyFightMinVipLevel),
			new LuaMethod("RequestStartActivity", RequestStartActivity),
			new LuaMethod("RequestQuicklyFight", RequestQuicklyFight),
			new LuaMethod("RequestActivityOver", RequestActivityOver),
			new LuaMethod("OnSeaBattleEnd", OnSeaBattleEnd),
			new LuaMethod("RequestUpdateActivityData", RequestUpdateActivityData),
			new LuaMethod("OnCombatEnd", OnCombatEnd),
			new LuaMethod("OnQuicklyFight", OnQuicklyFight),
			new LuaMethod("ContinueActivity", ContinueActivity),
			new LuaMethod("CheckStar", CheckStar),
			new LuaMethod("GetLeftCombat", GetLeftCombat),
			new LuaMethod("SetLeftCombat", SetLeftCombat),
			new LuaMethod("SetLeftCombatById", SetLeftCombatById),
			new LuaMethod("GetCombatFighterIdx", GetCombatFighterIdx),
			new LuaMethod("CreateCurrentDungeonItem", CreateCurrentDungeonItem),
			new LuaMethod("GetLeftActorsFromUserData", GetLeftActorsFromUserData),
			new LuaMethod("StartCombat", StartCombat),
			new LuaMethod("GetRoleCombatLife", GetRoleCombatLife),
			new LuaMethod("GetOpenChestPrice", GetOpenChestPrice),
			new LuaMethod("RequestResetShipActivity", RequestResetShipActivity),
			new LuaMethod("New", _CreateSeaBattleManager),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Only IsLoadingToBattle is given a setter; every other field passes null, so scripts can
		// read these values but not assign them.
		LuaField[] fields = new LuaField[] {
			new LuaField("MAX_ACTIVITY_COUNT", get_MAX_ACTIVITY_COUNT, null),
			new LuaField("Instance", get_Instance, null),
			new LuaField("HasGetDataFromServer", get_HasGetDataFromServer, null),
			new LuaField("Activities", get_Activities, null),
			new LuaField("IsLoadingToBattle", get_IsLoadingToBattle, set_IsLoadingToBattle),
			new LuaField("ActivityId", get_ActivityId, null),
			new LuaField("ActivityNum", get_ActivityNum, null),
			new LuaField("Step", get_Step, null),
			new LuaField("EnemyTeamName", get_EnemyTeamName, null),
			new LuaField("MyTeamCaptainId", get_MyTeamCaptainId, null),
			new LuaField("EnemyTeamCaptainId", get_EnemyTeamCaptainId, null),
			new LuaField("LeftActorIds", get_LeftActorIds, null),
		};

		// Registers the library with System.Object as its base type and the two tables built
		// above.
		LuaScriptMgr.RegisterLib(L, "SeaBattleManager", typeof(SeaBattleManager), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSeaBattleManager(IntPtr L) {
		// lua_gettop reports how many arguments Lua passed, which decides whether the constructor
		// call is valid.
		int count = LuaDLL.lua_gettop(L);

		// Only the no-argument form is accepted, so SeaBattleManager.New() builds a fresh manager
		// and New(x) with any argument reaches the error branch.
		if (count == 0) {
			SeaBattleManager obj = new SeaBattleManager();
			// Pushes the new manager as a userdata object and returns 1, meaning one result for
			// the Lua caller.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else {
			// Raises a Lua error that names the method, so the script sees which call had bad
			// arguments.
			LuaDLL.luaL_error(L, "invalid arguments to method: SeaBattleManager.New");
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		// Pushes the cached Type from the classType field at the bottom of the class, not a new
		// typeof lookup on each call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MAX_ACTIVITY_COUNT(IntPtr L) {
		// Pushes the constant 1 without reading any object, so the value Lua sees does not depend
		// on the manager instance.
		LuaScriptMgr.Push(L, 1);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]	
	static int get_Instance(IntPtr L) {
		// Reads the static Instance property, so this getter needs no object in slot 1 and pushes
		// whatever Instance currently holds, which may be null.
		LuaScriptMgr.PushObject(L, SeaBattleManager.Instance);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HasGetDataFromServer(IntPtr L) {
		// For a property read, slot 1 holds the object being indexed; GetLuaObject maps it back to
		// its C# object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SeaBattleManager obj = (SeaBattleManager)o;

		// A missing object is reported in two ways: a table in slot 1 gives "unknown member name",
		// and any other value gives "on a nil value".
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name HasGetDataFromServer");
			} else {
				LuaDLL.luaL_error(L, "attempt to index HasGetDataFromServer on a nil value");
			}
		}

		// Pushes the boolean HasGetDataFromServer value to Lua as the single result.
		LuaScriptMgr.Push(L, obj.HasGetDataFromServer);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Activities(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SeaBattleManager obj = (SeaBattleManager)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Activities");
			} else {
				LuaDLL.luaL_error(L, "attempt to index Activities on a nil value");
			}
		}
		
		// PushArray hands the Activities array to Lua as an array value, not as a single opaque
		// object.
		LuaScriptMgr.PushArray(L, obj.Activities);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsLoadingToBattle(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SeaBattleManager obj = (SeaBattleManager)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsLoadingToBattle");
			} else {
				LuaDLL.luaL_error(L, "attempt to index IsLoadingToBattle on a nil value");
			}
		}

		// Same lookup and error pattern as the other getters, here for IsLoadingToBattle, the one
		// field that set_IsLoadingToBattle can also write.
		LuaScriptMgr.Push(L, obj.IsLoadingToBattle);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ActivityId(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SeaBattleManager obj = (SeaBattleManager)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ActivityId");
			} else {
				LuaDLL.luaL_error(L, "attempt to index ActivityId on a nil value");
			}
		}
		
		// Pushes ActivityId as the single return value to the Lua caller.
		LuaScriptMgr.Push(L, obj.ActivityId);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ActivityNum(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SeaBattleManager obj = (SeaBattleManager)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ActivityNum");
			} else {
				LuaDLL.luaL_error(L, "attempt to index ActivityNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActivityNum);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Step(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SeaBattleManager obj = (SeaBattleManager)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Step");
			} else {
				LuaDLL.luaL_error(L, "attempt to index Step on a nil value");
			}
		}

		// Pushes Step as the single return value.
		LuaScriptMgr.Push(L, obj.Step);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EnemyTeamName(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SeaBattleManager obj = (SeaBattleManager)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name EnemyTeamName");
			} else {
				LuaDLL.luaL_error(L, "attempt to index EnemyTeamName on a nil value");
			}
		}

		// EnemyTeamName is pushed through the same Push helper as the numeric and boolean fields.
		LuaScriptMgr.Push(L, obj.EnemyTeamName);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MyTeamCaptainId(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SeaBattleManager obj = (SeaBattleManager)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name MyTeamCaptainId");
			} else {
				LuaDLL.luaL_error(L, "attempt to index MyTeamCaptainId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MyTeamCaptainId);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EnemyTeamCaptainId(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SeaBattleManager obj = (SeaBattleManager)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name EnemyTeamCaptainId");
			} else {
				LuaDLL.luaL_error(L, "attempt to index EnemyTeamCaptainId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EnemyTeamCaptainId);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LeftActorIds(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SeaBattleManager obj = (SeaBattleManager)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name LeftActorIds");
			} else {
				LuaDLL.luaL_error(L, "attempt to index LeftActorIds on a nil value");
			}
		}
		
		// LeftActorIds is pushed with PushArray, like Activities.
		LuaScriptMgr.PushArray(L, obj.LeftActorIds);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsLoadingToBattle(IntPtr L) {
		// The setter is reached through Lua's assignment metamethod, whose stack holds the object
		// in slot 1, the key in slot 2 and the new value in slot 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SeaBattleManager obj = (SeaBattleManager)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsLoadingToBattle");
			} else {
				LuaDLL.luaL_error(L, "attempt to index IsLoadingToBattle on a nil value");
			}
		}

		// Takes the new value from slot 3; slot 2 only carries the field name.
		obj.IsLoadingToBattle = LuaScriptMgr.GetBoolean(L, 3);
		// Returns 0 because an assignment leaves no results on the Lua stack.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ReleaseCurrentInstance(IntPtr L) {
		// Calls a static method, so Lua must pass exactly zero arguments and no self object.
		LuaScriptMgr.CheckArgsCount(L, 0);
		SeaBattleManager.ReleaseCurrentInstance();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int isFinished(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf reads the manager from slot 1, so scripts call this with colon syntax,
		// and the count of 2 includes that self argument.
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		// Lua numbers arrive as doubles, and the int cast truncates toward zero: 3.7 becomes 3 and
		// -1.5 becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.isFinished(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int inHistroyFinishIdList(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The boolean result is pushed back as the single return value, in the same way as
		// isFinished.
		bool o = obj.inHistroyFinishIdList(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetBuyNum(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		// The type argument comes from slot 2 with the same double-to-int truncation as the other
		// numeric arguments.
		int type = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetBuyNum(type);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRefreshPrice(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		int count = (int)LuaScriptMgr.GetNumber(L, 2);
		// Pushes the price that the manager computes for the given count.
		int o = obj.GetRefreshPrice(count);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestRefresh(IntPtr L) {
		// Needs self, an integer and a callback, for three arguments in total.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ResponseCallBack<ProtoGetUserShipActivity> arg1 = null;
		// Slot 3 may hold a Lua function or an existing C# delegate object, and the type check
		// picks how it becomes a ResponseCallBack.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)  {
			// A non-function value is converted with GetNetObject, which expects a
			// ResponseCallBack of this exact generic type.
			arg1 = (ResponseCallBack<ProtoGetUserShipActivity>)LuaScriptMgr.GetNetObject(L, 3, typeof(ResponseCallBack<ProtoGetUserShipActivity>));
		} else { 
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// A Lua function is wrapped in a closure that captures both the state pointer L and
			// func, so the Lua function is called whenever the manager invokes the callback.
			arg1 = (ProtoGetUserShipActivity param0) =>  {
				// BeginPCall returns the stack position to restore; PCall runs with one argument,
				// the pushed response object, and EndPCall restores the stack to that position.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		
		// The wrapper returns 0 right after the request is made; any result reaches Lua later
		// through the callback.
		obj.RequestRefresh(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSeaBattleMaxEnterCount(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Static call that needs no manager instance; the integer it returns is pushed as the
		// single result.
		int o = SeaBattleManager.GetSeaBattleMaxEnterCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSeaBattleQuicklyFightMinVipLevel(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Also static, so it can be called before any manager exists.
		int o = SeaBattleManager.GetSeaBattleQuicklyFightMinVipLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestStartActivity(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Nothing is pushed back, so the Lua call returns no values.
		obj.RequestStartActivity(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestQuicklyFight(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		int type = (int)LuaScriptMgr.GetNumber(L, 2);
		// Passes the type argument as read, without range checks in the wrapper.
		obj.RequestQuicklyFight(type);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestActivityOver(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		// Slot 2 must be a Lua array, which GetArrayNumber turns into an int array of chest
		// values.
		int[] chests = LuaScriptMgr.GetArrayNumber<int>(L, 2);
		ResponseCallBack<ProtoShipActivityOver> arg1 = null;
		// Same callback handling as RequestRefresh, but typed for ProtoShipActivityOver responses.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)  {
			arg1 = (ResponseCallBack<ProtoShipActivityOver>)LuaScriptMgr.GetNetObject(L, 3, typeof(ResponseCallBack<ProtoShipActivityOver>));
		} else { 
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// The closure pushes the ProtoShipActivityOver response as the only argument to the
			// Lua function.
			arg1 = (ProtoShipActivityOver param0) =>  {
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		
		// Hands both the chest array and the callback to the manager; the wrapper itself returns
		// no values.
		obj.RequestActivityOver(chests, arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnSeaBattleEnd(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		// The combat result code is read as an integer and passed on unchanged.
		int result = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnSeaBattleEnd(result);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestUpdateActivityData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		// Takes only self, so the count check expects exactly one argument.
		obj.RequestUpdateActivityData();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnCombatEnd(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		// Same single integer result argument as OnSeaBattleEnd, passed to OnCombatEnd.
		int result = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnCombatEnd(result);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnQuicklyFight(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		// No arguments besides self and no values returned.
		obj.OnQuicklyFight();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ContinueActivity(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		// Takes only self and returns nothing to Lua.
		obj.ContinueActivity();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CheckStar(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		// progress is read from slot 2, and the boolean answer is pushed as the only result.
		int progress = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CheckStar(progress);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLeftCombat(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		int progress = (int)LuaScriptMgr.GetNumber(L, 2);
		// The remaining count for that progress is returned to Lua as a number.
		int o = obj.GetLeftCombat(progress);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetLeftCombat(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		// Takes progress and the new left value from slots 2 and 3 in that order; swapping them in
		// a script would write the wrong entry.
		int progress = (int)LuaScriptMgr.GetNumber(L, 2);
		int left = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetLeftCombat(progress, left);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetLeftCombatById(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		// Unlike SetLeftCombat, the first argument here is a dungeon id rather than a progress
		// value.
		int dungeonId = (int)LuaScriptMgr.GetNumber(L, 2);
		int leftCombat = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetLeftCombatById(dungeonId, leftCombat);
		return 0;
	}

	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCombatFighterIdx(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		// Returns the fighter index that the manager maps from the given index.
		int o = obj.GetCombatFighterIdx(index);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateCurrentDungeonItem(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		// The returned DungeonItem is pushed as an object, so Lua receives a reference to it
		// rather than a table of its fields.
		DungeonItem o = obj.CreateCurrentDungeonItem();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLeftActorsFromUserData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		// The PlayerActor array is pushed with PushArray, in the same way as the array-valued
		// fields.
		PlayerActor[] o = obj.GetLeftActorsFromUserData();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StartCombat(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		// Starts combat through the manager; nothing is returned to Lua.
		obj.StartCombat();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleCombatLife(IntPtr L) {
		// Expects self plus role id, VIP level and level, for four arguments, read from slots 2 to
		// 4 in that order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		int roleId = (int)LuaScriptMgr.GetNumber(L, 2);
		int vipLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		int level = (int)LuaScriptMgr.GetNumber(L, 4);
		int o = obj.GetRoleCombatLife(roleId, vipLevel, level);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetOpenChestPrice(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		int count = (int)LuaScriptMgr.GetNumber(L, 2);
		// Pushes the chest-opening price for the given count.
		int o = obj.GetOpenChestPrice(count);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
    
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestResetShipActivity(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SeaBattleManager obj = (SeaBattleManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SeaBattleManager");
		// Takes only self and returns nothing.
		obj.RequestResetShipActivity();
		return 0;
	}

	/// <summary>
	/// Cached Type of SeaBattleManager that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(SeaBattleManager);
}
