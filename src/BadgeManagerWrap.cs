/*
 * Exposes BadgeManager to Lua scripts as a library named BadgeManager, whose functions and
 * properties forward to the C# object. Register must run against a Lua state before scripts can
 * call anything here, and it hands the method and property tables to LuaScriptMgr.RegisterLib.
 * Each method callback follows the same path: check the Lua argument count, take the BadgeManager
 * receiver from stack slot 1, convert the remaining slots to C# values, call the matching manager
 * method and push any result back. The only state the callbacks share is the cached class type
 * returned by GetClassType.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class BadgeManagerWrap
{
	public static void Register(IntPtr L)
	{
		// The strings are the names Lua calls. New maps to a callback that always raises an error,
		// so scripts cannot construct a manager and must reach it through Instance.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
            new LuaMethod("HaveNotEquipBadge", HaveNotEquipBadge),
            new LuaMethod("SortAllBadgeItemsForInventory", SortAllBadgeItemsForInventory),
            new LuaMethod("GetBadgeById", GetBadgeById),
            new LuaMethod("UpdateBadgeItems", UpdateBadgeItems),
            new LuaMethod("RequestBadgeList", RequestBadgeList),
            new LuaMethod("RequestBadgeMergeStar", RequestBadgeMergeStar),
            new LuaMethod("RequestBadgeLevelUp", RequestBadgeLevelUp),
            new LuaMethod("RequestEquipFellowBadge", RequestEquipFellowBadge),
            new LuaMethod("RequestChangeFellowBadge", RequestChangeFellowBadge),
            new LuaMethod("RequestBadgeAddEnchant", RequestBadgeAddEnchant),
            new LuaMethod("RequestBadgeReborn", RequestBadgeReborn),
            new LuaMethod("RemoveBadgeByInstanceId", RemoveBadgeByInstanceId),
            new LuaMethod("UpdateBadge", UpdateBadge),
            new LuaMethod("GetBadgeItemByInstanceID", GetBadgeItemByInstanceID),
            new LuaMethod("GetEquipBadgeItemByFellowID", GetEquipBadgeItemByFellowID),
            new LuaMethod("CanUpgrade", CanUpgrade),
            new LuaMethod("GetUpdradeItemCount", GetUpdradeItemCount),
            new LuaMethod("AddBadgeItem", AddBadgeItem),
            new LuaMethod("ProcessItemInfo", ProcessItemInfo),
            new LuaMethod("OnBadgeFellowChanged", OnBadgeFellowChanged),
			new LuaMethod("New", _CreateBadgeManager),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// A field with a null setter is read-only from Lua, so Instance and BadgeItems can only be
		// read. hasGetItemInfo has both a getter and a setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("hasGetItemInfo", get_hasGetItemInfo, set_hasGetItemInfo),
			new LuaField("Instance", get_Instance, null),
			new LuaField("BadgeItems", get_BadgeItems, null),
		};

		LuaScriptMgr.RegisterLib(L, "BadgeManager", typeof(BadgeManager), regs, fields, typeof(System.Object));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBadgeManager(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so the return below only
		// satisfies the C# signature.
		LuaDLL.luaL_error(L, "BadgeManager class does not have a constructor function");
		return 0;
	}	
	
	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static Type classType = typeof(BadgeManager);
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]	
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hasGetItemInfo(IntPtr L)
	{
		// For a property read, slot 1 holds the value Lua is indexing.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeManager obj = (BadgeManager)o;
		
		// A null here means slot 1 is not a wrapped BadgeManager. A plain Lua table gets an
		// unknown-member error, and any other value gets a nil-index error. Because luaL_error
		// does not return, the push below runs only when obj is non-null.
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hasGetItemInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hasGetItemInfo on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.hasGetItemInfo);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Reads nothing from the stack, so it behaves the same whether Lua indexes the class table
		// or an instance.
		LuaScriptMgr.PushObject(L, BadgeManager.Instance);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BadgeItems(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeManager obj = (BadgeManager)o;
		
		// Same null handling as get_hasGetItemInfo: a table gets an unknown-member error and
		// anything else gets a nil-index error.
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BadgeItems");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BadgeItems on a nil value");
			}
		}
		
		// Pushed with PushObject, the same way the list and BadgeItem results of the query
		// callbacks below are returned.
		LuaScriptMgr.PushObject(L, obj.BadgeItems);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hasGetItemInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BadgeManager obj = (BadgeManager)o;
		
		// Rejects a missing receiver the same way the getters do, before any value is read.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hasGetItemInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hasGetItemInfo on a nil value");
			}
		}
		
		// For an assignment, Lua's __newindex supplies object, key and value, so the new value
		// sits in slot 3, not slot 2.
		obj.hasGetItemInfo = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// The count includes the receiver in slot 1, so a method taking no Lua arguments checks
		// for 1. For example, mgr:Dispose() passes, while mgr:Dispose(x) fails the check.
		LuaScriptMgr.CheckArgsCount(L, 1);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
		obj.Dispose();
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HaveNotEquipBadge(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        bool o = obj.HaveNotEquipBadge();
        LuaScriptMgr.Push(L, o);
        // Each callback returns how many values it pushed: 1 for queries like this one, 0 for
        // commands.
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SortAllBadgeItemsForInventory(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        System.Collections.Generic.List<BadgeItem> o = obj.SortAllBadgeItemsForInventory();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetBadgeById(IntPtr L)
    {
        // Two slots: the receiver plus one argument. A call such as mgr:GetBadgeById(7) satisfies
        // it.
        LuaScriptMgr.CheckArgsCount(L, 2);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        // Lua numbers are doubles, and the (int) cast drops any fraction, so 7.9 becomes proto id
        // 7.
        int protoId = (int)LuaScriptMgr.GetNumber(L, 2);
        System.Collections.Generic.List<BadgeItem> o = obj.GetBadgeById(protoId);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateBadgeItems(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        // Slot 2 must hold a wrapped JSONObject, which GetNetObject returns as that type before it
        // is handed to UpdateBadgeItems.
        JSONObject json = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
        obj.UpdateBadgeItems(json);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RequestBadgeList(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        bool forceAll = LuaScriptMgr.GetBoolean(L, 2);
        obj.RequestBadgeList(forceAll);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RequestBadgeMergeStar(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        // Slot 2 is a Lua array, which GetArrayNumber turns into the int array of ids passed to
        // RequestBadgeMergeStar.
        int[] ids = LuaScriptMgr.GetArrayNumber<int>(L, 2);
        obj.RequestBadgeMergeStar(ids);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RequestBadgeLevelUp(IntPtr L)
    {
        // Three slots: receiver, badge instance id and the level value, each read as a number and
        // truncated to int.
        LuaScriptMgr.CheckArgsCount(L, 3);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        int instanceId = (int)LuaScriptMgr.GetNumber(L, 2);
        int lvl = (int)LuaScriptMgr.GetNumber(L, 3);
        obj.RequestBadgeLevelUp(instanceId, lvl);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RequestEquipFellowBadge(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        int instanceId = (int)LuaScriptMgr.GetNumber(L, 2);
        int fellowId = (int)LuaScriptMgr.GetNumber(L, 3);
        obj.RequestEquipFellowBadge(instanceId, fellowId);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RequestChangeFellowBadge(IntPtr L)
    {
        // Four slots: receiver, team index, and the instance ids to change from and to. They are
        // read in that order and passed on unchanged.
        LuaScriptMgr.CheckArgsCount(L, 4);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        int tmIndex = (int)LuaScriptMgr.GetNumber(L, 2);
        int fromInstanceId = (int)LuaScriptMgr.GetNumber(L, 3);
        int toInstanceId = (int)LuaScriptMgr.GetNumber(L, 4);
        obj.RequestChangeFellowBadge(tmIndex, fromInstanceId, toInstanceId);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RequestBadgeAddEnchant(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        int instanceId = (int)LuaScriptMgr.GetNumber(L, 2);
        // The slot id is passed through as given; no range is checked before the request.
        int slotId = (int)LuaScriptMgr.GetNumber(L, 3);
        obj.RequestBadgeAddEnchant(instanceId, slotId);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RequestBadgeReborn(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        int instanceId = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.RequestBadgeReborn(instanceId);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RemoveBadgeByInstanceId(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        int instanceId = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.RemoveBadgeByInstanceId(instanceId);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateBadge(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        ProtoItemInfo item = (ProtoItemInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoItemInfo));
        // UpdateBadge takes the item by ref, so the local is pushed back afterwards. Lua receives
        // whatever value the manager left in it, and that value is the call's single result.
        obj.UpdateBadge(ref item);
        LuaScriptMgr.PushValue(L, item);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetBadgeItemByInstanceID(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        // Unlike the other instance id reads, this one is cast to long to match the parameter of
        // GetBadgeItemByInstanceID.
        long instanceId = (long)LuaScriptMgr.GetNumber(L, 2);
        BadgeItem o = obj.GetBadgeItemByInstanceID(instanceId);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetEquipBadgeItemByFellowID(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        // The fellow id is truncated to int like the other numeric arguments.
        int fellowId = (int)LuaScriptMgr.GetNumber(L, 2);
        BadgeItem o = obj.GetEquipBadgeItemByFellowID(fellowId);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CanUpgrade(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        // Slot 2 must be a wrapped BadgeItem, such as one returned by GetBadgeItemByInstanceID or
        // the list queries.
        BadgeItem badgeItem = (BadgeItem)LuaScriptMgr.GetNetObject(L, 2, typeof(BadgeItem));
        bool o = obj.CanUpgrade(badgeItem);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetUpdradeItemCount(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        BadgeItem badgeItem = (BadgeItem)LuaScriptMgr.GetNetObject(L, 2, typeof(BadgeItem));
        // The int count is pushed as a Lua number.
        int o = obj.GetUpdradeItemCount(badgeItem);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddBadgeItem(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        // Slot 2 must hold a wrapped ProtoBadge; nothing is returned to Lua.
        ProtoBadge badge = (ProtoBadge)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoBadge));
        obj.AddBadgeItem(badge);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ProcessItemInfo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        // Slot 2 must hold a wrapped ProtoItemInfo, the same type that UpdateBadge reads.
        ProtoItemInfo data = (ProtoItemInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoItemInfo));
        obj.ProcessItemInfo(data);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnBadgeFellowChanged(IntPtr L)
    {
        // Four slots: receiver, the badge that moved, and the team member indices it moved from
        // and to.
        LuaScriptMgr.CheckArgsCount(L, 4);
        BadgeManager obj = (BadgeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BadgeManager");
        BadgeItem b = (BadgeItem)LuaScriptMgr.GetNetObject(L, 2, typeof(BadgeItem));
        int fromTeamMemberIndex = (int)LuaScriptMgr.GetNumber(L, 3);
        int toTeamMemberIndex = (int)LuaScriptMgr.GetNumber(L, 4);
        obj.OnBadgeFellowChanged(b, fromTeamMemberIndex, toTeamMemberIndex);
        return 0;
    }
}
