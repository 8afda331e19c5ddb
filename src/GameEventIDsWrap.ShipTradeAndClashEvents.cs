/*
 * Exposes a fixed set of integer event IDs to Lua as read-only values. Each private static method
 * pushes one hard-coded integer onto the Lua stack of the state passed in L and returns 1, which
 * is the Lua C-function convention for one result. The methods share no state and read nothing
 * from the stack. They can be called in any order and any number of times, and each always gives
 * the same value. The integers fall into numeric bands, but the file order is not strictly
 * ascending and the bands have gaps, so each value must be read from its own method rather than
 * inferred from its neighbours.
 */
using System;
using LuaInterface;

public partial class GameEventIDsWrap
{
    /// <summary>
    /// MonoPInvokeCallback marks the method as a native callback of the LuaCSFunction delegate
    /// type. Ahead-of-time platforms such as IL2CPP need this mark before a static method can be
    /// handed to native Lua code, so a getter without it can work in the editor yet fail on those
    /// targets. Every getter below carries the same attribute and the same signature.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_TOWER_LIST_INFO(IntPtr L)
    {
        // The value goes on top of the stack of L. No arguments are read from Lua, so anything the
        // caller passed stays below the pushed ID and does not change the result.
        LuaScriptMgr.Push(L, 320);
        // Returning 1 tells Lua that exactly one value, the ID just pushed, is the result. A count
        // that differs from what was pushed would hand Lua a wrong or missing value.
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_TOWER_START(IntPtr L)
    {
        // Tower IDs run without gaps from 320 to 322 and continue to 323 just below, each one more
        // than the getter above it.
        LuaScriptMgr.Push(L, 321);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_TOWER_END(IntPtr L)
    {
        LuaScriptMgr.Push(L, 322);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_TOWER_BRIDGE(IntPtr L)
    {
        LuaScriptMgr.Push(L, 323);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_USE_EXP_ITEM(IntPtr L)
    {
        LuaScriptMgr.Push(L, 324);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BUY_SPECIAL_ITEM(IntPtr L)
    {
        LuaScriptMgr.Push(L, 325);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_HERO_PEACE(IntPtr L)
    {
        // 326 and 327 end the first band. Like every getter here, each reads no game state, so the
        // value cannot change at run time.
        LuaScriptMgr.Push(L, 326);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_CLOSE_GET_HERO(IntPtr L)
    {
        LuaScriptMgr.Push(L, 327);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_SHIP_LIST_INFO(IntPtr L)
    {
        // Values jump from 327 to 330 here, so the IDs are not one contiguous run. The next free
        // number cannot be found by adding one to the last getter of the previous band.
        LuaScriptMgr.Push(L, 330);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_SHIP_PART_INFO(IntPtr L)
    {
        LuaScriptMgr.Push(L, 331);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_SHIP_LEVEL_UP(IntPtr L)
    {
        LuaScriptMgr.Push(L, 332);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_SHIP_INFO_REFRESH(IntPtr L)
    {
        LuaScriptMgr.Push(L, 333);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_SHIP_TRADE_BUY_GOODS(IntPtr L)
    {
        // Ship trade IDs from 334 to 345 are consecutive and appear in numeric order. For example,
        // TRADE_BUY_GOODS is 334 and UI_SHIP_TRADE_REFRESH_BOTTOM, the next getter, is 335.
        LuaScriptMgr.Push(L, 334);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_UI_SHIP_TRADE_REFRESH_BOTTOM(IntPtr L)
    {
        LuaScriptMgr.Push(L, 335);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_UI_SHIP_TRADE_GET_HELPER(IntPtr L)
    {
        LuaScriptMgr.Push(L, 336);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_UI_SHIP_TRADE_REFRESH_MID(IntPtr L)
    {
        LuaScriptMgr.Push(L, 337);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_UI_SHIP_TRADE_CLOSE_SEA(IntPtr L)
    {
        LuaScriptMgr.Push(L, 338);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_UI_SHIP_TRADE_SELL_OR_BUY_SUCCESS(IntPtr L)
    {
        LuaScriptMgr.Push(L, 339);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_UI_SHIP_TRADE_AGAIN(IntPtr L)
    {
        // Values continue in step at 340 here, so the position of a trade getter within this run
        // gives its value: the seventh trade getter after 334 pushes 340.
        LuaScriptMgr.Push(L, 340);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_UI_SHIP_TRADE_LUCKY_HAPPEN(IntPtr L)
    {
        LuaScriptMgr.Push(L, 341);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_UI_SHIP_TRADE_ROB_HAPPEN(IntPtr L)
    {
        LuaScriptMgr.Push(L, 342);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_UI_SHIP_TRADE_REFRESH_GOODS(IntPtr L)
    {
        LuaScriptMgr.Push(L, 343);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_UI_SHIP_TRADE_REFRESH_SEA(IntPtr L)
    {
        LuaScriptMgr.Push(L, 344);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_UI_SHIP_TRADE_CLOSE(IntPtr L)
    {
        LuaScriptMgr.Push(L, 345);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_SHIP_RED_POINT_REFRESH(IntPtr L)
    {
        // 346 to 348 close the ship band. Nothing in this file pushes 349.
        LuaScriptMgr.Push(L, 346);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_SHIP_OPEN_SEA(IntPtr L)
    {
        LuaScriptMgr.Push(L, 347);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_SHIP_GOT_SHIP(IntPtr L)
    {
        LuaScriptMgr.Push(L, 348);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_LEVEL_UP_POP(IntPtr L)
    {
        // 350 stands on its own, between 348 above and 361 below, but follows the same push-one,
        // return-one shape as the others.
        LuaScriptMgr.Push(L, 350);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BADGE_PLAY_GET_FINISH_COUNT(IntPtr L)
    {
        // A run from 361 to 366 starts here. It carries on at 367 much further down the file,
        // after the 900xx values.
        LuaScriptMgr.Push(L, 361);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_TREASURE_PLAY_GET_INFO(IntPtr L)
    {
        LuaScriptMgr.Push(L, 362);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_TREASURE_PLAY_CHOOSE_SCENE(IntPtr L)
    {
        LuaScriptMgr.Push(L, 363);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_TREASURE_PLAY_RESTART(IntPtr L)
    {
        LuaScriptMgr.Push(L, 364);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_TREASURE_PLAY_ENTERTIMES_CHANGED(IntPtr L)
    {
        LuaScriptMgr.Push(L, 365);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_RESOURCE_GOLD_GET_FINISH_COUNT(IntPtr L)
    {
        LuaScriptMgr.Push(L, 366);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GOLDCLASH_GET_FINISH_COUNT(IntPtr L)
    {
        // The clash IDs jump to 89757 through 89768, far above the 3xx band. Like every value
        // here, each is written as an int literal well inside the 32-bit range.
        LuaScriptMgr.Push(L, 89757);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_MAGICCLASH_GET_FINISH_COUNT(IntPtr L)
    {
        LuaScriptMgr.Push(L, 89758);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GOLDCLASH_GET_INFO(IntPtr L)
    {
        LuaScriptMgr.Push(L, 89759);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_MAGICCLASH_GET_INFO(IntPtr L)
    {
        LuaScriptMgr.Push(L, 89760);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GOLDCLASH_BUYCOUNT(IntPtr L)
    {
        // Gold and magic variants alternate up to 89762, with gold on odd values and magic on even
        // ones. For example, gold finish count is 89757, magic is 89758, gold info is 89759 and
        // magic info is 89760.
        LuaScriptMgr.Push(L, 89761);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_MAGICCLASH_BUYCOUNT(IntPtr L)
    {
        LuaScriptMgr.Push(L, 89762);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GOLDCLASH_RANK(IntPtr L)
    {
        // From here the alternation stops and the values come in blocks of three: gold takes 89763
        // to 89765, then magic takes 89766 to 89768. A value's parity no longer tells the two
        // apart.
        LuaScriptMgr.Push(L, 89763);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GOLDCLASH_REWARD(IntPtr L)
    {
        LuaScriptMgr.Push(L, 89764);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GOLDCLASH_GET_RANKDETAIL(IntPtr L)
    {
        LuaScriptMgr.Push(L, 89765);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_MAGICCLASH_RANK(IntPtr L)
    {
        LuaScriptMgr.Push(L, 89766);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_MAGICCLASH_REWARD(IntPtr L)
    {
        LuaScriptMgr.Push(L, 89767);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_MAGICCLASH_GET_RANKDETAIL(IntPtr L)
    {
        LuaScriptMgr.Push(L, 89768);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_ATTENTION_GET_DICE(IntPtr L)
    {
        // A band starting at 90001 begins here and runs to 90035. One getter with a value outside
        // this band is placed inside it.
        LuaScriptMgr.Push(L, 90001);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_ATTENTION_GET_SHIP_INFO(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90002);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_LUCKY_ROULETTE(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90003);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_LUCKY_ROULETTE_REFRESH(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90004);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_LUCKY_ROULETTE_GO(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90005);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_LUCKY_ROULETTE_WISH(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90006);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_GET_GLOBAL_RANK_ATTENTION(IntPtr L)
    {
        // The GET_GET names are used as they stand. Their values, 90007 to 90010, follow straight
        // on from the roulette IDs ending at 90006.
        LuaScriptMgr.Push(L, 90007);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_GET_RANK_ATTENTION(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90008);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_GET_DAILY_GUILD_MAP(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90009);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_GET_ONCE_GUILD_MAP(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90010);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_PERSON_BOSS_BANISH(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90011);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_PERSON_BOSS_SHARE(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90012);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_NEW_SHOUCHONG(IntPtr L)
    {
        // 90013 to 90016 are consecutive, one per getter in file order.
        LuaScriptMgr.Push(L, 90013);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_NEW_SHOUCHONG_REWARD(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90014);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_NEW_SHOUCHONGCHECK(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90015);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_NEW_SHOUCHONGEND(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90016);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_RECHARGE_RANK_INFO(IntPtr L)
    {
        // 90100 sits in the file between 90016 and 90017, so file order is not numeric order here.
        // Before reusing a number, search the file by value rather than by position.
        LuaScriptMgr.Push(L, 90100);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_MYSTERY_PUB_CLOSE(IntPtr L)
    {
        // Numbering resumes at 90017, directly after the 90100 entry, as if that entry were not
        // there.
        LuaScriptMgr.Push(L, 90017);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_EQUIP_PUB_CLOSE(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90018);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_WORLD_CHAT_HISTORY_TEN(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90019);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_BASEBOSS_INFO(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90020);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_BASEBOSS_COURAGE(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90021);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_BASEBOSS_STAGEREWARD(IntPtr L)
    {
        // 90020 to 90025 run in order across the six base-boss getters.
        LuaScriptMgr.Push(L, 90022);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_BASEBOSS_RANKINFO(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90023);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BASE_BOSS_FIGHT(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90024);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BASEBOSS_BATTLE_RESULT(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90025);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_WISH_ROULETTE(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90026);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_WISH_ROULETTE_GO(IntPtr L)
    {
        // The wish-roulette getters take 90026 to 90029, again one more per getter.
        LuaScriptMgr.Push(L, 90027);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_WISH_ROULETTE_GET_STAGE_REWARD(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90028);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_WISH_ROULETTE_GET_RANK(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90029);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_UNLOCK_BOOK_BUFF(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90030);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_UNLOCK_WHOLE_FAMILY(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90031);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BOOK_INFO_BACKTO_MAINCITY(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90032);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BOOK_INFO_BACKTO_MAINCITY_RESET_CAMERA(IntPtr L)
    {
        // 90032 and 90033 are adjacent values for the two back-to-main-city getters. Lua receives
        // them as distinct numbers, so code comparing against one never matches the other.
        LuaScriptMgr.Push(L, 90033);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_SECKILL_ITEM(IntPtr L)
    {
        LuaScriptMgr.Push(L, 90034);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_SECKILL_CONFIG(IntPtr L)
    {
        // 90035 is the highest value in the 900xx band, apart from the separate 90100.
        LuaScriptMgr.Push(L, 90035);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_RESOURCE_EXP_GET_FINISH_COUNT(IntPtr L)
    {
        // 367 to 369 continue the run from 361 to 366 even though they sit after the 900xx band.
        // RESOURCE_GOLD_GET_FINISH_COUNT at 366 and RESOURCE_EXP_GET_FINISH_COUNT at 367 are
        // adjacent numbers placed hundreds of lines apart.
        LuaScriptMgr.Push(L, 367);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_RESOURCE_GOLD_GET_INFO(IntPtr L)
    {
        LuaScriptMgr.Push(L, 368);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_RESOURCE_EXP_GET_INFO(IntPtr L)
    {
        LuaScriptMgr.Push(L, 369);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_REFRESH_TRAINING_CAMP(IntPtr L)
    {
        // From this getter to the end of the file, the values rise in file order: first 410 and
        // 411, then 420 to 427, then 500 to 527.
        LuaScriptMgr.Push(L, 410);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_GET_TRAIN_ACCELERATE_INFO(IntPtr L)
    {
        LuaScriptMgr.Push(L, 411);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BADGE_LIST(IntPtr L)
    {
        // Badge IDs run from 420 to 427 with no gaps, in the same order as their getters.
        LuaScriptMgr.Push(L, 420);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BADGE_UPGRADE(IntPtr L)
    {
        LuaScriptMgr.Push(L, 421);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BADGE_COMBINE(IntPtr L)
    {
        LuaScriptMgr.Push(L, 422);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BADGE_ENCHANT(IntPtr L)
    {
        LuaScriptMgr.Push(L, 423);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BADGE_EQUIP(IntPtr L)
    {
        LuaScriptMgr.Push(L, 424);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BADGE_UPGRADE_SELECTED(IntPtr L)
    {
        LuaScriptMgr.Push(L, 425);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BADGE_ENCHANT_SELECTED(IntPtr L)
    {
        LuaScriptMgr.Push(L, 426);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BADGE_RESET(IntPtr L)
    {
        LuaScriptMgr.Push(L, 427);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_UI_Create(IntPtr L)
    {
        // The 5xx band starts at 500. The UI getters take 500 to 504, one per getter.
        LuaScriptMgr.Push(L, 500);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_UI_Close(IntPtr L)
    {
        LuaScriptMgr.Push(L, 501);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_UI_LoadSuccess(IntPtr L)
    {
        LuaScriptMgr.Push(L, 502);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_UI_LoadFail(IntPtr L)
    {
        LuaScriptMgr.Push(L, 503);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_UI_MgrInit(IntPtr L)
    {
        LuaScriptMgr.Push(L, 504);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_Battle_skillHorPanel(IntPtr L)
    {
        LuaScriptMgr.Push(L, 505);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_Battle_AutoFight(IntPtr L)
    {
        LuaScriptMgr.Push(L, 506);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_SceneSwitch(IntPtr L)
    {
        // 506 is followed by 508. Counting getters from 500 would give 507 for this eighth entry
        // of the band, but it pushes 508. From here on, each value is one more than the getter's
        // position from 500.
        LuaScriptMgr.Push(L, 508);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_OpenScene(IntPtr L)
    {
        LuaScriptMgr.Push(L, 509);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_ClosedMonsterUI(IntPtr L)
    {
        LuaScriptMgr.Push(L, 510);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_ClosedDungeonUI(IntPtr L)
    {
        LuaScriptMgr.Push(L, 511);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_ClosedSceneUI(IntPtr L)
    {
        LuaScriptMgr.Push(L, 512);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_SkillPointsChanged(IntPtr L)
    {
        LuaScriptMgr.Push(L, 513);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_RagePointsChanged(IntPtr L)
    {
        LuaScriptMgr.Push(L, 514);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_LifeChanged(IntPtr L)
    {
        // Values such as 513 to 515 and 524 are pushed as bare integers with no payload. A Lua
        // handler that needs the changed amount cannot get it from these getters.
        LuaScriptMgr.Push(L, 515);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_Battle_Pause(IntPtr L)
    {
        LuaScriptMgr.Push(L, 516);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_ChangedSkillPanel(IntPtr L)
    {
        LuaScriptMgr.Push(L, 517);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_ShowReadyGo(IntPtr L)
    {
        LuaScriptMgr.Push(L, 518);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_ShowGo(IntPtr L)
    {
        // 518 and 519 are consecutive even though the two getters push unrelated constants. Code
        // matching on these IDs must compare each one exactly, not by range.
        LuaScriptMgr.Push(L, 519);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_ShowCombo(IntPtr L)
    {
        LuaScriptMgr.Push(L, 520);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_ShowSkillName(IntPtr L)
    {
        LuaScriptMgr.Push(L, 521);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_ShowSSkillName(IntPtr L)
    {
        LuaScriptMgr.Push(L, 522);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_SetWave(IntPtr L)
    {
        LuaScriptMgr.Push(L, 523);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BossLifeChanged(IntPtr L)
    {
        LuaScriptMgr.Push(L, 524);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BossFengYin(IntPtr L)
    {
        // The boss IDs 524 to 527 form the last run. The two BossFengYin getters are not adjacent:
        // 525 and 527 are split by BossDrag at 526.
        LuaScriptMgr.Push(L, 525);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BossDrag(IntPtr L)
    {
        LuaScriptMgr.Push(L, 526);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EID_BossFengYinEffectOver(IntPtr L)
    {
        // 527 is the highest 5xx value and the last getter in the file. A getter added after it
        // needs the same attribute, signature, single push and return of 1 so Lua reads it like
        // the rest.
        LuaScriptMgr.Push(L, 527);
        return 1;
    }
}
