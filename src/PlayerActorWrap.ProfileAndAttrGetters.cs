/*
 * Static callbacks that let Lua code read PlayerActor values, each one pushing a single result
 * onto the Lua stack and returning 1 as the count of results. Getters for static members such as
 * the sort values, the Attr_ set and s_AttrNum read nothing from the stack and push straight from
 * the PlayerActor type. Instance getters first call GetActor, which takes the receiver from stack
 * slot 1 and raises a Lua error naming the member when that slot does not hold a PlayerActor. The
 * constructor stub only raises an error, and GetClassType pushes the class-level classType value.
 */
using System;
using LuaInterface;

public partial class PlayerActorWrap
{
	/// <summary>
	/// Shared lookup for every instance getter; memberName is used only to build the error text.
	/// Callers use the result directly with no null check, so they rely on luaL_error leaving the
	/// callback rather than returning to this method.
	/// </summary>
	static PlayerActor GetActor(IntPtr L, string memberName)
	{
		// Slot 1 is the value the Lua code indexed, so for a read like actor.Name this is the
		// actor object itself.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast, so a non-null object of some other type throws InvalidCastException here
		// instead of reaching the null check below.
		PlayerActor obj = (PlayerActor)o;

		if (obj == null)
		{
			// The Lua type of slot 1 is checked only to choose the error text; both branches raise
			// an error.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 that did not resolve to a PlayerActor is reported as an unknown
			// member, e.g. "unknown member name Sex".
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name " + memberName);
			}
			else
			{
				// Nil, numbers and any other non-table value get the nil-index text, e.g. reading
				// valid on nil yields "attempt to index valid on a nil value".
				LuaDLL.luaL_error(L, "attempt to index " + memberName + " on a nil value");
			}
		}

