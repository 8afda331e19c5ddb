/*
 * Exposes the game's equipment item type to Lua scripts through the LuaInterface binding layer.
 * Register builds one table mapping Lua method names to static callbacks and a second table
 * mapping Lua field names to getter and setter callbacks, then hands both to
 * LuaScriptMgr.RegisterLib in one call. Every callback follows the same path: it reads its
 * arguments from the Lua stack, converts numbers from Lua's double to the C# parameter type, calls
 * the matching EquipItemNew member, pushes any results, and returns how many values it pushed.
 * Field getters read the object from stack slot 1; setters read it from slot 1 and the new value
 * from slot 3. Overloaded constructors and GetAttr are chosen only by how many arguments Lua
 * passed.
 */
using System;
using LuaInterface;
using System.Collections.Generic;

/// <summary>
/// Holds only static callbacks plus one cached Type, so it is never instantiated; all per-item
/// state lives on the EquipItemNew objects that Lua passes in.
/// </summary>
public class EquipItemNewWrap
{
	/// <summary>
	/// Must run against a Lua state before any script touches EquipItemNew, because the name, its
	/// methods and its fields exist on the Lua side only after RegisterLib has processed the tables
	/// built here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The string in each entry is the only name Lua sees, and the delegate is the callback it
		// reaches. Renaming a C# callback shows up as a compile error, but changing or misspelling
		// a string breaks Lua callers without any error here. "New" is routed to
		// _CreateEquipItemNew rather than to a callback of the same name.
		LuaMethod[] reg = new LuaMethod[]
		{
			new LuaMethod("SetWearFellow", SetWearFellow),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("GetCurAttrVal", GetCurAttrVal),
			new LuaMethod("GetTotalAttr", GetTotalAttr),
			new LuaMethod("GetAttr", GetAttr),
			new LuaMethod("GetAttrDes", GetAttrDes),
			new LuaMethod("CanEquipLevelUp", CanEquipLevelUp),
			new LuaMethod("SetIntensifyIndex", SetIntensifyIndex),
			new LuaMethod("LevelUpTo", LevelUpTo),
			new LuaMethod("GetIsGroup", GetIsGroup),
			new LuaMethod("GetRefineFiveMoney", GetRefineFiveMoney),
			new LuaMethod("GetStrengthAutoMoney", GetStrengthAutoMoney),
			new LuaMethod("CanStrength", CanStrength),
			new LuaMethod("CanRefine", CanRefine),
			new LuaMethod("SwitchEquipPos", SwitchEquipPos),
			new LuaMethod("GetCombineID", GetCombineID),
			new LuaMethod("RequestEquipBreakthough", RequestEquipBreakthough),
			new LuaMethod("RequestEquipEnchant", RequestEquipEnchant),
			new LuaMethod("RequestEquipReset", RequestEquipReset),
			new LuaMethod("New", _CreateEquipItemNew),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua field name with a getter and an optional setter. Entries whose
		// setter is null have no write path registered here; 18 entries do carry a setter, and
		// each of those reads its new value from stack slot 3.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Power", get_Power, null),
			new LuaField("Agility", get_Agility, null),
			new LuaField("Intelligence", get_Intelligence, null),
			new LuaField("Physique", get_Physique, null),
			new LuaField("Perception", get_Perception, null),
			new LuaField("Life", get_Life, null),
			new LuaField("Attack", get_Attack, null),
			new LuaField("Defense", get_Defense, null),
			new LuaField("MagicAttack", get_MagicAttack, null),
			new LuaField("MagicDefense", get_MagicDefense, null),
			new LuaField("Crit", get_Crit, null),
			new LuaField("CritResistance", get_CritResistance, null),
			new LuaField("ArmorPenetration", get_ArmorPenetration, null),
			new LuaField("MagicCrit", get_MagicCrit, null),
			new LuaField("Lifesteal", get_Lifesteal, null),
			new LuaField("Accuracy", get_Accuracy, null),
			new LuaField("Dodge", get_Dodge, null),
			new LuaField("Counter", get_Counter, null),
			new LuaField("Heal", get_Heal, null),
			new LuaField("ManaRegeneration", get_ManaRegeneration, null),
			new LuaField("RageRegeneration", get_RageRegeneration, null),
			new LuaField("SkillLvUp", get_SkillLvUp, null),
			new LuaField("MagicPenetration", get_MagicPenetration, null),
			new LuaField("StrengthMaterials", get_StrengthMaterials, null),
			new LuaField("RefineMaterials", get_RefineMaterials, null),
			new LuaField("OpenHideLevel", get_OpenHideLevel, set_OpenHideLevel),
			new LuaField("ExclusiveAddScale", get_ExclusiveAddScale, set_ExclusiveAddScale),
			new LuaField("ExclusiveAddValue", get_ExclusiveAddValue, set_ExclusiveAddValue),
			new LuaField("EquipRefineCount", get_EquipRefineCount, set_EquipRefineCount),
			new LuaField("EquipID", get_EquipID, set_EquipID),
			new LuaField("WearFellow", get_WearFellow, null),
			new LuaField("ExclusiveFellowID", get_ExclusiveFellowID, set_ExclusiveFellowID),
			new LuaField("Activated", get_Activated, null),
			new LuaField("WearActor", get_WearActor, null),
			new LuaField("EquipFight", get_EquipFight, null),
			new LuaField("StrengthMax", get_StrengthMax, null),
			new LuaField("IntensifyMax", get_IntensifyMax, null),
			new LuaField("CanRefineCount", get_CanRefineCount, null),
			new LuaField("IntensifyIndex", get_IntensifyIndex, null),
			new LuaField("StrengthAdd", get_StrengthAdd, set_StrengthAdd),
			new LuaField("IntensifyBaseAdd", get_IntensifyBaseAdd, set_IntensifyBaseAdd),
			new LuaField("IntensifyHideAdd", get_IntensifyHideAdd, set_IntensifyHideAdd),
			new LuaField("IntensifyHideBase", get_IntensifyHideBase, set_IntensifyHideBase),
			new LuaField("LockState", get_LockState, set_LockState),
			new LuaField("GroupID", get_GroupID, set_GroupID),
			new LuaField("ImageName", get_ImageName, null),
			new LuaField("EquipLVNeed", get_EquipLVNeed, null),
			new LuaField("EquipQuality", get_EquipQuality, null),
			new LuaField("AttrHave", get_AttrHave, null),
			new LuaField("HideAttrHave", get_HideAttrHave, null),
			new LuaField("EquipLevel", get_EquipLevel, set_EquipLevel),
			new LuaField("EquipSeq", get_EquipSeq, set_EquipSeq),
			new LuaField("IsEquipped", get_IsEquipped, null),
			new LuaField("IsNew", get_IsNew, set_IsNew),
			new LuaField("AttrCount", get_AttrCount, null),
			new LuaField("HideAttrCount", get_HideAttrCount, null),
			new LuaField("BreakthroughLevel", get_BreakthroughLevel, set_BreakthroughLevel),
			new LuaField("EnchantData", get_EnchantData, set_EnchantData),
			new LuaField("AttackType", get_AttackType, null),
			new LuaField("CrystalUpperLimit", get_CrystalUpperLimit, null),
			new LuaField("Prefix", get_Prefix, null),
			new LuaField("BreakthroughMax", get_BreakthroughMax, null),
			new LuaField("EquipForConsume", get_EquipForConsume, set_EquipForConsume),
			new LuaField("FullName", get_FullName, null),
			new LuaField("QualityForBreakthough", get_QualityForBreakthough, null),
			new LuaField("BreakthoughBaseAttr", get_BreakthoughBaseAttr, null),
			new LuaField("BreakthoughDeltaAttr", get_BreakthoughDeltaAttr, null),
		};

