/*
 * Exposes the ResultFellowItem type to Lua under the name ResultFellowItem. Register builds two
 * methods, New and GetClassType, and four fields, Id, PreLevel, PreExp and LevelUp, each field
 * paired with a getter and a setter callback. It hands them to LuaScriptMgr.RegisterLib. Every
 * callback is a static function that the Lua runtime calls with the state pointer L; it reads its
 * arguments from the Lua stack and returns how many results it pushed. The getters and setters
 * share one pattern: fetch the object at stack index 1, raise a Lua error if there is none, then
 * read or write one int member.
 */
using System;
using LuaInterface;

public class ResultFellowItemWrap
{
	/// <summary>
	/// Call this with a live Lua state before scripts use ResultFellowItem. Slots 0 and 1 of
	/// methods and slots 0 to 3 of fields are filled through ref locals, so each array element is
	/// assigned in place rather than copied out and back.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[2];
		ref LuaMethod newSlot = ref methods[0];
		// The delegate is built on the first Register call and reused on later calls. Holding it
		// in a static field keeps it reachable for as long as native code may call it.
		if (ResultFellowItemWrap.createFunc == null)
		{
			ResultFellowItemWrap.createFunc = new LuaCSFunction(ResultFellowItemWrap._CreateResultFellowItem);
		}
		newSlot = new LuaMethod("New", ResultFellowItemWrap.createFunc);
		ref LuaMethod getClassTypeSlot = ref methods[1];
		if (ResultFellowItemWrap.getClassTypeFunc == null)
		{
			ResultFellowItemWrap.getClassTypeFunc = new LuaCSFunction(ResultFellowItemWrap.GetClassType);
		}
		getClassTypeSlot = new LuaMethod("GetClassType", ResultFellowItemWrap.getClassTypeFunc);
		// Each LuaField carries the Lua-visible name, its getter and its setter. Both delegates
		// are cached in the same way as the method delegates above.
		LuaField[] fields = new LuaField[4];
		ref LuaField idSlot = ref fields[0];
		string idName = "Id";
		if (ResultFellowItemWrap.getIdFunc == null)
		{
			ResultFellowItemWrap.getIdFunc = new LuaCSFunction(ResultFellowItemWrap.get_Id);
		}
		LuaCSFunction getId = ResultFellowItemWrap.getIdFunc;
		if (ResultFellowItemWrap.setIdFunc == null)
		{
			ResultFellowItemWrap.setIdFunc = new LuaCSFunction(ResultFellowItemWrap.set_Id);
		}
		idSlot = new LuaField(idName, getId, ResultFellowItemWrap.setIdFunc);
		ref LuaField preLevelSlot = ref fields[1];
		string preLevelName = "PreLevel";
		if (ResultFellowItemWrap.getPreLevelFunc == null)
		{
			ResultFellowItemWrap.getPreLevelFunc = new LuaCSFunction(ResultFellowItemWrap.get_PreLevel);
		}
		LuaCSFunction getPreLevel = ResultFellowItemWrap.getPreLevelFunc;
		if (ResultFellowItemWrap.setPreLevelFunc == null)
		{
			ResultFellowItemWrap.setPreLevelFunc = new LuaCSFunction(ResultFellowItemWrap.set_PreLevel);
		}
		preLevelSlot = new LuaField(preLevelName, getPreLevel, ResultFellowItemWrap.setPreLevelFunc);
		ref LuaField preExpSlot = ref fields[2];
		string preExpName = "PreExp";
		if (ResultFellowItemWrap.getPreExpFunc == null)
		{
			ResultFellowItemWrap.getPreExpFunc = new LuaCSFunction(ResultFellowItemWrap.get_PreExp);
		}
		LuaCSFunction getPreExp = ResultFellowItemWrap.getPreExpFunc;
		if (ResultFellowItemWrap.setPreExpFunc == null)
		{
			ResultFellowItemWrap.setPreExpFunc = new LuaCSFunction(ResultFellowItemWrap.set_PreExp);
		}
		preExpSlot = new LuaField(preExpName, getPreExp, ResultFellowItemWrap.setPreExpFunc);
		ref LuaField levelUpSlot = ref fields[3];
		string levelUpName = "LevelUp";
		if (ResultFellowItemWrap.getLevelUpFunc == null)
		{
			ResultFellowItemWrap.getLevelUpFunc = new LuaCSFunction(ResultFellowItemWrap.get_LevelUp);
		}
		LuaCSFunction getLevelUp = ResultFellowItemWrap.getLevelUpFunc;
		if (ResultFellowItemWrap.setLevelUpFunc == null)
		{
			ResultFellowItemWrap.setLevelUpFunc = new LuaCSFunction(ResultFellowItemWrap.set_LevelUp);
		}
		levelUpSlot = new LuaField(levelUpName, getLevelUp, ResultFellowItemWrap.setLevelUpFunc);
		LuaScriptMgr.RegisterLib(L, "ResultFellowItem", typeof(ResultFellowItem), methods, fields, null);
	}

	/// <summary>
	/// The attribute marks the method as a native-to-managed callback, which ahead-of-time compiled
	/// builds need in order to call it from the Lua runtime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateResultFellowItem(IntPtr L)
	{
		// The overload is chosen by argument count alone. Four arguments build a populated
		// instance, zero arguments push default(ResultFellowItem), and any other count, for
		// example 2, raises a Lua error.
		int count = LuaDLL.lua_gettop(L);
		int result;
		if (count == 4)
		{
			// Arguments map in order to id, preLevel, preExp and levelUp. Each is read as a Lua
			// number and cast to int, which drops the fraction toward zero: 3.9 becomes 3 and -1.5
			// becomes -1.
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			int preLevel = (int)LuaScriptMgr.GetNumber(L, 2);
			int preExp = (int)LuaScriptMgr.GetNumber(L, 3);
			int levelUp = (int)LuaScriptMgr.GetNumber(L, 4);
			ResultFellowItem obj = new ResultFellowItem(id, preLevel, preExp, levelUp);
			LuaScriptMgr.PushValue(L, obj);
			// The return value is the number of results left on the Lua stack for the caller.
			result = 1;
		}
		else if (count == 0)
		{
			LuaScriptMgr.PushValue(L, default(ResultFellowItem));
			result = 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: ResultFellowItem.New");
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the Type object held in classType, so Lua code can obtain the CLR type of
		// ResultFellowItem.
		LuaScriptMgr.Push(L, ResultFellowItemWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Id(IntPtr L)
	{
		// Index 1 is the object being indexed. When it does not resolve to a CLR object, the error
		// message separates a plain Lua table, reported as an unknown member, from every other
		// value, reported as indexing nil.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Id on a nil value");
			}
		}
		// The cast expects a ResultFellowItem at index 1, and its int member is pushed as the
		// single result.
		LuaScriptMgr.Push(L, ((ResultFellowItem)luaObject).Id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PreLevel(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PreLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PreLevel on a nil value");
			}
		}
		// Same lookup and error handling as get_Id, applied to PreLevel.
		LuaScriptMgr.Push(L, ((ResultFellowItem)luaObject).PreLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PreExp(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PreExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PreExp on a nil value");
			}
		}
		LuaScriptMgr.Push(L, ((ResultFellowItem)luaObject).PreExp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LevelUp(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LevelUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LevelUp on a nil value");
			}
		}
		LuaScriptMgr.Push(L, ((ResultFellowItem)luaObject).LevelUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Id(IntPtr L)
	{
		// Setters use the getters' lookup and error path for index 1. They then take the new value
		// from index 3; index 2 is not read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Id on a nil value");
			}
		}
		ResultFellowItem resultFellowItem = (ResultFellowItem)obj;
		// The new value is truncated to int as in the constructor, so 7.8 is stored as 7.
		resultFellowItem.Id = (int)LuaScriptMgr.GetNumber(L, 3);
		// Writes the updated instance back into the Lua value at index 1, so the object Lua holds
		// carries the new Id. The setter pushes nothing and returns 0.
		LuaScriptMgr.SetValueObject(L, 1, resultFellowItem);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PreLevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PreLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PreLevel on a nil value");
			}
		}
		ResultFellowItem resultFellowItem = (ResultFellowItem)obj;
		resultFellowItem.PreLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		// Write-back step as in set_Id, here after changing PreLevel.
		LuaScriptMgr.SetValueObject(L, 1, resultFellowItem);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PreExp(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PreExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PreExp on a nil value");
			}
		}
		ResultFellowItem resultFellowItem = (ResultFellowItem)obj;
		resultFellowItem.PreExp = (int)LuaScriptMgr.GetNumber(L, 3);
		// Write-back step as in set_Id, here after changing PreExp.
		LuaScriptMgr.SetValueObject(L, 1, resultFellowItem);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LevelUp(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LevelUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LevelUp on a nil value");
			}
		}
		ResultFellowItem resultFellowItem = (ResultFellowItem)obj;
		resultFellowItem.LevelUp = (int)LuaScriptMgr.GetNumber(L, 3);
		// Write-back step as in set_Id, here after changing LevelUp.
		LuaScriptMgr.SetValueObject(L, 1, resultFellowItem);
		return 0;
	}

	/// <summary>
	/// GetClassType returns this value.
	/// </summary>
	private static Type classType = typeof(ResultFellowItem);

	/// <summary>
	/// These delegate caches are filled lazily by Register, one for each registered method or field
	/// accessor. Nothing in this class resets them.
	/// </summary>
	private static LuaCSFunction createFunc;

	private static LuaCSFunction getClassTypeFunc;

	private static LuaCSFunction getIdFunc;

	private static LuaCSFunction setIdFunc;

	private static LuaCSFunction getPreLevelFunc;

	private static LuaCSFunction setPreLevelFunc;

	private static LuaCSFunction getPreExpFunc;

	private static LuaCSFunction setPreExpFunc;

	private static LuaCSFunction getLevelUpFunc;

	private static LuaCSFunction setLevelUpFunc;
}
