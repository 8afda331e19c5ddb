/*
 * Exposes BadgeItem to Lua scripts through LuaInterface. Register gives LuaScriptMgr a table of C#
 * callbacks and property accessors under the Lua name BadgeItem, with VirtualItem as its base
 * type. Each callback reads its arguments from the Lua stack of state L, calls the matching static
 * or instance member of BadgeItem, pushes any results and returns how many values it pushed.
 * Instance accessors and methods read the BadgeItem from stack slot 1, so Lua must call them on an
 * object made by New or obtained elsewhere. Register must run before any script uses the BadgeItem
 * name.
 */
using System;
using LuaInterface;

public class BadgeItemWrap
{
	public static void Register(IntPtr L)
	{
		// The strings are the names Lua scripts call, and renaming one breaks every script that
		// uses it. The C# delegate names are not seen by Lua, and New is bound to
		// _CreateBadgeItem.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetMergeConfigByTargetStar", GetMergeConfigByTargetStar),
			new LuaMethod("GetMergeConfigByCurStar", GetMergeConfigByCurStar),
			new LuaMethod("CompareBadgeItem", CompareBadgeItem),
			new LuaMethod("GetFullNameWithLevel", GetFullNameWithLevel),
			new LuaMethod("Update", Update),
			new LuaMethod("New", _CreateBadgeItem),
			new LuaMethod("GetClassType", GetClassType),
		};
		// Each entry pairs a Lua property name with a getter and a setter. Only EffectRate and
		// FellowId have a setter; every other entry passes null there.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("max_level", get_max_level, null),
			new LuaField("BIG_IMAGE_PACKAGE", get_BIG_IMAGE_PACKAGE, null),
			new LuaField("EffectRate", get_EffectRate, set_EffectRate),
			new LuaField("MergeConfig", get_MergeConfig, null),
			new LuaField("FellowId", get_FellowId, set_FellowId),
			new LuaField("Level", get_Level, null),
			new LuaField("EnchantId", get_EnchantId, null),
			new LuaField("BuffID", get_BuffID, null),
			new LuaField("TimeAdd", get_TimeAdd, null),
			new LuaField("ValueAdd", get_ValueAdd, null),
			new LuaField("ComsumeItem", get_ComsumeItem, null),
			new LuaField("RebornConsumeItem", get_RebornConsumeItem, null),
			new LuaField("Describe", get_Describe, null),
			new LuaField("BigImage", get_BigImage, null),
			new LuaField("BadgeGameImage", get_BadgeGameImage, null),
			new LuaField("Star", get_Star, null),
			new LuaField("DetailString", get_DetailString, null),
			new LuaField("MaxDetailString", get_MaxDetailString, null),
			new LuaField("UpgradeDetailString", get_UpgradeDetailString, null),
			new LuaField("FullName", get_FullName, null),
			new LuaField("CanEnchant", get_CanEnchant, null),
			new LuaField("EnchantItem", get_EnchantItem, null),
		};

		// typeof(VirtualItem) is passed as the base type of the BadgeItem library, so BadgeItem is
		// registered as deriving from it.
		LuaScriptMgr.RegisterLib(L, "BadgeItem", typeof(BadgeItem), regs, fields, typeof(VirtualItem));
	}

	/// <summary>
	/// Lua's BadgeItem.New chooses a constructor by how many arguments are on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBadgeItem(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// With one argument, a ProtoBadge is converted from slot 1. The constructor takes it by
		// ref, so its value after construction is pushed back as a second result, which lets Lua
		// see any change the constructor made.
		if (count == 1)
		{
			ProtoBadge arg0 = (ProtoBadge)LuaScriptMgr.GetNetObject(L, 1, typeof(ProtoBadge));
			BadgeItem obj = new BadgeItem(ref arg0);
			LuaScriptMgr.PushObject(L, obj);
			LuaScriptMgr.PushValue(L, arg0);
			return 2;
		}
		else if (count == 3)
		{
			// With three arguments, the Lua numbers are cast to int, long and int, and each cast
			// truncates the fraction toward zero. For example, New(5.9, 100, 2) passes 5, 100 and
			// 2.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			long arg1 = (long)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			BadgeItem obj = new BadgeItem(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any other count, zero and two included, raises a Lua error with this message. The
			// return 0 below gives the method a value on every path.
			LuaDLL.luaL_error(L, "invalid arguments to method: BadgeItem.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Hands Lua the System.Type of BadgeItem, which is cached in classType, as one value.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Static getter: it reads nothing from the stack and pushes the class-level value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_max_level(IntPtr L)
	{
		LuaScriptMgr.Push(L, BadgeItem.max_level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BIG_IMAGE_PACKAGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, BadgeItem.BIG_IMAGE_PACKAGE);
		return 1;
	}

	/// <summary>
	/// Every per-object getter and setter below follows this pattern: take the object from stack
	/// slot 1, and report a missing object before any member is touched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EffectRate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		// A null here means slot 1 holds no BadgeItem. A table in that slot is reported as an
		// unknown member name, anything else as indexing a nil value, and both cases raise a Lua
		// error.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectRate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectRate on a nil value");
			}
		}

		// Reached only with a valid object. Push converts the value according to its C# type.
		LuaScriptMgr.Push(L, obj.EffectRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MergeConfig(IntPtr L)
	{
		// MergeConfig is an array member, so it is pushed with PushArray rather than Push.
		LuaScriptMgr.PushArray(L, BadgeItem.MergeConfig);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FellowId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FellowId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FellowId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FellowId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnchantId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnchantId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnchantId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EnchantId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuffID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuffID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuffID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BuffID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TimeAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TimeAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TimeAdd on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TimeAdd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ValueAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ValueAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ValueAdd on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ValueAdd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ComsumeItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ComsumeItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ComsumeItem on a nil value");
			}
		}

		// ComsumeItem is pushed with PushArray, and so is RebornConsumeItem below. The spelling
		// must stay as it is, because scripts look the member up by this exact string.
		LuaScriptMgr.PushArray(L, obj.ComsumeItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RebornConsumeItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RebornConsumeItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RebornConsumeItem on a nil value");
			}
		}

		LuaScriptMgr.PushArray(L, obj.RebornConsumeItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Describe(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Describe");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Describe on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Describe);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BigImage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BigImage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BigImage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BigImage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BadgeGameImage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BadgeGameImage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BadgeGameImage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BadgeGameImage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Star");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Star on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Star);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DetailString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DetailString");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DetailString on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DetailString);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxDetailString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxDetailString");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxDetailString on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaxDetailString);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpgradeDetailString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UpgradeDetailString");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UpgradeDetailString on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.UpgradeDetailString);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FullName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FullName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FullName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FullName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanEnchant(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CanEnchant");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CanEnchant on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CanEnchant);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnchantItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnchantItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnchantItem on a nil value");
			}
		}

		// EnchantItem goes through PushObject, the call this file uses for non-primitive results
		// such as the constructed BadgeItem and BadgeMergeTable.
		LuaScriptMgr.PushObject(L, obj.EnchantItem);
		return 1;
	}

	/// <summary>
	/// Runs for the Lua assignment item.EffectRate = v. Slot 1 holds the object, slot 2 the member
	/// name and slot 3 the new value, which is why the value is read from index 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EffectRate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectRate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectRate on a nil value");
			}
		}

		// The Lua number is narrowed to float. Returning 0 means no values go back to Lua.
		obj.EffectRate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FellowId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeItem obj = (BadgeItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FellowId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FellowId on a nil value");
			}
		}

		// The number is truncated to int, so assigning 12.7 stores 12 and assigning -3.5 stores
		// -3.
		obj.FellowId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Called as BadgeItem.GetMergeConfigByTargetStar(star). CheckArgsCount requires exactly one
	/// argument, the star is truncated to int, and whatever BadgeItem returns is pushed unchanged
	/// as an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMergeConfigByTargetStar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		BadgeMergeTable o = BadgeItem.GetMergeConfigByTargetStar(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as the target-star lookup, but keyed by the current star instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMergeConfigByCurStar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		BadgeMergeTable o = BadgeItem.GetMergeConfigByCurStar(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// A static comparison that takes two BadgeItem arguments from slots 1 and 2, neither of them
	/// treated as self. The int result is returned to Lua as a single number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompareBadgeItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BadgeItem arg0 = (BadgeItem)LuaScriptMgr.GetNetObject(L, 1, typeof(BadgeItem));
		BadgeItem arg1 = (BadgeItem)LuaScriptMgr.GetNetObject(L, 2, typeof(BadgeItem));
		int o = BadgeItem.CompareBadgeItem(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Called as item:GetFullNameWithLevel(level). The count of two includes the object in slot 1,
	/// which GetNetObjectSelf converts under the type name BadgeItem. The level in slot 2 is
	/// truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFullNameWithLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BadgeItem obj = (BadgeItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeItem");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetFullNameWithLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The Update overload is chosen by stack size, and the count includes the object in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// item:Update(proto) passes the ProtoBadge by ref. Its value after the update becomes the
		// single result returned to Lua.
		if (count == 2)
		{
			BadgeItem obj = (BadgeItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeItem");
			ProtoBadge arg0 = (ProtoBadge)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoBadge));
			obj.Update(ref arg0);
			LuaScriptMgr.PushValue(L, arg0);
			return 1;
		}
		else if (count == 4)
		{
			// item:Update(a, b, c) takes three numbers, each truncated to int, and returns nothing
			// to Lua.
			BadgeItem obj = (BadgeItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeItem");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.Update(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			// Any other argument count, including a bare item:Update(), raises this Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: BadgeItem.Update");
		}

		return 0;
	}

	/// <summary>
	/// Holds the Type that GetClassType pushes.
	/// </summary>
	static Type classType = typeof(BadgeItem);
}