		return obj;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreatePlayerActor(IntPtr L)
	{
		// Calling PlayerActor as a constructor from Lua always ends in this error; the 0 return
		// means no results if control ever comes back.
		LuaDLL.luaL_error(L, "PlayerActor class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the classType value held at class level; nothing on the stack is read, so the
		// receiver does not matter.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_DEFAULT_SORT(IntPtr L)
	{
		// Static value, so no GetActor call: the result is the same whatever was indexed, even if
		// the receiver is not an actor.
		LuaScriptMgr.Push(L, PlayerActor.DEFAULT_SORT);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LEVEL_SORT(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.LEVEL_SORT);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SortType(IntPtr L)
	{
		// SortType is read from the type, not from an instance, so every actor reports the same
		// value.
		LuaScriptMgr.Push(L, PlayerActor.SortType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_valid(IntPtr L)
	{
		// First instance getter; if slot 1 is not a PlayerActor, the error text names "valid".
		PlayerActor obj = GetActor(L, "valid");
		LuaScriptMgr.Push(L, obj.valid);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_Power(IntPtr L)
	{
		// Attr_ members are read from the PlayerActor type itself, so this getter and the ones
		// through get_Attr_Perception ignore the stack and give one shared value per member.
		LuaScriptMgr.Push(L, PlayerActor.Attr_Power);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_Agility(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_Agility);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_Intelligence(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_Intelligence);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_Life(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_Life);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_Attack(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_Attack);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_MagicAttack(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_MagicAttack);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_Defense(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_Defense);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_MagicDefense(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_MagicDefense);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_ArmorPenetration(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_ArmorPenetration);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_Crit(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_Crit);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_MagicCrit(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_MagicCrit);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_CritResistance(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_CritResistance);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_Dodge(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_Dodge);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_Accuracy(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_Accuracy);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_Lifesteal(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_Lifesteal);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_Heal(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_Heal);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_Counter(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_Counter);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_ManaRegeneration(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_ManaRegeneration);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_RageRegeneration(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_RageRegeneration);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_SkillLvUp(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_SkillLvUp);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_MagicPenetration(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_MagicPenetration);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_Physique(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_Physique);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attr_Perception(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerActor.Attr_Perception);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_s_AttrNum(IntPtr L)
	{
		// s_AttrNum is also static and is pushed without looking up an actor.
		LuaScriptMgr.Push(L, PlayerActor.s_AttrNum);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsTempAddToTeam(IntPtr L)
	{
		// From here to the end of the file every getter is per-instance: GetActor must succeed
		// before the member is read, and the string passed in is the name shown in the error.
		PlayerActor obj = GetActor(L, "IsTempAddToTeam");
		LuaScriptMgr.Push(L, obj.IsTempAddToTeam);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsHaving(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "IsHaving");
		// The value is read at call time, so Lua sees the actor's current state, not a value
		// captured when the wrapper was set up.
		LuaScriptMgr.Push(L, obj.IsHaving);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ConditionNotEnoughDes(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "ConditionNotEnoughDes");
		LuaScriptMgr.Push(L, obj.ConditionNotEnoughDes);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanNotSkillUpDes(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "CanNotSkillUpDes");
		LuaScriptMgr.Push(L, obj.CanNotSkillUpDes);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__remoteActiveUltraLevel(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "_remoteActiveUltraLevel");
		// The member name keeps its leading underscore, so both the Lua-side key and the error
		// text use "_remoteActiveUltraLevel" as written.
		LuaScriptMgr.Push(L, obj._remoteActiveUltraLevel);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AvatarData(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "AvatarData");
		// Unlike the other getters this one uses PushObject, the general object path, instead of a
		// typed Push overload, so Lua receives the AvatarData object itself.
		LuaScriptMgr.PushObject(L, obj.AvatarData);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AvatarID(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "AvatarID");
		// Push is an overloaded call; C# picks the overload from the compile-time type of each
		// member, so changing a member's type in PlayerActor changes how its value reaches Lua.
		LuaScriptMgr.Push(L, obj.AvatarID);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MaxStar(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "MaxStar");
		LuaScriptMgr.Push(L, obj.MaxStar);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PowerLevel(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "PowerLevel");
		LuaScriptMgr.Push(L, obj.PowerLevel);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ViabilityLevel(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "ViabilityLevel");
		LuaScriptMgr.Push(L, obj.ViabilityLevel);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ControlLevel(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "ControlLevel");
		LuaScriptMgr.Push(L, obj.ControlLevel);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AssistLevel(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "AssistLevel");
		LuaScriptMgr.Push(L, obj.AssistLevel);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Sex(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Sex");
		LuaScriptMgr.Push(L, obj.Sex);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Name");
		// The Name and Description getters go through the same GetActor check as the numeric
		// getters, so a nil receiver errors before any string is read.
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Description(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Description");
		LuaScriptMgr.Push(L, obj.Description);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CharacterType(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "CharacterType");
		LuaScriptMgr.Push(L, obj.CharacterType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SpesialDes(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "SpesialDes");
		LuaScriptMgr.Push(L, obj.SpesialDes);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FellowCampID(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "FellowCampID");
		// FellowCampID and FellowCampDesc are read separately; each getter is its own callback, so
		// Lua pays one GetActor lookup per member read.
		LuaScriptMgr.Push(L, obj.FellowCampID);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FellowCampDesc(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "FellowCampDesc");
		LuaScriptMgr.Push(L, obj.FellowCampDesc);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Profession(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Profession");
		LuaScriptMgr.Push(L, obj.Profession);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RoleMark(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "RoleMark");
		LuaScriptMgr.Push(L, obj.RoleMark);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PositionValue(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "PositionValue");
		LuaScriptMgr.Push(L, obj.PositionValue);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MainAttributeType(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "MainAttributeType");
		// MainAttributeType is read from the instance, unlike the static Attr_ getters above.
		LuaScriptMgr.Push(L, obj.MainAttributeType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PositionRule(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "PositionRule");
		LuaScriptMgr.Push(L, obj.PositionRule);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GrowPower(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "GrowPower");
		// The Grow getters, from GrowPower through GrowPerception, each read one instance member
		// and follow the same GetActor-then-push pattern.
		LuaScriptMgr.Push(L, obj.GrowPower);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GrowAgility(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "GrowAgility");
		LuaScriptMgr.Push(L, obj.GrowAgility);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GrowIntelligence(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "GrowIntelligence");
		LuaScriptMgr.Push(L, obj.GrowIntelligence);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GrowPhysique(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "GrowPhysique");
		LuaScriptMgr.Push(L, obj.GrowPhysique);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GrowPerception(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "GrowPerception");
		LuaScriptMgr.Push(L, obj.GrowPerception);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Power(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Power");
		// Power is the instance member, distinct from the static Attr_Power pushed by
		// get_Attr_Power; both exist on the Lua side under different keys.
		LuaScriptMgr.Push(L, obj.Power);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Agility(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Agility");
		// Last getter in this file; any new member exposed to Lua needs its own callback built the
		// same way, with its name passed to GetActor for the error text.
		LuaScriptMgr.Push(L, obj.Agility);
		return 1;
	}
}
