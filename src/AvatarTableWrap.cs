/*
 * Exposes AvatarTable to Lua scripts through LuaInterface. Register installs a library named
 * AvatarTable with a constructor, a type query and fourteen fields, and names TableBase as its
 * base type. Lua calls land in the static callbacks below. Each callback reads its arguments from
 * the Lua stack at L and pushes its results back onto it. Every field getter follows one pattern:
 * fetch the object in stack slot 1, raise a Lua error if it is missing, then push one property
 * value.
 */
using System;
using LuaInterface;

public class AvatarTableWrap
{
	public static void Register(IntPtr L)
	{
		// Scripts call New to build an instance and GetClassType to get the CLR Type; these name
		// strings are the keys Lua code uses.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", new LuaCSFunction(_CreateAvatarTable)),
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType))
		};
		// Each entry pairs a Lua-visible name with its getter callback; the third argument, the
		// setter, is null for all fourteen entries.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("AvatarPrefab", new LuaCSFunction(get_AvatarPrefab), null),
			new LuaField("AvatarScale", new LuaCSFunction(get_AvatarScale), null),
			new LuaField("BloodBarX", new LuaCSFunction(get_BloodBarX), null),
			new LuaField("BloodBarY", new LuaCSFunction(get_BloodBarY), null),
			new LuaField("BodyTexture", new LuaCSFunction(get_BodyTexture), null),
			new LuaField("Effects", new LuaCSFunction(get_Effects), null),
			new LuaField("HeadTexture", new LuaCSFunction(get_HeadTexture), null),
			new LuaField("LeftWeapon", new LuaCSFunction(get_LeftWeapon), null),
			new LuaField("LeftWeaponNode", new LuaCSFunction(get_LeftWeaponNode), null),
			new LuaField("NamePosX", new LuaCSFunction(get_NamePosX), null),
			new LuaField("NamePosY", new LuaCSFunction(get_NamePosY), null),
			new LuaField("RightWeapon", new LuaCSFunction(get_RightWeapon), null),
			new LuaField("RightWeaponNode", new LuaCSFunction(get_RightWeaponNode), null),
			new LuaField("WeaponTexture", new LuaCSFunction(get_WeaponTexture), null)
		};
		// The last argument names TableBase as the base type of the registered AvatarTable
		// library.
		LuaScriptMgr.RegisterLib(L, "AvatarTable", typeof(AvatarTable), methods, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateAvatarTable(IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack. Only a call with none is
		// accepted, so AvatarTable.New() builds an object, while AvatarTable.New(1) reaches the
		// error branch.
		int count = LuaDLL.lua_gettop(L);
		int result;
		if (count == 0)
		{
			AvatarTable obj = new AvatarTable();
			LuaScriptMgr.PushObject(L, obj);
			// The return value tells Lua how many results were pushed: one, the new object.
			result = 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: AvatarTable.New");
			// Zero results are reported if control comes back from luaL_error.
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the Type cached in classType, so typeof is not evaluated on each call.
		LuaScriptMgr.Push(L, AvatarTableWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AvatarPrefab(IntPtr L)
	{
		// Slot 1 holds the receiver, so for avatar.AvatarPrefab the object fetched is avatar.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		// This is a direct cast: a null passes through to the check below, while an object of
		// another type throws InvalidCastException here.
		AvatarTable avatarTable = (AvatarTable)luaObject;
		if (avatarTable == null)
		{
			// The message depends on what slot 1 holds. A Lua table that maps to no C# object gets
			// the unknown member name message, and any other value, such as nil, gets the
			// nil-index message.
			LuaDLL.luaL_error(L, (LuaDLL.lua_type(L, 1) != LuaTypes.LUA_TTABLE) ? "attempt to index AvatarPrefab on a nil value" : "unknown member name AvatarPrefab");
		}
		// Returning 1 tells Lua that exactly this one value was pushed.
		LuaScriptMgr.Push(L, avatarTable.AvatarPrefab);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AvatarScale(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AvatarTable avatarTable = (AvatarTable)luaObject;
		if (avatarTable == null)
		{
			LuaDLL.luaL_error(L, (LuaDLL.lua_type(L, 1) != LuaTypes.LUA_TTABLE) ? "attempt to index AvatarScale on a nil value" : "unknown member name AvatarScale");
		}
		LuaScriptMgr.Push(L, avatarTable.AvatarScale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BloodBarX(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AvatarTable avatarTable = (AvatarTable)luaObject;
		if (avatarTable == null)
		{
			LuaDLL.luaL_error(L, (LuaDLL.lua_type(L, 1) != LuaTypes.LUA_TTABLE) ? "attempt to index BloodBarX on a nil value" : "unknown member name BloodBarX");
		}
		LuaScriptMgr.Push(L, avatarTable.BloodBarX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BloodBarY(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AvatarTable avatarTable = (AvatarTable)luaObject;
		if (avatarTable == null)
		{
			LuaDLL.luaL_error(L, (LuaDLL.lua_type(L, 1) != LuaTypes.LUA_TTABLE) ? "attempt to index BloodBarY on a nil value" : "unknown member name BloodBarY");
		}
		// The X and Y getters are independent, so a script that reads both coordinates makes two
		// separate calls into C#, and each call repeats the slot 1 lookup.
		LuaScriptMgr.Push(L, avatarTable.BloodBarY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BodyTexture(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AvatarTable avatarTable = (AvatarTable)luaObject;
		if (avatarTable == null)
		{
			LuaDLL.luaL_error(L, (LuaDLL.lua_type(L, 1) != LuaTypes.LUA_TTABLE) ? "attempt to index BodyTexture on a nil value" : "unknown member name BodyTexture");
		}
		LuaScriptMgr.Push(L, avatarTable.BodyTexture);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Effects(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AvatarTable avatarTable = (AvatarTable)luaObject;
		if (avatarTable == null)
		{
			LuaDLL.luaL_error(L, (LuaDLL.lua_type(L, 1) != LuaTypes.LUA_TTABLE) ? "attempt to index Effects on a nil value" : "unknown member name Effects");
		}
		LuaScriptMgr.Push(L, avatarTable.Effects);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeadTexture(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AvatarTable avatarTable = (AvatarTable)luaObject;
		if (avatarTable == null)
		{
			LuaDLL.luaL_error(L, (LuaDLL.lua_type(L, 1) != LuaTypes.LUA_TTABLE) ? "attempt to index HeadTexture on a nil value" : "unknown member name HeadTexture");
		}
		LuaScriptMgr.Push(L, avatarTable.HeadTexture);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LeftWeapon(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AvatarTable avatarTable = (AvatarTable)luaObject;
		if (avatarTable == null)
		{
			LuaDLL.luaL_error(L, (LuaDLL.lua_type(L, 1) != LuaTypes.LUA_TTABLE) ? "attempt to index LeftWeapon on a nil value" : "unknown member name LeftWeapon");
		}
		LuaScriptMgr.Push(L, avatarTable.LeftWeapon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LeftWeaponNode(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AvatarTable avatarTable = (AvatarTable)luaObject;
		if (avatarTable == null)
		{
			LuaDLL.luaL_error(L, (LuaDLL.lua_type(L, 1) != LuaTypes.LUA_TTABLE) ? "attempt to index LeftWeaponNode on a nil value" : "unknown member name LeftWeaponNode");
		}
		// The weapon and its node are separate properties with separate getters. The right-hand
		// pair below follows the same split.
		LuaScriptMgr.Push(L, avatarTable.LeftWeaponNode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NamePosX(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AvatarTable avatarTable = (AvatarTable)luaObject;
		if (avatarTable == null)
		{
			LuaDLL.luaL_error(L, (LuaDLL.lua_type(L, 1) != LuaTypes.LUA_TTABLE) ? "attempt to index NamePosX on a nil value" : "unknown member name NamePosX");
		}
		LuaScriptMgr.Push(L, avatarTable.NamePosX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NamePosY(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AvatarTable avatarTable = (AvatarTable)luaObject;
		if (avatarTable == null)
		{
			LuaDLL.luaL_error(L, (LuaDLL.lua_type(L, 1) != LuaTypes.LUA_TTABLE) ? "attempt to index NamePosY on a nil value" : "unknown member name NamePosY");
		}
		LuaScriptMgr.Push(L, avatarTable.NamePosY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RightWeapon(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AvatarTable avatarTable = (AvatarTable)luaObject;
		if (avatarTable == null)
		{
			LuaDLL.luaL_error(L, (LuaDLL.lua_type(L, 1) != LuaTypes.LUA_TTABLE) ? "attempt to index RightWeapon on a nil value" : "unknown member name RightWeapon");
		}
		LuaScriptMgr.Push(L, avatarTable.RightWeapon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RightWeaponNode(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AvatarTable avatarTable = (AvatarTable)luaObject;
		if (avatarTable == null)
		{
			LuaDLL.luaL_error(L, (LuaDLL.lua_type(L, 1) != LuaTypes.LUA_TTABLE) ? "attempt to index RightWeaponNode on a nil value" : "unknown member name RightWeaponNode");
		}
		LuaScriptMgr.Push(L, avatarTable.RightWeaponNode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_WeaponTexture(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AvatarTable avatarTable = (AvatarTable)luaObject;
		if (avatarTable == null)
		{
			LuaDLL.luaL_error(L, (LuaDLL.lua_type(L, 1) != LuaTypes.LUA_TTABLE) ? "attempt to index WeaponTexture on a nil value" : "unknown member name WeaponTexture");
		}
		// Same pattern as get_AvatarPrefab: slot 1 is the receiver, and a missing object raises an
		// error that names WeaponTexture before this push.
		LuaScriptMgr.Push(L, avatarTable.WeaponTexture);
		return 1;
	}

	/// <summary>
	/// Set once when the class is initialised; GetClassType is its only reader in this class.
	/// </summary>
	private static Type classType = typeof(AvatarTable);
}
