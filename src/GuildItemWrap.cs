/*
 * Exposes GuildItem to Lua scripts. Register passes LuaScriptMgr.RegisterLib two tables under the
 * name "GuildItem": one of method callbacks and one of property getter and setter pairs. Each
 * callback is a static function with the LuaCSFunction shape. It reads its inputs from the Lua
 * stack behind L, pushes any result back, and returns how many values it pushed. Instance property
 * accessors look for the object in stack slot 1 and raise a Lua error that names the member when
 * no object is there; setters read the new value from slot 3. Method wrappers check the argument
 * count, fetch self through GetNetObjectSelf, convert each argument to its C# type and call the
 * matching GuildItem member. The only shared state is the static classType that GetClassType hands
 * out.
 */
using LuaInterface;

/// <summary>
/// Holds no instance state. Every member is static and reaches GuildItem objects only through the
/// Lua stack. The link between this class and GuildItem is made at runtime by the typeof(GuildItem)
/// passed to RegisterLib, not by inheritance.
/// </summary>
public class GuildItemWrap {
	/// <summary>
	/// MonoPInvokeCallback marks the method as reachable from native code through a LuaCSFunction
	/// delegate. That matters where Mono compiles ahead of time and must emit a native entry point
	/// for each callback. This getter and the four after it push literals and never read the stack,
	/// so their result is the same whatever sits in slot 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_JoinTypeFree(System.IntPtr L) {
		// Pushes the literal 1. Returning 1 tells the Lua runtime that exactly one value was left
		// on the stack as the result of the read.
		LuaScriptMgr.Push(L, 1);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_JoinTypeLimite(System.IntPtr L) {
		// Pushes 2. Together with JoinTypeFree's 1 and JoinTypeForbiden's 3, the three join
		// constants are distinct, so Lua code can tell them apart with a plain equality test.
		LuaScriptMgr.Push(L, 2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_JoinTypeForbiden(System.IntPtr L) {
		// Pushes 3, the last of the three join constants. Register gives it a null setter, so Lua
		// has no assignment path for it.
		LuaScriptMgr.Push(L, 3);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SET_TYPE_ICON(System.IntPtr L) {
		// SET_TYPE_ICON reuses 1, the same number as JoinTypeFree. A bare 1 in Lua therefore
		// doesn't tell which group it came from, so compare against the constant of the group in
		// use.
		LuaScriptMgr.Push(L, 1);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SET_TYPE_LIMITE(System.IntPtr L) {
		// Pushes 2, the same value as JoinTypeLimite. Like the other four literal getters it is
		// registered with a null setter.
		LuaScriptMgr.Push(L, 2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Id(System.IntPtr L) {
		// Slot 1 holds the object being indexed. The C# cast lets a null through to the check
		// below, but throws InvalidCastException if GetLuaObject returns an object of another
		// type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		// A null here means slot 1 resolved to no GuildItem. The error text is chosen by the Lua
		// type of that slot, which lets a script author tell indexing a plain table apart from
		// indexing nil or another value.
		if(obj == null) {
			// The raw Lua type is read again from slot 1 because the null from GetLuaObject alone
			// doesn't say what was actually there.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// Slot 1 is a table with no GuildItem behind it, so the member is reported as unknown
			// rather than as an index on nil.
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Id");
			}
			else {
				// Covers nil and every other non-table type with the same wording, so a script
				// sees one message whatever the non-table value was.
				LuaDLL.luaL_error(L, "attempt to index Id on a nil value");
			}
		}

		// In the Lua C API, luaL_error raises an error instead of returning. The push below
		// therefore runs on the path where obj was found. The same null handling recurs in every
		// instance getter and setter in this class, with only the member name in the messages
		// changing.
		LuaScriptMgr.Push(L, obj.Id);
		// One value, the Id, is left for Lua. set_Id stores this member through a long cast, which
		// is how wide the value can be on the way in.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Type(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Type");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		}

		// Type is pushed as the number that set_Type stores through an int cast.
		LuaScriptMgr.Push(L, obj.Type);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Name(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		// Name is pushed as a string. set_Name fills it through GetString from slot 3, so a read
		// after an assignment returns the string that was assigned.
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FrameId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name FrameId");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index FrameId on a nil value");
			}
		}

		// FrameId goes out as a number. Its setter casts to int, so any fraction assigned from Lua
		// is gone by the time it is read here.
		LuaScriptMgr.Push(L, obj.FrameId);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_OnLineMemberCount(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name OnLineMemberCount");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index OnLineMemberCount on a nil value");
			}
		}

		// OnLineMemberCount is pushed as it stands. This getter neither computes nor checks it
		// against MemberNum.
		LuaScriptMgr.Push(L, obj.OnLineMemberCount);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChairmanId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ChairmanId");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ChairmanId on a nil value");
			}
		}

		// ChairmanId is pushed as a number. Its setter narrows through int while Id's setter uses
		// long, so the two ids are not stored with the same width.
		LuaScriptMgr.Push(L, obj.ChairmanId);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GuildIndex(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name GuildIndex");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index GuildIndex on a nil value");
			}
		}

		// GuildIndex is pushed unchanged. This getter applies no bounds, and its setter accepts
		// any int.
		LuaScriptMgr.Push(L, obj.GuildIndex);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HasJoinRequest(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name HasJoinRequest");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index HasJoinRequest on a nil value");
			}
		}

		// HasJoinRequest is a bool; set_HasJoinRequest fills it through GetBoolean, so Lua reads
		// it as true or false rather than as a number.
		LuaScriptMgr.Push(L, obj.HasJoinRequest);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mBuildInfo(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name mBuildInfo");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index mBuildInfo on a nil value");
			}
		}

		// mBuildInfo goes through PushObject, the overload this class uses for members whose
		// setters cast to a collection or class type. Here that type is List<BuildInfo>, per
		// set_mBuildInfo.
		LuaScriptMgr.PushObject(L, obj.mBuildInfo);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Vigour(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Vigour");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Vigour on a nil value");
			}
		}

		// Vigour has a getter but Register gives it a null setter. Lua can read it but has no
		// assignment path for it.
		LuaScriptMgr.Push(L, obj.Vigour);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsFull(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsFull");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index IsFull on a nil value");
			}
		}

		// IsFull is read-only from Lua. This getter pushes whatever GuildItem reports and does not
		// compare MemberNum with MaxMemberNum here.
		LuaScriptMgr.Push(L, obj.IsFull);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EndBattleScale(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name EndBattleScale");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index EndBattleScale on a nil value");
			}
		}

		// EndBattleScale is pushed with the plain Push overload and has no registered setter.
		LuaScriptMgr.Push(L, obj.EndBattleScale);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BuildingData(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name BuildingData");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index BuildingData on a nil value");
			}
		}

		// BuildingData uses PushObject and, unlike mBuildInfo, has no registered setter, so Lua
		// cannot assign it.
		LuaScriptMgr.PushObject(L, obj.BuildingData);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TrainingData(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TrainingData");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index TrainingData on a nil value");
			}
		}

		// TrainingData follows the same read-only PushObject pattern as BuildingData.
		LuaScriptMgr.PushObject(L, obj.TrainingData);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AchievementLevel(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AchievementLevel");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index AchievementLevel on a nil value");
			}
		}

		// AchievementLevel is both readable and settable; its setter stores through an int cast.
		LuaScriptMgr.Push(L, obj.AchievementLevel);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EffortValue(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name EffortValue");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index EffortValue on a nil value");
			}
		}

		// EffortValue is read-only from Lua and pushed with the plain Push overload.
		LuaScriptMgr.Push(L, obj.EffortValue);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsGetAchievementDailyReward(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsGetAchievementDailyReward");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index IsGetAchievementDailyReward on a nil value");
			}
		}

		// IsGetAchievementDailyReward and IsCanGetHonourWeeklyReward both have null setters. Lua
		// can only read these flags.
		LuaScriptMgr.Push(L, obj.IsGetAchievementDailyReward);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsCanGetHonourWeeklyReward(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsCanGetHonourWeeklyReward");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index IsCanGetHonourWeeklyReward on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsCanGetHonourWeeklyReward);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HonourPersonalTask(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name HonourPersonalTask");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index HonourPersonalTask on a nil value");
			}
		}

		// HonourPersonalTask is pushed as an object. Its setter expects a
		// List<PersonalHonourTaskItem>, the list that SortAllHonourPersonalTask shares a name
		// with.
		LuaScriptMgr.PushObject(L, obj.HonourPersonalTask);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GuildDungeonTask(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name GuildDungeonTask");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index GuildDungeonTask on a nil value");
			}
		}

		// GuildDungeonTask is pushed as an object. Its setter expects List<GuildDungeonTaskItem>.
		LuaScriptMgr.PushObject(L, obj.GuildDungeonTask);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HonourGuildTask(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name HonourGuildTask");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index HonourGuildTask on a nil value");
			}
		}

		// HonourBoxs is a Dictionary<int, BoxData> according to its setter, and it reaches Lua
		// through PushObject like the lists above.
		LuaScriptMgr.PushObject(L, obj.HonourGuildTask);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HonourBoxs(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name HonourBoxs");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index HonourBoxs on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.HonourBoxs);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurrentAchievementInfo(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentAchievementInfo");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentAchievementInfo on a nil value");
			}
		}

		// CurrentAchievementInfo and NextAchievementInfo are pushed through PushObject and neither
		// has a registered setter.
		LuaScriptMgr.PushObject(L, obj.CurrentAchievementInfo);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NextAchievementInfo(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name NextAchievementInfo");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index NextAchievementInfo on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.NextAchievementInfo);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Rank(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Rank");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Rank on a nil value");
			}
		}

		// Rank is pushed unchanged; its setter narrows assigned numbers to int.
		LuaScriptMgr.Push(L, obj.Rank);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Harm(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Harm");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Harm on a nil value");
			}
		}

		// Harm is stored through a long cast in set_Harm, the only numeric member besides Id with
		// that width.
		LuaScriptMgr.Push(L, obj.Harm);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurrentWon(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentWon");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentWon on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentWon);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurrentSceneType(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentSceneType");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentSceneType on a nil value");
			}
		}

		// CurrentSceneType, CurrentSceneID and CurrentDungeonID each have int setters and are
		// pushed as plain numbers.
		LuaScriptMgr.Push(L, obj.CurrentSceneType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurrentSceneID(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentSceneID");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentSceneID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentSceneID);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurrentDungeonID(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentDungeonID");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentDungeonID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentDungeonID);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Chest(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Chest");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Chest on a nil value");
			}
		}

		// Chest goes through PushArray. DynamicInfo, BattleReword and AllMember use the same
		// overload, and so does the GuildMemberData[] returned by GetRequestMemberList, so each of
		// these members has a type PushArray accepts. Chest has no registered setter.
		LuaScriptMgr.PushArray(L, obj.Chest);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Flag(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Flag");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Flag on a nil value");
			}
		}

		// Flag is the only member sent through PushValue; no other getter here uses that overload.
		// Register gives it a null setter, so it is read-only from Lua.
		LuaScriptMgr.PushValue(L, obj.Flag);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurrentGuildDungeonInfo(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentGuildDungeonInfo");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentGuildDungeonInfo on a nil value");
			}
		}

		// CurrentGuildDungeonInfo is pushed as an object. Its setter casts the incoming value to
		// GuildDungeonInfo.
		LuaScriptMgr.PushObject(L, obj.CurrentGuildDungeonInfo);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GulidDungeons(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name GulidDungeons");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index GulidDungeons on a nil value");
			}
		}

		// GulidDungeons is spelled this way both here and in Register, so Lua must use that exact
		// spelling to reach it.
		LuaScriptMgr.PushObject(L, obj.GulidDungeons);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsRequesting(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		// IsRequesting is a bool, settable from Lua through GetBoolean.
		LuaScriptMgr.Push(L, obj.IsRequesting);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TodayContribution(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TodayContribution");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index TodayContribution on a nil value");
			}
		}

		// TodayContribution and Contribution are separate members, each with its own int setter.
		// Neither getter derives one from the other.
		LuaScriptMgr.Push(L, obj.TodayContribution);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Contribution(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Contribution");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Contribution on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Contribution);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Alliance_reward(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Alliance_reward");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Alliance_reward on a nil value");
			}
		}

		// Alliance_reward is pushed as an object. Its setter expects List<VirtualItem>.
		LuaScriptMgr.PushObject(L, obj.Alliance_reward);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HasSendJoinRequest(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name HasSendJoinRequest");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index HasSendJoinRequest on a nil value");
			}
		}

		// HasSendJoinRequest is separate from HasJoinRequest. Both are bools with their own getter
		// and setter.
		LuaScriptMgr.Push(L, obj.HasSendJoinRequest);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Anno(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Anno");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Anno on a nil value");
			}
		}

		// Anno is pushed as a string and set through GetString, the same route as Name.
		LuaScriptMgr.Push(L, obj.Anno);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MinLevel(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name MinLevel");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index MinLevel on a nil value");
			}
		}

		// MinLevel is pushed as a number; its setter narrows through int.
		LuaScriptMgr.Push(L, obj.MinLevel);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IconId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IconId");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index IconId on a nil value");
			}
		}

		// IconId and ColorId are separate int members, each with its own setter.
		LuaScriptMgr.Push(L, obj.IconId);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ColorId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ColorId");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ColorId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ColorId);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GuildLevel(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name GuildLevel");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index GuildLevel on a nil value");
			}
		}

		// GuildLevel is readable and settable here. InitGuildLevelInfo takes an int as well, but
		// this getter doesn't call it.
		LuaScriptMgr.Push(L, obj.GuildLevel);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_JoinType(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name JoinType");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index JoinType on a nil value");
			}
		}

		// JoinType is an int, the same kind as the JoinTypeFree, JoinTypeLimite and
		// JoinTypeForbiden literals 1, 2 and 3. This getter pushes whatever is stored.
		LuaScriptMgr.Push(L, obj.JoinType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MemberNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name MemberNum");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index MemberNum on a nil value");
			}
		}

		// MemberNum has no registered setter, while StickMemberNum next to it does.
		LuaScriptMgr.Push(L, obj.MemberNum);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_StickMemberNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name StickMemberNum");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index StickMemberNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.StickMemberNum);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurrentViceNumber(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentViceNumber");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentViceNumber on a nil value");
			}
		}

		// CurrentViceNumber and CurrentManagerNumber are settable from Lua, whereas ViceNumber and
		// ManagerNumber further down are read-only.
		LuaScriptMgr.Push(L, obj.CurrentViceNumber);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurrentManagerNumber(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentManagerNumber");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentManagerNumber on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentManagerNumber);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MaxMemberNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name MaxMemberNum");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index MaxMemberNum on a nil value");
			}
		}

		// MaxMemberNum is read-only from Lua. IsFull is reported by GuildItem itself rather than
		// derived from this value here.
		LuaScriptMgr.Push(L, obj.MaxMemberNum);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ViceNumber(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ViceNumber");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ViceNumber on a nil value");
			}
		}

		// ViceNumber has a null setter in Register; Lua reads it but cannot assign it.
		LuaScriptMgr.Push(L, obj.ViceNumber);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ManagerNumber(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ManagerNumber");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ManagerNumber on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ManagerNumber);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DynamicInfo(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name DynamicInfo");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index DynamicInfo on a nil value");
			}
		}

		// DynamicInfo goes out through PushArray and has no setter. The only Lua-visible calls
		// that bear its name are the methods SetDynamicInfo, ClearDynamicInfo and AddDynamicInfo.
		LuaScriptMgr.PushArray(L, obj.DynamicInfo);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AchievementDic(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AchievementDic");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index AchievementDic on a nil value");
			}
		}

		// AchievementDic is a Dictionary<int, GuildAchievementData> according to its setter, and
		// it is pushed as an object.
		LuaScriptMgr.PushObject(L, obj.AchievementDic);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BattleReword(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name BattleReword");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index BattleReword on a nil value");
			}
		}

		// BattleReword is pushed through PushArray and is read-only from Lua.
		LuaScriptMgr.PushArray(L, obj.BattleReword);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurrentMember(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentMember");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentMember on a nil value");
			}
		}

		// CurrentMember is pushed as an object. Its setter casts to GuildMemberData, the type
		// GetMember and GetRequestMember also return.
		LuaScriptMgr.PushObject(L, obj.CurrentMember);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllMember(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AllMember");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index AllMember on a nil value");
			}
		}

		// AllMember goes out through PushArray with no setter. The registered ways to affect
		// members from Lua are methods such as AddMember, ClearMember and the Sort calls.
		LuaScriptMgr.PushArray(L, obj.AllMember);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Id(System.IntPtr L) {
		// Setters locate the object exactly as the getters do and raise the same two errors, so a
		// failed write reads like a failed read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Id");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Id on a nil value");
			}
		}

		// Slot 3 holds the assigned value, matching the object, key, value order of a Lua
		// assignment handler; slot 2, the key, is not read. The explicit long cast drops any
		// fraction, so 42.9 becomes 42 and -3.5 becomes -3.
		obj.Id = (long)LuaScriptMgr.GetNumber(L, 3);
		// Returns 0 because an assignment leaves no result on the Lua stack.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Type(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Type");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		}

		// The int cast truncates toward zero, so 2.7 is stored as 2.
		obj.Type = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Name(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		// GetString reads slot 3 as a C# string. Method wrappers further down use GetLuaString for
		// string arguments instead.
		obj.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_FrameId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name FrameId");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index FrameId on a nil value");
			}
		}

		// Truncating int cast, as in the other numeric setters.
		obj.FrameId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_OnLineMemberCount(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name OnLineMemberCount");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index OnLineMemberCount on a nil value");
			}
		}

		obj.OnLineMemberCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ChairmanId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ChairmanId");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ChairmanId on a nil value");
			}
		}

		// Stored through int, so only values within int range fit here, unlike Id's long.
		obj.ChairmanId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_GuildIndex(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name GuildIndex");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index GuildIndex on a nil value");
			}
		}

		// GuildIndex takes any int from Lua without a range check in this wrapper.
		obj.GuildIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HasJoinRequest(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name HasJoinRequest");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index HasJoinRequest on a nil value");
			}
		}

		// GetBoolean reads slot 3 as a C# bool.
		obj.HasJoinRequest = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mBuildInfo(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name mBuildInfo");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index mBuildInfo on a nil value");
			}
		}

		// GetNetObject is asked for List<BuildInfo>. The C# cast then lets that list or null
		// through and throws InvalidCastException for any other object.
		obj.mBuildInfo = (System.Collections.Generic.List<BuildInfo>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<BuildInfo>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AchievementLevel(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AchievementLevel");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index AchievementLevel on a nil value");
			}
		}

		// AchievementLevel is settable here. The CurrentAchievementInfo and NextAchievementInfo
		// getters are separate members, and this setter doesn't touch them.
		obj.AchievementLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HonourPersonalTask(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name HonourPersonalTask");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index HonourPersonalTask on a nil value");
			}
		}

		// Expects List<PersonalHonourTaskItem>; the cast passes null and rejects other types with
		// InvalidCastException.
		obj.HonourPersonalTask = (System.Collections.Generic.List<PersonalHonourTaskItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<PersonalHonourTaskItem>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_GuildDungeonTask(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name GuildDungeonTask");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index GuildDungeonTask on a nil value");
			}
		}

		// Expects List<GuildDungeonTaskItem>, the same element type GuildDungeonTask's getter
		// pushes back as an object.
		obj.GuildDungeonTask = (System.Collections.Generic.List<GuildDungeonTaskItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<GuildDungeonTaskItem>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HonourGuildTask(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name HonourGuildTask");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index HonourGuildTask on a nil value");
			}
		}

		// Expects List<GuildHonourTaskItem>. The name pairs with HonourPersonalTask, but the two
		// lists have different element types.
		obj.HonourGuildTask = (System.Collections.Generic.List<GuildHonourTaskItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<GuildHonourTaskItem>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HonourBoxs(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name HonourBoxs");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index HonourBoxs on a nil value");
			}
		}

		// Expects Dictionary<int, BoxData>. The int key type matches the int argument of
		// RequestAllianceReceiveBoxReward, though this setter doesn't tie the two together.
		obj.HonourBoxs = (System.Collections.Generic.Dictionary<int, BoxData>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, BoxData>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Rank(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Rank");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Rank on a nil value");
			}
		}

		// Rank is narrowed to int with a truncating cast.
		obj.Rank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Harm(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Harm");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Harm on a nil value");
			}
		}

		// Harm is kept as long, so large numbers survive the cast that would overflow the int
		// setters.
		obj.Harm = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CurrentWon(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentWon");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentWon on a nil value");
			}
		}

		// CurrentWon is a bool read through GetBoolean.
		obj.CurrentWon = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CurrentSceneType(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentSceneType");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentSceneType on a nil value");
			}
		}

		// CurrentSceneType, CurrentSceneID and CurrentDungeonID setters each cast slot 3 to int
		// independently. Setting one doesn't change the others here.
		obj.CurrentSceneType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CurrentSceneID(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentSceneID");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentSceneID on a nil value");
			}
		}

		obj.CurrentSceneID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CurrentDungeonID(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentDungeonID");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentDungeonID on a nil value");
			}
		}

		obj.CurrentDungeonID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CurrentGuildDungeonInfo(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentGuildDungeonInfo");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentGuildDungeonInfo on a nil value");
			}
		}

		// Expects a GuildDungeonInfo; null passes the cast, and a different object type throws
		// InvalidCastException.
		obj.CurrentGuildDungeonInfo = (GuildDungeonInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(GuildDungeonInfo));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_GulidDungeons(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name GulidDungeons");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index GulidDungeons on a nil value");
			}
		}

		// Expects List<GuildDungeonItem>. The member name is spelled GulidDungeons throughout.
		obj.GulidDungeons = (System.Collections.Generic.List<GuildDungeonItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<GuildDungeonItem>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsRequesting(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		// IsRequesting is set from a Lua boolean in slot 3.
		obj.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_TodayContribution(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TodayContribution");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index TodayContribution on a nil value");
			}
		}

		// TodayContribution and Contribution are assigned independently. Setting one here doesn't
		// update the other.
		obj.TodayContribution = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Contribution(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Contribution");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Contribution on a nil value");
			}
		}

		obj.Contribution = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Alliance_reward(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Alliance_reward");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Alliance_reward on a nil value");
			}
		}

		// Expects List<VirtualItem>.
		obj.Alliance_reward = (System.Collections.Generic.List<VirtualItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<VirtualItem>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HasSendJoinRequest(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name HasSendJoinRequest");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index HasSendJoinRequest on a nil value");
			}
		}

		// HasSendJoinRequest is set from slot 3 as a bool, independently of HasJoinRequest.
		obj.HasSendJoinRequest = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Anno(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Anno");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Anno on a nil value");
			}
		}

		// Anno is read through GetString, the same as Name.
		obj.Anno = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MinLevel(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name MinLevel");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index MinLevel on a nil value");
			}
		}

		obj.MinLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IconId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IconId");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index IconId on a nil value");
			}
		}

		// IconId is stored as an int.
		obj.IconId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ColorId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ColorId");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ColorId on a nil value");
			}
		}

		// ColorId is stored as an int.
		obj.ColorId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_GuildLevel(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name GuildLevel");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index GuildLevel on a nil value");
			}
		}

		// GuildLevel is set directly. Calling InitGuildLevelInfo is a separate step that this
		// setter doesn't perform.
		obj.GuildLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_JoinType(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name JoinType");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index JoinType on a nil value");
			}
		}

		// This setter doesn't check that the number is one of the join constants 1, 2 or 3, so any
		// int is stored as given.
		obj.JoinType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_StickMemberNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name StickMemberNum");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index StickMemberNum on a nil value");
			}
		}

		// StickMemberNum is settable; MemberNum beside it has no setter.
		obj.StickMemberNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CurrentViceNumber(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentViceNumber");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentViceNumber on a nil value");
			}
		}

		// CurrentViceNumber is settable, while ViceNumber is read-only.
		obj.CurrentViceNumber = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CurrentManagerNumber(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentManagerNumber");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentManagerNumber on a nil value");
			}
		}

		// CurrentManagerNumber is settable, while ManagerNumber is read-only.
		obj.CurrentManagerNumber = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AchievementDic(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AchievementDic");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index AchievementDic on a nil value");
			}
		}

		// Expects Dictionary<int, GuildAchievementData>; the cast passes null and rejects other
		// object types.
		obj.AchievementDic = (System.Collections.Generic.Dictionary<int, GuildAchievementData>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, GuildAchievementData>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CurrentMember(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildItem obj = (GuildItem)o;

		if(obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentMember");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentMember on a nil value");
			}
		}

		// Expects a GuildMemberData, the same type AddMember takes and GetMember returns.
		obj.CurrentMember = (GuildMemberData)LuaScriptMgr.GetNetObject(L, 3, typeof(GuildMemberData));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SortMember(System.IntPtr L) {
		// The expected count includes self in slot 1, so 3 here means the instance plus two
		// arguments.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Method wrappers fetch self through GetNetObjectSelf with the type name. The property
		// accessors above use GetLuaObject and their own null check instead.
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// Slot 2 is cast to int with truncation (5.6 becomes 5), and slot 3 is read as a boolean.
		// Both are passed to SortMember in that order.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// SortMember returns nothing to Lua, so the wrapper returns 0.
		obj.SortMember(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetFinishPersonalTaskNum(System.IntPtr L) {
		// Only self is expected, so the count is 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// The int result is pushed as a number, and returning 1 hands it to the Lua caller.
		System.Int32 o = obj.GetFinishPersonalTaskNum();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetFinishGuildDungeonTaskNum(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// Same shape as GetFinishPersonalTaskNum, calling the dungeon-task counter instead.
		System.Int32 o = obj.GetFinishGuildDungeonTaskNum();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Clear(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// Clear runs on the instance from slot 1 and gives Lua no result.
		obj.Clear();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetGuildInfo(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// The second argument must be a JSONObject; GetNetObject is asked for that type, and the
		// cast passes null and rejects other types.
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.SetGuildInfo(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitGuildLevelInfo(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// The level argument is narrowed to int before InitGuildLevelInfo receives it.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.InitGuildLevelInfo(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddVigour(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// The amount is narrowed to int with a truncating cast, so 10.9 becomes 10.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.AddVigour(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetBuildInfo(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// Same conversion as SetGuildInfo: slot 2 to JSONObject, then a single call.
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.SetBuildInfo(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetJoinLimiteDes(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// The int argument selects which join-limit description GetJoinLimiteDes returns.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.String o = obj.GetJoinLimiteDes(arg0);
		// The returned string goes back through Push, and 1 tells Lua one value is waiting.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetDynamicInfo(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// No argument beyond self, hence the count of 1.
		obj.SetDynamicInfo();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ClearDynamicInfo(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		obj.ClearDynamicInfo();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddDynamicInfo(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// GetArrayString converts the Lua value in slot 2 to a C# string array before
		// AddDynamicInfo sees it.
		System.String[] arg0 = LuaScriptMgr.GetArrayString(L, 2);
		obj.AddDynamicInfo(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ClearRequestJoinList(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		obj.ClearRequestJoinList();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveJoinListMember(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// Member ids are read as long, the same width as Id, and truncated if fractional.
		System.Int64 arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		obj.RemoveJoinListMember(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRequestMemberList(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// The GuildMemberData[] result goes back through PushArray, the same route as the
		// AllMember getter.
		GuildMemberData[] o = obj.GetRequestMemberList();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRequestMember(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		System.Int64 arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		// Whatever GetRequestMember returns, including null, is pushed through PushObject with no
		// check here.
		GuildMemberData o = obj.GetRequestMember(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SortGuildMember(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// SortGuildMember, SortByHonor and the three SortAll wrappers below all take only self and
		// return nothing.
		obj.SortGuildMember();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SortByHonor(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		obj.SortByHonor();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ClearMember(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		obj.ClearMember();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddMember(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// The new member must be a GuildMemberData object from Lua; null passes the cast unchecked
		// by this wrapper.
		GuildMemberData arg0 = (GuildMemberData)LuaScriptMgr.GetNetObject(L, 2, typeof(GuildMemberData));
		obj.AddMember(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetMember(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		System.Int64 arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		// Same lookup shape as GetRequestMember, on the member list instead of the request list.
		GuildMemberData o = obj.GetMember(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SortAllGuildDungeonTask(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		obj.SortAllGuildDungeonTask();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SortAllHonourPersonalTask(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		obj.SortAllHonourPersonalTask();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SortAllHonourPublicTask(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		obj.SortAllHonourPublicTask();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestSetNotice(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// String arguments to methods are read with GetLuaString, while the Name and Anno setters
		// use GetString.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The int that RequestSetNotice returns is passed back to Lua unchanged.
		System.Int32 o = obj.RequestSetNotice(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestAllianceSceneList(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// The request is started with no argument beyond self and gives Lua no result.
		obj.RequestAllianceSceneList();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestOpenGuildDungeon(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// Two int arguments from slots 2 and 3 are passed in that order, each truncated.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.RequestOpenGuildDungeon(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestStartGuildDungeon(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		obj.RequestStartGuildDungeon();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestEndGuildDungeon(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// One int argument, truncated, is passed to RequestEndGuildDungeon.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestEndGuildDungeon(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestJoinList(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// Returns the int from RequestJoinList as one Lua value.
		System.Int32 o = obj.RequestJoinList();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestAudit(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// The member id in slot 2 is read as long and the int in slot 3 as int, then passed in
		// that order.
		System.Int64 arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 o = obj.RequestAudit(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestSendEmail(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// The email text is read with GetLuaString, like the notice text in RequestSetNotice.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Int32 o = obj.RequestSendEmail(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestDissolve(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// Takes only self and returns nothing to Lua.
		obj.RequestDissolve();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestSetGuild(System.IntPtr L) {
		// Four slots: self plus three ints, passed to RequestSetGuild in slot order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		System.Int32 o = obj.RequestSetGuild(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestKickMemberOut(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// The member id is read as long, matching the width used by GetMember and
		// RemoveJoinListMember.
		System.Int64 arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 o = obj.RequestKickMemberOut(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestAssignPos(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// The int comes first and the long second, the reverse of RequestAudit's order, so Lua
		// must pass them in this order.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int64 arg1 = (long)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 o = obj.RequestAssignPos(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestAllianceDailyRewardStatus(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// The four daily and weekly reward wrappers that start here all take only self and each
		// pushes its int result.
		System.Int32 o = obj.RequestAllianceDailyRewardStatus();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestAllianceReceiveDailyReward(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		System.Int32 o = obj.RequestAllianceReceiveDailyReward();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestAllianceWeeklyRewardStatus(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		System.Int32 o = obj.RequestAllianceWeeklyRewardStatus();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestAllianceReceiveWeeklyReward(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		System.Int32 o = obj.RequestAllianceReceiveWeeklyReward();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestAllianceDungeonTaskList(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// The three task-list wrappers that start here also take only self and push one int.
		System.Int32 o = obj.RequestAllianceDungeonTaskList();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestAllianceHonourDailyTaskList(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		System.Int32 o = obj.RequestAllianceHonourDailyTaskList();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestAllianceHonourPublicTaskList(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		System.Int32 o = obj.RequestAllianceHonourPublicTaskList();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestAllianceReceiveBoxReward(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildItem obj = (GuildItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildItem");
		// The box index in slot 2 is truncated to int before RequestAllianceReceiveBoxReward
		// receives it.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 o = obj.RequestAllianceReceiveBoxReward(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateGuildItem(System.IntPtr L) {
		// lua_gettop returns the number of values on the stack, which at entry is the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// No arguments: builds a GuildItem with its parameterless constructor and pushes it as the
		// single result.
		if (count == 0) {
			GuildItem obj = new GuildItem();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1) {
			// One argument: slot 1 must convert to a JSONObject, which is handed to the
			// GuildItem(JSONObject) constructor.
			JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
			GuildItem obj = new GuildItem(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else {
			// Any other count raises a Lua error naming GuildItem.New. Arguments are counted as
			// given, so a call with two or more values always lands here.
			LuaDLL.luaL_error(L, "invalid arguments to method: GuildItem.New");
			// Satisfies the C# return type; in the Lua C API, luaL_error does not return, so this
			// value is not what Lua sees.
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		// Pushes the static classType, a System.Type for GuildItem, as the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Must run on a live Lua state before scripts can reach GuildItem. Both tables are built fresh
	/// on each call and handed to one RegisterLib call.
	/// </summary>
	public static void Register(System.IntPtr L) {
		// The left-hand strings are the names Lua scripts call. "New" maps to _CreateGuildItem,
		// the only entry whose Lua name differs from its wrapper's name.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("SortMember", SortMember),
			new LuaMethod("GetFinishPersonalTaskNum", GetFinishPersonalTaskNum),
			new LuaMethod("GetFinishGuildDungeonTaskNum", GetFinishGuildDungeonTaskNum),
			new LuaMethod("Clear", Clear),
			new LuaMethod("SetGuildInfo", SetGuildInfo),
			new LuaMethod("InitGuildLevelInfo", InitGuildLevelInfo),
			new LuaMethod("AddVigour", AddVigour),
			new LuaMethod("SetBuildInfo", SetBuildInfo),
			new LuaMethod("GetJoinLimiteDes", GetJoinLimiteDes),
			new LuaMethod("SetDynamicInfo", SetDynamicInfo),
			new LuaMethod("ClearDynamicInfo", ClearDynamicInfo),
			new LuaMethod("AddDynamicInfo", AddDynamicInfo),
			new LuaMethod("ClearRequestJoinList", ClearRequestJoinList),
			new LuaMethod("RemoveJoinListMember", RemoveJoinListMember),
			new LuaMethod("GetRequestMemberList", GetRequestMemberList),
			new LuaMethod("GetRequestMember", GetRequestMember),
			new LuaMethod("SortGuildMember", SortGuildMember),
			new LuaMethod("SortByHonor", SortByHonor),
			new LuaMethod("ClearMember", ClearMember),
			new LuaMethod("AddMember", AddMember),
			new LuaMethod("GetMember", GetMember),
			new LuaMethod("SortAllGuildDungeonTask", SortAllGuildDungeonTask),
			new LuaMethod("SortAllHonourPersonalTask", SortAllHonourPersonalTask),
			new LuaMethod("SortAllHonourPublicTask", SortAllHonourPublicTask),
			new LuaMethod("RequestSetNotice", RequestSetNotice),
			new LuaMethod("RequestAllianceSceneList", RequestAllianceSceneList),
			new LuaMethod("RequestOpenGuildDungeon", RequestOpenGuildDungeon),
			new LuaMethod("RequestStartGuildDungeon", RequestStartGuildDungeon),
			new LuaMethod("RequestEndGuildDungeon", RequestEndGuildDungeon),
			new LuaMethod("RequestJoinList", RequestJoinList),
			new LuaMethod("RequestAudit", RequestAudit),
			new LuaMethod("RequestSendEmail", RequestSendEmail),
			new LuaMethod("RequestDissolve", RequestDissolve),
			new LuaMethod("RequestSetGuild", RequestSetGuild),
			new LuaMethod("RequestKickMemberOut", RequestKickMemberOut),
			new LuaMethod("RequestAssignPos", RequestAssignPos),
			new LuaMethod("RequestAllianceDailyRewardStatus", RequestAllianceDailyRewardStatus),
			new LuaMethod("RequestAllianceReceiveDailyReward", RequestAllianceReceiveDailyReward),
			new LuaMethod("RequestAllianceWeeklyRewardStatus", RequestAllianceWeeklyRewardStatus),
			new LuaMethod("RequestAllianceReceiveWeeklyReward", RequestAllianceReceiveWeeklyReward),
			new LuaMethod("RequestAllianceDungeonTaskList", RequestAllianceDungeonTaskList),
			new LuaMethod("RequestAllianceHonourDailyTaskList", RequestAllianceHonourDailyTaskList),
			new LuaMethod("RequestAllianceHonourPublicTaskList", RequestAllianceHonourPublicTaskList),
			new LuaMethod("RequestAllianceReceiveBoxReward", RequestAllianceReceiveBoxReward),
			new LuaMethod("New", _CreateGuildItem),
			new LuaMethod("GetClassType", GetClassType),
		};
		// Each LuaField pairs a getter with an optional setter. A null setter means no assignment
		// path is registered, which is the case for the five literal constants and for read-only
		// members such as Vigour, IsFull, MemberNum and AllMember.
		LuaField[] fields = new LuaField[]{
			new LuaField("JoinTypeFree", get_JoinTypeFree, null),
			new LuaField("JoinTypeLimite", get_JoinTypeLimite, null),
			new LuaField("JoinTypeForbiden", get_JoinTypeForbiden, null),
			new LuaField("SET_TYPE_ICON", get_SET_TYPE_ICON, null),
			new LuaField("SET_TYPE_LIMITE", get_SET_TYPE_LIMITE, null),
			new LuaField("Id", get_Id, set_Id),
			new LuaField("Type", get_Type, set_Type),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("FrameId", get_FrameId, set_FrameId),
			new LuaField("OnLineMemberCount", get_OnLineMemberCount, set_OnLineMemberCount),
			new LuaField("ChairmanId", get_ChairmanId, set_ChairmanId),
			new LuaField("GuildIndex", get_GuildIndex, set_GuildIndex),
			new LuaField("HasJoinRequest", get_HasJoinRequest, set_HasJoinRequest),
			new LuaField("mBuildInfo", get_mBuildInfo, set_mBuildInfo),
			new LuaField("Vigour", get_Vigour, null),
			new LuaField("IsFull", get_IsFull, null),
			new LuaField("EndBattleScale", get_EndBattleScale, null),
			new LuaField("BuildingData", get_BuildingData, null),
			new LuaField("TrainingData", get_TrainingData, null),
			new LuaField("AchievementLevel", get_AchievementLevel, set_AchievementLevel),
			new LuaField("EffortValue", get_EffortValue, null),
			new LuaField("IsGetAchievementDailyReward", get_IsGetAchievementDailyReward, null),
			new LuaField("IsCanGetHonourWeeklyReward", get_IsCanGetHonourWeeklyReward, null),
			new LuaField("HonourPersonalTask", get_HonourPersonalTask, set_HonourPersonalTask),
			new LuaField("GuildDungeonTask", get_GuildDungeonTask, set_GuildDungeonTask),
			new LuaField("HonourGuildTask", get_HonourGuildTask, set_HonourGuildTask),
			new LuaField("HonourBoxs", get_HonourBoxs, set_HonourBoxs),
			new LuaField("CurrentAchievementInfo", get_CurrentAchievementInfo, null),
			new LuaField("NextAchievementInfo", get_NextAchievementInfo, null),
			new LuaField("Rank", get_Rank, set_Rank),
			new LuaField("Harm", get_Harm, set_Harm),
			new LuaField("CurrentWon", get_CurrentWon, set_CurrentWon),
			new LuaField("CurrentSceneType", get_CurrentSceneType, set_CurrentSceneType),
			new LuaField("CurrentSceneID", get_CurrentSceneID, set_CurrentSceneID),
			new LuaField("CurrentDungeonID", get_CurrentDungeonID, set_CurrentDungeonID),
			new LuaField("Chest", get_Chest, null),
			new LuaField("Flag", get_Flag, null),
			new LuaField("CurrentGuildDungeonInfo", get_CurrentGuildDungeonInfo, set_CurrentGuildDungeonInfo),
			new LuaField("GulidDungeons", get_GulidDungeons, set_GulidDungeons),
			new LuaField("IsRequesting", get_IsRequesting, set_IsRequesting),
			new LuaField("TodayContribution", get_TodayContribution, set_TodayContribution),
			new LuaField("Contribution", get_Contribution, set_Contribution),
			new LuaField("Alliance_reward", get_Alliance_reward, set_Alliance_reward),
			new LuaField("HasSendJoinRequest", get_HasSendJoinRequest, set_HasSendJoinRequest),
			new LuaField("Anno", get_Anno, set_Anno),
			new LuaField("MinLevel", get_MinLevel, set_MinLevel),
			new LuaField("IconId", get_IconId, set_IconId),
			new LuaField("ColorId", get_ColorId, set_ColorId),
			new LuaField("GuildLevel", get_GuildLevel, set_GuildLevel),
			new LuaField("JoinType", get_JoinType, set_JoinType),
			new LuaField("MemberNum", get_MemberNum, null),
			new LuaField("StickMemberNum", get_StickMemberNum, set_StickMemberNum),
			new LuaField("CurrentViceNumber", get_CurrentViceNumber, set_CurrentViceNumber),
			new LuaField("CurrentManagerNumber", get_CurrentManagerNumber, set_CurrentManagerNumber),
			new LuaField("MaxMemberNum", get_MaxMemberNum, null),
			new LuaField("ViceNumber", get_ViceNumber, null),
			new LuaField("ManagerNumber", get_ManagerNumber, null),
			new LuaField("DynamicInfo", get_DynamicInfo, null),
			new LuaField("AchievementDic", get_AchievementDic, set_AchievementDic),
			new LuaField("BattleReword", get_BattleReword, null),
			new LuaField("CurrentMember", get_CurrentMember, set_CurrentMember),
			new LuaField("AllMember", get_AllMember, null),
		};

		// Publishes everything under the Lua name "GuildItem", with typeof(GuildItem) as the C#
		// type and System.Object as the base type passed to RegisterLib.
		LuaScriptMgr.RegisterLib(L, "GuildItem", typeof(GuildItem), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// The static initializer runs before this field is first read, so GetClassType always finds
	/// typeof(GuildItem) here.
	/// </summary>
	static System.Type classType = typeof(GuildItem);
}
