/*
 * Exposes MapManager to Lua scripts through LuaInterface, so Lua can create the manager, call its
 * methods and read its properties. Register builds a method table and a property table and passes
 * both to LuaScriptMgr.RegisterLib under the Lua name "MapManager". Each method wrapper reads the
 * instance from Lua stack slot 1 and converts the remaining slots to C# arguments. It then calls
 * the matching MapManager member, pushes any result, and returns how many values it pushed. Every
 * property accessor first checks that slot 1 yielded an object and raises a Lua error if not.
 */
using System;
using LuaInterface;

public class MapManagerWrap
{
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua scripts use with a static wrapper below, so renaming a
		// string here changes the script-facing API. "New" maps to _CreateMapManager, and
		// GetCameraOfFiled keeps the spelling of the C# member it calls.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetScript", GetScript),
			new LuaMethod("GetBattle", GetBattle),
			new LuaMethod("LoadMapData", LoadMapData),
			new LuaMethod("Update", Update),
			new LuaMethod("FixedUpdate", FixedUpdate),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("UnloadCurrentAsset", UnloadCurrentAsset),
			new LuaMethod("GetCameraOfFiled", GetCameraOfFiled),
			new LuaMethod("ApplyLightMap", ApplyLightMap),
			new LuaMethod("OnLightMapTextures", OnLightMapTextures),
			new LuaMethod("UnloadScene", UnloadScene),
			new LuaMethod("FindRootGameObject", FindRootGameObject),
			new LuaMethod("New", _CreateMapManager),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Each field has a getter and an optional setter; a null setter leaves the property
		// read-only from Lua, and TriggersGo is the only writable one here.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("BgMusic", get_BgMusic, null),
			new LuaField("WinAct", get_WinAct, null),
			new LuaField("EnableGuide", get_EnableGuide, null),
			new LuaField("TriggersGo", get_TriggersGo, set_TriggersGo),
			new LuaField("SceneGo", get_SceneGo, null),
			new LuaField("BattleCount", get_BattleCount, null),
			new LuaField("Data", get_Data, null),
			new LuaField("CurrentID", get_CurrentID, null),
			new LuaField("ScriptWin", get_ScriptWin, null),
			new LuaField("ScriptFailed", get_ScriptFailed, null),
			new LuaField("MaxHeroCount", get_MaxHeroCount, null),
			new LuaField("GameMode", get_GameMode, null),
			new LuaField("DisableAbort", get_DisableAbort, null),
			new LuaField("MaxTime", get_MaxTime, null),
			new LuaField("CurrentScene", get_CurrentScene, null),
			new LuaField("SceneIdx", get_SceneIdx, null),
			new LuaField("IsLoaded", get_IsLoaded, null),
			new LuaField("IsTriggersLoaded", get_IsTriggersLoaded, null),
		};

		// The classType cache and typeof(IManager) go in alongside both tables, so Lua sees
		// MapManager with IManager given as its base type.
		LuaScriptMgr.RegisterLib(L, "MapManager", typeof(MapManager), regs, fields, typeof(IManager));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateMapManager(IntPtr L)
    {
        // lua_gettop gives the number of values on the stack, which here is the argument count of
        // MapManager.New.
        int count = LuaDLL.lua_gettop(L);

        // Only the argument-free form is accepted: MapManager.New() pushes one new instance and
        // returns 1, while MapManager.New(1) falls into the error branch.
        if (count == 0)
        {
            MapManager obj = new MapManager();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // In the Lua C API, luaL_error raises an error and does not return, so the trailing
            // return 0 only satisfies C# flow rules.
            LuaDLL.luaL_error(L, "invalid arguments to method: MapManager.New");
        }

        return 0;
    }

	/// <summary>
	/// Cached once so GetClassType can push the same System.Type on every call.
	/// </summary>
	static Type classType = typeof(MapManager);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BgMusic(IntPtr L)
	{
		// For a property read, slot 1 holds the value being indexed, which should be a MapManager
		// instance.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		// obj is null when slot 1 carries no C# object. The message tells a plain Lua table, where
		// the name is reported as unknown, apart from any other value, which is reported as nil.
		// Because luaL_error does not return, the push below runs only with a non-null obj.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BgMusic");
			else
				LuaDLL.luaL_error(L, "attempt to index BgMusic on a nil value");
		}
		// Push chooses its overload by the static type of BgMusic, so changing that property's
		// type changes how Lua receives it.
		LuaScriptMgr.Push(L, obj.BgMusic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WinAct(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WinAct");
			else
				LuaDLL.luaL_error(L, "attempt to index WinAct on a nil value");
		}
		LuaScriptMgr.Push(L, obj.WinAct);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnableGuide(IntPtr L)
	{
		// Same guard-then-push pattern as get_BgMusic; only the member name and the message text
		// differ between the getters.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EnableGuide");
			else
				LuaDLL.luaL_error(L, "attempt to index EnableGuide on a nil value");
		}
		LuaScriptMgr.Push(L, obj.EnableGuide);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggersGo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TriggersGo");
			else
				LuaDLL.luaL_error(L, "attempt to index TriggersGo on a nil value");
		}
		LuaScriptMgr.Push(L, obj.TriggersGo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneGo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SceneGo");
			else
				LuaDLL.luaL_error(L, "attempt to index SceneGo on a nil value");
		}
		LuaScriptMgr.Push(L, obj.SceneGo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BattleCount");
			else
				LuaDLL.luaL_error(L, "attempt to index BattleCount on a nil value");
		}
		LuaScriptMgr.Push(L, obj.BattleCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Data(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Data");
			else
				LuaDLL.luaL_error(L, "attempt to index Data on a nil value");
		}
		// Data goes through PushObject rather than Push, so Lua receives the object wrapped as a
		// reference, not a converted primitive.
		LuaScriptMgr.PushObject(L, obj.Data);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurrentID");
			else
				LuaDLL.luaL_error(L, "attempt to index CurrentID on a nil value");
		}
		// CurrentID arrives in Lua as a number through the matching Push overload.
		LuaScriptMgr.Push(L, obj.CurrentID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScriptWin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ScriptWin");
			else
				LuaDLL.luaL_error(L, "attempt to index ScriptWin on a nil value");
		}
		LuaScriptMgr.Push(L, obj.ScriptWin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScriptFailed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ScriptFailed");
			else
				LuaDLL.luaL_error(L, "attempt to index ScriptFailed on a nil value");
		}
		LuaScriptMgr.Push(L, obj.ScriptFailed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxHeroCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MaxHeroCount");
			else
				LuaDLL.luaL_error(L, "attempt to index MaxHeroCount on a nil value");
		}
		LuaScriptMgr.Push(L, obj.MaxHeroCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GameMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GameMode");
			else
				LuaDLL.luaL_error(L, "attempt to index GameMode on a nil value");
		}
		LuaScriptMgr.Push(L, obj.GameMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DisableAbort(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DisableAbort");
			else
				LuaDLL.luaL_error(L, "attempt to index DisableAbort on a nil value");
		}
		LuaScriptMgr.Push(L, obj.DisableAbort);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MaxTime");
			else
				LuaDLL.luaL_error(L, "attempt to index MaxTime on a nil value");
		}
		LuaScriptMgr.Push(L, obj.MaxTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentScene(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurrentScene");
			else
				LuaDLL.luaL_error(L, "attempt to index CurrentScene on a nil value");
		}
		// CurrentScene is pushed with PushValue, the path this binding uses for value-type
		// results.
		LuaScriptMgr.PushValue(L, obj.CurrentScene);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneIdx(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SceneIdx");
			else
				LuaDLL.luaL_error(L, "attempt to index SceneIdx on a nil value");
		}
		LuaScriptMgr.Push(L, obj.SceneIdx);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLoaded(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsLoaded");
			else
				LuaDLL.luaL_error(L, "attempt to index IsLoaded on a nil value");
		}
		LuaScriptMgr.Push(L, obj.IsLoaded);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsTriggersLoaded(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsTriggersLoaded");
			else
				LuaDLL.luaL_error(L, "attempt to index IsTriggersLoaded on a nil value");
		}
		// Last getter; a new property needs a wrapper like this plus an entry in the fields table
		// in Register.
		LuaScriptMgr.Push(L, obj.IsTriggersLoaded);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggersGo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TriggersGo");
			else
				LuaDLL.luaL_error(L, "attempt to index TriggersGo on a nil value");
		}
		// A Lua assignment obj.TriggersGo = go calls the setter with (object, key, value), so the
		// new value sits in slot 3, not slot 2. GetUnityObject converts it to a GameObject before
		// the assignment, and the wrapper returns 0 because it pushes nothing.
		obj.TriggersGo = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetScript(IntPtr L)
	{
		// The count includes the receiver: obj:GetScript(5) places obj in slot 1 and 5 in slot 2,
		// so a call written with a dot instead of a colon fails this check.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The instance is read from slot 1, which is why method calls must use colon syntax.
		MapManager obj = (MapManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapManager");
		// Lua numbers arrive as double, and the int cast drops the fraction toward zero, so 2.7
		// becomes 2.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.String o = obj.GetScript(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MapManager obj = (MapManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapManager");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The BattleInfo result goes back through PushObject, so Lua holds a reference to the
		// returned object.
		BattleInfo o = obj.GetBattle(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadMapData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MapManager obj = (MapManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapManager");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// LoadMapData returns an enumerator that is pushed to Lua without being advanced, so no
		// loading step runs until the caller iterates it.
		System.Collections.IEnumerator o = obj.LoadMapData(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		// A count of 1 means the receiver only; Update, FixedUpdate, Dispose, UnloadCurrentAsset
		// and UnloadScene all take no further arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MapManager obj = (MapManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapManager");
		obj.Update();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FixedUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MapManager obj = (MapManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapManager");
		obj.FixedUpdate();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MapManager obj = (MapManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapManager");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadCurrentAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MapManager obj = (MapManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapManager");
		obj.UnloadCurrentAsset();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCameraOfFiled(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MapManager obj = (MapManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapManager");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The number in slot 2 is truncated to int the same way as in GetScript before the camera
		// config is looked up and pushed.
		MapCameraConfig o = obj.GetCameraOfFiled(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ApplyLightMap(IntPtr L)
	{
		// Three slots: the receiver, a string in slot 2 and a number in slot 3, so
		// obj:ApplyLightMap(name, 1) matches.
		LuaScriptMgr.CheckArgsCount(L, 3);
		MapManager obj = (MapManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapManager");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.ApplyLightMap(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLightMapTextures(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MapManager obj = (MapManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapManager");
		// GetArrayObject turns the Lua value in slot 2 into a Texture[] before it is handed to the
		// manager.
		UnityEngine.Texture[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.Texture>(L, 2);
		obj.OnLightMapTextures(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MapManager obj = (MapManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapManager");
		obj.UnloadScene();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindRootGameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MapManager obj = (MapManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapManager");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The GameObject looked up by the string in slot 2 is pushed back through the Push
		// overload for GameObject.
		UnityEngine.GameObject o = obj.FindRootGameObject(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
