/*
 * Exposes NpcTable to Lua scripts through the LuaInterface binding. Register builds a method list
 * and a field list and hands both to LuaScriptMgr.RegisterLib under the Lua name "NpcTable", with
 * TableBase given as the base type. Each callback follows the Lua C-function convention: it reads
 * its arguments from the Lua stack at index 1 upward and returns the count of values it pushed
 * back. Field getters read the instance at index 1 and push one property value. Instance methods
 * check the argument count first, then unwrap self and any stream argument before calling through
 * to NpcTable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;

public class NpcTableWrap
{
	/// <summary>
	/// Called with the native Lua state pointer. The arrays below pair Lua-visible names with the
	/// static callbacks in this class, so the name spelled here is the one scripts must use, and
	/// renaming a C# callback needs no change on the Lua side.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Instance calls (Dispose, Serialize, Deserialize) expect self at index 1. Static ones
		// (Parser, Converter, New, GetClassType) read no self. New is bound to _CreateNpcTable
		// rather than to a method of the same name.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateNpcTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every field gets a getter and a null setter, so no setter is registered for any NpcTable
		// property here. Making a field writable from Lua would need a set_ callback in the third
		// slot.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Accuracy", get_Accuracy, null),
			new LuaField("Attack", get_Attack, null),
			new LuaField("AvatarScale", get_AvatarScale, null),
			new LuaField("Enchant", get_Enchant, null),
			new LuaField("Equip", get_Equip, null),
			new LuaField("InitialBuff01", get_InitialBuff01, null),
			new LuaField("InitialBuff02", get_InitialBuff02, null),
			new LuaField("InitialSkill", get_InitialSkill, null),
			new LuaField("InitialSskil", get_InitialSskil, null),
			new LuaField("IsHero", get_IsHero, null),
			new LuaField("Level", get_Level, null),
			new LuaField("LifeValue", get_LifeValue, null),
			new LuaField("MagicAttack", get_MagicAttack, null),
			new LuaField("MagicDefense", get_MagicDefense, null),
			new LuaField("NpcId", get_NpcId, null),
			new LuaField("NpcName", get_NpcName, null),
			new LuaField("NpcType", get_NpcType, null),
			new LuaField("PhysicsDefense", get_PhysicsDefense, null),
			new LuaField("Quality", get_Quality, null),
			new LuaField("SkillLevels", get_SkillLevels, null),
			new LuaField("Star", get_Star, null),
			new LuaField("Description", get_Description, null),
		};

		// typeof(NpcTable) ties the Lua name to the C# type. typeof(TableBase) is passed as its
		// base type, the same type that Parser and Converter hold as dictionary values.
		LuaScriptMgr.RegisterLib(L, "NpcTable", typeof(NpcTable), methods, fields, typeof(TableBase));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method so it can be handed to native Lua code on
	/// ahead-of-time compiled platforms; every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateNpcTable(IntPtr L)
	{
		// lua_gettop counts the arguments. NpcTable.New() from Lua gives 0 and builds a fresh
		// instance, while NpcTable:New() also passes the table itself, gives 1 and lands in the
		// error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			NpcTable obj = new NpcTable();
			// Returning 1 tells Lua that one value, the wrapped new object, is on the stack as the
			// result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message in the calling script.
			LuaDLL.luaL_error(L, "invalid arguments to method: NpcTable.New");
		}

		return 0;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type from classType, so scripts can get the System.Type for NpcTable
		// without needing an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for Accuracy. The other get_ callbacks below repeat this shape, with only the
	/// property name and messages changed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Accuracy(IntPtr L)
	{
		// Index 1 holds the object being indexed, the self of a field read such as npc.Accuracy.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		// A null object means index 1 did not resolve to an NpcTable, and the Lua type of that
		// slot chooses which message is raised.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A plain Lua table at index 1 means the script indexed a table that lacks this
			// member, not nil. The message therefore names the member as unknown instead of
			// blaming a nil value.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Accuracy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Accuracy on a nil value");
			}
		}

		// Push converts the property value to its Lua form, and the single pushed value is the
		// result of the field read.
		LuaScriptMgr.Push(L, obj.Accuracy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Attack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Attack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Attack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Attack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AvatarScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AvatarScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AvatarScale on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AvatarScale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Enchant(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Enchant");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Enchant on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Enchant);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Equip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Equip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Equip on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Equip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitialBuff01(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name InitialBuff01");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index InitialBuff01 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.InitialBuff01);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitialBuff02(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name InitialBuff02");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index InitialBuff02 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.InitialBuff02);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitialSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name InitialSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index InitialSkill on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.InitialSkill);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitialSskil(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name InitialSskil");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index InitialSskil on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.InitialSskil);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsHero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsHero");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsHero on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsHero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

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
	static int get_LifeValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LifeValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LifeValue on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.LifeValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MagicAttack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MagicAttack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MagicAttack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MagicAttack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MagicDefense(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MagicDefense");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MagicDefense on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MagicDefense);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NpcId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NpcId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NpcId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NpcId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NpcName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NpcName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NpcName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NpcName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NpcType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NpcType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NpcType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NpcType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PhysicsDefense(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PhysicsDefense");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PhysicsDefense on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PhysicsDefense);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Quality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Quality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Quality);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillLevels(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkillLevels");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkillLevels on a nil value");
			}
		}

		// SkillLevels goes through PushArray instead of the single-value Push that every other
		// getter uses, so its array reaches Lua through the binding's array handling.
		LuaScriptMgr.PushArray(L, obj.SkillLevels);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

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
	static int get_Description(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NpcTable obj = (NpcTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Description");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Description on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Description);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Checks that exactly one argument, the instance, was passed, as in npc:Dispose().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches self at index 1, with "NpcTable" as the type name. The call
		// below disposes that instance, and nothing is returned to Lua.
		NpcTable obj = (NpcTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NpcTable");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		// Two arguments are expected: self at index 1 and a Stream at index 2, as in
		// npc:Serialize(stream).
		LuaScriptMgr.CheckArgsCount(L, 2);
		NpcTable obj = (NpcTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NpcTable");
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		// The stream is passed by ref, so NpcTable.Serialize may replace arg0 with another Stream.
		obj.Serialize(ref arg0);
		// Pushing arg0 after the call returns whichever stream Serialize left in it, the original
		// or a replacement. Scripts that keep writing should use this returned value.
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NpcTable obj = (NpcTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NpcTable");
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		// Deserialize is called on the existing instance with the stream. No value is pushed, so
		// the Lua call yields no results.
		obj.Deserialize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		// Parser is static: its one argument is the Stream at index 1, with no self, so scripts
		// call it as NpcTable.Parser(stream).
		LuaScriptMgr.CheckArgsCount(L, 1);
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(Stream));
		// The result is a dictionary keyed by int with TableBase values, pushed to Lua as a single
		// object through PushObject.
		Dictionary<int, TableBase> o = NpcTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject reads index 1 as a plain object with no expected type given, unlike Parser,
		// which asks for a Stream. The value is handed to NpcTable.Converter as read.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> o = NpcTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Static field read by GetClassType. C# initializes it before GetClassType first reads it, so
	/// the pushed Type is always NpcTable.
	/// </summary>
	static Type classType = typeof(NpcTable);
}
