/// <summary>
/// Exposes the FunctionID type to Lua under the global name "FunctionID" through LuaScriptMgr.
/// Register must run on a Lua state before any script touches FunctionID; it binds a constructor, a
/// type query and one read-only field per FunctionID constant. Each binding is a static callback
/// that reads its arguments from the Lua stack at L, pushes its results onto that stack and returns
/// how many it pushed. The cached classType field is shared by the registration and by
/// GetClassType, and the field getters read FunctionID's static members directly, so there is no
/// per-call state.
/// </summary>
public class FunctionIDWrap
{
	/// <summary>
	/// Registers the methods and fields in a single call, with System.Object passed as the base
	/// type. Every LuaField gets null as its setter, so scripts get read access only. Adding a
	/// constant means adding both a getter below and a matching entry in this array; either one
	/// without the other leaves the field unreachable from Lua or the getter unused.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Lua is case sensitive, so the strings in these arrays are the exact names scripts must
		// use: FunctionID.MAGICCLASH works, but FunctionID.MagicClash matches no registered field.
		LuaScriptMgr.RegisterLib(L, "FunctionID", typeof(FunctionID), new LuaMethod[]
		{
			new LuaMethod("New", _CreateFunctionID),
			new LuaMethod("GetClassType", GetClassType),

		}, new LuaField[]
		{
			new LuaField("Shop", get_Shop, null),
			new LuaField("Arena", get_Arena, null),
			new LuaField("Ship", get_Ship, null),
			new LuaField("ShipPlay", get_ShipPlay, null),
			new LuaField("Guild", get_Guild, null),
			new LuaField("Tavern", get_Tavern, null),
			new LuaField("Gem", get_Gem, null),
			new LuaField("Task", get_Task, null),
			new LuaField("Bag", get_Bag, null),
			new LuaField("EquipUp", get_EquipUp, null),
			new LuaField("EquipRefine", get_EquipRefine, null),
			new LuaField("FellowPotential", get_FellowPotential, null),
			new LuaField("EliteDungeon", get_EliteDungeon, null),
			new LuaField("Challenge", get_Challenge, null),
			new LuaField("TheWorldOfAdventure", get_TheWorldOfAdventure, null),
			new LuaField("TeamPos2", get_TeamPos2, null),
			new LuaField("TeamPos3", get_TeamPos3, null),
			new LuaField("TeamPos4", get_TeamPos4, null),
			new LuaField("TeamPos5", get_TeamPos5, null),
			new LuaField("CommonDungeon", get_CommonDungeon, null),
			new LuaField("EquipResourceDungeon", get_EquipResourceDungeon, null),
			new LuaField("WorldExplore", get_WorldExplore, null),
			new LuaField("FellowReset", get_FellowReset, null),
			new LuaField("BadgeSystem", get_BadgeSystem, null),
			new LuaField("TreasurePlay", get_TreasurePlay, null),
			new LuaField("SeaBattleActivity", get_SeaBattleActivity, null),
			new LuaField("ExpResourceDungeon", get_ExpResourceDungeon, null),
			new LuaField("CoinResourceDungeon", get_CoinResourceDungeon, null),
			new LuaField("TreasureShipGame", get_TreasureShipGame, null),
			new LuaField("CrossServiceArena", get_CrossServiceArena, null),
			new LuaField("Adjutant", get_Adjutant, null),
			new LuaField("Expedition", get_Expedition, null),
			new LuaField("CrossServiceResource", get_CrossServiceResource, null),
			new LuaField("GuildCopy", get_GuildCopy, null),
			new LuaField("GuildCopyPvP", get_GuildCopyPvP, null),
			new LuaField("MAGICCLASH", get_MAGICCLASH, null),
			new LuaField("GOLDCLASH", get_GOLDCLASH, null),
			new LuaField("QuickBattle", get_QuickBattle, null),
			new LuaField("BookBuff", get_BookBuff, null),
			new LuaField("Book", get_Book, null),
			new LuaField("QuickExplore", get_QuickExplore, null),
			new LuaField("WholeFamily", get_WholeFamily, null),
		}, typeof(System.Object));
	}

	/// <summary>
	/// Computed once when FunctionIDWrap is first used and handed out by GetClassType, so every
	/// call pushes the same Type object.
	/// </summary>
	static System.Type classType = typeof(FunctionID);

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateFunctionID(System.IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which here is the number of
		// arguments the script passed. FunctionID.New() gives 0 and builds an object;
		// FunctionID:New() gives 1, because colon syntax passes the table as a hidden first
		// argument, and that call takes the error branch.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// The object is built with the parameterless constructor, so it starts in whatever
			// default state FunctionID gives it.
			FunctionID obj = new FunctionID();
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one result, the pushed object, is on the stack.
			return 1;
		}
		else
		{
			// In the standard Lua C API luaL_error raises a Lua error and does not return to its
			// caller. The return 0 after the branch lets every path produce an int.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FunctionID.New");
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Ignores any arguments and pushes the cached Type rather than an instance, so the script
		// receives FunctionID's type even when called on an object.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Each getter below ignores its arguments, pushes the FunctionID constant of its name and
	/// returns 1. A script reading FunctionID.Shop gets 101. Changing a constant in FunctionID
	/// changes what every Lua script sees for that field. The numbers are not contiguous.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Shop(System.IntPtr L)
	{
		// Reads the static member at call time, so a script reading the field twice sees whatever
		// FunctionID.Shop holds at each read, not a copy taken when Register ran.
		LuaScriptMgr.Push(L, FunctionID.Shop);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Arena(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.Arena);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Ship(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.Ship);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ShipPlay(System.IntPtr L)
	{
		// Ship and ShipPlay are separate fields backed by separate constants; a script that needs
		// one cannot use the other.
		LuaScriptMgr.Push(L, FunctionID.ShipPlay);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Guild(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.Guild);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Tavern(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.Tavern);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Gem(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.Gem);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Task(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.Task);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Bag(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.Bag);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EquipUp(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.EquipUp);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EquipRefine(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.EquipRefine);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FellowPotential(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.FellowPotential);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EliteDungeon(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.EliteDungeon);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Challenge(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.Challenge);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TheWorldOfAdventure(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.TheWorldOfAdventure);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TeamPos2(System.IntPtr L)
	{
		// Only TeamPos2 through TeamPos5 are registered; no TeamPos1 field appears in the Register
		// array.
		LuaScriptMgr.Push(L, FunctionID.TeamPos2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TeamPos3(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.TeamPos3);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TeamPos4(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.TeamPos4);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TeamPos5(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.TeamPos5);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CommonDungeon(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.CommonDungeon);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EquipResourceDungeon(System.IntPtr L)
	{
		// The three resource dungeon getters (Equip, Exp, Coin) push three distinct FunctionID
		// members and are registered as three separate Lua fields.
		LuaScriptMgr.Push(L, FunctionID.EquipResourceDungeon);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_WorldExplore(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.WorldExplore);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FellowReset(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.FellowReset);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BadgeSystem(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.BadgeSystem);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TreasurePlay(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.TreasurePlay);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SeaBattleActivity(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.SeaBattleActivity);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ExpResourceDungeon(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.ExpResourceDungeon);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CoinResourceDungeon(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.CoinResourceDungeon);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TreasureShipGame(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.TreasureShipGame);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CrossServiceArena(System.IntPtr L)
	{
		// CrossServiceArena and Arena are separate fields, each pushing its own constant.
		LuaScriptMgr.Push(L, FunctionID.CrossServiceArena);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Adjutant(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.Adjutant);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Expedition(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.Expedition);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CrossServiceResource(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.CrossServiceResource);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GuildCopy(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.GuildCopy);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GuildCopyPvP(System.IntPtr L)
	{
		// The Lua name keeps the mixed case of the C# member, so scripts must write GuildCopyPvP
		// exactly.
		LuaScriptMgr.Push(L, FunctionID.GuildCopyPvP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MAGICCLASH(System.IntPtr L)
	{
		// Upper-case like GOLDCLASH below. Lua looks the field up by the exact registered string,
		// so scripts must use these all-capital spellings.
		LuaScriptMgr.Push(L, FunctionID.MAGICCLASH);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GOLDCLASH(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.GOLDCLASH);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_QuickBattle(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.QuickBattle);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BookBuff(System.IntPtr L)
	{
		// BookBuff and Book below are two independent fields; reading one never yields the other's
		// constant.
		LuaScriptMgr.Push(L, FunctionID.BookBuff);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Book(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.Book);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_QuickExplore(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, FunctionID.QuickExplore);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_WholeFamily(System.IntPtr L)
	{
		// Last getter; its name must stay in step with the last entry in the Register field array,
		// the same as every getter above.
		LuaScriptMgr.Push(L, FunctionID.WholeFamily);
		return 1;
	}

}
