/*
 * Exposes TaskSummonFellowItem to Lua. Register builds a table of method bindings and an empty
 * field table, and registers them under that name with TaskItem as the parent type. Each binding
 * checks the argument count, reads the receiver and arguments from the Lua stack, and calls the
 * matching C# method. It then pushes any result and returns how many values it pushed, which is
 * the Lua C-function convention.
 */
using System;
using LuaInterface;

public class TaskSummonFellowItemWrap
{
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua scripts call with the static callback below; "New" maps to
		// a callback that only raises an error.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Creator", Creator),
			new LuaMethod("Initialize", Initialize),
			new LuaMethod("UpdateData", UpdateData),
			new LuaMethod("CheckCondition", CheckCondition),
			new LuaMethod("CompleteTask", CompleteTask),
			new LuaMethod("GetSeriesNextTask", GetSeriesNextTask),
			new LuaMethod("Track", Track),
			new LuaMethod("GetStatus", GetStatus),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("New", _CreateTaskSummonFellowItem),
			new LuaMethod("GetClassType", GetClassType),
		};
		// No properties of the type are made readable or writable from Lua.
		LuaField[] fields = new LuaField[]
		{
		};

		// Passing typeof(TaskItem) as the last argument registers TaskItem as the base type.
		LuaScriptMgr.RegisterLib(L, "TaskSummonFellowItem", typeof(TaskSummonFellowItem), methods, fields, typeof(TaskItem));
	}

	/// <summary>
	/// Lua cannot construct this type directly, so scripts obtain instances through Creator
	/// instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTaskSummonFellowItem(IntPtr L)
	{
		LuaDLL.luaL_error(L, "TaskSummonFellowItem class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type object, giving scripts a handle to the C# class.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(TaskSummonFellowItem);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Creator(IntPtr L)
	{
		// Lua numbers arrive as doubles, and the int casts truncate toward zero, so a task id of
		// 12.9 reaches Creator as 12.
		LuaScriptMgr.CheckArgsCount(L, 2);
		int _taskId = (int)LuaScriptMgr.GetNumber(L, 1);
		int _curStep = (int)LuaScriptMgr.GetNumber(L, 2);
		// The result is pushed as a TaskItem reference, so Lua receives one value.
		TaskItem _obj = TaskSummonFellowItem.Creator(_taskId,_curStep);
		LuaScriptMgr.PushObject(L, _obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Initialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 must hold the receiver; GetNetObjectSelf is given the type name to check it
		// against.
		TaskSummonFellowItem obj = (TaskSummonFellowItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskSummonFellowItem");
		obj.Initialize();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSummonFellowItem obj = (TaskSummonFellowItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskSummonFellowItem");
		// Slot 2 is read as a CoreEvent and passed unchanged to UpdateData.
		CoreEvent _event = (CoreEvent)LuaScriptMgr.GetNetObject(L, 2, typeof(CoreEvent));
		obj.UpdateData(_event);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckCondition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSummonFellowItem obj = (TaskSummonFellowItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskSummonFellowItem");
		obj.CheckCondition();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompleteTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSummonFellowItem obj = (TaskSummonFellowItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskSummonFellowItem");
		obj.CompleteTask();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSeriesNextTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSummonFellowItem obj = (TaskSummonFellowItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskSummonFellowItem");
		obj.GetSeriesNextTask();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Track(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSummonFellowItem obj = (TaskSummonFellowItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskSummonFellowItem");
		obj.Track();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSummonFellowItem obj = (TaskSummonFellowItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskSummonFellowItem");
		// The only method here besides Creator and GetClassType that returns a value to Lua; the
		// string is pushed as one result.
		System.String o = obj.GetStatus();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSummonFellowItem obj = (TaskSummonFellowItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskSummonFellowItem");
		obj.Dispose();
		return 0;
	}
}
