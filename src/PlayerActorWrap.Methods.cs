/*
 * Bridges Lua script calls to PlayerActor instance methods, with one static callback per method.
 * Each callback treats Lua stack slot 1 as the actor, which is the receiver of a colon call. It
 * reads the remaining slots as arguments, calls the C# method of the same name, pushes any result
 * back and returns how many values it pushed. Fixed-arity callbacks reject a wrong argument count
 * up front with CheckArgsCount. Overloaded ones read the slot count with lua_gettop and, where two
 * overloads share a count, pick one with CheckTypes before reading anything. The callbacks keep no
 * state of their own; their effects land on the actor passed in slot 1.
 */
using UnityEngine;

using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using LuaInterface;

public partial class PlayerActorWrap
{
    /// <summary>
    /// The MonoPInvokeCallback attribute lets native Lua code call this static method through a
    /// LuaCSFunction delegate, which ahead-of-time compiled platforms require; every callback below
    /// carries it for the same reason.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CanReset(IntPtr L)
    {
        // Two slots are required, the actor plus the level; a call such as actor:CanReset(30)
        // arrives as exactly two slots because the colon syntax passes actor first.
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // Lua numbers reach C# through a cast, so a fractional level is truncated toward zero:
        // 30.9 becomes 30.
        int playerLevel = (int)LuaScriptMgr.GetNumber(L, 2);
        bool result = self.CanReset(playerLevel);
        LuaScriptMgr.Push(L, result);
        // Returning 1 tells Lua that one value, the boolean just pushed, is the call's result.
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Initialize(IntPtr L)
    {
        // Initialize has three C# overloads, so the callback chooses one from the number of slots
        // and, for the two three-slot overloads, from the slot types.
        int count = LuaDLL.lua_gettop(L);

        // With two slots the JSON overload is taken without any type check, and slot 2 is read as
        // a JSONObject.
        if (count == 2)
        {
            PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
            JSONObject json = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
            self.Initialize(json);
            // Returning 0 means the Lua caller receives no values.
            return 0;
        }

        // The int,int overload is tested first; a non-number in slot 3 fails this check and falls
        // through to the NpcBaseData test, while two numbers never reach it.
        if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(PlayerActor), typeof(int), typeof(int)))
        {
            PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
            // lua_tonumber is read directly because CheckTypes has already confirmed that slots 2
            // and 3 are numbers.
            int first = (int)LuaDLL.lua_tonumber(L, 2);
            int second = (int)LuaDLL.lua_tonumber(L, 3);
            self.Initialize(first, second);
            return 0;
        }

