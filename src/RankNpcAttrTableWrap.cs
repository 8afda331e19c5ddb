/*
 * Exposes RankNpcAttrTable to Lua under the global name RankNpcAttrTable, with TableBase passed as
 * its base type. The exposed API is a zero-argument New, a GetClassType query and ten getters.
 * Each getter is a Lua C function: it reads the receiver from stack slot 1, reports a Lua error
 * when no object comes back, and otherwise pushes one property value and reports one result. Lua
 * code can use these names only after Register has run against its state.
 */
using System;
using LuaInterface;

public class RankNpcAttrTableWrap
{
	/// <summary>
	/// Builds the method and field tables and hands both to LuaScriptMgr.RegisterLib in one call.
	/// Adding a member means adding an entry here and a matching static callback below.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			
			new LuaMethod("New", _CreateRankNpcAttrTable),
			new LuaMethod("GetClassType", GetClassType),
			
		};

		// Every entry passes null as the setter, so this registration gives Lua a getter only. The
		// string is the member name Lua code indexes and must match the property its getter reads.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Attack", get_Attack, null),
			new LuaField("Buff1", get_Buff1, null),
			new LuaField("Buff2", get_Buff2, null),
			new LuaField("Life", get_Life, null),
			new LuaField("MagicAttack", get_MagicAttack, null),
			new LuaField("MagicDefense", get_MagicDefense, null),
			new LuaField("NpcQuality", get_NpcQuality, null),
			new LuaField("NpcStar", get_NpcStar, null),
			new LuaField("PhysicsDefense", get_PhysicsDefense, null),
			new LuaField("SkillLevels", get_SkillLevels, null),
		};

		LuaScriptMgr.RegisterLib(L, "RankNpcAttrTable", typeof(RankNpcAttrTable), regs, fields, typeof(TableBase));
	}

	/// <summary>
	/// The attribute marks the static method as a native callback target, which ahead-of-time
	/// compiled Mono builds need before a managed method can be handed to Lua as a C function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateRankNpcAttrTable(IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed, so New() succeeds only when called
		// with none, while New(x) takes the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			RankNpcAttrTable obj = new RankNpcAttrTable();
			LuaScriptMgr.PushObject(L, obj);
			// Each callback returns the count of results it left on the Lua stack; here that is
			// one, the new object.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: RankNpcAttrTable.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	/// <summary>
	/// Cached Type object that GetClassType pushes; it is set when the class is first initialized.
	/// </summary>
	static Type classType = typeof(RankNpcAttrTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Attack(IntPtr L)
	{
		// A getter is called with the receiver in stack slot 1, as in obj.Attack from Lua. A null
		// result goes to the error branch below, while a non-null object of another type makes the
		// cast throw InvalidCastException before that check.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		RankNpcAttrTable o = (RankNpcAttrTable)obj;
		
		if(o == null)
		{
			// The message depends on the receiver's Lua type: a plain Lua table gets the
			// unknown-member message, and anything else, nil included, gets the nil-index message.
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
		
		LuaScriptMgr.Push(L, o.Attack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Buff1(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		RankNpcAttrTable o = (RankNpcAttrTable)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Buff1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Buff1 on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, o.Buff1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Buff2(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		RankNpcAttrTable o = (RankNpcAttrTable)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Buff2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Buff2 on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, o.Buff2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Life(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		RankNpcAttrTable o = (RankNpcAttrTable)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Life");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Life on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, o.Life);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MagicAttack(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		RankNpcAttrTable o = (RankNpcAttrTable)obj;
		
		if(o == null)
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
		
		LuaScriptMgr.Push(L, o.MagicAttack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MagicDefense(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		RankNpcAttrTable o = (RankNpcAttrTable)obj;
		
		if(o == null)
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
		
		LuaScriptMgr.Push(L, o.MagicDefense);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NpcQuality(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		RankNpcAttrTable o = (RankNpcAttrTable)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NpcQuality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NpcQuality on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, o.NpcQuality);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NpcStar(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		RankNpcAttrTable o = (RankNpcAttrTable)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NpcStar");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NpcStar on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, o.NpcStar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PhysicsDefense(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		RankNpcAttrTable o = (RankNpcAttrTable)obj;
		
		if(o == null)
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
		
		LuaScriptMgr.Push(L, o.PhysicsDefense);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillLevels(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		RankNpcAttrTable o = (RankNpcAttrTable)obj;
		
		if(o == null)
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
		
		// Unlike the scalar getters above, SkillLevels goes through PushArray rather than Push, so
		// it reaches Lua by the array path.
		LuaScriptMgr.PushArray(L, o.SkillLevels);
		return 1;
	}
}
