/*
 * Binds the C# DungeonItem type into Lua through LuaInterface, so scripts can construct dungeon
 * items, read and write their members, and call their methods. Register passes the regs method
 * table and the fields accessor table to LuaScriptMgr.RegisterLib under the Lua name
 * "DungeonItem"; after that, Lua invokes the static callbacks in this class. Each callback works
 * only through the Lua stack L: it reads its arguments by stack index, calls into DungeonItem,
 * pushes any result and returns how many values it pushed. Field getters and setters find the
 * target object at index 1, and setters take the new value from index 3. Methods check the
 * argument count first and then fetch the instance as self.
 */
using System;
using LuaInterface;

/// <summary>
/// Static-only bridge that keeps no per-object state, only the tables handed to Register, so every
/// callback gets all of its input from the Lua stack it is given.
/// </summary>
public class DungeonItemWrap
{
	/// <summary>
	/// Maps each Lua-visible method name to its callback. The entry "New" routes to
	/// _CreateDungeonItem, so Lua constructs items as DungeonItem.New(...) and never sees the
	/// callback's C# name. The string in each entry is the name Lua uses, independent of the
	/// callback's own name.
	/// </summary>
	static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("CompareTo", CompareTo),
		new LuaMethod("UnLocked", UnLocked),
		new LuaMethod("GetPreDungeon", GetPreDungeon),
		new LuaMethod("GetRightWavesOfScene", GetRightWavesOfScene),
		new LuaMethod("GetWaveMonsterData", GetWaveMonsterData),
		new LuaMethod("LeftMonsterCaptain", LeftMonsterCaptain),
		new LuaMethod("RightMonsterCaptain", RightMonsterCaptain),
		new LuaMethod("Dispose", Dispose),
		new LuaMethod("RequestStartDungeon", RequestStartDungeon),
		new LuaMethod("SetRightMonsters", SetRightMonsters),
		new LuaMethod("SetRightMonstersWithCaptain", SetRightMonstersWithCaptain),
		new LuaMethod("GetRightMonsters", GetRightMonsters),
		new LuaMethod("GetLeftMonsters", GetLeftMonsters),
		new LuaMethod("RequestEndDungeon", RequestEndDungeon),
		new LuaMethod("RequestEndResourceDungeon", RequestEndResourceDungeon),
		new LuaMethod("RequestSuperResourceDungeon", RequestSuperResourceDungeon),
		new LuaMethod("GetShowShowMonster", GetShowShowMonster),
		new LuaMethod("New", _CreateDungeonItem),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Maps each Lua property name to a getter and a setter callback. ShortName, MonsterList,
	/// DropList, CheckLevel, FirstDropList, MustDropList, StarConditionList, CurDropList,
	/// RightMonstersCommon, LeftMonstersCommon and RightMonstersSpecial are registered with a null
	/// setter, so only their getters are wired up.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("Id", get_Id, set_Id),
		new LuaField("ScreenId", get_ScreenId, set_ScreenId),
		new LuaField("Name", get_Name, set_Name),
		new LuaField("Type", get_Type, set_Type),
		new LuaField("Describe", get_Describe, set_Describe),
		new LuaField("UnlockDescription", get_UnlockDescription, set_UnlockDescription),
		new LuaField("Wave", get_Wave, set_Wave),
		new LuaField("Turn", get_Turn, set_Turn),
		new LuaField("RushMax", get_RushMax, set_RushMax),
		new LuaField("MonsterBox", get_MonsterBox, set_MonsterBox),
		new LuaField("PosX", get_PosX, set_PosX),
		new LuaField("PosY", get_PosY, set_PosY),
		new LuaField("Path", get_Path, set_Path),
		new LuaField("PreDungeonID", get_PreDungeonID, set_PreDungeonID),
		new LuaField("Dialog", get_Dialog, set_Dialog),
		new LuaField("IsBossDungeon", get_IsBossDungeon, set_IsBossDungeon),
		new LuaField("HasPassed", get_HasPassed, set_HasPassed),
		new LuaField("ActiveOpenLevel", get_ActiveOpenLevel, set_ActiveOpenLevel),
		new LuaField("ShipFame", get_ShipFame, set_ShipFame),
		new LuaField("mPurchaseNumber", get_mPurchaseNumber, set_mPurchaseNumber),
		new LuaField("DungeonType", get_DungeonType, set_DungeonType),
		new LuaField("ShowEnemyMonster", get_ShowEnemyMonster, set_ShowEnemyMonster),
		new LuaField("ShowEnemyBoss", get_ShowEnemyBoss, set_ShowEnemyBoss),
		new LuaField("ShowEnemyBossIntro", get_ShowEnemyBossIntro, set_ShowEnemyBossIntro),
		new LuaField("mResultDropList", get_mResultDropList, set_mResultDropList),
		new LuaField("mExDropList", get_mExDropList, set_mExDropList),
		new LuaField("mGalaDropList", get_mGalaDropList, set_mGalaDropList),
		new LuaField("SpecialHeroId", get_SpecialHeroId, set_SpecialHeroId),
		new LuaField("SpecialHeroIds", get_SpecialHeroIds, set_SpecialHeroIds),
		new LuaField("ShortName", get_ShortName, null),
		new LuaField("Stamina", get_Stamina, set_Stamina),
		new LuaField("Exp", get_Exp, set_Exp),
		new LuaField("Gold", get_Gold, set_Gold),
		new LuaField("RightMonsterForce", get_RightMonsterForce, set_RightMonsterForce),
		new LuaField("MonsterList", get_MonsterList, null),
		new LuaField("DropList", get_DropList, null),
		new LuaField("CheckLevel", get_CheckLevel, null),
		new LuaField("FirstDropList", get_FirstDropList, null),
		new LuaField("MustDropList", get_MustDropList, null),
		new LuaField("StarConditionList", get_StarConditionList, null),
		new LuaField("CurDropList", get_CurDropList, null),
		new LuaField("Rushed", get_Rushed, set_Rushed),
		new LuaField("PurchaseNumber", get_PurchaseNumber, set_PurchaseNumber),
		new LuaField("CanEnter", get_CanEnter, set_CanEnter),
		new LuaField("Star", get_Star, set_Star),
		new LuaField("Token", get_Token, set_Token),
		new LuaField("IsRequesting", get_IsRequesting, set_IsRequesting),
		new LuaField("RightMonstersCommon", get_RightMonstersCommon, null),
		new LuaField("LeftMonstersCommon", get_LeftMonstersCommon, null),
		new LuaField("RightMonstersSpecial", get_RightMonstersSpecial, null),
	};

	/// <summary>
	/// Cached Type object that GetClassType pushes, so the typeof lookup is done once when the
	/// class is initialised rather than on every call.
	/// </summary>
	static Type classType = typeof(DungeonItem);

	/// <summary>
	/// Has to run against a Lua state before any script uses DungeonItem; until it does, neither
	/// the methods in regs nor the fields are reachable from that state.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Registers under the Lua name "DungeonItem" with both tables and passes typeof(object) as
		// the base-type argument, so no other wrapped type is named as the parent.
		LuaScriptMgr.RegisterLib(L, "DungeonItem", typeof(DungeonItem), regs, fields, typeof(object));
	}

	/// <summary>
	/// Lua-side constructor, exposed as New. It picks a DungeonItem constructor overload purely
	/// from how many values are on the stack, not from their Lua types.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDungeonItem(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which equals the number of call
		// arguments because nothing has been pushed yet; DungeonItem.New(5, 2) gives count 2.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// GetNumber returns the Lua number as a double, and the cast truncates toward zero, so
			// 7.9 becomes 7 and -1.5 becomes -1.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			DungeonItem obj = new DungeonItem(arg0);
			// PushObject leaves the new instance on the stack for the caller, and returning 1
			// tells Lua that exactly one result was pushed.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			// Two numbers select the two-int overload; both arguments are truncated the same way
			// as in the one-argument case.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			DungeonItem obj = new DungeonItem(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 3)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			// The third value is read as a boolean, so DungeonItem.New(5, 2, true) selects the
			// three-parameter overload.
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			DungeonItem obj = new DungeonItem(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Zero arguments, or four or more, land here and raise a Lua error naming
			// DungeonItem.New; no object is created in that case.
			return LuaDLL.luaL_error(L, "invalid arguments to method: DungeonItem.New");
		}
	}

	/// <summary>
	/// Gives Lua the System.Type of DungeonItem taken from the cached classType. It reads nothing
	/// from the stack and always pushes one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for Id and the template that every getter below follows. It fetches the object at
	/// stack index 1, raises a Lua error if there is none, and otherwise pushes the member's value
	/// and returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Id(IntPtr L)
	{
		// GetLuaObject turns the value at index 1 back into the C# object that was pushed for it.
		// No getter reads stack index 2.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		// A null result means index 1 held no wrapped DungeonItem. The message depends on the Lua
		// type found there: a plain table gets "unknown member name Id", while anything else, such
		// as nil, gets "attempt to index Id on a nil value".
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Id");
			else
				return LuaDLL.luaL_error(L, "attempt to index Id on a nil value");
		}

		// Push picks the overload for the member's C# type. set_Id stores an int-converted number,
		// so Lua reads Id back as a number.
		LuaScriptMgr.Push(L, obj.Id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScreenId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name ScreenId");
			else
				return LuaDLL.luaL_error(L, "attempt to index ScreenId on a nil value");
		}

		// Same lookup and error handling as get_Id. Only the member that is pushed and the name
		// inside the error text change.
		LuaScriptMgr.Push(L, obj.ScreenId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Name");
			else
				return LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
		}

		// set_Name fills this member from GetString, so Lua reads it back as the string that was
		// last assigned.
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Type");
			else
				return LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
		}

		// Type here is a DungeonItem member, not System.Type; set_Type stores it as a truncated
		// number.
		LuaScriptMgr.Push(L, obj.Type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Describe(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Describe");
			else
				return LuaDLL.luaL_error(L, "attempt to index Describe on a nil value");
		}

		// String member, written by set_Describe through GetString and pushed back unchanged.
		LuaScriptMgr.Push(L, obj.Describe);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockDescription(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name UnlockDescription");
			else
				return LuaDLL.luaL_error(L, "attempt to index UnlockDescription on a nil value");
		}

		// String member, written by set_UnlockDescription through GetString.
		LuaScriptMgr.Push(L, obj.UnlockDescription);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Wave(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Wave");
			else
				return LuaDLL.luaL_error(L, "attempt to index Wave on a nil value");
		}

		// Numeric member. set_Wave truncates the assigned value to an int, so 3.7 written from Lua
		// reads back here as 3.
		LuaScriptMgr.Push(L, obj.Wave);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Turn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Turn");
			else
				return LuaDLL.luaL_error(L, "attempt to index Turn on a nil value");
		}

		// Numeric member stored through an int cast in set_Turn.
		LuaScriptMgr.Push(L, obj.Turn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RushMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name RushMax");
			else
				return LuaDLL.luaL_error(L, "attempt to index RushMax on a nil value");
		}

		// Numeric member stored through an int cast in set_RushMax.
		LuaScriptMgr.Push(L, obj.RushMax);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterBox(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name MonsterBox");
			else
				return LuaDLL.luaL_error(L, "attempt to index MonsterBox on a nil value");
		}

		// set_MonsterBox assigns an int, so Lua reads MonsterBox back as a number, not as a
		// container object.
		LuaScriptMgr.Push(L, obj.MonsterBox);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PosX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name PosX");
			else
				return LuaDLL.luaL_error(L, "attempt to index PosX on a nil value");
		}

		// set_PosX stores this member as a float. A value written from Lua can come back slightly
		// different: 0.1 reads back as about 0.100000001.
		LuaScriptMgr.Push(L, obj.PosX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PosY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name PosY");
			else
				return LuaDLL.luaL_error(L, "attempt to index PosY on a nil value");
		}

		// Stored as a float like PosX, with the same rounding on a write from Lua followed by a
		// read.
		LuaScriptMgr.Push(L, obj.PosY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Path");
			else
				return LuaDLL.luaL_error(L, "attempt to index Path on a nil value");
		}

		// String member written by set_Path through GetString.
		LuaScriptMgr.Push(L, obj.Path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PreDungeonID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name PreDungeonID");
			else
				return LuaDLL.luaL_error(L, "attempt to index PreDungeonID on a nil value");
		}

		// Pushes only the stored number. The method GetPreDungeon, by contrast, pushes a
		// DungeonItem object.
		LuaScriptMgr.Push(L, obj.PreDungeonID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Dialog(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Dialog");
			else
				return LuaDLL.luaL_error(L, "attempt to index Dialog on a nil value");
		}

		// String member written by set_Dialog through GetString.
		LuaScriptMgr.Push(L, obj.Dialog);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsBossDungeon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name IsBossDungeon");
			else
				return LuaDLL.luaL_error(L, "attempt to index IsBossDungeon on a nil value");
		}

		// Boolean member; set_IsBossDungeon reads it with GetBoolean, so Lua reads it back as true
		// or false.
		LuaScriptMgr.Push(L, obj.IsBossDungeon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasPassed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name HasPassed");
			else
				return LuaDLL.luaL_error(L, "attempt to index HasPassed on a nil value");
		}

		// set_HasPassed stores a truncated number here rather than a boolean. In Lua, 0 is truthy,
		// so a test like if item.HasPassed then succeeds even when the stored value is 0.
		LuaScriptMgr.Push(L, obj.HasPassed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActiveOpenLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name ActiveOpenLevel");
			else
				return LuaDLL.luaL_error(L, "attempt to index ActiveOpenLevel on a nil value");
		}

		// Numeric member stored through an int cast in set_ActiveOpenLevel.
		LuaScriptMgr.Push(L, obj.ActiveOpenLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShipFame(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name ShipFame");
			else
				return LuaDLL.luaL_error(L, "attempt to index ShipFame on a nil value");
		}

		// Numeric member stored through an int cast in set_ShipFame.
		LuaScriptMgr.Push(L, obj.ShipFame);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mPurchaseNumber(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name mPurchaseNumber");
			else
				return LuaDLL.luaL_error(L, "attempt to index mPurchaseNumber on a nil value");
		}

		// Registered as its own Lua field, next to PurchaseNumber, with separate getter and setter
		// callbacks, so the two are reached independently from Lua.
		LuaScriptMgr.Push(L, obj.mPurchaseNumber);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DungeonType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name DungeonType");
			else
				return LuaDLL.luaL_error(L, "attempt to index DungeonType on a nil value");
		}

		// Numeric member stored through an int cast in set_DungeonType.
		LuaScriptMgr.Push(L, obj.DungeonType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowEnemyMonster(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name ShowEnemyMonster");
			else
				return LuaDLL.luaL_error(L, "attempt to index ShowEnemyMonster on a nil value");
		}

		// Pushed with PushObject, not PushArray, because set_ShowEnemyMonster's cast shows the
		// member is a List<int> rather than an array.
		LuaScriptMgr.PushObject(L, obj.ShowEnemyMonster);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowEnemyBoss(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name ShowEnemyBoss");
			else
				return LuaDLL.luaL_error(L, "attempt to index ShowEnemyBoss on a nil value");
		}

		// Also a List<int>, per set_ShowEnemyBoss, and pushed with PushObject for the same reason
		// as ShowEnemyMonster.
		LuaScriptMgr.PushObject(L, obj.ShowEnemyBoss);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowEnemyBossIntro(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name ShowEnemyBossIntro");
			else
				return LuaDLL.luaL_error(L, "attempt to index ShowEnemyBossIntro on a nil value");
		}

		// A List<int> pushed with PushObject, matching the type that set_ShowEnemyBossIntro casts
		// to.
		LuaScriptMgr.PushObject(L, obj.ShowEnemyBossIntro);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mResultDropList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name mResultDropList");
			else
				return LuaDLL.luaL_error(L, "attempt to index mResultDropList on a nil value");
		}

		// A list of lists of VirtualItem, per set_mResultDropList, so it travels to Lua as a
		// single object through PushObject.
		LuaScriptMgr.PushObject(L, obj.mResultDropList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mExDropList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name mExDropList");
			else
				return LuaDLL.luaL_error(L, "attempt to index mExDropList on a nil value");
		}

		// A flat List<VirtualItem>, per set_mExDropList, pushed with PushObject.
		LuaScriptMgr.PushObject(L, obj.mExDropList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mGalaDropList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name mGalaDropList");
			else
				return LuaDLL.luaL_error(L, "attempt to index mGalaDropList on a nil value");
		}

		// A nested List<List<VirtualItem>>, the same shape as mResultDropList, pushed with
		// PushObject.
		LuaScriptMgr.PushObject(L, obj.mGalaDropList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpecialHeroId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name SpecialHeroId");
			else
				return LuaDLL.luaL_error(L, "attempt to index SpecialHeroId on a nil value");
		}

		// Single numeric id stored through an int cast in set_SpecialHeroId; SpecialHeroIds holds
		// the array form.
		LuaScriptMgr.Push(L, obj.SpecialHeroId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpecialHeroIds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name SpecialHeroIds");
			else
				return LuaDLL.luaL_error(L, "attempt to index SpecialHeroIds on a nil value");
		}

		// PushArray is used because this member is an array; set_SpecialHeroIds builds it with
		// GetArrayNumber<int>.
		LuaScriptMgr.PushArray(L, obj.SpecialHeroIds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShortName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name ShortName");
			else
				return LuaDLL.luaL_error(L, "attempt to index ShortName on a nil value");
		}

		// ShortName has a getter only in the fields table, so this is the single callback bound to
		// it.
		LuaScriptMgr.Push(L, obj.ShortName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Stamina(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Stamina");
			else
				return LuaDLL.luaL_error(L, "attempt to index Stamina on a nil value");
		}

		// Numeric member stored through an int cast in set_Stamina.
		LuaScriptMgr.Push(L, obj.Stamina);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Exp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Exp");
			else
				return LuaDLL.luaL_error(L, "attempt to index Exp on a nil value");
		}

		// Numeric member stored through an int cast in set_Exp.
		LuaScriptMgr.Push(L, obj.Exp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Gold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Gold");
			else
				return LuaDLL.luaL_error(L, "attempt to index Gold on a nil value");
		}

		// Numeric member stored through an int cast in set_Gold.
		LuaScriptMgr.Push(L, obj.Gold);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightMonsterForce(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name RightMonsterForce");
			else
				return LuaDLL.luaL_error(L, "attempt to index RightMonsterForce on a nil value");
		}

		// Numeric member stored through an int cast in set_RightMonsterForce.
		LuaScriptMgr.Push(L, obj.RightMonsterForce);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name MonsterList");
			else
				return LuaDLL.luaL_error(L, "attempt to index MonsterList on a nil value");
		}

		// Getter-only field, pushed with PushObject rather than PushArray, unlike the drop-list
		// members below.
		LuaScriptMgr.PushObject(L, obj.MonsterList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DropList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name DropList");
			else
				return LuaDLL.luaL_error(L, "attempt to index DropList on a nil value");
		}

		// Getter-only field pushed with PushArray, so DropList is an array member.
		LuaScriptMgr.PushArray(L, obj.DropList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CheckLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name CheckLevel");
			else
				return LuaDLL.luaL_error(L, "attempt to index CheckLevel on a nil value");
		}

		// Getter-only field; Push uses the overload for CheckLevel's type.
		LuaScriptMgr.Push(L, obj.CheckLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FirstDropList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name FirstDropList");
			else
				return LuaDLL.luaL_error(L, "attempt to index FirstDropList on a nil value");
		}

		// Getter-only array field pushed with PushArray.
		LuaScriptMgr.PushArray(L, obj.FirstDropList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MustDropList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name MustDropList");
			else
				return LuaDLL.luaL_error(L, "attempt to index MustDropList on a nil value");
		}

		// Getter-only array field pushed with PushArray.
		LuaScriptMgr.PushArray(L, obj.MustDropList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StarConditionList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name StarConditionList");
			else
				return LuaDLL.luaL_error(L, "attempt to index StarConditionList on a nil value");
		}

		// Getter-only array field pushed with PushArray.
		LuaScriptMgr.PushArray(L, obj.StarConditionList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurDropList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name CurDropList");
			else
				return LuaDLL.luaL_error(L, "attempt to index CurDropList on a nil value");
		}

		// Getter-only array field pushed with PushArray.
		LuaScriptMgr.PushArray(L, obj.CurDropList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Rushed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Rushed");
			else
				return LuaDLL.luaL_error(L, "attempt to index Rushed on a nil value");
		}

		// Numeric member; set_Rushed truncates the assigned value to an int.
		LuaScriptMgr.Push(L, obj.Rushed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PurchaseNumber(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name PurchaseNumber");
			else
				return LuaDLL.luaL_error(L, "attempt to index PurchaseNumber on a nil value");
		}

		// Numeric member written by set_PurchaseNumber; it is a separate field from
		// mPurchaseNumber.
		LuaScriptMgr.Push(L, obj.PurchaseNumber);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanEnter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name CanEnter");
			else
				return LuaDLL.luaL_error(L, "attempt to index CanEnter on a nil value");
		}

		// set_CanEnter stores a number here, not a boolean, so the same Lua truthiness rule as for
		// HasPassed applies: 0 is still true in an if test.
		LuaScriptMgr.Push(L, obj.CanEnter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Star");
			else
				return LuaDLL.luaL_error(L, "attempt to index Star on a nil value");
		}

		// Numeric member stored through an int cast in set_Star.
		LuaScriptMgr.Push(L, obj.Star);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Token(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Token");
			else
				return LuaDLL.luaL_error(L, "attempt to index Token on a nil value");
		}

		// String member written by set_Token through GetString.
		LuaScriptMgr.Push(L, obj.Token);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRequesting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			else
				return LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
		}

		// Boolean member; set_IsRequesting reads it with GetBoolean.
		LuaScriptMgr.Push(L, obj.IsRequesting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightMonstersCommon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name RightMonstersCommon");
			else
				return LuaDLL.luaL_error(L, "attempt to index RightMonstersCommon on a nil value");
		}

		// Getter-only array field pushed with PushArray.
		LuaScriptMgr.PushArray(L, obj.RightMonstersCommon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeftMonstersCommon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name LeftMonstersCommon");
			else
				return LuaDLL.luaL_error(L, "attempt to index LeftMonstersCommon on a nil value");
		}

		// Getter-only array field pushed with PushArray, the left-hand counterpart of
		// RightMonstersCommon.
		LuaScriptMgr.PushArray(L, obj.LeftMonstersCommon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightMonstersSpecial(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name RightMonstersSpecial");
			else
				return LuaDLL.luaL_error(L, "attempt to index RightMonstersSpecial on a nil value");
		}

		// Getter-only array field pushed with PushArray.
		LuaScriptMgr.PushArray(L, obj.RightMonstersSpecial);
		return 1;
	}

	/// <summary>
	/// Setter for Id and the template for every setter below. It does the same object lookup and
	/// raises the same error text as the getters, then reads the new value from stack index 3 and
	/// assigns it. Returning 0 means nothing is pushed back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Id");
			else
				return LuaDLL.luaL_error(L, "attempt to index Id on a nil value");
		}

		// Index 3 holds the assigned value and index 2 is not read. The assignment item.Id = 12.7
		// stores 12 because of the int cast.
		obj.Id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ScreenId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name ScreenId");
			else
				return LuaDLL.luaL_error(L, "attempt to index ScreenId on a nil value");
		}

		// Same pattern as set_Id, truncating the Lua number to an int.
		obj.ScreenId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Name");
			else
				return LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
		}

		// GetString converts the value at index 3 to a C# string before it is assigned.
		obj.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Type");
			else
				return LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
		}

		// Truncates the Lua number to an int before assigning it to the Type member.
		obj.Type = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Describe(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Describe");
			else
				return LuaDLL.luaL_error(L, "attempt to index Describe on a nil value");
		}

		// String assignment through GetString, as in set_Name.
		obj.Describe = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UnlockDescription(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name UnlockDescription");
			else
				return LuaDLL.luaL_error(L, "attempt to index UnlockDescription on a nil value");
		}

		// String assignment through GetString.
		obj.UnlockDescription = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Wave(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Wave");
			else
				return LuaDLL.luaL_error(L, "attempt to index Wave on a nil value");
		}

		// Truncating int assignment, so writing 3.7 stores 3.
		obj.Wave = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Turn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Turn");
			else
				return LuaDLL.luaL_error(L, "attempt to index Turn on a nil value");
		}

		// Truncating int assignment.
		obj.Turn = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RushMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name RushMax");
			else
				return LuaDLL.luaL_error(L, "attempt to index RushMax on a nil value");
		}

		// Truncating int assignment.
		obj.RushMax = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MonsterBox(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name MonsterBox");
			else
				return LuaDLL.luaL_error(L, "attempt to index MonsterBox on a nil value");
		}

		// Truncating int assignment.
		obj.MonsterBox = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PosX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name PosX");
			else
				return LuaDLL.luaL_error(L, "attempt to index PosX on a nil value");
		}

		// Narrowed from double to float, so precision beyond about seven significant digits is
		// lost; writing 123456789 stores 123456792.
		obj.PosX = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PosY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name PosY");
			else
				return LuaDLL.luaL_error(L, "attempt to index PosY on a nil value");
		}

		// Same float narrowing as set_PosX.
		obj.PosY = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Path");
			else
				return LuaDLL.luaL_error(L, "attempt to index Path on a nil value");
		}

		// String assignment through GetString.
		obj.Path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PreDungeonID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name PreDungeonID");
			else
				return LuaDLL.luaL_error(L, "attempt to index PreDungeonID on a nil value");
		}

		// Truncating int assignment; only the number is stored, and no DungeonItem is looked up.
		obj.PreDungeonID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Dialog(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Dialog");
			else
				return LuaDLL.luaL_error(L, "attempt to index Dialog on a nil value");
		}

		// String assignment through GetString.
		obj.Dialog = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsBossDungeon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name IsBossDungeon");
			else
				return LuaDLL.luaL_error(L, "attempt to index IsBossDungeon on a nil value");
		}

		// GetBoolean reads index 3, so the member is set from a Lua boolean.
		obj.IsBossDungeon = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasPassed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name HasPassed");
			else
				return LuaDLL.luaL_error(L, "attempt to index HasPassed on a nil value");
		}

		// Stored as a truncated number, not a boolean, even though a flag-like name is used.
		obj.HasPassed = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ActiveOpenLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name ActiveOpenLevel");
			else
				return LuaDLL.luaL_error(L, "attempt to index ActiveOpenLevel on a nil value");
		}

		// Truncating int assignment.
		obj.ActiveOpenLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShipFame(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name ShipFame");
			else
				return LuaDLL.luaL_error(L, "attempt to index ShipFame on a nil value");
		}

		// Truncating int assignment.
		obj.ShipFame = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mPurchaseNumber(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name mPurchaseNumber");
			else
				return LuaDLL.luaL_error(L, "attempt to index mPurchaseNumber on a nil value");
		}

		// Truncating int assignment; PurchaseNumber is written separately by set_PurchaseNumber.
		obj.mPurchaseNumber = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DungeonType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name DungeonType");
			else
				return LuaDLL.luaL_error(L, "attempt to index DungeonType on a nil value");
		}

		// Truncating int assignment.
		obj.DungeonType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowEnemyMonster(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name ShowEnemyMonster");
			else
				return LuaDLL.luaL_error(L, "attempt to index ShowEnemyMonster on a nil value");
		}

		// GetNetObject fetches the object at index 3 checked against List<int>, and the explicit
		// cast gives the member its declared type.
		obj.ShowEnemyMonster = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowEnemyBoss(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name ShowEnemyBoss");
			else
				return LuaDLL.luaL_error(L, "attempt to index ShowEnemyBoss on a nil value");
		}

		// Same List<int> fetch and cast as set_ShowEnemyMonster.
		obj.ShowEnemyBoss = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowEnemyBossIntro(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name ShowEnemyBossIntro");
			else
				return LuaDLL.luaL_error(L, "attempt to index ShowEnemyBossIntro on a nil value");
		}

		// Same List<int> fetch and cast as set_ShowEnemyMonster.
		obj.ShowEnemyBossIntro = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mResultDropList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name mResultDropList");
			else
				return LuaDLL.luaL_error(L, "attempt to index mResultDropList on a nil value");
		}

		// The type passed to GetNetObject is the nested List<List<VirtualItem>>, so the value at
		// index 3 has to be that exact nested list type.
		obj.mResultDropList = (System.Collections.Generic.List<System.Collections.Generic.List<VirtualItem>>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Collections.Generic.List<VirtualItem>>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mExDropList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name mExDropList");
			else
				return LuaDLL.luaL_error(L, "attempt to index mExDropList on a nil value");
		}

		// Fetches a flat List<VirtualItem> from index 3 and casts it.
		obj.mExDropList = (System.Collections.Generic.List<VirtualItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<VirtualItem>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mGalaDropList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name mGalaDropList");
			else
				return LuaDLL.luaL_error(L, "attempt to index mGalaDropList on a nil value");
		}

		// Same nested list fetch as set_mResultDropList.
		obj.mGalaDropList = (System.Collections.Generic.List<System.Collections.Generic.List<VirtualItem>>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Collections.Generic.List<VirtualItem>>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpecialHeroId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name SpecialHeroId");
			else
				return LuaDLL.luaL_error(L, "attempt to index SpecialHeroId on a nil value");
		}

		// Truncating int assignment of the single id.
		obj.SpecialHeroId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpecialHeroIds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name SpecialHeroIds");
			else
				return LuaDLL.luaL_error(L, "attempt to index SpecialHeroIds on a nil value");
		}

		// GetArrayNumber<int> builds an int array from the Lua value at index 3, and that array
		// replaces the member.
		obj.SpecialHeroIds = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Stamina(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Stamina");
			else
				return LuaDLL.luaL_error(L, "attempt to index Stamina on a nil value");
		}

		// Truncating int assignment.
		obj.Stamina = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Exp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Exp");
			else
				return LuaDLL.luaL_error(L, "attempt to index Exp on a nil value");
		}

		// Truncating int assignment.
		obj.Exp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Gold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Gold");
			else
				return LuaDLL.luaL_error(L, "attempt to index Gold on a nil value");
		}

		// Truncating int assignment.
		obj.Gold = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RightMonsterForce(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name RightMonsterForce");
			else
				return LuaDLL.luaL_error(L, "attempt to index RightMonsterForce on a nil value");
		}

		// Truncating int assignment.
		obj.RightMonsterForce = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Rushed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Rushed");
			else
				return LuaDLL.luaL_error(L, "attempt to index Rushed on a nil value");
		}

		// Truncating int assignment.
		obj.Rushed = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PurchaseNumber(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name PurchaseNumber");
			else
				return LuaDLL.luaL_error(L, "attempt to index PurchaseNumber on a nil value");
		}

		// Truncating int assignment.
		obj.PurchaseNumber = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CanEnter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name CanEnter");
			else
				return LuaDLL.luaL_error(L, "attempt to index CanEnter on a nil value");
		}

		// Stored as a truncated number even though the name reads like a flag.
		obj.CanEnter = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Star");
			else
				return LuaDLL.luaL_error(L, "attempt to index Star on a nil value");
		}

		// Truncating int assignment.
		obj.Star = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Token(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Token");
			else
				return LuaDLL.luaL_error(L, "attempt to index Token on a nil value");
		}

		// String assignment through GetString.
		obj.Token = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRequesting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DungeonItem obj = (DungeonItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			else
				return LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
		}

		// Boolean assignment through GetBoolean.
		obj.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Called from Lua as a:CompareTo(b). The colon form puts a at index 1, so the expected count
	/// of 2 includes self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompareTo(IntPtr L)
	{
		// CheckArgsCount rejects any other number of stack values before anything is read or
		// called.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf reads index 1 as the instance the method runs on, passing "DungeonItem"
		// as the type name for that check.
		DungeonItem obj = (DungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "DungeonItem");
		// Index 2 is fetched by type as a DungeonItem, so the other operand must also be a wrapped
		// item.
		DungeonItem arg0 = (DungeonItem)LuaScriptMgr.GetNetObject(L, 2, typeof(DungeonItem));
		// The int result of DungeonItem.CompareTo is pushed unchanged, so its sign carries the
		// ordering back to Lua.
		int o = obj.CompareTo(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self, as item:UnLocked(), and pushes the boolean result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnLocked(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DungeonItem obj = (DungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "DungeonItem");
		bool o = obj.UnLocked();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self and pushes the returned DungeonItem with PushObject, so Lua gets a wrapped
	/// item rather than an id.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPreDungeon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DungeonItem obj = (DungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "DungeonItem");
		DungeonItem o = obj.GetPreDungeon();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Static method, so no self is taken and index 1 is the int argument itself. Lua calls it with
	/// a dot, DungeonItem.GetRightWavesOfScene(n); the colon form would add a value and fail the
	/// count check of 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRightWavesOfScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		PlayerActor[][] o = DungeonItem.GetRightWavesOfScene(arg0);
		// The result is a jagged PlayerActor array, handed to Lua through PushArray.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Called as item:GetWaveMonsterData(n): self plus one truncated int. The returned
	/// WaveMonsterData is pushed as an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWaveMonsterData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DungeonItem obj = (DungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "DungeonItem");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		WaveMonsterData o = obj.GetWaveMonsterData(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Called as item:LeftMonsterCaptain(n); the int argument is truncated and the int result is
	/// pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LeftMonsterCaptain(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DungeonItem obj = (DungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "DungeonItem");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.LeftMonsterCaptain(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Mirrors LeftMonsterCaptain for the right side: self plus one int in, one int out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RightMonsterCaptain(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DungeonItem obj = (DungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "DungeonItem");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.RightMonsterCaptain(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self, calls Dispose on the instance and returns 0, so nothing is pushed back to
	/// Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DungeonItem obj = (DungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "DungeonItem");
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// Takes only self and pushes nothing, so Lua gets no result from this call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestStartDungeon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DungeonItem obj = (DungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "DungeonItem");
		obj.RequestStartDungeon();
		return 0;
	}

	/// <summary>
	/// Lua form item:SetRightMonsters(n, actors) gives 3 stack values: self, a truncated int, and a
	/// PlayerActor array read from index 3 with GetArrayObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRightMonsters(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		DungeonItem obj = (DungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "DungeonItem");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		PlayerActor[] arg1 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 3);
		obj.SetRightMonsters(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Same as SetRightMonsters plus a fourth value, a captain int read from index 4, so exactly 4
	/// stack values are required.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRightMonstersWithCaptain(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		DungeonItem obj = (DungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "DungeonItem");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		PlayerActor[] arg1 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.SetRightMonstersWithCaptain(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Self plus one int; the jagged PlayerActor array from GetRightMonsters is pushed with
	/// PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRightMonsters(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DungeonItem obj = (DungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "DungeonItem");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		PlayerActor[][] o = obj.GetRightMonsters(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Left-side counterpart of GetRightMonsters, with the same arguments and the same jagged-array
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLeftMonsters(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DungeonItem obj = (DungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "DungeonItem");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		PlayerActor[][] o = obj.GetLeftMonsters(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Self plus two ints, both truncated from Lua numbers. Nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEndDungeon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		DungeonItem obj = (DungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "DungeonItem");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.RequestEndDungeon(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Self plus three ints, so the count check is 4. Nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEndResourceDungeon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		DungeonItem obj = (DungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "DungeonItem");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.RequestEndResourceDungeon(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Self plus one int, so the count check is 2. Nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestSuperResourceDungeon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DungeonItem obj = (DungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "DungeonItem");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestSuperResourceDungeon(arg0);
		return 0;
	}

	/// <summary>
	/// Registered in Lua under this exact name. It takes self plus one int and pushes the int
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShowShowMonster(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DungeonItem obj = (DungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "DungeonItem");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetShowShowMonster(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
