/*
 * Exposes a ChatColorConfig component to Lua. Register hands a method table and a field table to
 * LuaScriptMgr.RegisterLib, and Lua scripts then call the static callbacks below through the
 * native Lua state L. Each callback reads its arguments from numbered Lua stack slots and returns
 * how many values it pushed back. The eight Color fields each get a getter and setter that share
 * the same check on slot 1, while GenerateChatText forwards five arguments to the component and
 * returns its string. Register must run before Lua code uses the ChatColorConfig name.
 */
using System;
using LuaInterface;
using UnityEngine;

public class ChatColorConfigWrap
{
	/// <summary>
	/// The string in each entry is the name passed to RegisterLib, separate from the C# method it
	/// binds, so the Lua-visible name and the C# name can differ.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// __eq is Lua's metamethod name for ==, so the comparison of two wrapped values is routed
		// to Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GenerateChatText", new LuaCSFunction(ChatColorConfigWrap.GenerateChatText)),
			new LuaMethod("New", new LuaCSFunction(ChatColorConfigWrap._CreateChatColorConfig)),
			new LuaMethod("GetClassType", new LuaCSFunction(ChatColorConfigWrap.GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(ChatColorConfigWrap.Lua_Eq))
		};
		// Each field pairs a getter with a setter, so all eight colors are both readable and
		// writable from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("selfNameColor", new LuaCSFunction(ChatColorConfigWrap.get_selfNameColor), new LuaCSFunction(ChatColorConfigWrap.set_selfNameColor)),
			new LuaField("selfContentColor", new LuaCSFunction(ChatColorConfigWrap.get_selfContentColor), new LuaCSFunction(ChatColorConfigWrap.set_selfContentColor)),
			new LuaField("alliMemberNameColor", new LuaCSFunction(ChatColorConfigWrap.get_alliMemberNameColor), new LuaCSFunction(ChatColorConfigWrap.set_alliMemberNameColor)),
			new LuaField("alliMemberContentColor", new LuaCSFunction(ChatColorConfigWrap.get_alliMemberContentColor), new LuaCSFunction(ChatColorConfigWrap.set_alliMemberContentColor)),
			new LuaField("privateNameColor", new LuaCSFunction(ChatColorConfigWrap.get_privateNameColor), new LuaCSFunction(ChatColorConfigWrap.set_privateNameColor)),
			new LuaField("privateContentColor", new LuaCSFunction(ChatColorConfigWrap.get_privateContentColor), new LuaCSFunction(ChatColorConfigWrap.set_privateContentColor)),
			new LuaField("otherNameColor", new LuaCSFunction(ChatColorConfigWrap.get_otherNameColor), new LuaCSFunction(ChatColorConfigWrap.set_otherNameColor)),
			new LuaField("otherContentColor", new LuaCSFunction(ChatColorConfigWrap.get_otherContentColor), new LuaCSFunction(ChatColorConfigWrap.set_otherContentColor))
		};
		// MonoBehaviour is given as the base type, and New is bound to a callback that only raises
		// an error, so Lua can only work with instances created on the C# side and pushed to it.
		LuaScriptMgr.RegisterLib(L, "ChatColorConfig", typeof(ChatColorConfig), regs, fields, typeof(MonoBehaviour));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method so ahead-of-time compiled builds can pass it to
	/// native Lua as a function pointer; every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateChatColorConfig(IntPtr L)
	{
		// A component has no constructor to expose, so a Lua call to New raises an error instead
		// of producing an instance.
		LuaDLL.luaL_error(L, "ChatColorConfig class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type; returning 1 tells Lua that one value was produced.
		LuaScriptMgr.Push(L, ChatColorConfigWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_selfNameColor(IntPtr L)
	{
		// Slot 1 holds the object being indexed, which is self for a field access.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		// This is a direct cast, not "as", so a slot-1 object of another C# type throws
		// InvalidCastException; only a null result reaches the branch below.
		ChatColorConfig chatColorConfig = (ChatColorConfig)luaObject;
		if (chatColorConfig == null)
		{
			// The Lua type picks the message: a table is reported as an unknown member name, and
			// anything else as indexing nil.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name selfNameColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index selfNameColor on a nil value");
			}
		}
		// Pushes the field's Color; the return value of 1 is the number of results Lua receives.
		LuaScriptMgr.Push(L, chatColorConfig.selfNameColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_selfContentColor(IntPtr L)
	{
		// Same pattern as get_selfNameColor: slot 1 is the instance, a null result leads to one of
		// two Lua errors, and the field is pushed as one result.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ChatColorConfig chatColorConfig = (ChatColorConfig)luaObject;
		if (chatColorConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name selfContentColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index selfContentColor on a nil value");
			}
		}
		LuaScriptMgr.Push(L, chatColorConfig.selfContentColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_alliMemberNameColor(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ChatColorConfig chatColorConfig = (ChatColorConfig)luaObject;
		if (chatColorConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name alliMemberNameColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index alliMemberNameColor on a nil value");
			}
		}
		LuaScriptMgr.Push(L, chatColorConfig.alliMemberNameColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_alliMemberContentColor(IntPtr L)
	{
		// Only the field name in the messages and the field read differ from the other getters.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ChatColorConfig chatColorConfig = (ChatColorConfig)luaObject;
		if (chatColorConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name alliMemberContentColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index alliMemberContentColor on a nil value");
			}
		}
		LuaScriptMgr.Push(L, chatColorConfig.alliMemberContentColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_privateNameColor(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ChatColorConfig chatColorConfig = (ChatColorConfig)luaObject;
		if (chatColorConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name privateNameColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index privateNameColor on a nil value");
			}
		}
		LuaScriptMgr.Push(L, chatColorConfig.privateNameColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_privateContentColor(IntPtr L)
	{
		// Same slot-1 check as the other getters; the message text names privateContentColor so a
		// script error points at the right field.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ChatColorConfig chatColorConfig = (ChatColorConfig)luaObject;
		if (chatColorConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name privateContentColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index privateContentColor on a nil value");
			}
		}
		LuaScriptMgr.Push(L, chatColorConfig.privateContentColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_otherNameColor(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ChatColorConfig chatColorConfig = (ChatColorConfig)luaObject;
		if (chatColorConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name otherNameColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index otherNameColor on a nil value");
			}
		}
		LuaScriptMgr.Push(L, chatColorConfig.otherNameColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_otherContentColor(IntPtr L)
	{
		// Last getter; it follows the shared pattern, pushing otherContentColor as one result.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ChatColorConfig chatColorConfig = (ChatColorConfig)luaObject;
		if (chatColorConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name otherContentColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index otherContentColor on a nil value");
			}
		}
		LuaScriptMgr.Push(L, chatColorConfig.otherContentColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_selfNameColor(IntPtr L)
	{
		// Setters repeat the getter's check on slot 1; the new value is read from slot 3, and slot
		// 2 is not read.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ChatColorConfig chatColorConfig = (ChatColorConfig)luaObject;
		if (chatColorConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name selfNameColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index selfNameColor on a nil value");
			}
		}
		// GetColor converts the Lua value in slot 3 into a Color before it is stored on the
		// component.
		chatColorConfig.selfNameColor = LuaScriptMgr.GetColor(L, 3);
		// Returning 0 pushes nothing, since an assignment yields no value to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_selfContentColor(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ChatColorConfig chatColorConfig = (ChatColorConfig)luaObject;
		if (chatColorConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name selfContentColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index selfContentColor on a nil value");
			}
		}
		// Same as set_selfNameColor: instance from slot 1, Color from slot 3, no results.
		chatColorConfig.selfContentColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_alliMemberNameColor(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ChatColorConfig chatColorConfig = (ChatColorConfig)luaObject;
		if (chatColorConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name alliMemberNameColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index alliMemberNameColor on a nil value");
			}
		}
		chatColorConfig.alliMemberNameColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_alliMemberContentColor(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ChatColorConfig chatColorConfig = (ChatColorConfig)luaObject;
		if (chatColorConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name alliMemberContentColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index alliMemberContentColor on a nil value");
			}
		}
		// Only the target field and the message text change between setters.
		chatColorConfig.alliMemberContentColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_privateNameColor(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ChatColorConfig chatColorConfig = (ChatColorConfig)luaObject;
		if (chatColorConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name privateNameColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index privateNameColor on a nil value");
			}
		}
		chatColorConfig.privateNameColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_privateContentColor(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ChatColorConfig chatColorConfig = (ChatColorConfig)luaObject;
		if (chatColorConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name privateContentColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index privateContentColor on a nil value");
			}
		}
		chatColorConfig.privateContentColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_otherNameColor(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ChatColorConfig chatColorConfig = (ChatColorConfig)luaObject;
		if (chatColorConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name otherNameColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index otherNameColor on a nil value");
			}
		}
		// The value again comes from slot 3, the same slot every setter reads.
		chatColorConfig.otherNameColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_otherContentColor(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		ChatColorConfig chatColorConfig = (ChatColorConfig)luaObject;
		if (chatColorConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name otherContentColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index otherContentColor on a nil value");
			}
		}
		// Last setter; like the others it stores the converted Color and returns 0 results.
		chatColorConfig.otherContentColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GenerateChatText(IntPtr L)
	{
		// Five arguments are expected: the instance as self, then the four parameters of
		// ChatColorConfig.GenerateChatText in order.
		LuaScriptMgr.CheckArgsCount(L, 5);
		// GetUnityObjectSelf is given the type name to use for its checks on slot 1.
		ChatColorConfig chatColorConfig = (ChatColorConfig)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ChatColorConfig");
		// Lua numbers arrive as doubles and the int cast truncates toward zero, so a channel of
		// 2.9 becomes 2 and -1.5 becomes -1; the same holds for type in slot 5.
		int channel = (int)LuaScriptMgr.GetNumber(L, 2);
		string text = LuaScriptMgr.GetLuaString(L, 3);
		string content = LuaScriptMgr.GetLuaString(L, 4);
		int type = (int)LuaScriptMgr.GetNumber(L, 5);
		// The component builds the text; this wrapper only forwards the arguments and pushes the
		// returned string as the single result.
		string value = chatColorConfig.GenerateChatText(channel, text, content, type);
		LuaScriptMgr.Push(L, value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		// Lua supplies both operands of == in slots 1 and 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// "as" turns any value that is not a UnityEngine.Object into null, so two such values
		// compare equal below.
		UnityEngine.Object luaObject = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object luaObject2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, under which a destroyed object also
		// compares equal to null, rather than plain reference equality.
		bool value = luaObject == luaObject2;
		LuaScriptMgr.Push(L, value);
		return 1;
	}

	/// <summary>
	/// Cached Type pushed by GetClassType; it is the same type given to RegisterLib.
	/// </summary>
	private static Type classType = typeof(ChatColorConfig);
}
