/*
 * Exposes a ResMgr component to Lua scripts as a library named ResMgr. Register builds tables of
 * method and field entries that point at static callbacks, then hands them to
 * LuaScriptMgr.RegisterLib. Each callback reads its arguments from the Lua stack by position, with
 * the ResMgr object at index 1 for instance members. It converts them to .NET values, calls the
 * matching ResMgr member, and returns how many values it pushed back. Lua functions passed as
 * completion callbacks are wrapped in .NET delegates that call back into Lua whenever ResMgr
 * invokes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

public class ResMgrWrap
{
	/// <summary>
	/// Each callback lives in a static delegate field so the same delegate object stays reachable
	/// while the class is loaded. Native Lua keeps only a function pointer to a marshaled delegate,
	/// and that pointer would dangle if the delegate were garbage-collected. Register reads these
	/// fields, and static initializers guarantee they are set before it runs.
	/// </summary>
	static LuaCSFunction clearCacheFunc = new LuaCSFunction(ClearCache);
	static LuaCSFunction releasePackageFunc = new LuaCSFunction(ReleasePackage);
	static LuaCSFunction forceReleasePackageFunc = new LuaCSFunction(ForceReleasePackage);
	static LuaCSFunction loadAllCommonAssetFunc = new LuaCSFunction(LoadAllCommonAsset);
	static LuaCSFunction changeAssetLocationFunc = new LuaCSFunction(ChangeAssetLocation);
	static LuaCSFunction loadCommonAssetFunc = new LuaCSFunction(LoadCommonAsset);
	static LuaCSFunction loadGameObjectFunc = new LuaCSFunction(LoadGameObject);
	static LuaCSFunction fetchLanguageTextureSpritesIntoPoolFunc = new LuaCSFunction(FetchLanguageTextureSpritesIntoPool);
	static LuaCSFunction releaseLanguageTextureSpritesPoolFunc = new LuaCSFunction(ReleaseLanguageTextureSpritesPool);
	static LuaCSFunction loadCurrentLanguageSpriteFunc = new LuaCSFunction(LoadCurrentLanguageSprite);
	static LuaCSFunction loadSpriteFunc = new LuaCSFunction(LoadSprite);
	static LuaCSFunction loadPreLoadAssetsFunc = new LuaCSFunction(LoadPreLoadAssets);
	static LuaCSFunction unloadUnusedAssetsFunc = new LuaCSFunction(UnloadUnusedAssets);
	static LuaCSFunction loadEmptyLevelAsyncFunc = new LuaCSFunction(LoadEmptyLevelAsync);
	static LuaCSFunction loadEmptyLevelFunc = new LuaCSFunction(LoadEmptyLevel);
	static LuaCSFunction loadLevelFunc = new LuaCSFunction(LoadLevel);
	static LuaCSFunction loadLevelAsyncFunc = new LuaCSFunction(LoadLevelAsync);
	static LuaCSFunction loadLevelAdditiveAsyncFunc = new LuaCSFunction(LoadLevelAdditiveAsync);
	static LuaCSFunction loadAudioAssetFunc = new LuaCSFunction(LoadAudioAsset);
	static LuaCSFunction loadMultiAudioAssetFunc = new LuaCSFunction(LoadMultiAudioAsset);
	static LuaCSFunction loadMultiTextureAssetFunc = new LuaCSFunction(LoadMultiTextureAsset);
	static LuaCSFunction loadMultiSpriteAssetFunc = new LuaCSFunction(LoadMultiSpriteAsset);
	static LuaCSFunction loadGameObjectAssetFunc = new LuaCSFunction(LoadGameObjectAsset);
	static LuaCSFunction cancelLoadTasksFunc = new LuaCSFunction(CancelLoadTasks);
	static LuaCSFunction cancelLoadGameObjectAssetFunc = new LuaCSFunction(CancelLoadGameObjectAsset);
	static LuaCSFunction loadMonsterAssetFunc = new LuaCSFunction(LoadMonsterAsset);
	static LuaCSFunction loadMultiGameObjectAssetFunc = new LuaCSFunction(LoadMultiGameObjectAsset);
	static LuaCSFunction loadMultiGameObjectAssetRefFunc = new LuaCSFunction(LoadMultiGameObjectAssetRef);
	static LuaCSFunction loadResourceAudioAssetFunc = new LuaCSFunction(LoadResourceAudioAsset);
	static LuaCSFunction loadResourceMultiAudioAssetFunc = new LuaCSFunction(LoadResourceMultiAudioAsset);
	static LuaCSFunction loadResourceMultiGameObjectAssetFunc = new LuaCSFunction(LoadResourceMultiGameObjectAsset);
	static LuaCSFunction loadResourceMultiAnimCtrlAssetFunc = new LuaCSFunction(LoadResourceMultiAnimCtrlAsset);
	static LuaCSFunction getAssetRemappingPackageFunc = new LuaCSFunction(GetAssetRemappingPackage);
	/// <summary>
	/// Bound to the Lua name New. It only raises an error, so scripts cannot construct a ResMgr and
	/// must reach an existing one through the Instance field.
	/// </summary>
	static LuaCSFunction createResMgrFunc = new LuaCSFunction(_CreateResMgr);
	static LuaCSFunction getClassTypeFunc = new LuaCSFunction(GetClassType);
	/// <summary>
	/// Registered under __eq, so Lua's == between two values carrying this metatable runs Lua_Eq
	/// instead of comparing userdata identity.
	/// </summary>
	static LuaCSFunction luaEqFunc = new LuaCSFunction(Lua_Eq);
	static LuaCSFunction getSuffixFunc = new LuaCSFunction(get_suffix);
	static LuaCSFunction getInstanceFunc = new LuaCSFunction(get_Instance);
	static LuaCSFunction getIsValidFunc = new LuaCSFunction(get_IsValid);
	static LuaCSFunction getIsUnloadingUnusedFunc = new LuaCSFunction(get_IsUnloadingUnused);
	static LuaCSFunction getIsLoadingFunc = new LuaCSFunction(get_IsLoading);
	/// <summary>
	/// IsLoading is the only field given a setter. The other four fields are registered with a null
	/// setter and are read-only from Lua.
	/// </summary>
	static LuaCSFunction setIsLoadingFunc = new LuaCSFunction(set_IsLoading);

	/// <summary>
	/// Must be called once per Lua state before any script touches ResMgr. Until then none of the
	/// names below resolve.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Lua-visible names paired with the cached delegates. The Lua name matches the ResMgr
		// member except for New and __eq, which map to _CreateResMgr and Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ClearCache", clearCacheFunc),
			new LuaMethod("ReleasePackage", releasePackageFunc),
			new LuaMethod("ForceReleasePackage", forceReleasePackageFunc),
			new LuaMethod("LoadAllCommonAsset", loadAllCommonAssetFunc),
			new LuaMethod("ChangeAssetLocation", changeAssetLocationFunc),
			new LuaMethod("LoadCommonAsset", loadCommonAssetFunc),
			new LuaMethod("LoadGameObject", loadGameObjectFunc),
			new LuaMethod("FetchLanguageTextureSpritesIntoPool", fetchLanguageTextureSpritesIntoPoolFunc),
			new LuaMethod("ReleaseLanguageTextureSpritesPool", releaseLanguageTextureSpritesPoolFunc),
			new LuaMethod("LoadCurrentLanguageSprite", loadCurrentLanguageSpriteFunc),
			new LuaMethod("LoadSprite", loadSpriteFunc),
			new LuaMethod("LoadPreLoadAssets", loadPreLoadAssetsFunc),
			new LuaMethod("UnloadUnusedAssets", unloadUnusedAssetsFunc),
			new LuaMethod("LoadEmptyLevelAsync", loadEmptyLevelAsyncFunc),
			new LuaMethod("LoadEmptyLevel", loadEmptyLevelFunc),
			new LuaMethod("LoadLevel", loadLevelFunc),
			new LuaMethod("LoadLevelAsync", loadLevelAsyncFunc),
			new LuaMethod("LoadLevelAdditiveAsync", loadLevelAdditiveAsyncFunc),
			new LuaMethod("LoadAudioAsset", loadAudioAssetFunc),
			new LuaMethod("LoadMultiAudioAsset", loadMultiAudioAssetFunc),
			new LuaMethod("LoadMultiTextureAsset", loadMultiTextureAssetFunc),
			new LuaMethod("LoadMultiSpriteAsset", loadMultiSpriteAssetFunc),
			new LuaMethod("LoadGameObjectAsset", loadGameObjectAssetFunc),
			new LuaMethod("CancelLoadTasks", cancelLoadTasksFunc),
			new LuaMethod("CancelLoadGameObjectAsset", cancelLoadGameObjectAssetFunc),
			new LuaMethod("LoadMonsterAsset", loadMonsterAssetFunc),
			new LuaMethod("LoadMultiGameObjectAsset", loadMultiGameObjectAssetFunc),
			new LuaMethod("LoadMultiGameObjectAssetRef", loadMultiGameObjectAssetRefFunc),
			new LuaMethod("LoadResourceAudioAsset", loadResourceAudioAssetFunc),
			new LuaMethod("LoadResourceMultiAudioAsset", loadResourceMultiAudioAssetFunc),
			new LuaMethod("LoadResourceMultiGameObjectAsset", loadResourceMultiGameObjectAssetFunc),
			new LuaMethod("LoadResourceMultiAnimCtrlAsset", loadResourceMultiAnimCtrlAssetFunc),
			new LuaMethod("GetAssetRemappingPackage", getAssetRemappingPackageFunc),
			new LuaMethod("New", createResMgrFunc),
			new LuaMethod("GetClassType", getClassTypeFunc),
			new LuaMethod("__eq", luaEqFunc),
		};
		// Each LuaField pairs a getter with an optional setter. suffix, Instance and IsValid read
		// static data and ignore the object they are read through. IsUnloadingUnused and IsLoading
		// need a ResMgr object at stack index 1.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("suffix", getSuffixFunc, null),
			new LuaField("Instance", getInstanceFunc, null),
			new LuaField("IsValid", getIsValidFunc, null),
			new LuaField("IsUnloadingUnused", getIsUnloadingUnusedFunc, null),
			new LuaField("IsLoading", getIsLoadingFunc, setIsLoadingFunc),
		};
		// Registers everything under the global name ResMgr for the ResMgr type, passing
		// UnityEngine.MonoBehaviour as the base type argument.
		LuaScriptMgr.RegisterLib(L, "ResMgr", typeof(ResMgr), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

#region prop_override
	/// <summary>
	/// Pushes the constant ".bin" without reading any stack argument or touching ResMgr. Every read
	/// of ResMgr.suffix yields that same string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_suffix(IntPtr L)
	{
		LuaScriptMgr.Push(L, ".bin");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Reads the static ResMgr.Instance, so the result is the same whichever object or table
		// the field was read through.
		LuaScriptMgr.Push(L, ResMgr.Instance);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsValid(IntPtr L)
	{
		// Also static: the value comes from ResMgr.IsValid itself, not from any particular object
		// on the stack.
		LuaScriptMgr.Push(L, ResMgr.IsValid);
		return 1;
	}
#endregion

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateResMgr(IntPtr L)
	{
		// luaL_error raises a Lua error in the calling script. The return 0 only satisfies the int
		// signature of the delegate.
		LuaDLL.luaL_error(L, "ResMgr class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static Type classType = typeof(ResMgr);

	/// <summary>
	/// Lets scripts obtain the .NET Type for ResMgr. No stack arguments are read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Instance getter: index 1 holds the value the field was read from, and GetLuaObject maps it
	/// back to its .NET object. A null result passes through the cast and is handled below. A
	/// non-null object of another type makes the cast throw InvalidCastException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsUnloadingUnused(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMgr obj = (ResMgr)o;

		if (obj == null)
		{
			// The error text separates two cases. A Lua table at index 1 means the name was looked
			// up on a table rather than a ResMgr object. Any other type, nil included, is reported
			// as indexing a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsUnloadingUnused");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsUnloadingUnused on a nil value");
			}
		}

		// Only reached with a non-null obj, because luaL_error raises a Lua error and, under the
		// Lua C API, never returns to continue this method.
		LuaScriptMgr.Push(L, obj.IsUnloadingUnused);
		return 1;
	}

	/// <summary>
	/// Same null handling as get_IsUnloadingUnused, with messages naming IsLoading. Unlike that
	/// field, IsLoading can also be written through set_IsLoading.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLoading(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMgr obj = (ResMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsLoading");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsLoading on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsLoading);
		return 1;
	}

	/// <summary>
	/// Runs when Lua assigns obj.IsLoading = value. The stack then has the object at 1, the field
	/// name at 2 and the new value at 3, so the key is ignored and only index 3 is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsLoading(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMgr obj = (ResMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsLoading");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsLoading on a nil value");
			}
		}

		// The value is stored directly on the instance. A setter produces no Lua results, hence
		// the return of 0.
		obj.IsLoading = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Template for the plain method wrappers. Each one checks the argument count, fetches the
	/// ResMgr at index 1, reads further arguments by position, calls through, and pushes the return
	/// value if any. Scripts must use colon syntax, such as res:ClearCache(), so the object lands
	/// at index 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearCache(IntPtr L)
	{
		// The count includes the object itself, so 1 means ClearCache takes nothing from Lua
		// besides self.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		obj.ClearCache();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReleasePackage(IntPtr L)
	{
		// Two stack values: the object, and the package name string at index 2, which is forwarded
		// unchanged.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ReleasePackage(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ForceReleasePackage(IntPtr L)
	{
		// Same argument shape as ReleasePackage. Only the ResMgr method receiving the name
		// differs.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ForceReleasePackage(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAllCommonAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		// GetArrayString turns the value at index 2 into a string array. For example, a Lua list
		// {"a","b"} arrives as a two-element string[].
		string[] arg0 = LuaScriptMgr.GetArrayString(L, 2);
		IEnumerator o = obj.LoadAllCommonAsset(arg0);
		// The IEnumerator is pushed to Lua as a single result. This wrapper never calls MoveNext
		// on it.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeAssetLocation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Lua numbers arrive as double, and the (uint) cast drops any fraction, so 7.9 becomes 7.
		// Both numbers must lie within 0 to 4294967295, because an out-of-range double has no
		// defined uint result in unchecked C#.
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
		uint arg2 = (uint)LuaScriptMgr.GetNumber(L, 4);
		obj.ChangeAssetLocation(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadCommonAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Single-name counterpart of LoadAllCommonAsset. It takes one string instead of an array
		// and pushes the returned IEnumerator without advancing it.
		IEnumerator o = obj.LoadCommonAsset(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadGameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// Synchronous: the GameObject comes straight back from this call and is pushed as the one
		// result. The callback-driven Load*Asset wrappers further down work differently.
		UnityEngine.GameObject o = obj.LoadGameObject(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FetchLanguageTextureSpritesIntoPool(IntPtr L)
	{
		// Overloads are chosen by raw stack size, self included, because one CheckArgsCount cannot
		// accept two arities. With 2 values, the UnityEngine.Object[] form runs; with 4, the
		// AssetBundle, string and Dictionary form runs. For example,
		// res:FetchLanguageTextureSpritesIntoPool(objs) leaves 2 values and takes the first
		// branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
			// GetArrayObject converts index 2 into a UnityEngine.Object array for the one-argument
			// overload.
			UnityEngine.Object[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.Object>(L, 2);
			obj.FetchLanguageTextureSpritesIntoPool(arg0);
			return 0;
		}
		else if (count == 4)
		{
			ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
			// GetUnityObject is told to expect an AssetBundle at index 2, and the cast then
			// assumes that type.
			UnityEngine.AssetBundle arg0 = (UnityEngine.AssetBundle)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.AssetBundle));
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			// Dictionary is a reference type, so the object passed in is the one Lua holds. Any
			// entries FetchLanguageTextureSpritesIntoPool adds are visible through that same Lua
			// value afterward.
			System.Collections.Generic.Dictionary<string, UnityEngine.Sprite> arg2 = (System.Collections.Generic.Dictionary<string, UnityEngine.Sprite>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Collections.Generic.Dictionary<string, UnityEngine.Sprite>));
			obj.FetchLanguageTextureSpritesIntoPool(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			// Reached for any other stack size. For example, 3 values, meaning self plus two
			// arguments, match neither overload.
			LuaDLL.luaL_error(L, "invalid arguments to method: ResMgr.FetchLanguageTextureSpritesIntoPool");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReleaseLanguageTextureSpritesPool(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		obj.ReleaseLanguageTextureSpritesPool();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadCurrentLanguageSprite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// One string argument in and one Sprite out. The Sprite is pushed as the single result.
		UnityEngine.Sprite o = obj.LoadCurrentLanguageSprite(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadSprite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// Both strings are forwarded by position: index 2 becomes the first parameter and index 3
		// the second.
		UnityEngine.Sprite o = obj.LoadSprite(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadPreLoadAssets(IntPtr L)
	{
		// Five stack values: self, two strings, a table, and a completion callback in slot 5.
		LuaScriptMgr.CheckArgsCount(L, 5);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string scene = LuaScriptMgr.GetLuaString(L, 3);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 4);
		LuaLevelCallback arg2 = null;
		// The callback slot accepts two kinds of value. A Lua function is wrapped into a new
		// delegate below. Anything else goes to GetNetObject as an existing LuaLevelCallback
		// delegate object.
		LuaTypes funcType = LuaDLL.lua_type(L, 5);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (LuaLevelCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(LuaLevelCallback));
		}
		else
		{
			// The lambda captures func, so every later invocation by ResMgr calls this same Lua
			// function.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			// The lambda also captures L, the state pointer of this call, and pushes its arguments
			// onto that stack when ResMgr later invokes the delegate.
			arg2 = (LuaTable param0) =>
			{
				// BeginPCall records the stack top, and the pushes then supply the arguments.
				// PCall(top, 1) calls the function with exactly 1 argument, and EndPCall(top)
				// works from that recorded top. The count given to PCall must equal the number of
				// values pushed.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// Pushes nothing, so any outcome reaches Lua only through the callback.
		obj.LoadPreLoadAssets(arg0, scene, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadUnusedAssets(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		obj.UnloadUnusedAssets();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadEmptyLevelAsync(IntPtr L)
	{
		// Same callback adaptation as LoadPreLoadAssets without the leading string, so the table
		// is at 3 and the callback at 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string scene = LuaScriptMgr.GetLuaString(L, 2);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 3);
		LuaLevelCallback arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 4);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (LuaLevelCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(LuaLevelCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg1 = (LuaTable param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.LoadEmptyLevelAsync(scene, arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadEmptyLevel(IntPtr L)
	{
		// One string argument and no return value. Unlike LoadEmptyLevelAsync, it takes no table
		// or callback.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.LoadEmptyLevel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevel(IntPtr L)
	{
		// Same shape as LoadEmptyLevel; only the ResMgr method called differs.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.LoadLevel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevelAsync(IntPtr L)
	{
		// Identical argument layout to LoadEmptyLevelAsync, with LoadLevelAsync as the target.
		LuaScriptMgr.CheckArgsCount(L, 4);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string scene = LuaScriptMgr.GetLuaString(L, 2);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 3);
		LuaLevelCallback arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 4);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (LuaLevelCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(LuaLevelCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg1 = (LuaTable param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.LoadLevelAsync(scene, arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevelAdditiveAsync(IntPtr L)
	{
		// Two overloads share this name. With 4 values, the layout is (scene, table, callback).
		// With 5, an extra string at index 3 shifts the table to 4 and the callback to 5. Each
		// branch adapts its own callback slot.
		int count = LuaDLL.lua_gettop(L);

		if (count == 4)
		{
			ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
			string scene = LuaScriptMgr.GetLuaString(L, 2);
			LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 3);
			LuaLevelCallback arg1 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 4);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (LuaLevelCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(LuaLevelCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg1 = (LuaTable param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			obj.LoadLevelAdditiveAsync(scene, arg0, arg1);
			return 0;
		}
		else if (count == 5)
		{
			ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
			string scene = LuaScriptMgr.GetLuaString(L, 2);
			string arg0 = LuaScriptMgr.GetLuaString(L, 3);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 4);
			LuaLevelCallback arg2 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 5);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (LuaLevelCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(LuaLevelCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
				arg2 = (LuaTable param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			obj.LoadLevelAdditiveAsync(scene, arg0, arg1, arg2);
			return 0;
		}
		else
		{
			// Any stack size other than 4 or 5 is rejected with an error naming the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: ResMgr.LoadLevelAdditiveAsync");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAudioAsset(IntPtr L)
	{
		// Most asset loaders below share this shape: self, a string, an asset name or names, a
		// LuaTable, and a callback. Each one pushes ResMgr's int return value as its only result.
		LuaScriptMgr.CheckArgsCount(L, 5);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string name = LuaScriptMgr.GetLuaString(L, 3);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 4);
		LuaAudioLoaderCallback arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 5);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (LuaAudioLoaderCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(LuaAudioLoaderCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			// Audio callbacks take two parameters. The wrapper pushes the table and then the clip,
			// and calls PCall with 2.
			arg2 = (LuaTable param0, UnityEngine.AudioClip param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		// The int comes back from this call immediately and is pushed as a Lua number.
		int o = obj.LoadAudioAsset(arg0, name, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadMultiAudioAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Names arrive as a string[]. Only this slot differs from LoadAudioAsset's single name.
		string[] name = LuaScriptMgr.GetArrayString(L, 3);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 4);
		LuaMultiAudioLoaderCallback arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 5);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (LuaMultiAudioLoaderCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(LuaMultiAudioLoaderCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			// The callback gets a whole AudioClip array rather than a single clip.
			arg2 = (LuaTable param0, UnityEngine.AudioClip[] param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				// PushArray sends the whole AudioClip[] as one Lua value, so it still counts as
				// one of the 2 PCall arguments.
				LuaScriptMgr.PushArray(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		int o = obj.LoadMultiAudioAsset(arg0, name, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadMultiTextureAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string[] name = LuaScriptMgr.GetArrayString(L, 3);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 4);
		LuaMultiTextureCallback arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 5);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (LuaMultiTextureCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(LuaMultiTextureCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			// Same as LoadMultiAudioAsset, except the callback receives Texture[].
			arg2 = (LuaTable param0, UnityEngine.Texture[] param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.PushArray(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		int o = obj.LoadMultiTextureAsset(arg0, name, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadMultiSpriteAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string[] name = LuaScriptMgr.GetArrayString(L, 3);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 4);
		LuaMultiSpriteCallback arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 5);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (LuaMultiSpriteCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(LuaMultiSpriteCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			// Same pattern again, with Sprite[] handed to the callback through PushArray.
			arg2 = (LuaTable param0, UnityEngine.Sprite[] param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.PushArray(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		int o = obj.LoadMultiSpriteAsset(arg0, name, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadGameObjectAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string name = LuaScriptMgr.GetLuaString(L, 3);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 4);
		LuaGoLoaderCallback arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 5);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (LuaGoLoaderCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(LuaGoLoaderCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			// Single-object callback: the GameObject goes out through Push, not PushArray,
			// alongside the table.
			arg2 = (LuaTable param0, UnityEngine.GameObject param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		int o = obj.LoadGameObjectAsset(arg0, name, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CancelLoadTasks(IntPtr L)
	{
		// Three values only: a table at 2 and a LuaLevelCallback at 3. There is no name argument.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		LuaLevelCallback arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (LuaLevelCallback)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaLevelCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (LuaTable param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.CancelLoadTasks(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CancelLoadGameObjectAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		// The (int) cast truncates toward zero, so 4.8 becomes 4 and -4.8 becomes -4. The number
		// must fit in the int range.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CancelLoadGameObjectAsset(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadMonsterAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Index 3 is read as a boolean here, not a name. This makes the layout differ from the
		// other five-value loaders in that slot.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		LuaTable arg2 = LuaScriptMgr.GetLuaTable(L, 4);
		LuaGoLoaderCallback arg3 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 5);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg3 = (LuaGoLoaderCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(LuaGoLoaderCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			// Reuses the LuaGoLoaderCallback shape from LoadGameObjectAsset: the table plus one
			// GameObject.
			arg3 = (LuaTable param0, UnityEngine.GameObject param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		int o = obj.LoadMonsterAsset(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadMultiGameObjectAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string[] name = LuaScriptMgr.GetArrayString(L, 3);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 4);
		// The callback receives GameObject[] and is pushed with PushArray.
		LuaMultiGoLoaderCallback arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 5);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (LuaMultiGoLoaderCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(LuaMultiGoLoaderCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			arg2 = (LuaTable param0, UnityEngine.GameObject[] param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.PushArray(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		int o = obj.LoadMultiGameObjectAsset(arg0, name, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadMultiGameObjectAssetRef(IntPtr L)
	{
		// Same layout and callback type as LoadMultiGameObjectAsset. Only the ResMgr method called
		// differs.
		LuaScriptMgr.CheckArgsCount(L, 5);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string[] name = LuaScriptMgr.GetArrayString(L, 3);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 4);
		LuaMultiGoLoaderCallback arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 5);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (LuaMultiGoLoaderCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(LuaMultiGoLoaderCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			arg2 = (LuaTable param0, UnityEngine.GameObject[] param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.PushArray(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		int o = obj.LoadMultiGameObjectAssetRef(arg0, name, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadResourceAudioAsset(IntPtr L)
	{
		// The LoadResource wrappers drop the leading string. The name sits at 2, the table at 3,
		// and the callback at 4, so four stack values in all.
		LuaScriptMgr.CheckArgsCount(L, 4);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
		LuaAudioLoaderCallback arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 4);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (LuaAudioLoaderCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(LuaAudioLoaderCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg2 = (LuaTable param0, UnityEngine.AudioClip param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		int o = obj.LoadResourceAudioAsset(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadResourceMultiAudioAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		// The name list sits at index 2 because there is no leading string in this family.
		string[] arg0 = LuaScriptMgr.GetArrayString(L, 2);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
		LuaMultiAudioLoaderCallback arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 4);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (LuaMultiAudioLoaderCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(LuaMultiAudioLoaderCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg2 = (LuaTable param0, UnityEngine.AudioClip[] param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.PushArray(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		int o = obj.LoadResourceMultiAudioAsset(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadResourceMultiGameObjectAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string[] arg0 = LuaScriptMgr.GetArrayString(L, 2);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
		// Same as LoadResourceMultiAudioAsset, but the callback delivers GameObject[].
		LuaMultiGoLoaderCallback arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 4);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (LuaMultiGoLoaderCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(LuaMultiGoLoaderCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg2 = (LuaTable param0, UnityEngine.GameObject[] param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.PushArray(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		int o = obj.LoadResourceMultiGameObjectAsset(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadResourceMultiAnimCtrlAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string[] arg0 = LuaScriptMgr.GetArrayString(L, 2);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
		LuaMultiAnimCtrlCallback arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 4);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (LuaMultiAnimCtrlCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(LuaMultiAnimCtrlCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			// Animator controllers reach Lua as one array value via PushArray, the second of the 2
			// PCall arguments.
			arg2 = (LuaTable param0, UnityEngine.RuntimeAnimatorController[] param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.PushArray(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		int o = obj.LoadResourceMultiAnimCtrlAsset(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAssetRemappingPackage(IntPtr L)
	{
		// Two strings in, one string out. Whatever string ResMgr returns is pushed as is.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ResMgr obj = (ResMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResMgr");
		string path = LuaScriptMgr.GetLuaString(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 3);
		string o = obj.GetAssetRemappingPackage(path, arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any value that is not a UnityEngine.Object into null instead of
		// throwing, so comparing against such a value does not fail here.
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's overloaded ==, which also treats a destroyed object as equal
		// to null. The same ResMgr on both sides gives true. Two values that are both non-Unity
		// objects both become null, so they compare true as well.
		bool o = left == right;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
