/*
 * Exposes the ProtoItemInfo type to Lua scripts through the LuaInterface binding layer. Register
 * installs one table of callable functions and one table of named fields, each backed by a static
 * callback that reads its arguments from the Lua stack and pushes its results back. Every callback
 * shares the same calling convention: it receives the Lua state pointer, reads arguments by stack
 * slot starting at 1, and returns how many values it pushed. Instance callbacks expect the
 * ProtoItemInfo itself in slot 1, and those that change it store it back into that slot before
 * returning.
 */
using System;
using LuaInterface;

public class ProtoItemInfoWrap
{
	/// <summary>
	/// Cached once per process so GetClassType can push the same Type object without calling typeof
	/// on every call.
	/// </summary>
	static Type classType = typeof(ProtoItemInfo);

	/// <summary>
	/// Must run before any Lua script touches ProtoItemInfo, because the names below are only
	/// reachable from Lua after this registration; "New" maps to _CreateProtoItemInfo rather than
	/// to a method of the same name.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Fields registered with a null setter, from UID down to GemID, get no write callback, so
		// Lua can read them but has no setter to assign through; item_type, item_id, item_num and
		// extra have both.
		LuaScriptMgr.RegisterLib(L, "ProtoItemInfo", typeof(ProtoItemInfo), new LuaMethod[] {
			new LuaMethod("ConvertFrom", ConvertFrom),
			new LuaMethod("CreateFromJson", CreateFromJson),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("ParseFromJson", ParseFromJson),
			new LuaMethod("SummaryToJson", SummaryToJson),
			new LuaMethod("ParseFromConfigObject", ParseFromConfigObject),
			new LuaMethod("ParseArray", ParseArray),
			new LuaMethod("ParseArrayFromConfigObject", ParseArrayFromConfigObject),
			new LuaMethod("SummaryArrayToJson", SummaryArrayToJson),
			new LuaMethod("GetExtra", GetExtra),
			new LuaMethod("New", _CreateProtoItemInfo),
			new LuaMethod("GetClassType", GetClassType),
		}, new LuaField[] {
			new LuaField("item_type", get_item_type, set_item_type),
			new LuaField("item_id", get_item_id, set_item_id),
			new LuaField("item_num", get_item_num, set_item_num),
			new LuaField("extra", get_extra, set_extra),
			new LuaField("UID", get_UID, null),
			new LuaField("BadgeFellowId", get_BadgeFellowId, null),
			new LuaField("BadgeStar", get_BadgeStar, null),
			new LuaField("BadgeLevel", get_BadgeLevel, null),
			new LuaField("BadgeEnchant", get_BadgeEnchant, null),
			new LuaField("TreasureFellowId", get_TreasureFellowId, null),
			new LuaField("GemLevel", get_GemLevel, null),
			new LuaField("GemID", get_GemID, null),
		}, null);
	}

	/// <summary>
	/// Chooses a constructor purely by the number of values on the Lua stack, with no type checks
	/// beyond what each reader performs.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateProtoItemInfo(System.IntPtr L)
	{
		// lua_gettop gives the count of arguments passed from Lua, for example 4 for New(1, 2, 3,
		// {7, 8}).
		int count = LuaDLL.lua_gettop(L);

		if (count == 4)
		{
			// Lua numbers arrive as doubles and the (int) cast truncates toward zero, so 2.9
			// becomes 2 and -2.9 becomes -2.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			// The fourth argument is read as an int array, so New(1, 2, 3, {7, 8}) passes {7, 8}
			// to the constructor.
			int[] arg3 = LuaScriptMgr.GetArrayNumber<int>(L, 4);
			ProtoItemInfo obj = new ProtoItemInfo(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 0)
		{
			// Zero arguments selects the parameterless constructor.
			ProtoItemInfo obj = new ProtoItemInfo();
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else
		{
			// Any count other than 0 or 4 raises a Lua error naming ProtoItemInfo.New, so New(1,
			// 2) fails rather than filling defaults.
			LuaDLL.luaL_error(L, "invalid arguments to method: ProtoItemInfo.New");
		}

		// Reached only if luaL_error returns; every successful branch has already returned 1.
		return 0;
	}

	/// <summary>
	/// Pushes the cached classType, giving Lua the underlying System.Type rather than an instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every getter follows this layout: slot 1 must resolve to a .NET object, otherwise a Lua
	/// error is raised whose wording depends on what slot 1 actually held.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_item_type(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A plain Lua table in slot 1 means the field was looked up on something with no
			// backing object, so the message reports an unknown member instead of a nil index.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name item_type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index item_type on a nil value");
			}
		}

		// The cast assumes slot 1 holds a ProtoItemInfo; a different .NET object there would throw
		// an invalid cast here.
		ProtoItemInfo obj = (ProtoItemInfo)o;
		LuaScriptMgr.Push(L, obj.item_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_item_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name item_id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index item_id on a nil value");
			}
		}

		ProtoItemInfo obj = (ProtoItemInfo)o;
		LuaScriptMgr.Push(L, obj.item_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_item_num(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name item_num");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index item_num on a nil value");
			}
		}

		ProtoItemInfo obj = (ProtoItemInfo)o;
		LuaScriptMgr.Push(L, obj.item_num);
		return 1;
	}

	/// <summary>
	/// Unlike the scalar getters, extra is an int array and is pushed with PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_extra(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name extra");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index extra on a nil value");
			}
		}

		ProtoItemInfo obj = (ProtoItemInfo)o;
		LuaScriptMgr.PushArray(L, obj.extra);
		return 1;
	}

	/// <summary>
	/// UID and the getters after it have no matching setter in Register, so these callbacks are
	/// their only route to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UID(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UID on a nil value");
			}
		}

		ProtoItemInfo obj = (ProtoItemInfo)o;
		LuaScriptMgr.Push(L, obj.UID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BadgeFellowId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BadgeFellowId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BadgeFellowId on a nil value");
			}
		}

		ProtoItemInfo obj = (ProtoItemInfo)o;
		LuaScriptMgr.Push(L, obj.BadgeFellowId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BadgeStar(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BadgeStar");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BadgeStar on a nil value");
			}
		}

		ProtoItemInfo obj = (ProtoItemInfo)o;
		LuaScriptMgr.Push(L, obj.BadgeStar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BadgeLevel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BadgeLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BadgeLevel on a nil value");
			}
		}

		ProtoItemInfo obj = (ProtoItemInfo)o;
		LuaScriptMgr.Push(L, obj.BadgeLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BadgeEnchant(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BadgeEnchant");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BadgeEnchant on a nil value");
			}
		}

		ProtoItemInfo obj = (ProtoItemInfo)o;
		LuaScriptMgr.Push(L, obj.BadgeEnchant);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TreasureFellowId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TreasureFellowId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TreasureFellowId on a nil value");
			}
		}

		ProtoItemInfo obj = (ProtoItemInfo)o;
		LuaScriptMgr.Push(L, obj.TreasureFellowId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GemLevel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GemLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GemLevel on a nil value");
			}
		}

		ProtoItemInfo obj = (ProtoItemInfo)o;
		LuaScriptMgr.Push(L, obj.GemLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GemID(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GemID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GemID on a nil value");
			}
		}

		ProtoItemInfo obj = (ProtoItemInfo)o;
		LuaScriptMgr.Push(L, obj.GemID);
		return 1;
	}

	/// <summary>
	/// Setters see the object in slot 1 and the assigned value in slot 3; slot 2 is not read here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_item_type(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name item_type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index item_type on a nil value");
			}
		}

		ProtoItemInfo obj = (ProtoItemInfo)o;
		// The assigned Lua number is truncated to int, so obj.item_type = 4.7 stores 4; doubles
		// outside the int range give an unspecified result under C# unchecked conversion.
		obj.item_type = (int)LuaScriptMgr.GetNumber(L, 3);
		// Writes the changed obj back into slot 1; every mutating wrapper in this class ends with
		// this step.
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_item_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name item_id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index item_id on a nil value");
			}
		}

		ProtoItemInfo obj = (ProtoItemInfo)o;
		obj.item_id = (int)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_item_num(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name item_num");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index item_num on a nil value");
			}
		}

		ProtoItemInfo obj = (ProtoItemInfo)o;
		obj.item_num = (int)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	/// <summary>
	/// Replaces the whole extra array with the ints read from slot 3 rather than changing
	/// individual elements.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_extra(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name extra");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index extra on a nil value");
			}
		}

		ProtoItemInfo obj = (ProtoItemInfo)o;
		obj.extra = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	/// <summary>
	/// Static conversion: exactly one argument, read as an ItemData, and the resulting
	/// ProtoItemInfo is pushed with PushValue, as New does.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ConvertFrom(System.IntPtr L)
	{
		// CheckArgsCount with 1 means a call with a stray extra argument is rejected before any
		// conversion happens.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ItemData arg0 = (ItemData)LuaScriptMgr.GetNetObject(L, 1, typeof(ItemData));
		ProtoItemInfo o = ProtoItemInfo.ConvertFrom(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateFromJson(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
		ProtoItemInfo o = ProtoItemInfo.CreateFromJson(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	/// <summary>
	/// Called with colon syntax from Lua, so the only argument is the instance itself in slot 1;
	/// the disposed object is still written back to that slot.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ProtoItemInfo obj = (ProtoItemInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ProtoItemInfo");
		obj.Dispose();
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	/// <summary>
	/// The count of 2 includes the instance in slot 1, so Lua passes exactly one JSON object after
	/// it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ParseFromJson(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ProtoItemInfo obj = (ProtoItemInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ProtoItemInfo");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.ParseFromJson(arg0);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	/// <summary>
	/// The returned JSONObject is pushed with PushObject, unlike the ProtoItemInfo results, which
	/// go through PushValue.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SummaryToJson(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ProtoItemInfo obj = (ProtoItemInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ProtoItemInfo");
		JSONObject o = obj.SummaryToJson();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// GetVarObject accepts whatever value sits in slot 2 without a type check here, leaving
	/// interpretation to ParseFromConfigObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ParseFromConfigObject(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ProtoItemInfo obj = (ProtoItemInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ProtoItemInfo");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		obj.ParseFromConfigObject(arg0);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	/// <summary>
	/// Static: takes a single JSONObject and pushes the resulting ProtoItemInfo array to Lua as one
	/// value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ParseArray(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
		ProtoItemInfo[] o = ProtoItemInfo.ParseArray(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as ParseArray, but the source is an untyped object read with GetVarObject instead
	/// of a JSONObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ParseArrayFromConfigObject(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		ProtoItemInfo[] o = ProtoItemInfo.ParseArrayFromConfigObject(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Reads slot 1 as an array of ProtoItemInfo and pushes the one JSONObject that
	/// SummaryArrayToJson builds from it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SummaryArrayToJson(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ProtoItemInfo[] arg0 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 1);
		JSONObject o = ProtoItemInfo.SummaryArrayToJson(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The index in slot 2 is truncated to int before lookup, so GetExtra(1.9) on the instance asks
	/// for index 1, and the int result is pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetExtra(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ProtoItemInfo obj = (ProtoItemInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ProtoItemInfo");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetExtra(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
