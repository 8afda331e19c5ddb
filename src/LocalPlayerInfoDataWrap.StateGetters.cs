/*
 * Exposes LocalPlayerInfoData to Lua scripts as a set of native callbacks. One callback builds a
 * new instance, one returns the class type, and the rest each read a single member and push it
 * onto the Lua stack. Every callback gets the Lua state pointer, reads any input from the stack,
 * and returns how many results it pushed. Getters for static members ignore the stack, while
 * getters for instance members take the object from stack slot 1, raise a Lua error when no
 * LocalPlayerInfoData is found there, and otherwise push the member's value. Most getters push
 * with Push, mCurrentExp and mMaxExp use PushValue, and CurServer, FightTeamData, GemMgr and
 * SnatchMgr use PushObject.
 */
using LuaInterface;

public partial class LocalPlayerInfoDataWrap
{
	/// <summary>
	/// Constructor callback whose error text names LocalPlayerInfoData.New. The MonoPInvokeCallback
	/// attribute marks this static method as a LuaCSFunction that native Lua code can call back
	/// into, which ahead-of-time compiled runtimes need for callbacks from unmanaged code.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateLocalPlayerInfoData(System.IntPtr L)
	{
		// lua_gettop returns the index of the top stack slot, which at the start of a call equals
		// the number of arguments Lua passed.
		int count = LuaDLL.lua_gettop(L);

		// Only the form with no arguments is accepted. New() gives count 0 and builds an instance,
		// while New(1) gives count 1 and reaches the error branch.
		if (count == 0)
		{
			// A fresh instance is built on every call, so two calls to New from Lua give two
			// separate objects.
			LocalPlayerInfoData obj = new LocalPlayerInfoData();
			// PushObject places the new instance on the stack so the script gets it as the call's
			// result.
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that exactly one result, the new object, is on top of the
			// stack.
			return 1;
		}
		else
		{
			// The message names the Lua-facing method New instead of this callback, so the script
			// author sees the call they wrote. For example, passing two arguments gives count 2
			// and lands here.
			LuaDLL.luaL_error(L, "invalid arguments to method: LocalPlayerInfoData.New");
		}

		// No results are reported, because nothing was pushed on this path.
		return 0;
	}
	/// <summary>
	/// Pushes the classType member of this partial class as the single result. No arguments are
	/// read, so anything Lua passes is ignored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	/// <summary>
	/// Static getter. It needs no instance, so it ignores whatever is on the stack and pushes the
	/// static value directly.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SkipFirstBattleAndOpenAnim(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, LocalPlayerInfoData.SkipFirstBattleAndOpenAnim);
		return 1;
	}
	/// <summary>
	/// Static getter like the one above. It reads a class-level member, so it gives the same value
	/// no matter which object, if any, sits in slot 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MAX_STAMINA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, LocalPlayerInfoData.MAX_STAMINA);
		return 1;
	}
	/// <summary>
	/// Static getter. There is no null check because no instance is read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DrawCardMaxLimit(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, LocalPlayerInfoData.DrawCardMaxLimit);
		return 1;
	}
	/// <summary>
	/// Static getter. It pushes the current static value each time it is called.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TaskNotActiveLevel(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, LocalPlayerInfoData.TaskNotActiveLevel);
		return 1;
	}
	/// <summary>
	/// Instance getter. Every get_ method below that reads a non-static member follows the same
	/// steps: take slot 1, cast it, report a missing instance, push the member and return 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_isBindingEG(System.IntPtr L)
	{
		// Slot 1 holds the object whose member is being read, so the instance always comes from
		// there and never from later slots.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		// This is a direct cast, so a slot-1 value that maps to a different C# type throws
		// InvalidCastException. A null result passes through the cast unchanged and is handled
		// below.
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		// A null here means slot 1 did not resolve to a LocalPlayerInfoData object, for example
		// when the script indexed a nil variable.
		if (o == null)
		{
			// The Lua type of slot 1 picks one of two messages, so the error tells the script
			// author what kind of value was indexed.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A plain Lua table in slot 1 is reported as a request for a member name that is not
			// known, not as a nil access.
			if (types == LuaTypes.LUA_TTABLE)
			{
				// In standard Lua, luaL_error raises the error and does not return to its caller.
				// It unwinds out of this callback before the member is read.
				LuaDLL.luaL_error(L, "unknown member name isBindingEG");
			}
			else
			{
				// Any other Lua type gets the nil-index message, including nil, a number or a
				// string. For example, local p = nil followed by p.isBindingEG lands here.
				LuaDLL.luaL_error(L, "attempt to index isBindingEG on a nil value");
			}
		}
		// The Push overload is chosen by the compile-time type of isBindingEG, as it is for every
		// Push call in this file.
		LuaScriptMgr.Push(L, o.isBindingEG);
		// Returning 1 makes the pushed member value the single result Lua receives.
		return 1;
	}
	/// <summary>
	/// Same steps as get_isBindingEG. Only the member read and the name inside both error strings
	/// change.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_isBindingEmall(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isBindingEmall");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isBindingEmall on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.isBindingEmall);
		return 1;
	}
	/// <summary>
	/// mCurrentExp goes through the same null check as the other instance getters but is pushed
	/// with PushValue instead of Push.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mCurrentExp(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mCurrentExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mCurrentExp on a nil value");
			}
		}
		// PushValue is the helper used for this member. Switching it to Push or PushObject would
		// change which code decides how the value appears on the Lua side.
		LuaScriptMgr.PushValue(L, o.mCurrentExp);
		return 1;
	}
	/// <summary>
	/// Matches get_mCurrentExp: same check and the same PushValue helper, reading mMaxExp.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mMaxExp(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mMaxExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mMaxExp on a nil value");
			}
		}
		// Kept on PushValue, like mCurrentExp, so both values reach Lua the same way.
		LuaScriptMgr.PushValue(L, o.mMaxExp);
		return 1;
	}
	/// <summary>
	/// Static getter. s_MaxVipLevel is read from the class, so no receiver check is done.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_s_MaxVipLevel(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, LocalPlayerInfoData.s_MaxVipLevel);
		return 1;
	}
	/// <summary>
	/// Instance getter. When adding a getter on this pattern, keep the member name in both error
	/// strings matched to the member pushed, so errors point at the right member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ShareFBState(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShareFBState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShareFBState on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.ShareFBState);
		return 1;
	}
	/// <summary>
	/// Instance getter for IsSubmitExaminServer, following the same slot-1 lookup and
	/// type-dependent errors.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsSubmitExaminServer(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSubmitExaminServer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSubmitExaminServer on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.IsSubmitExaminServer);
		return 1;
	}
	/// <summary>
	/// Instance getter. The pushed value reflects HasUnNoticedNewMail at the moment of the call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HasUnNoticedNewMail(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasUnNoticedNewMail");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasUnNoticedNewMail on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.HasUnNoticedNewMail);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HasUnNoticedGuildInfo(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasUnNoticedGuildInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasUnNoticedGuildInfo on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.HasUnNoticedGuildInfo);
		return 1;
	}
	/// <summary>
	/// Instance getter for LoginOSSSuccess. Indexing a nil receiver raises an error; it does not
	/// give back a default value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LoginOSSSuccess(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LoginOSSSuccess");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LoginOSSSuccess on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.LoginOSSSuccess);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GotJack(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GotJack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GotJack on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.GotJack);
		return 1;
	}
	/// <summary>
	/// DataReady is read like the other instance flags. A nil receiver raises an error instead of
	/// giving false, so a script that checks readiness must already hold a valid instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DataReady(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DataReady");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DataReady on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.DataReady);
		return 1;
	}
	/// <summary>
	/// Instance getter. ExpeditionScore is pushed through the Push overload that matches its
	/// declared type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ExpeditionScore(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExpeditionScore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExpeditionScore on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.ExpeditionScore);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DailyConsume(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DailyConsume");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DailyConsume on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.DailyConsume);
		return 1;
	}
	/// <summary>
	/// This and the following IsChange getters differ only in the member read and the names in
	/// their messages.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsChangeTaskState(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChangeTaskState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChangeTaskState on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.IsChangeTaskState);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsChangeGuildTask(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChangeGuildTask");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChangeGuildTask on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.IsChangeGuildTask);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsChangeGuildPersonalTask(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChangeGuildPersonalTask");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChangeGuildPersonalTask on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.IsChangeGuildPersonalTask);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsChangeGuildDungeonTask(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChangeGuildDungeonTask");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChangeGuildDungeonTask on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.IsChangeGuildDungeonTask);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsChangeSevenDayTaskState(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChangeSevenDayTaskState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChangeSevenDayTaskState on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.IsChangeSevenDayTaskState);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsChangeThirdWeekTaskState(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChangeThirdWeekTaskState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChangeThirdWeekTaskState on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.IsChangeThirdWeekTaskState);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsChangeFourthWeekTaskState(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChangeFourthWeekTaskState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChangeFourthWeekTaskState on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.IsChangeFourthWeekTaskState);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsChangePartyDayTaskState(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChangePartyDayTaskState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChangePartyDayTaskState on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.IsChangePartyDayTaskState);
		return 1;
	}
	/// <summary>
	/// Instance getter. PlayerRegisterTime is pushed with whichever Push overload matches its
	/// declared type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PlayerRegisterTime(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PlayerRegisterTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PlayerRegisterTime on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.PlayerRegisterTime);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ForcePower(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ForcePower");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ForcePower on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.ForcePower);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_JackBackTime(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name JackBackTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index JackBackTime on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.JackBackTime);
		return 1;
	}
	/// <summary>
	/// Instance getter whose member is pushed with PushObject, the same helper the constructor uses
	/// for the new instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurServer(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurServer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurServer on a nil value");
			}
		}
		// PushObject is used here, unlike the Push calls used for most members, so CurServer
		// reaches Lua through the same helper as the constructor's object.
		LuaScriptMgr.PushObject(L, o.CurServer);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsSkipTutorial(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSkipTutorial");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSkipTutorial on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.IsSkipTutorial);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsOpenMainCityDanmu(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsOpenMainCityDanmu");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsOpenMainCityDanmu on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.IsOpenMainCityDanmu);
		return 1;
	}
	/// <summary>
	/// Instance getter. Token is pushed as is, with no change made by this callback.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Token(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Token");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Token on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.Token);
		return 1;
	}
	/// <summary>
	/// Instance getter for SdkSession, pushed through Push like Token.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SdkSession(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SdkSession");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SdkSession on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.SdkSession);
		return 1;
	}
	/// <summary>
	/// Instance getter. Like CurServer, FightTeamData is pushed with PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FightTeamData(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FightTeamData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FightTeamData on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, o.FightTeamData);
		return 1;
	}
	/// <summary>
	/// Instance getter. GemMgr is pushed with PushObject, so a script reads it through the same
	/// helper used for other object members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GemMgr(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GemMgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GemMgr on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, o.GemMgr);
		return 1;
	}
	/// <summary>
	/// Instance getter. SnatchMgr follows GemMgr: same null check, and PushObject for the push.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SnatchMgr(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SnatchMgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SnatchMgr on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, o.SnatchMgr);
		return 1;
	}
	/// <summary>
	/// Instance getter. ID is read from the instance in slot 1, so each LocalPlayerInfoData gives
	/// its own value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ID(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.ID);
		return 1;
	}
	/// <summary>
	/// Instance getter for GuildID, pushed with the Push overload that matches its type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GuildID(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GuildID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GuildID on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.GuildID);
		return 1;
	}
	/// <summary>
	/// Instance getter. GuildName is pushed with Push like the other simple members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GuildName(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GuildName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GuildName on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.GuildName);
		return 1;
	}
	/// <summary>
	/// Last instance getter. It follows the same steps as every getter above, reading
	/// ChampionGuildName.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChampionGuildName(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ChampionGuildName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ChampionGuildName on a nil value");
			}
		}
		// One result is left on the stack, matching the return value on the next line.
		LuaScriptMgr.Push(L, o.ChampionGuildName);
		return 1;
	}
}