		// VirtualItem is named as the base type, so the Lua-side EquipItemNew is registered as
		// deriving from it; the library name string is also what every luaL_error message in this
		// file refers to.
		LuaScriptMgr.RegisterLib(L, "EquipItemNew", typeof(EquipItemNew), reg, fields, typeof(VirtualItem));
	}

	/// <summary>
	/// The attribute marks the static method for ahead-of-time compilation as a native callback
	/// that Lua can call directly; the method has to stay static for that to work. Every callback
	/// in this file carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEquipItemNew(IntPtr L)
	{
		// New is called with a dot, as EquipItemNew.New(...), so no self value sits on the stack
		// and lua_gettop equals the number of constructor arguments.
		int count = LuaDLL.lua_gettop(L);

		// Example: EquipItemNew.New(101, 5) leaves two values on the stack, takes this branch and
		// calls the two-int constructor with 101 and 5.
		if (count == 2)
		{
			// Lua numbers arrive as double and the cast truncates toward zero, so passing 3.9
			// gives 3 and passing -2.5 gives -2.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			EquipItemNew obj = new EquipItemNew(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 3)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			// The value passes through a double first, so only integers up to 2^53 in magnitude
			// survive exactly on the way to the long parameter.
			long arg1 = (long)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			EquipItemNew obj = new EquipItemNew(arg0,arg1,arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 4)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			EquipItemNew obj = new EquipItemNew(arg0,arg1,arg2,arg3);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Any other count, including zero, one or more than four, reaches here. luaL_error raises
		// a Lua error carrying this message, so the return only satisfies the C# signature and no
		// object is pushed.
		return LuaDLL.luaL_error(L, "invalid arguments to method: EquipItemNew.New");
	}

	/// <summary>
	/// Cached once when the class is first used so GetClassType can push the same Type object on
	/// every call without repeating the typeof lookup.
	/// </summary>
	static Type classType = typeof(EquipItemNew);

	/// <summary>
	/// Lets Lua code obtain the .NET Type for EquipItemNew, for example to compare it or hand it
	/// back to other bound APIs that expect a Type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    /// <summary>
    /// Every field getter in this file follows this shape: resolve the object from stack slot 1,
    /// raise a Lua error if it resolves to nothing, otherwise push one value and return 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Power(IntPtr L)
    {
        // Slot 1 holds whatever the field was read from, normally the EquipItemNew userdata in
        // item.Power.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        // A null result means slot 1 did not resolve to an item, so the code reports the problem
        // as a Lua error instead of letting a null dereference happen further down.
        if (obj == null)
        {
            // The Lua type of slot 1 picks between the two messages below.
            LuaTypes t = LuaDLL.lua_type(L, 1);

            // A table in slot 1, such as the EquipItemNew class table itself, means the field was
            // read on the class rather than on an instance, so the error reports an unknown member
            // name.
            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name Power");
            }
            else
            {
               // Anything else, typically nil, yields the standard "attempt to index ... on a nil
               // value" wording that Lua users expect.
               return LuaDLL.luaL_error(L, "attempt to index Power on a nil value");
            }
        }

        // Power is sent back with Push, the path this file uses for numbers, booleans and strings,
        // as opposed to PushObject for object-valued members.
        LuaScriptMgr.Push(L, obj.Power);
        return 1;
    }
    /// <summary>
    /// Same slot-1 lookup and error split as get_Power; pushes Agility through Push and returns one
    /// value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Agility(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name Agility");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index Agility on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Agility);
        return 1;
    }
    /// <summary>
    /// Reads Intelligence from the item in slot 1; a nil or table receiver raises the matching Lua
    /// error instead of returning a value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Intelligence(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name Intelligence");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index Intelligence on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Intelligence);
        return 1;
    }
    /// <summary>
    /// Pushes Physique with Push; the getter has no matching setter in the field table, so Lua can
    /// only read it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Physique(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name Physique");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index Physique on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Physique);
        return 1;
    }
    /// <summary>
    /// Pushes Perception for the item in slot 1, with the same nil-versus-table error wording as
    /// the other getters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Perception(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name Perception");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index Perception on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Perception);
        return 1;
    }
    /// <summary>
    /// Pushes Life; like the other stat getters it is registered read-only, so any change has to
    /// come from C# code.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Life(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name Life");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index Life on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Life);
        return 1;
    }
    /// <summary>
    /// Pushes Attack through Push after the null check; the member name inside both error strings
    /// must match the registered field name so messages point at the right field.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Attack(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name Attack");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index Attack on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Attack);
        return 1;
    }
    /// <summary>
    /// Pushes Defense; the error text is written out per getter, so copying this block for a new
    /// field means editing both messages too.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Defense(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name Defense");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index Defense on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Defense);
        return 1;
    }
    /// <summary>
    /// Pushes MagicAttack for the receiver in slot 1, or raises a Lua error when the receiver does
    /// not resolve to an item.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MagicAttack(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name MagicAttack");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index MagicAttack on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.MagicAttack);
        return 1;
    }
    /// <summary>
    /// Pushes MagicDefense; read-only from Lua because its field entry has a null setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MagicDefense(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name MagicDefense");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index MagicDefense on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.MagicDefense);
        return 1;
    }
    /// <summary>
    /// Pushes Crit using Push, the primitive path, after the same receiver check as the other
    /// getters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Crit(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name Crit");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index Crit on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Crit);
        return 1;
    }
    /// <summary>
    /// Pushes CritResistance; a table receiver produces "unknown member name CritResistance".
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CritResistance(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name CritResistance");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index CritResistance on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.CritResistance);
        return 1;
    }
    /// <summary>
    /// Pushes ArmorPenetration; like every getter here it reads only slot 1 and ignores anything
    /// else on the stack.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ArmorPenetration(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name ArmorPenetration");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index ArmorPenetration on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.ArmorPenetration);
        return 1;
    }
    /// <summary>
    /// Pushes MagicCrit after confirming slot 1 resolves to an EquipItemNew.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MagicCrit(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name MagicCrit");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index MagicCrit on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.MagicCrit);
        return 1;
    }
    /// <summary>
    /// Pushes Lifesteal; registered without a setter, so Lua scripts cannot overwrite it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Lifesteal(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name Lifesteal");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index Lifesteal on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Lifesteal);
        return 1;
    }
    /// <summary>
    /// Pushes Accuracy through Push, returning exactly one value to the Lua expression that read
    /// the field.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Accuracy(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name Accuracy");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index Accuracy on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Accuracy);
        return 1;
    }
    /// <summary>
    /// Pushes Dodge; a nil receiver raises "attempt to index Dodge on a nil value".
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Dodge(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name Dodge");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index Dodge on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Dodge);
        return 1;
    }
    /// <summary>
    /// Pushes Counter with the same structure as the other read-only stat getters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Counter(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name Counter");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index Counter on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Counter);
        return 1;
    }
    /// <summary>
    /// Pushes Heal for the item in slot 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Heal(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name Heal");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index Heal on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Heal);
        return 1;
    }
    /// <summary>
    /// Pushes ManaRegeneration; the error strings carry the full field name so Lua stack traces
    /// point at the right field.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ManaRegeneration(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name ManaRegeneration");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index ManaRegeneration on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.ManaRegeneration);
        return 1;
    }
    /// <summary>
    /// Pushes RageRegeneration for the resolved item.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RageRegeneration(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name RageRegeneration");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index RageRegeneration on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.RageRegeneration);
        return 1;
    }
    /// <summary>
    /// Pushes SkillLvUp using the primitive Push path; read-only from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SkillLvUp(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name SkillLvUp");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index SkillLvUp on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.SkillLvUp);
        return 1;
    }
    /// <summary>
    /// Pushes MagicPenetration, the last of the stat getters that go through Push.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MagicPenetration(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name MagicPenetration");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index MagicPenetration on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.MagicPenetration);
        return 1;
    }
    /// <summary>
    /// Switches to PushObject, which this file uses for object-valued members, so Lua receives
    /// StrengthMaterials as a bound .NET object rather than a number or string.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StrengthMaterials(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name StrengthMaterials");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index StrengthMaterials on a nil value");
            }
        }

        // PushObject is used here because StrengthMaterials is sent as an object; Lua code then
        // works with it through whatever binding its own type has.
        LuaScriptMgr.PushObject(L, obj.StrengthMaterials);
        return 1;
    }
    /// <summary>
    /// Mirrors get_StrengthMaterials for RefineMaterials, also pushed with PushObject and also
    /// read-only from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RefineMaterials(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name RefineMaterials");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index RefineMaterials on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.RefineMaterials);
        return 1;
    }
    /// <summary>
    /// OpenHideLevel is a dictionary from int to int, as its setter's cast shows, so it goes out
    /// through PushObject; it is one of the fields Lua can also assign.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OpenHideLevel(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name OpenHideLevel");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index OpenHideLevel on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.OpenHideLevel);
        return 1;
    }
    /// <summary>
    /// ExclusiveAddScale has the same int-to-int dictionary type as OpenHideLevel and is pushed as
    /// an object for Lua to index.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ExclusiveAddScale(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name ExclusiveAddScale");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index ExclusiveAddScale on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.ExclusiveAddScale);
        return 1;
    }
    /// <summary>
    /// ExclusiveAddValue differs from ExclusiveAddScale in that its setter casts to a dictionary
    /// from int to float, but it is read the same way through PushObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ExclusiveAddValue(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name ExclusiveAddValue");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index ExclusiveAddValue on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.ExclusiveAddValue);
        return 1;
    }
    /// <summary>
    /// EquipRefineCount is a number and goes through Push; set_EquipRefineCount writes it back
    /// after truncating the Lua number to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EquipRefineCount(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name EquipRefineCount");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index EquipRefineCount on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.EquipRefineCount);
        return 1;
    }
    /// <summary>
    /// EquipID travels back to Lua as a double-based number, so a value above 2^53 may not read
    /// back exactly; its setter converts through long.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EquipID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name EquipID");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index EquipID on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.EquipID);
        return 1;
    }
    /// <summary>
    /// WearFellow is read-only here; Lua changes it only through the SetWearFellow method, not by
    /// assigning the field.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WearFellow(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name WearFellow");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index WearFellow on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.WearFellow);
        return 1;
    }
    /// <summary>
    /// ExclusiveFellowID is pushed as a number; its setter accepts a Lua number truncated to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ExclusiveFellowID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name ExclusiveFellowID");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index ExclusiveFellowID on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.ExclusiveFellowID);
        return 1;
    }
    /// <summary>
    /// Activated is pushed with Push and has no setter registered, so Lua can test it but not
    /// change it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Activated(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name Activated");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index Activated on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Activated);
        return 1;
    }
    /// <summary>
    /// WearActor goes out through PushObject, so Lua receives an object here rather than a plain
    /// value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WearActor(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name WearActor");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index WearActor on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.WearActor);
        return 1;
    }
    /// <summary>
    /// EquipFight is pushed as a primitive value and is registered read-only.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EquipFight(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name EquipFight");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index EquipFight on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.EquipFight);
        return 1;
    }
    /// <summary>
    /// StrengthMax is pushed with Push; it has no setter, so Lua reads it as computed or stored by
    /// the item.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StrengthMax(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name StrengthMax");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index StrengthMax on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.StrengthMax);
        return 1;
    }
    /// <summary>
    /// IntensifyMax is pushed the same way as StrengthMax and is also read-only from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IntensifyMax(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name IntensifyMax");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index IntensifyMax on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.IntensifyMax);
        return 1;
    }
    /// <summary>
    /// CanRefineCount is pushed with Push; it has no setter in the field table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CanRefineCount(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name CanRefineCount");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index CanRefineCount on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.CanRefineCount);
        return 1;
    }
    /// <summary>
    /// IntensifyIndex is read-only as a field; Lua updates it only by calling the SetIntensifyIndex
    /// method.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IntensifyIndex(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name IntensifyIndex");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index IntensifyIndex on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.IntensifyIndex);
        return 1;
    }
    /// <summary>
    /// StrengthAdd is an EquipAttributeDate object, as its setter's cast shows, so it is pushed
    /// with PushObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StrengthAdd(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name StrengthAdd");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index StrengthAdd on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.StrengthAdd);
        return 1;
    }
    /// <summary>
    /// IntensifyBaseAdd shares the EquipAttributeDate type and PushObject path with StrengthAdd.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IntensifyBaseAdd(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name IntensifyBaseAdd");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index IntensifyBaseAdd on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.IntensifyBaseAdd);
        return 1;
    }
    /// <summary>
    /// IntensifyHideAdd is another EquipAttributeDate member sent with PushObject and writable
    /// through its setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IntensifyHideAdd(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name IntensifyHideAdd");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index IntensifyHideAdd on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.IntensifyHideAdd);
        return 1;
    }
    /// <summary>
    /// IntensifyHideBase completes the group of four EquipAttributeDate fields that Lua can both
    /// read and replace.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IntensifyHideBase(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name IntensifyHideBase");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index IntensifyHideBase on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.IntensifyHideBase);
        return 1;
    }
    /// <summary>
    /// LockState is pushed with Push and reaches Lua as a boolean; set_LockState writes it from
    /// slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LockState(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name LockState");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index LockState on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.LockState);
        return 1;
    }
    /// <summary>
    /// GroupID is a number pushed with Push; its setter truncates the incoming Lua number to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name GroupID");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index GroupID on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.GroupID);
        return 1;
    }
    /// <summary>
    /// ImageName is pushed with Push, the path used for strings as well as numbers, and is
    /// read-only.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ImageName(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name ImageName");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index ImageName on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.ImageName);
        return 1;
    }
    /// <summary>
    /// EquipLVNeed is pushed as a number and has no setter registered.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EquipLVNeed(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name EquipLVNeed");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index EquipLVNeed on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.EquipLVNeed);
        return 1;
    }
    /// <summary>
    /// EquipQuality is pushed with Push; like most descriptive fields it is read-only from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EquipQuality(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name EquipQuality");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index EquipQuality on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.EquipQuality);
        return 1;
    }
    /// <summary>
    /// AttrHave goes out through PushObject, so Lua gets an object here and not a single number.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AttrHave(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name AttrHave");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index AttrHave on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.AttrHave);
        return 1;
    }
    /// <summary>
    /// HideAttrHave mirrors AttrHave, also pushed with PushObject and also read-only.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HideAttrHave(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name HideAttrHave");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index HideAttrHave on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.HideAttrHave);
        return 1;
    }
    /// <summary>
    /// EquipLevel is pushed with Push and can be assigned directly from Lua; LevelUpTo is the
    /// method route for changing the level.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EquipLevel(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name EquipLevel");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index EquipLevel on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.EquipLevel);
        return 1;
    }
    /// <summary>
    /// EquipSeq is a number that Lua can read here and write through set_EquipSeq.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EquipSeq(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name EquipSeq");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index EquipSeq on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.EquipSeq);
        return 1;
    }
    /// <summary>
    /// IsEquipped is pushed as a boolean-capable value and is read-only; there is no setter in the
    /// field table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IsEquipped(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name IsEquipped");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index IsEquipped on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.IsEquipped);
        return 1;
    }
    /// <summary>
    /// IsNew is pushed with Push and can be cleared or set from Lua through set_IsNew.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IsNew(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name IsNew");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index IsNew on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.IsNew);
        return 1;
    }
    /// <summary>
    /// AttrCount is pushed as a number and is read-only.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AttrCount(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name AttrCount");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index AttrCount on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.AttrCount);
        return 1;
    }
    /// <summary>
    /// HideAttrCount pairs with HideAttrHave the way AttrCount pairs with AttrHave by name, and is
    /// read-only.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HideAttrCount(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name HideAttrCount");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index HideAttrCount on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.HideAttrCount);
        return 1;
    }
    /// <summary>
    /// BreakthroughLevel is pushed with Push; Lua can assign it through set_BreakthroughLevel,
    /// which truncates to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BreakthroughLevel(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name BreakthroughLevel");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index BreakthroughLevel on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.BreakthroughLevel);
        return 1;
    }
    /// <summary>
    /// EnchantData is an EnchantData object, as the setter's cast shows, so it is sent with
    /// PushObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EnchantData(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name EnchantData");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index EnchantData on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.EnchantData);
        return 1;
    }
    /// <summary>
    /// AttackType is pushed with Push and has no setter registered.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AttackType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name AttackType");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index AttackType on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.AttackType);
        return 1;
    }
    /// <summary>
    /// CrystalUpperLimit is pushed as a primitive value and is read-only.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CrystalUpperLimit(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name CrystalUpperLimit");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index CrystalUpperLimit on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.CrystalUpperLimit);
        return 1;
    }
    /// <summary>
    /// Prefix is pushed with Push and is read-only from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Prefix(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name Prefix");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index Prefix on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Prefix);
        return 1;
    }
    /// <summary>
    /// BreakthroughMax is pushed with Push; read-only, next to the writable BreakthroughLevel.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BreakthroughMax(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name BreakthroughMax");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index BreakthroughMax on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.BreakthroughMax);
        return 1;
    }
    /// <summary>
    /// EquipForConsume is a list of long values, per its setter's cast, and goes out with
    /// PushObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EquipForConsume(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name EquipForConsume");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index EquipForConsume on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.EquipForConsume);
        return 1;
    }
    /// <summary>
    /// FullName is pushed with Push and has no setter registered.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FullName(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name FullName");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index FullName on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.FullName);
        return 1;
    }
    /// <summary>
    /// QualityForBreakthough keeps its spelling as registered; Lua must use exactly this name. It
    /// is pushed with Push and is read-only.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_QualityForBreakthough(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name QualityForBreakthough");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index QualityForBreakthough on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.QualityForBreakthough);
        return 1;
    }
    /// <summary>
    /// BreakthoughBaseAttr is pushed with PushObject; Lua code must use the registered spelling to
    /// reach it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BreakthoughBaseAttr(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name BreakthoughBaseAttr");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index BreakthoughBaseAttr on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.BreakthoughBaseAttr);
        return 1;
    }
    /// <summary>
    /// BreakthoughDeltaAttr is the last getter and, like BreakthoughBaseAttr, goes out through
    /// PushObject and is read-only.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BreakthoughDeltaAttr(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        EquipItemNew obj = (EquipItemNew)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name BreakthoughDeltaAttr");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index BreakthoughDeltaAttr on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L,obj.BreakthoughDeltaAttr);
        return 1;
    }
	
    /// <summary>
    /// Every setter in this file has the same shape: resolve the item from slot 1, raise the same
    /// errors as the getters when it does not resolve, then read the new value from slot 3 and
    /// return 0 because nothing is pushed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OpenHideLevel(IntPtr L)
    {
		// Slot 1 is the item being assigned to, as in item.OpenHideLevel = value.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		// The null check comes before slot 3 is read, so assigning to a nil or class-table
		// receiver raises an error and never touches the value.
		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name OpenHideLevel");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index OpenHideLevel on a nil value");
            }
        }

		// The value sits in slot 3, after the object in slot 1 and the slot-2 entry; GetNetObject
		// is asked for a dictionary from int to int and the result is cast to that type.
		obj.OpenHideLevel = (Dictionary<System.Int32, System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<System.Int32, System.Int32>));
        // Returns 0 because an assignment produces no Lua results.
        return 0;
    }
    /// <summary>
    /// Same pattern as set_OpenHideLevel, replacing the ExclusiveAddScale dictionary from int to
    /// int with the object in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ExclusiveAddScale(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name ExclusiveAddScale");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index ExclusiveAddScale on a nil value");
            }
        }

		// The requested type must match the cast exactly; both name a dictionary from int to int.
		obj.ExclusiveAddScale = (Dictionary<System.Int32, System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<System.Int32, System.Int32>));
        return 0;
    }
    /// <summary>
    /// Differs from set_ExclusiveAddScale only in value type: the incoming object is requested and
    /// cast as a dictionary from int to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ExclusiveAddValue(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name ExclusiveAddValue");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index ExclusiveAddValue on a nil value");
            }
        }

		// The float value type here is what separates ExclusiveAddValue from the int-valued
		// ExclusiveAddScale.
		obj.ExclusiveAddValue = (Dictionary<System.Int32, System.Single>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<System.Int32, System.Single>));
        return 0;
    }
    /// <summary>
    /// Assigns EquipRefineCount from a Lua number.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_EquipRefineCount(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name EquipRefineCount");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index EquipRefineCount on a nil value");
            }
        }

		// The cast truncates toward zero, so assigning 2.7 from Lua stores 2, and assigning -0.5
		// stores 0.
		obj.EquipRefineCount = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
    /// <summary>
    /// Assigns EquipID, the one field setter here that converts to long.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_EquipID(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name EquipID");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index EquipID on a nil value");
            }
        }

		// The number arrives as a double, so IDs larger than 2^53 can lose their low digits before
		// reaching the long.
		obj.EquipID = (long)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
    /// <summary>
    /// Assigns ExclusiveFellowID from slot 3, truncated to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ExclusiveFellowID(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name ExclusiveFellowID");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index ExclusiveFellowID on a nil value");
            }
        }

		obj.ExclusiveFellowID = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
    /// <summary>
    /// Replaces StrengthAdd with the EquipAttributeDate object Lua supplies in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_StrengthAdd(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name StrengthAdd");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index StrengthAdd on a nil value");
            }
        }

		// GetNetObject is asked for an EquipAttributeDate and the result is cast to it; the same
		// requested type is used by the other three EquipAttributeDate setters below.
		obj.StrengthAdd = (EquipAttributeDate)LuaScriptMgr.GetNetObject(L, 3, typeof(EquipAttributeDate));
        return 0;
    }
    /// <summary>
    /// Replaces IntensifyBaseAdd in the same way as set_StrengthAdd.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_IntensifyBaseAdd(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name IntensifyBaseAdd");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index IntensifyBaseAdd on a nil value");
            }
        }

		obj.IntensifyBaseAdd = (EquipAttributeDate)LuaScriptMgr.GetNetObject(L, 3, typeof(EquipAttributeDate));
        return 0;
    }
    /// <summary>
    /// Replaces IntensifyHideAdd with the EquipAttributeDate object from slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_IntensifyHideAdd(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name IntensifyHideAdd");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index IntensifyHideAdd on a nil value");
            }
        }

		obj.IntensifyHideAdd = (EquipAttributeDate)LuaScriptMgr.GetNetObject(L, 3, typeof(EquipAttributeDate));
        return 0;
    }
    /// <summary>
    /// Replaces IntensifyHideBase with the EquipAttributeDate object from slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_IntensifyHideBase(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name IntensifyHideBase");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index IntensifyHideBase on a nil value");
            }
        }

		obj.IntensifyHideBase = (EquipAttributeDate)LuaScriptMgr.GetNetObject(L, 3, typeof(EquipAttributeDate));
        return 0;
    }
    /// <summary>
    /// Assigns LockState from the Lua value in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_LockState(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name LockState");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index LockState on a nil value");
            }
        }

		// GetBoolean reads slot 3 as a Lua boolean and the result is stored directly in the item's
		// flag.
		obj.LockState = (bool)LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }
    /// <summary>
    /// Assigns GroupID from a Lua number, truncated to int; GetIsGroup is a separate method call
    /// and is not triggered by this assignment.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_GroupID(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name GroupID");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index GroupID on a nil value");
            }
        }

		obj.GroupID = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
    /// <summary>
    /// Assigns EquipLevel directly, as opposed to calling LevelUpTo; the number is truncated, so
    /// 10.9 becomes 10.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_EquipLevel(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name EquipLevel");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index EquipLevel on a nil value");
            }
        }

		obj.EquipLevel = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
    /// <summary>
    /// Assigns EquipSeq from slot 3, truncated to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_EquipSeq(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name EquipSeq");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index EquipSeq on a nil value");
            }
        }

		obj.EquipSeq = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
    /// <summary>
    /// Assigns IsNew from a Lua boolean in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_IsNew(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name IsNew");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index IsNew on a nil value");
            }
        }

		obj.IsNew = (bool)LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }
    /// <summary>
    /// Assigns BreakthroughLevel from a Lua number truncated to int; BreakthroughMax is read-only,
    /// so this setter itself cannot change the upper value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_BreakthroughLevel(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name BreakthroughLevel");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index BreakthroughLevel on a nil value");
            }
        }

		obj.BreakthroughLevel = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
    /// <summary>
    /// Replaces EnchantData with the EnchantData object Lua passes in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_EnchantData(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name EnchantData");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index EnchantData on a nil value");
            }
        }

		obj.EnchantData = (EnchantData)LuaScriptMgr.GetNetObject(L, 3, typeof(EnchantData));
        return 0;
    }
    /// <summary>
    /// Replaces EquipForConsume with a list of long values taken from slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_EquipForConsume(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipItemNew obj = (EquipItemNew)o;

		if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
               return LuaDLL.luaL_error(L, "unknown member name EquipForConsume");
            }
            else
            {
               return LuaDLL.luaL_error(L, "attempt to index EquipForConsume on a nil value");
            }
        }

		// The requested type is a list of Int64, so Lua must pass a bound list of that type here.
		obj.EquipForConsume = (List<System.Int64>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<System.Int64>));
        return 0;
    }
	
	/// <summary>
	/// Instance methods are called with a colon, so item:SetWearFellow(7) puts the item in slot 1
	/// and 7 in slot 2, which is why the count check expects 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetWearFellow(IntPtr L)
	{
		// CheckArgsCount counts the self value too; calling with a dot and forgetting the item
		// fails here.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf fetches the receiver from slot 1; the type name string goes to that
		// call together with the slot.
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		// The number in slot 2 is truncated to int before it is passed on.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetWearFellow(arg0);
		// Returns 0 because the C# method returns nothing for Lua to receive.
		return 0;
	}
	
	/// <summary>
	/// Takes only the receiver, so item:Dispose() must be called with no extra arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		obj.Dispose();
		return 0;
	}
	
	/// <summary>
	/// Takes the receiver plus one int and returns the float result as a single Lua number, e.g.
	/// local v = item:GetCurAttrVal(3).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurAttrVal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Single o = obj.GetCurAttrVal(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// The C# method fills three out parameters, and Lua has no out parameters, so the wrapper
	/// pushes all three as multiple return values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTotalAttr(IntPtr L)
	{
		// Five values are required even though only slots 1 and 2 are read: the item, the int
		// argument, and three placeholders matching the out parameters, e.g. item:GetTotalAttr(3,
		// 0, "", "").
		LuaScriptMgr.CheckArgsCount(L, 5);
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Single arg1;
		System.String arg2 = null;
		System.String arg3 = null;
		// The placeholders in slots 3 to 5 are never read; the out values come only from the C#
		// call.
		obj.GetTotalAttr(arg0,out arg1,out arg2,out arg3);
		// Push order sets the Lua return order: the float first, then the two strings, so local v,
		// a, b = ... receives them in that order.
		LuaScriptMgr.Push(L, arg1);
		LuaScriptMgr.Push(L, arg2);
		LuaScriptMgr.Push(L, arg3);
		// Returning 3 tells Lua how many of the pushed values are results.
		return 3;
	}
	
	/// <summary>
	/// Chooses between two C# overloads only by stack size, because both take the same leading int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttr(IntPtr L)
	{
		// The count includes the receiver in slot 1.
		int count = LuaDLL.lua_gettop(L);

		// Example: item:GetAttr(4) leaves 2 values, so this branch calls the single-value overload
		// and returns one float.
		if (count == 2)
		{
			EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Single o = obj.GetAttr(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5)
		{
			EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Single arg1;
			System.String arg2 = null;
			System.String arg3 = null;
			// Slots 3 to 5 only select this branch; their contents are not read.
			obj.GetAttr(arg0,out arg1,out arg2,out arg3);
			LuaScriptMgr.Push(L, arg1);
			LuaScriptMgr.Push(L, arg2);
			LuaScriptMgr.Push(L, arg3);
			return 3;
		}

		// Any count other than 2 or 5, such as calling with three arguments, raises this Lua error
		// and returns nothing.
		return LuaDLL.luaL_error(L, "invalid arguments to method: EquipItemNew.GetAttr");
	}
	
	/// <summary>
	/// Requires three values, the item, an int and a placeholder for the out string, and returns
	/// just that string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttrDes(IntPtr L)
	{
		// The third value only makes the count match the out parameter; item:GetAttrDes(2, "") is
		// the required call shape.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.String arg1 = null;
		// The string comes back through the out parameter and is pushed as the single result.
		obj.GetAttrDes(arg0,out arg1);
		LuaScriptMgr.Push(L, arg1);
		return 1;
	}
	
	/// <summary>
	/// Takes only the receiver and pushes the int result of the C# check as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanEquipLevelUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		System.Int32 o = obj.CanEquipLevelUp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Takes no arguments beyond the receiver and pushes nothing; the effect shows up in later
	/// reads of the IntensifyIndex field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetIntensifyIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		obj.SetIntensifyIndex();
		return 0;
	}
	
	/// <summary>
	/// Passes a target level truncated to int; item:LevelUpTo(15) needs exactly the item and one
	/// number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LevelUpTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.LevelUpTo(arg0);
		return 0;
	}
	
	/// <summary>
	/// Pushes the boolean result of GetIsGroup; it is a method, so Lua calls it rather than reading
	/// a field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIsGroup(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		System.Boolean o = obj.GetIsGroup();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Pushes the int result of GetRefineFiveMoney; only the receiver is accepted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRefineFiveMoney(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		System.Int32 o = obj.GetRefineFiveMoney();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Pushes the int result of GetStrengthAutoMoney; passing any extra argument fails the count
	/// check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStrengthAutoMoney(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		System.Int32 o = obj.GetStrengthAutoMoney();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Pushes the boolean result of CanStrength for the item in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanStrength(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		System.Boolean o = obj.CanStrength();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Pushes the boolean result of CanRefine; Lua sees true or false.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanRefine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		System.Boolean o = obj.CanRefine();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// The only bound static method besides New and GetClassType: it fetches no receiver, reads its
	/// int argument from slot 1 and returns the value the C# method writes to its out parameter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchEquipPos(IntPtr L)
	{
		// Two values are required although only slot 1 is read; the second fills the count, so
		// EquipItemNew.SwitchEquipPos(5, 0) is a valid call shape.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Because there is no receiver, slot 1 must hold the number itself; calling with a colon
		// on an item would put the item there instead.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o;
		// The out value becomes the single Lua result.
		EquipItemNew.SwitchEquipPos(arg0,out o);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Pushes the int result of GetCombineID; takes only the receiver.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCombineID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		System.Int32 o = obj.GetCombineID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Calls RequestEquipBreakthough with the registered spelling and pushes its int result, so Lua
	/// can branch on the returned code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEquipBreakthough(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		System.Int32 o = obj.RequestEquipBreakthough();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Calls RequestEquipEnchant and pushes its int result; no arguments beyond the receiver are
	/// accepted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEquipEnchant(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		System.Int32 o = obj.RequestEquipEnchant();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Calls RequestEquipReset and pushes its int result, following the same receiver-only pattern
	/// as the other request methods.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEquipReset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipItemNew obj = (EquipItemNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipItemNew");
		System.Int32 o = obj.RequestEquipReset();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
