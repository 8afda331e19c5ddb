/*
 * Lua scripts call these static setters to write fields and properties of a LocalPlayerInfoData
 * object, one member per method. Each method takes the raw Lua state pointer, finds the target
 * object in stack slot 1 and checks it. It then converts stack slot 3 to the member's C# type,
 * assigns it and returns 0. The methods are private and share no state beyond the object they
 * write, so scripts can call them in any order. The MonoPInvokeCallback attribute with the
 * LuaCSFunction delegate type marks each one as a callback that native Lua code can invoke
 * directly.
 */
using LuaInterface;
using System;

public partial class LocalPlayerInfoDataWrap
{
	/// <summary>
	/// Every setter in this class follows the same steps. It reads the target from slot 1, raises a
	/// Lua error when that yields null, converts slot 3 to the member's type, assigns it and
	/// returns 0. Slot 2 is never read by any of them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_SweepNum(IntPtr L)
	{
		// GetLuaObject maps the Lua value in slot 1 back to a C# object. A null result passes
		// through the cast below unchanged, which is what the null check relies on. An object of
		// any other class makes the cast throw InvalidCastException before the check is reached.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			// The Lua type of slot 1 only chooses the message text. A table gets the
			// unknown-member message, and every other type, not just nil but also numbers, strings
			// and booleans, gets the nil-value message.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				// luaL_error raises a Lua error that carries this text back to the script that
				// attempted the assignment.
				LuaDLL.luaL_error(L, "unknown member name SweepNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SweepNum on a nil value");
			}
		}
		// Lua numbers arrive here as double, and the int cast truncates toward zero, so 7.9 stores
		// 7 and -2.5 stores -2. A double outside the int range has no defined result in an
		// unchecked C# context.
		localPlayerInfoData.SweepNum = (int)LuaScriptMgr.GetNumber(L, 3);
		// The return value is the count of results pushed onto the Lua stack. Zero means the
		// assignment gives the script nothing back.
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Level(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
			}
		}
		// Level goes through the same truncating int conversion: a script passing 12.0 or 12.6
		// stores 12.
		localPlayerInfoData.Level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_NotifyEnabled(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NotifyEnabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NotifyEnabled on a nil value");
			}
		}
		// Boolean members read slot 3 with GetBoolean instead of GetNumber, and the result is
		// stored without a cast.
		localPlayerInfoData.NotifyEnabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CurrentExp(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentExp on a nil value");
			}
		}
		// This setter does not compare the value with MaxExp. A script passing 150.5 while MaxExp
		// is 100 hands 150 to CurrentExp.
		localPlayerInfoData.CurrentExp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_MaxExp(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxExp on a nil value");
			}
		}
		// Each setter writes exactly one member, so changing both MaxExp and CurrentExp takes two
		// separate script assignments, and nothing here fixes their order.
		localPlayerInfoData.MaxExp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Gold(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Gold");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Gold on a nil value");
			}
		}
		// Negative numbers pass through the cast unchanged apart from truncation: -30.2 becomes
		// -30 before it reaches Gold.
		localPlayerInfoData.Gold = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FrendPoint(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				// Both message strings and the assigned member share the spelling FrendPoint.
				// Renaming the member without editing these strings leaves the error texts naming
				// the old spelling.
				LuaDLL.luaL_error(L, "unknown member name FrendPoint");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FrendPoint on a nil value");
			}
		}
		localPlayerInfoData.FrendPoint = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Credit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Credit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Credit on a nil value");
			}
		}
		// Credit uses the same truncating int conversion as the other counters in this class.
		localPlayerInfoData.Credit = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Energy(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Energy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Energy on a nil value");
			}
		}
		// Energy is written independently of MaxEnergy; no comparison between the two happens in
		// either setter.
		localPlayerInfoData.Energy = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsShowStaminaOverflow(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowStaminaOverflow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowStaminaOverflow on a nil value");
			}
		}
		// IsShowStaminaOverflow is a boolean member, so a script must pass a Lua boolean for
		// GetBoolean to read.
		localPlayerInfoData.IsShowStaminaOverflow = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CurrentStamina(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentStamina");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentStamina on a nil value");
			}
		}
		// No clamping against MaxStamina happens here: 130 with a MaxStamina of 120 still passes
		// 130 to CurrentStamina.
		localPlayerInfoData.CurrentStamina = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_MaxStamina(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxStamina");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxStamina on a nil value");
			}
		}
		// MaxStamina takes a truncated int just like CurrentStamina, so 120.9 stores 120.
		localPlayerInfoData.MaxStamina = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_drawCardNum(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				// The member and both messages use the lower-case spelling drawCardNum, which
				// differs from the capitalised names of the other members.
				LuaDLL.luaL_error(L, "unknown member name drawCardNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index drawCardNum on a nil value");
			}
		}
		localPlayerInfoData.drawCardNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_MaxEnergy(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxEnergy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxEnergy on a nil value");
			}
		}
		// MaxEnergy and Energy are set through separate calls, so their values are only consistent
		// if the script keeps them so.
		localPlayerInfoData.MaxEnergy = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PortraitIconID(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PortraitIconID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PortraitIconID on a nil value");
			}
		}
		// Fractional IDs are truncated rather than rounded: 1001.9 stores 1001.
		localPlayerInfoData.PortraitIconID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PortraitFrameIconID(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PortraitFrameIconID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PortraitFrameIconID on a nil value");
			}
		}
		// PortraitFrameIconID uses the same truncating int conversion as PortraitIconID.
		localPlayerInfoData.PortraitFrameIconID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Might(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Might");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Might on a nil value");
			}
		}
		// Unlike the numeric setters, slot 3 is not read as a Lua number. GetNetObject is asked
		// for an object of type SInt, and its result is cast to SInt before being stored in Might.
		localPlayerInfoData.Might = (SInt)LuaScriptMgr.GetNetObject(L, 3, typeof(SInt));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LeadID(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LeadID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LeadID on a nil value");
			}
		}
		// LeadID is a ushort, so the double is truncated and then narrowed: 300.7 stores 300.
		// Values outside 0 to 65535, negatives included, have no defined result in an unchecked
		// context.
		localPlayerInfoData.LeadID = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LeadIconID(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LeadIconID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LeadIconID on a nil value");
			}
		}
		// LeadIconID has the same ushort range limit as LeadID: only 0 to 65535 converts
		// predictably.
		localPlayerInfoData.LeadIconID = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EnchantAchievement(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnchantAchievement");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnchantAchievement on a nil value");
			}
		}
		// EnchantAchievement uses the same truncating int conversion: 5.5 stores 5.
		localPlayerInfoData.EnchantAchievement = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_StaminaBuyCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StaminaBuyCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StaminaBuyCnt on a nil value");
			}
		}
		// StaminaBuyCnt, like the other purchase counters, takes the script's number truncated to
		// int.
		localPlayerInfoData.StaminaBuyCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_GoldBuyCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoldBuyCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoldBuyCnt on a nil value");
			}
		}
		// GoldBuyCnt is stored with the same int truncation as StaminaBuyCnt.
		localPlayerInfoData.GoldBuyCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EnergyBuyCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnergyBuyCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnergyBuyCnt on a nil value");
			}
		}
		// EnergyBuyCnt completes the three purchase counters, each written by its own setter.
		localPlayerInfoData.EnergyBuyCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_VIPLv(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name VIPLv");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index VIPLv on a nil value");
			}
		}
		// VIPLv is a ushort like LeadID, so values above 65535 or below 0 have no defined result
		// after the cast.
		localPlayerInfoData.VIPLv = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsShowDailyTaskTip(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowDailyTaskTip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowDailyTaskTip on a nil value");
			}
		}
		// IsShowDailyTaskTip takes a boolean from slot 3 with no further conversion.
		localPlayerInfoData.IsShowDailyTaskTip = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FightPowerDirty(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FightPowerDirty");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FightPowerDirty on a nil value");
			}
		}
		// FightPowerDirty is assigned whatever boolean the script passes; this setter does not
		// trigger any recalculation itself.
		localPlayerInfoData.FightPowerDirty = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EndBattlePopPage(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EndBattlePopPage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EndBattlePopPage on a nil value");
			}
		}
		// EndBattlePopPage is an int, while EndBattlePage below is a bool. Scripts must match each
		// member's type even though the names are similar.
		localPlayerInfoData.EndBattlePopPage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EndBattleReturnToMainScene(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EndBattleReturnToMainScene");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EndBattleReturnToMainScene on a nil value");
			}
		}
		// EndBattleReturnToMainScene reads a boolean in the same way as the other flags in this
		// class.
		localPlayerInfoData.EndBattleReturnToMainScene = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EndBattleOpenPage(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EndBattleOpenPage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EndBattleOpenPage on a nil value");
			}
		}
		// EndBattleOpenPage is an int, converted by truncation like EndBattlePopPage.
		localPlayerInfoData.EndBattleOpenPage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EndBattlePage(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EndBattlePage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EndBattlePage on a nil value");
			}
		}
		// Unlike EndBattlePopPage and EndBattleOpenPage, EndBattlePage is a bool, so slot 3 is
		// read with GetBoolean here.
		localPlayerInfoData.EndBattlePage = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_BattleLoseIsTowerMode(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BattleLoseIsTowerMode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BattleLoseIsTowerMode on a nil value");
			}
		}
		// BattleLoseIsTowerMode is a boolean flag, stored as GetBoolean returns it.
		localPlayerInfoData.BattleLoseIsTowerMode = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_SeaBattleVictoryActivityId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SeaBattleVictoryActivityId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SeaBattleVictoryActivityId on a nil value");
			}
		}
		// SeaBattleVictoryActivityId takes a truncated int; an ID of 42.0 stores 42.
		localPlayerInfoData.SeaBattleVictoryActivityId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_SeaBattleVictoryActivityOverInfo(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SeaBattleVictoryActivityOverInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SeaBattleVictoryActivityOverInfo on a nil value");
			}
		}
		// SeaBattleVictoryActivityOverInfo is an int despite its name, so a script must pass a
		// number here, not a table.
		localPlayerInfoData.SeaBattleVictoryActivityOverInfo = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_SeaBattleVictoryQuicklyFight(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SeaBattleVictoryQuicklyFight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SeaBattleVictoryQuicklyFight on a nil value");
			}
		}
		// SeaBattleVictoryQuicklyFight reads a boolean from slot 3.
		localPlayerInfoData.SeaBattleVictoryQuicklyFight = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EndBattlePopPageParam(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EndBattlePopPageParam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EndBattlePopPageParam on a nil value");
			}
		}
		// As in set_Might, GetNetObject fetches slot 3 as a JSONObject, and the cast result is
		// stored directly in EndBattlePopPageParam.
		localPlayerInfoData.EndBattlePopPageParam = (JSONObject)LuaScriptMgr.GetNetObject(L, 3, typeof(JSONObject));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ShowNameA(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowNameA");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowNameA on a nil value");
			}
		}
		// ShowNameA takes a boolean from slot 3 like the other flags.
		localPlayerInfoData.ShowNameA = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_DanmuNum(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DanmuNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DanmuNum on a nil value");
			}
		}
		// DanmuNum is a truncated int: 9.99 stores 9.
		localPlayerInfoData.DanmuNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LeftHeroTotalHarm(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData localPlayerInfoData = (LocalPlayerInfoData)obj;
		if (localPlayerInfoData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LeftHeroTotalHarm");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LeftHeroTotalHarm on a nil value");
			}
		}
		// This is the only floating-point member here, so fractions survive but precision narrows
		// from double to float. For example, 1234567.89 becomes 1234567.875, and values beyond
		// float range become infinity.
		localPlayerInfoData.LeftHeroTotalHarm = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
