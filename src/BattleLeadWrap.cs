/*
 * Binds a BattleLead MonoBehaviour to Lua under the library name BattleLead. Register must run
 * against a Lua state before scripts can use that name. It maps each Lua-visible method and field
 * to one of the static callbacks below and declares MonoBehaviour as the base type. Scripts reach
 * the object through the read-only Instance field, since New always raises an error. They then
 * call guide display methods whose arguments are read by position, with the receiver in slot 1.
 */
using System;
using LuaInterface;

public class BattleLeadWrap
{
	public static void Register(IntPtr L)
	{
		// The LuaMethod entries become callable members, and "New" and "__eq" route construction
		// and equality through this class. Each LuaField pairs a getter with a setter; Instance
		// passes null as its setter, so Lua can read it but not assign it.
		LuaScriptMgr.RegisterLib(L, "BattleLead", typeof(BattleLead), new LuaMethod[]
		{
			new LuaMethod("ShowGuideFollow", new LuaCSFunction(BattleLeadWrap.ShowGuideFollow)),
			new LuaMethod("ShowClickGuideFollow", new LuaCSFunction(BattleLeadWrap.ShowClickGuideFollow)),
			new LuaMethod("ShowGuideAtPosition", new LuaCSFunction(BattleLeadWrap.ShowGuideAtPosition)),
			new LuaMethod("Hide", new LuaCSFunction(BattleLeadWrap.Hide)),
			new LuaMethod("Show", new LuaCSFunction(BattleLeadWrap.Show)),
			new LuaMethod("New", new LuaCSFunction(BattleLeadWrap._CreateBattleLead)),
			new LuaMethod("GetClassType", new LuaCSFunction(BattleLeadWrap.GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(BattleLeadWrap.Lua_Eq))
		}, new LuaField[]
		{
			new LuaField("Instance", new LuaCSFunction(BattleLeadWrap.get_Instance), null),
			new LuaField("GuideScript", new LuaCSFunction(BattleLeadWrap.get_GuideScript), new LuaCSFunction(BattleLeadWrap.set_GuideScript))
		}, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Registered as New but always raises a Lua error and constructs nothing, so Lua code cannot
	/// create a BattleLead this way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateBattleLead(IntPtr L)
	{
		LuaDLL.luaL_error(L, "BattleLead class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the cached typeof(BattleLead) from classType so Lua can obtain the bound type.
		LuaScriptMgr.Push(L, BattleLeadWrap.classType);
		return 1;
	}

	/// <summary>
	/// Static getter with no receiver: it reads BattleLead.Instance and pushes it as a
	/// UnityEngine.Object, one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.Push(L, (UnityEngine.Object)BattleLead.Instance);
		return 1;
	}

	/// <summary>
	/// Getter layout: the object is in slot 1. A null result gets the same table-versus-nil error
	/// split as the setter below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GuideScript(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleLead battleLead = (BattleLead)obj;
		if (battleLead == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GuideScript");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GuideScript on a nil value");
			}
		}
		LuaScriptMgr.Push(L, battleLead.GuideScript);
		return 1;
	}

	/// <summary>
	/// Setter layout: the object is in slot 1 and the new string in slot 3; the key in slot 2 is
	/// not read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_GuideScript(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleLead battleLead = (BattleLead)obj;
		if (battleLead == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GuideScript");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GuideScript on a nil value");
			}
		}
		battleLead.GuideScript = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Six arguments: receiver, title, desc, systax, an int viewType truncated from a Lua number,
	/// and the Transform to follow in slot 6. No result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowGuideFollow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		BattleLead battleLead = (BattleLead)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleLead");
		string title = LuaScriptMgr.GetLuaString(L, 2);
		string desc = LuaScriptMgr.GetLuaString(L, 3);
		string systax = LuaScriptMgr.GetLuaString(L, 4);
		int viewType = (int)LuaScriptMgr.GetNumber(L, 5);
		UnityEngine.Transform target = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 6, typeof(UnityEngine.Transform));
		battleLead.ShowGuideFollow(title, desc, systax, viewType, target);
		return 0;
	}

	/// <summary>
	/// Like ShowGuideFollow but without viewType, so the Transform moves up to slot 5 and the count
	/// drops to 5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowClickGuideFollow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		BattleLead battleLead = (BattleLead)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleLead");
		string title = LuaScriptMgr.GetLuaString(L, 2);
		string desc = LuaScriptMgr.GetLuaString(L, 3);
		string systax = LuaScriptMgr.GetLuaString(L, 4);
		UnityEngine.Transform target = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 5, typeof(UnityEngine.Transform));
		battleLead.ShowClickGuideFollow(title, desc, systax, target);
		return 0;
	}

	/// <summary>
	/// Seven arguments: the three strings, viewType, a Vector3 position in slot 6 and the spot flag
	/// in slot 7 instead of a Transform.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowGuideAtPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 7);
		BattleLead battleLead = (BattleLead)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleLead");
		string title = LuaScriptMgr.GetLuaString(L, 2);
		string desc = LuaScriptMgr.GetLuaString(L, 3);
		string systax = LuaScriptMgr.GetLuaString(L, 4);
		int viewType = (int)LuaScriptMgr.GetNumber(L, 5);
		UnityEngine.Vector3 pos = LuaScriptMgr.GetVector3(L, 6);
		bool spot = LuaScriptMgr.GetBoolean(L, 7);
		battleLead.ShowGuideAtPosition(title, desc, systax, viewType, pos, spot);
		return 0;
	}

	/// <summary>
	/// Hide and Show take only the receiver and forward to the BattleLead method of the same name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Hide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleLead battleLead = (BattleLead)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleLead");
		battleLead.Hide();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Show(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleLead battleLead = (BattleLead)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleLead");
		battleLead.Show();
		return 0;
	}

	/// <summary>
	/// Backs __eq. Non-Unity arguments become null through as, and Unity's == is used, so a
	/// destroyed BattleLead compares equal to nil-like values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object o = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool b = o == obj;
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Cached Type returned to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(BattleLead);
}
