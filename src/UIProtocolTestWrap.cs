/*
 * Binds UIProtocolTest, a MonoBehaviour, into Lua. Scripts can fire its parameterless request
 * methods, feed JSONObject values into its On handlers, and read or write the responseJson and
 * ServerTimeSecs fields. Register hands the regs method table and the fields accessor table to
 * LuaScriptMgr.RegisterLib. The method and field wrappers share one shape: read arguments off the
 * Lua stack, forward them to the instance, and return how many values were pushed. Instance
 * wrappers expect the object in slot 1, so Lua must call them with colon syntax.
 */
using System;
using UnityEngine;
using LuaInterface;

public class UIProtocolTestWrap
{
	/// <summary>
	/// Names Lua sees on the class table, each mapped to the static wrapper that runs when it is
	/// called. The __eq entry is what Lua's == operator uses to compare two wrapped objects.
	/// </summary>
	static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("RequestStartScene", RequestStartScene),
		new LuaMethod("OnStartScene", OnStartScene),
		new LuaMethod("RequestEndScene", RequestEndScene),
		new LuaMethod("OnEndScene", OnEndScene),
		new LuaMethod("RequestOpenNewScene", RequestOpenNewScene),
		new LuaMethod("RequestItemList", RequestItemList),
		new LuaMethod("OnRequestItemList", OnRequestItemList),
		new LuaMethod("RequestShopInfo", RequestShopInfo),
		new LuaMethod("OnRequestShopInfo", OnRequestShopInfo),
		new LuaMethod("RequestBuyShopGoods", RequestBuyShopGoods),
		new LuaMethod("OnRequestBuyShopGoods", OnRequestBuyShopGoods),
		new LuaMethod("RequestHeroList", RequestHeroList),
		new LuaMethod("RequestDrawCard", RequestDrawCard),
		new LuaMethod("RequestQualityUp", RequestQualityUp),
		new LuaMethod("RequestStarUp", RequestStarUp),
		new LuaMethod("RequestSkillUp", RequestSkillUp),
		new LuaMethod("RequestBuildItem", RequestBuildItem),
		new LuaMethod("RequestEquip", RequestEquip),
		new LuaMethod("RequestEnchant", RequestEnchant),
		new LuaMethod("New", _CreateUIProtocolTest),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	/// <summary>
	/// Each LuaField pairs a getter and a setter wrapper under the member name Lua uses.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("responseJson", get_responseJson, set_responseJson),
		new LuaField("ServerTimeSecs", get_ServerTimeSecs, set_ServerTimeSecs),
	};

	/// <summary>
	/// GetClassType returns this value so Lua can get the System.Type of the wrapped class.
	/// </summary>
	static Type classType = typeof(UIProtocolTest);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIProtocolTest(IntPtr L)
	{
		// New always raises a Lua error. The return value exists only because the LuaCSFunction
		// signature requires one.
		LuaDLL.luaL_error(L, "UIProtocolTest class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Slot 1 holds the object being indexed. The cast throws if slot 1 maps to some other non-null
	/// type. A null result raises a Lua error whose text depends on slot 1: a table means the
	/// member lookup failed, and anything else means indexing nil.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_responseJson(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIProtocolTest obj = (UIProtocolTest)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name responseJson");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index responseJson on a nil value");
			}
		}

		// luaL_error raises a Lua error and does not return, so this dereference is reached only
		// with a non-null obj.
		LuaScriptMgr.PushObject(L, obj.responseJson);
		return 1;
	}

	/// <summary>
	/// Same null handling as get_responseJson. The int is pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ServerTimeSecs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIProtocolTest obj = (UIProtocolTest)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ServerTimeSecs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ServerTimeSecs on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ServerTimeSecs);
		return 1;
	}

	/// <summary>
	/// Slot 1 is the target object and slot 2 is not read. The new value comes from slot 3 and is
	/// converted with GetNetObject against JSONObject. A null object gets the same error handling
	/// as the getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_responseJson(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIProtocolTest obj = (UIProtocolTest)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name responseJson");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index responseJson on a nil value");
			}
		}

		obj.responseJson = (JSONObject)LuaScriptMgr.GetNetObject(L, 3, typeof(JSONObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ServerTimeSecs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIProtocolTest obj = (UIProtocolTest)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ServerTimeSecs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ServerTimeSecs on a nil value");
			}
		}

		// GetNumber's result is cast to int, which truncates toward zero, so assigning 12.9 stores
		// 12 and -3.7 stores -3.
		obj.ServerTimeSecs = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Registers the class table named UIProtocolTest with MonoBehaviour as its base type. It must
	/// run on a Lua state before scripts use any of these names.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UIProtocolTest", typeof(UIProtocolTest), regs, fields, typeof(MonoBehaviour));
	}

	/// <summary>
	/// Accepts exactly one argument, the instance itself, fetched as a Unity object from slot 1 and
	/// cast to UIProtocolTest. The other parameterless Request wrappers below follow this same
	/// pattern and push nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestStartScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		obj.RequestStartScene();
		return 0;
	}

	/// <summary>
	/// Takes the instance plus one argument. Slot 2 is converted to JSONObject and passed to the
	/// handler, and nothing is returned to Lua. The other On wrappers below have exactly this
	/// shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnStartScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.OnStartScene(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEndScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		obj.RequestEndScene();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEndScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.OnEndScene(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestOpenNewScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		obj.RequestOpenNewScene();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestItemList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		obj.RequestItemList();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRequestItemList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.OnRequestItemList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestShopInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		obj.RequestShopInfo();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRequestShopInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.OnRequestShopInfo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestBuyShopGoods(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		obj.RequestBuyShopGoods();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRequestBuyShopGoods(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.OnRequestBuyShopGoods(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestHeroList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		obj.RequestHeroList();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestDrawCard(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		obj.RequestDrawCard();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestQualityUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		obj.RequestQualityUp();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestStarUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		obj.RequestStarUp();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestSkillUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		obj.RequestSkillUp();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestBuildItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		obj.RequestBuildItem();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEquip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		obj.RequestEquip();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEnchant(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIProtocolTest obj = (UIProtocolTest)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProtocolTest");
		obj.RequestEnchant();
		return 0;
	}

	/// <summary>
	/// Backs Lua's == for these objects. Both operands go through as UnityEngine.Object, so any
	/// value that is not one becomes null. Unity's overloaded == then treats a destroyed object as
	/// equal to null, and two non-Unity values compare true.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = left == right;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