        if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(PlayerActor), typeof(int), typeof(NpcBaseData)))
        {
            PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
            int id = (int)LuaDLL.lua_tonumber(L, 2);
            // GetLuaObject returns the object in slot 3, and the cast to NpcBaseData relies on the
            // CheckTypes match above.
            NpcBaseData npcData = (NpcBaseData)LuaScriptMgr.GetLuaObject(L, 3);
            self.Initialize(id, npcData);
            return 0;
        }

        // Reached for any other slot count, or for three slots whose types match neither overload;
        // luaL_error raises a Lua error and does not return, so the return below only satisfies
        // the C# compiler.
        LuaDLL.luaL_error(L, "invalid arguments to method: PlayerActor.Initialize");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IsMaxSkillLevel(IntPtr L)
    {
        // Exactly two slots, the actor and a skill id; the same layout is used by
        // GetMaxSkillLevel, IsSkillLevelCurMax and IsSkillUnLocked.
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        int skillId = (int)LuaScriptMgr.GetNumber(L, 2);
        bool result = self.IsMaxSkillLevel(skillId);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetMaxSkillLevel(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        int skillId = (int)LuaScriptMgr.GetNumber(L, 2);
        // The int result is pushed as a Lua number, so the script reads the level directly from
        // the call.
        int result = self.GetMaxSkillLevel(skillId);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IsSkillLevelCurMax(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        int skillId = (int)LuaScriptMgr.GetNumber(L, 2);
        bool result = self.IsSkillLevelCurMax(skillId);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CanSkillUp(IntPtr L)
    {
        // Three slots are required: actor, skill id and a flag that GetBoolean converts from slot
        // 3 into a C# bool.
        LuaScriptMgr.CheckArgsCount(L, 3);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        int skillId = (int)LuaScriptMgr.GetNumber(L, 2);
        bool autoLearnSP = LuaScriptMgr.GetBoolean(L, 3);
        bool result = self.CanSkillUp(skillId, autoLearnSP);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IsNeedResetSkill(IntPtr L)
    {
        // Only the actor is expected, so an extra argument from Lua makes CheckArgsCount fail
        // instead of being ignored.
        LuaScriptMgr.CheckArgsCount(L, 1);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        bool result = self.IsNeedResetSkill();
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetSkillLevel(IntPtr L)
    {
        // Both skill id and level are truncated to int before the call; nothing is pushed back, so
        // the Lua call yields no values.
        LuaScriptMgr.CheckArgsCount(L, 3);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        int skillId = (int)LuaScriptMgr.GetNumber(L, 2);
        int level = (int)LuaScriptMgr.GetNumber(L, 3);
        self.SetSkillLevel(skillId, level);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetSkill(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        int skillId = (int)LuaScriptMgr.GetNumber(L, 2);
        BaseSkill skill = self.GetSkill(skillId);
        // PushObject wraps the returned BaseSkill so Lua can reach its members; the skill id alone
        // selects which skill is fetched.
        LuaScriptMgr.PushObject(L, skill);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetAttributeNPC(IntPtr L)
    {
        // Overloads are told apart by slot count only, with no type checks, so each count maps to
        // exactly one overload: 2, 5 or 7 slots.
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
            // With two slots the single number is passed as a group id.
            int groupId = (int)LuaScriptMgr.GetNumber(L, 2);
            self.SetAttributeNPC(groupId);
            return 0;
        }

        // Five slots mean actor, level, star, quality and a skill level array; for
        // actor:SetAttributeNPC(40, 3, 2, {1, 1, 2}) slot 5 becomes an int[] of length 3.
        if (count == 5)
        {
            PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
            int level = (int)LuaScriptMgr.GetNumber(L, 2);
            int star = (int)LuaScriptMgr.GetNumber(L, 3);
            int quality = (int)LuaScriptMgr.GetNumber(L, 4);
            int[] skillLvs = LuaScriptMgr.GetArrayNumber<int>(L, 5);
            self.SetAttributeNPC(level, star, quality, skillLvs);
            return 0;
        }

        // Seven slots insert equip and enchant after quality, moving the skill array from slot 5
        // to slot 7, so each position is read with the meaning fixed for this count.
        if (count == 7)
        {
            PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
            int level = (int)LuaScriptMgr.GetNumber(L, 2);
            int star = (int)LuaScriptMgr.GetNumber(L, 3);
            int quality = (int)LuaScriptMgr.GetNumber(L, 4);
            int equip = (int)LuaScriptMgr.GetNumber(L, 5);
            int enchant = (int)LuaScriptMgr.GetNumber(L, 6);
            int[] skillLvs = LuaScriptMgr.GetArrayNumber<int>(L, 7);
            self.SetAttributeNPC(level, star, quality, equip, enchant, skillLvs);
            return 0;
        }

        // Any other slot count, such as three, four or six, raises a Lua error naming
        // SetAttributeNPC.
        LuaDLL.luaL_error(L, "invalid arguments to method: PlayerActor.SetAttributeNPC");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetAttribute(IntPtr L)
    {
        // Only 5 or 8 slots are accepted. The 8-slot form extends the 5-slot form with a potential
        // object and the equipment id and level arrays, so the first four script arguments mean
        // the same in both.
        int count = LuaDLL.lua_gettop(L);

        if (count == 5)
        {
            PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
            int level = (int)LuaScriptMgr.GetNumber(L, 2);
            int star = (int)LuaScriptMgr.GetNumber(L, 3);
            int quality = (int)LuaScriptMgr.GetNumber(L, 4);
            int[] skillLv = LuaScriptMgr.GetArrayNumber<int>(L, 5);
            self.SetAttribute(level, star, quality, skillLv);
            return 0;
        }

        if (count == 8)
        {
            PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
            int level = (int)LuaScriptMgr.GetNumber(L, 2);
            int star = (int)LuaScriptMgr.GetNumber(L, 3);
            int quality = (int)LuaScriptMgr.GetNumber(L, 4);
            int[] skillLv = LuaScriptMgr.GetArrayNumber<int>(L, 5);
            // Slot 6 must hold a RolePotentialData object, which GetNetObject reads with that
            // type.
            RolePotentialData potential = (RolePotentialData)LuaScriptMgr.GetNetObject(L, 6, typeof(RolePotentialData));
            // Ids and levels arrive as two separate arrays; any pairing between them by position
            // is left to SetAttribute.
            int[] equipIds = LuaScriptMgr.GetArrayNumber<int>(L, 7);
            int[] equipLevels = LuaScriptMgr.GetArrayNumber<int>(L, 8);
            self.SetAttribute(level, star, quality, skillLv, potential, equipIds, equipLevels);
            return 0;
        }

        // Slot counts other than 5 or 8 raise a Lua error naming SetAttribute.
        LuaDLL.luaL_error(L, "invalid arguments to method: PlayerActor.SetAttribute");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetAttributeWithFullSkill(IntPtr L)
    {
        // Exactly four slots; unlike SetAttribute, no skill level array is taken from Lua.
        LuaScriptMgr.CheckArgsCount(L, 4);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        int level = (int)LuaScriptMgr.GetNumber(L, 2);
        int star = (int)LuaScriptMgr.GetNumber(L, 3);
        int quality = (int)LuaScriptMgr.GetNumber(L, 4);
        self.SetAttributeWithFullSkill(level, star, quality);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LevelUp(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // The experience amount is truncated to int before LevelUp receives it.
        int exp = (int)LuaScriptMgr.GetNumber(L, 2);
        self.LevelUp(exp);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetRecommendEquipIDs(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // Slot 2 is passed as number and slot 3 as casteId; swapping them in Lua gives a different
        // query without any error.
        int number = (int)LuaScriptMgr.GetNumber(L, 2);
        int casteId = (int)LuaScriptMgr.GetNumber(L, 3);
        List<int> ids = self.GetRecommendEquipIDs(number, casteId);
        // The List<int> is pushed with PushObject, so Lua receives the list object itself rather
        // than a converted table.
        LuaScriptMgr.PushObject(L, ids);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IsARelationHero(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        int id = (int)LuaScriptMgr.GetNumber(L, 2);
        bool result = self.IsARelationHero(id);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ActivatedRelationItem(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        int id = (int)LuaScriptMgr.GetNumber(L, 2);
        // The boolean from ActivatedRelationItem is the call's only result.
        bool result = self.ActivatedRelationItem(id);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SaveCurrentAttr(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // Takes only the actor and pushes nothing, so any outcome shows up only in the actor's
        // later state; CalcDeltaAttr has the same shape.
        self.SaveCurrentAttr();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CalcDeltaAttr(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        self.CalcDeltaAttr();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int StarDown(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // Called for its side effect only; the Lua call returns no values, as with StarUp, DropGem
        // and DropAllEquipment.
        self.StarDown();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int StarUp(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        self.StarUp();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int DropGem(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        self.DropGem();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int EquipGem(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // Slot 2 must be a GemItem object, read through GetNetObject with that type.
        GemItem gem = (GemItem)LuaScriptMgr.GetNetObject(L, 2, typeof(GemItem));
        self.EquipGem(gem);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int DropEquipment(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // The index is cast to long rather than int, so values beyond int range pass through,
        // though fractional parts are still dropped.
        long idx = (long)LuaScriptMgr.GetNumber(L, 2);
        self.DropEquipment(idx);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int DropAllEquipment(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        self.DropAllEquipment();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int WearEquipment(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // Two int arrays in fixed order: slot 2 becomes removeIds and slot 3 becomes belongIds.
        int[] removeIds = LuaScriptMgr.GetArrayNumber<int>(L, 2);
        int[] belongIds = LuaScriptMgr.GetArrayNumber<int>(L, 3);
        self.WearEquipment(removeIds, belongIds);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int WearEquip(IntPtr L)
    {
        // Both WearEquip overloads take two slots, so CheckTypes decides between them, trying the
        // array form before the List form.
        int count = LuaDLL.lua_gettop(L);

        if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(PlayerActor), typeof(EquipItemNew[])))
        {
            PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
            // GetArrayObject builds an EquipItemNew[] from the value in slot 2.
            EquipItemNew[] equipArray = LuaScriptMgr.GetArrayObject<EquipItemNew>(L, 2);
            self.WearEquip(equipArray);
            return 0;
        }

        if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(PlayerActor), typeof(List<EquipItemNew>)))
        {
            PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
            // The List overload takes the slot 2 object as it is through GetLuaObject, relying on
            // the CheckTypes match above for the cast.
            List<EquipItemNew> equipList = (List<EquipItemNew>)LuaScriptMgr.GetLuaObject(L, 2);
            self.WearEquip(equipList);
            return 0;
        }

        // Two slots holding neither an EquipItemNew array nor a List of them, or any other count,
        // raise a Lua error here.
        LuaDLL.luaL_error(L, "invalid arguments to method: PlayerActor.WearEquip");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CanRequestQualityUp(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        bool result = self.CanRequestQualityUp();
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CanStarUp(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // The flag in slot 2 is handed to CanStarUp as checkGreenhand.
        bool checkGreenhand = LuaScriptMgr.GetBoolean(L, 2);
        bool result = self.CanStarUp(checkGreenhand);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetOwnAttr(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // The attribute type arrives as a number and is truncated to int; the float result goes
        // back as a Lua number, as in GetAttr.
        int attrType = (int)LuaScriptMgr.GetNumber(L, 2);
        float value = self.GetOwnAttr(attrType);
        LuaScriptMgr.Push(L, value);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ToJson(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // The JSONObject from ToJson is pushed as a wrapped object, not as a Lua table.
        JSONObject json = self.ToJson();
        LuaScriptMgr.PushObject(L, json);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Dispose(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        self.Dispose();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ParseShipData(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // ParseShipData, ParseBookBuff and ParseBookAttr share one shape: the actor plus a
        // JSONObject in slot 2, with nothing returned.
        JSONObject jData = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
        self.ParseShipData(jData);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ParseBookBuff(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        JSONObject jData = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
        self.ParseBookBuff(jData);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ParseBookAttr(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        JSONObject jData = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
        self.ParseBookAttr(jData);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ShipDataToJson(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // ShipDataToJson and BookAttrToJson push their JSONObject results as objects for Lua.
        JSONObject json = self.ShipDataToJson();
        LuaScriptMgr.PushObject(L, json);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int BookAttrToJson(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        JSONObject json = self.BookAttrToJson();
        LuaScriptMgr.PushObject(L, json);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetMaxExp(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        int level = (int)LuaScriptMgr.GetNumber(L, 2);
        // The level chooses which maximum is returned, and the int result is pushed as a number.
        int exp = self.GetMaxExp(level);
        LuaScriptMgr.Push(L, exp);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetMaxExp(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // The value is truncated to int and nothing is returned to Lua.
        int exp = (int)LuaScriptMgr.GetNumber(L, 2);
        self.SetMaxExp(exp);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CompareTo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // The second actor is read from slot 2 as a PlayerActor, and the int from CompareTo is
        // pushed unchanged, so Lua sees the same sign C# produced.
        PlayerActor other = (PlayerActor)LuaScriptMgr.GetNetObject(L, 2, typeof(PlayerActor));
        int result = self.CompareTo(other);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetRoleQualityUpAttributeData(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        int quality = (int)LuaScriptMgr.GetNumber(L, 2);
        // No value is pushed, so the Lua call returns nothing whatever
        // GetRoleQualityUpAttributeData produces.
        self.GetRoleQualityUpAttributeData(quality);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IsSkillUnLocked(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        int skillId = (int)LuaScriptMgr.GetNumber(L, 2);
        bool result = self.IsSkillUnLocked(skillId);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetPower(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        int level = (int)LuaScriptMgr.GetNumber(L, 2);
        // The level is truncated to int while the factor keeps its fraction as a float:
        // GetPower(10.7, 1.5) passes 10 and 1.5f; GetAgility and GetIntelligence read their slots
        // the same way.
        float factor = (float)LuaScriptMgr.GetNumber(L, 3);
        float value = self.GetPower(level, factor);
        LuaScriptMgr.Push(L, value);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetAgility(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        int level = (int)LuaScriptMgr.GetNumber(L, 2);
        float factor = (float)LuaScriptMgr.GetNumber(L, 3);
        float value = self.GetAgility(level, factor);
        LuaScriptMgr.Push(L, value);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetIntelligence(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        int level = (int)LuaScriptMgr.GetNumber(L, 2);
        float factor = (float)LuaScriptMgr.GetNumber(L, 3);
        float value = self.GetIntelligence(level, factor);
        LuaScriptMgr.Push(L, value);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetLife(IntPtr L)
    {
        // GetLife, GetAttack, GetDefense, GetMagicAttack and GetMagicDefense take only a factor
        // and no level, so they need two slots rather than three.
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        float factor = (float)LuaScriptMgr.GetNumber(L, 2);
        float value = self.GetLife(factor);
        LuaScriptMgr.Push(L, value);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetAttack(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        float factor = (float)LuaScriptMgr.GetNumber(L, 2);
        float value = self.GetAttack(factor);
        LuaScriptMgr.Push(L, value);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetDefense(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        float factor = (float)LuaScriptMgr.GetNumber(L, 2);
        float value = self.GetDefense(factor);
        LuaScriptMgr.Push(L, value);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetMagicAttack(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        float factor = (float)LuaScriptMgr.GetNumber(L, 2);
        float value = self.GetMagicAttack(factor);
        LuaScriptMgr.Push(L, value);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetMagicDefense(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        float factor = (float)LuaScriptMgr.GetNumber(L, 2);
        float value = self.GetMagicDefense(factor);
        LuaScriptMgr.Push(L, value);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetCrit(IntPtr L)
    {
        // GetCrit takes nothing beyond the actor and returns its float as a Lua number.
        LuaScriptMgr.CheckArgsCount(L, 1);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        float value = self.GetCrit();
        LuaScriptMgr.Push(L, value);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetAttr(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        int attrType = (int)LuaScriptMgr.GetNumber(L, 2);
        float value = self.GetAttr(attrType);
        LuaScriptMgr.Push(L, value);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int RequestAllEquipUp(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // The int result of RequestAllEquipUp is pushed as the call's only value.
        int result = self.RequestAllEquipUp();
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int RequestStarUp(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        PlayerActor self = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
        // RequestStarUp returns an int that is pushed back the same way.
        int result = self.RequestStarUp();
        LuaScriptMgr.Push(L, result);
        return 1;
    }
}
