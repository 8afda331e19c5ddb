/*
 * Exposes the TaskMgr class to Lua scripts through the LuaInterface binding layer. Register builds
 * a table of method entries and a table of field accessors, then hands both to
 * LuaScriptMgr.RegisterLib under the global name "TaskMgr". Every other static method is a native
 * callback that Lua reaches through those tables. Each callback reads its arguments off the Lua
 * stack, converts them to .NET values, calls the matching TaskMgr member, pushes any result and
 * returns how many values it pushed. Instance calls expect the TaskMgr object in stack slot 1,
 * where Lua's colon syntax puts it, with real arguments from slot 2 on.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class TaskMgrWrap
{
	/// <summary>
	/// Type object that GetClassType pushes to Lua.
	/// </summary>
	private static Type classType = typeof(TaskMgr);

	/// <summary>
	/// Registers the class with the given Lua state; Lua scripts can reach TaskMgr by name only
	/// after this has run on that state.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua sees with its callback. An overloaded TaskMgr method gets
		// a single entry whose callback picks the overload itself. "New" maps to a callback that
		// only raises an error.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Initialize", Initialize),
			new LuaMethod("RegisterTask", RegisterTask),
			new LuaMethod("GenerateNewTask", GenerateNewTask),
			new LuaMethod("AddTask", AddTask),
			new LuaMethod("AddTaskList", AddTaskList),
			new LuaMethod("RemoveTask", RemoveTask),
			new LuaMethod("ContainsID", ContainsID),
			new LuaMethod("ReceiveRewards", ReceiveRewards),
			new LuaMethod("GetTaskList", GetTaskList),
			new LuaMethod("GetTask", GetTask),
			new LuaMethod("GetTaskGuideInfo", GetTaskGuideInfo),
			new LuaMethod("GetAllTaskGuide", GetAllTaskGuide),
			new LuaMethod("AddTaskListener", AddTaskListener),
			new LuaMethod("RemoveTaskListener", RemoveTaskListener),
			new LuaMethod("DispatchTaskEvent", DispatchTaskEvent),
			new LuaMethod("RequestTaskList", RequestTaskList),
			new LuaMethod("RequestTaskReward", RequestTaskReward),
			new LuaMethod("SetPage", SetPage),
			new LuaMethod("RequestGetAllTaskReward", RequestGetAllTaskReward),
			new LuaMethod("RequestGetTaskScoreState", RequestGetTaskScoreState),
			new LuaMethod("RequestGetTaskScoreBoxReward", RequestGetTaskScoreBoxReward),
			new LuaMethod("RequestIfTaskCompleted", RequestIfTaskCompleted),
			new LuaMethod("GetSceneInfo", GetSceneInfo),
			new LuaMethod("TaskSort", TaskSort),
			new LuaMethod("AddNotActiveTask", AddNotActiveTask),
			new LuaMethod("SetGoldTask", SetGoldTask),
			new LuaMethod("SetDailyTaskTipsList", SetDailyTaskTipsList),
			new LuaMethod("RemoveAllDailyTask", RemoveAllDailyTask),
			new LuaMethod("New", _CreateTaskMgr),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a name with a getter and a setter. Instance, TaskBoxDic and
		// TaskBoxScoreList get null in place of a setter, so this table gives Lua no way to assign
		// them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("mbSpecifiedIDIfCompleted", get_mbSpecifiedIDIfCompleted, set_mbSpecifiedIDIfCompleted),
			new LuaField("Instance", get_Instance, null),
			new LuaField("IsRequesting", get_IsRequesting, set_IsRequesting),
			new LuaField("IsTaskListGot", get_IsTaskListGot, set_IsTaskListGot),
			new LuaField("NeedRefresh", get_NeedRefresh, set_NeedRefresh),
			new LuaField("TaskScore", get_TaskScore, set_TaskScore),
			new LuaField("TaskBoxDic", get_TaskBoxDic, null),
			new LuaField("TaskBoxScoreList", get_TaskBoxScoreList, null),
			new LuaField("DailyTaskTipsList", get_DailyTaskTipsList, set_DailyTaskTipsList),
		};

		// The last argument names object as the base type of the registered class.
		LuaScriptMgr.RegisterLib(L, "TaskMgr", typeof(TaskMgr), regs, fields, typeof(object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method so ahead-of-time compiled runtimes can pass it to
	/// native Lua as a function pointer; every callback here carries it. This one backs TaskMgr.New
	/// and only raises an error, so Lua code gets the object through the Instance field instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTaskMgr(IntPtr L)
	{
		LuaDLL.luaL_error(L, "TaskMgr class does not have a constructor function");
		// Nothing is pushed on the error path, hence zero results.
		return 0;
	}	

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getters run on field lookup, with the indexed object in slot 1. GetLuaObject yields null
	/// when slot 1 holds no C# object. The branch then tells a Lua table, where the key is simply
	/// not a known member, apart from nil or any other value. luaL_error raises a Lua error, which
	/// in the Lua C API does not return to its caller. The same guard opens every getter and setter
	/// below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mbSpecifiedIDIfCompleted(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TaskMgr obj = (TaskMgr)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mbSpecifiedIDIfCompleted");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mbSpecifiedIDIfCompleted on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mbSpecifiedIDIfCompleted);
		return 1;
	}

	/// <summary>
	/// Static field: nothing is read from slot 1, and the current TaskMgr.Instance is pushed as the
	/// single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, TaskMgr.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRequesting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TaskMgr obj = (TaskMgr)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsRequesting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsTaskListGot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TaskMgr obj = (TaskMgr)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsTaskListGot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsTaskListGot on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsTaskListGot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedRefresh(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TaskMgr obj = (TaskMgr)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NeedRefresh");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NeedRefresh on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NeedRefresh);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TaskScore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TaskMgr obj = (TaskMgr)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TaskScore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TaskScore on a nil value");
			}
		}

		// TaskScore is an int and goes out as a Lua number.
		LuaScriptMgr.Push(L, obj.TaskScore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TaskBoxDic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TaskMgr obj = (TaskMgr)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TaskBoxDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TaskBoxDic on a nil value");
			}
		}

		// The dictionary is pushed with PushObject. By contrast, TaskBoxScoreList below is pushed
		// with PushArray.
		LuaScriptMgr.PushObject(L, obj.TaskBoxDic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TaskBoxScoreList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TaskMgr obj = (TaskMgr)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TaskBoxScoreList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TaskBoxScoreList on a nil value");
			}
		}

		// PushArray is the same call that GetTaskList and GetTaskGuideInfo use for their array
		// results.
		LuaScriptMgr.PushArray(L, obj.TaskBoxScoreList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DailyTaskTipsList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TaskMgr obj = (TaskMgr)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DailyTaskTipsList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DailyTaskTipsList on a nil value");
			}
		}

		// Pushed with PushObject as a List<string>, the same type set_DailyTaskTipsList expects
		// back.
		LuaScriptMgr.PushObject(L, obj.DailyTaskTipsList);
		return 1;
	}

	/// <summary>
	/// Setters run on field assignment, which puts the object in slot 1, the field name in slot 2
	/// and the new value in slot 3. That is why every setter reads index 3 and returns 0 results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mbSpecifiedIDIfCompleted(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TaskMgr obj = (TaskMgr)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mbSpecifiedIDIfCompleted");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mbSpecifiedIDIfCompleted on a nil value");
			}
		}

		obj.mbSpecifiedIDIfCompleted = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRequesting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TaskMgr obj = (TaskMgr)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		obj.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsTaskListGot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TaskMgr obj = (TaskMgr)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsTaskListGot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsTaskListGot on a nil value");
			}
		}

		obj.IsTaskListGot = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NeedRefresh(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TaskMgr obj = (TaskMgr)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NeedRefresh");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NeedRefresh on a nil value");
			}
		}

		obj.NeedRefresh = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TaskScore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TaskMgr obj = (TaskMgr)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TaskScore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TaskScore on a nil value");
			}
		}

		// The int cast truncates the Lua number toward zero, so 7.9 stores 7 and -2.5 stores -2.
		obj.TaskScore = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DailyTaskTipsList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TaskMgr obj = (TaskMgr)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DailyTaskTipsList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DailyTaskTipsList on a nil value");
			}
		}

		// Slot 3 is fetched with GetNetObject given List<string> as the expected type, then cast
		// to that list type.
		obj.DailyTaskTipsList = (System.Collections.Generic.List<System.String>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.String>));
		return 0;
	}

	/// <summary>
	/// Takes self only, so Lua calls it as tm:Dispose(). CheckArgsCount compares the whole stack
	/// size, self included, with 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// Same shape as Dispose: self only, no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Initialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		obj.Initialize();
		return 0;
	}

	/// <summary>
	/// Slot 2 is an int key. Slot 3 may hold either an existing TaskCreator delegate or a plain Lua
	/// function, and each needs a different conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		TaskMgr.TaskCreator arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		// A non-function value is taken to be a .NET delegate object already and is converted with
		// GetNetObject.
		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (TaskMgr.TaskCreator)LuaScriptMgr.GetNetObject(L, 3, typeof(TaskMgr.TaskCreator));
		}
		else
		{
			// A Lua function is wrapped in a TaskCreator closure that captures the function and
			// this state L. TaskMgr can call it later like any delegate.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (int param0, int param1) =>
			{
				// BeginPCall records the stack top. The two ints are pushed, PCall runs the
				// function with 2 arguments, and PopValues collects every result above the
				// recorded top. EndPCall then restores the stack.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				object[] objs = func.PopValues(top);
				func.EndPCall(top);
				// Only the first Lua result is used, and it is cast to TaskItem.
				return (TaskItem)objs[0];
			};
		}

		obj.RegisterTask(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// The overload is chosen by stack size alone. tm:GenerateNewTask(5) gives gettop 2, self plus
	/// one int, and calls the one-argument overload. tm:GenerateNewTask(5, 2) gives 3 and calls the
	/// two-argument one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GenerateNewTask(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			TaskItem o = obj.GenerateNewTask(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			TaskItem o = obj.GenerateNewTask(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Any other count raises an error. The trailing return 0 belongs to this path, where
			// nothing is pushed.
			LuaDLL.luaL_error(L, "invalid arguments to method: TaskMgr.GenerateNewTask");
		}

		return 0;
	}

	/// <summary>
	/// Count-based dispatch as in GenerateNewTask. Two slots mean a TaskItem object in slot 2;
	/// three mean two ints for the int overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddTask(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
			TaskItem arg0 = (TaskItem)LuaScriptMgr.GetNetObject(L, 2, typeof(TaskItem));
			obj.AddTask(arg0);
			return 0;
		}
		else if (count == 3)
		{
			TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.AddTask(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: TaskMgr.AddTask");
		}

		return 0;
	}

	/// <summary>
	/// Both overloads take one argument, so the count cannot choose between them. CheckTypes, given
	/// start index 1 and the expected types, decides instead. The array form is tried first, and a
	/// value matching neither raises an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddTaskList(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TaskMgr), typeof(TaskItem[])))
		{
			TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
			TaskItem[] arg0 = LuaScriptMgr.GetArrayObject<TaskItem>(L, 2);
			obj.AddTaskList(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TaskMgr), typeof(List<TaskItem>)))
		{
			TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
			// The List<TaskItem> branch reads slot 2 with GetLuaObject and casts it. The array
			// branch above goes through GetArrayObject instead.
			List<TaskItem> arg0 = (List<TaskItem>)LuaScriptMgr.GetLuaObject(L, 2);
			obj.AddTaskList(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: TaskMgr.AddTaskList");
		}

		return 0;
	}

	/// <summary>
	/// The order of tests matters. With two slots, a TaskItem is tested before an Int32, and three
	/// slots go to the two-int overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveTask(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TaskMgr), typeof(TaskItem)))
		{
			TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
			TaskItem arg0 = (TaskItem)LuaScriptMgr.GetLuaObject(L, 2);
			obj.RemoveTask(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TaskMgr), typeof(System.Int32)))
		{
			TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
			// Once CheckTypes has matched Int32, slot 2 is read with lua_tonumber directly; 4.0
			// becomes 4.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			obj.RemoveTask(arg0);
			return 0;
		}
		else if (count == 3)
		{
			TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.RemoveTask(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: TaskMgr.RemoveTask");
		}

		return 0;
	}

	/// <summary>
	/// Exactly self plus two numbers, both truncated to int; the bool answer is the one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainsID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.ContainsID(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 has to convert to List&lt;VirtualItem&gt;; nothing is returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReceiveRewards(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		List<VirtualItem> arg0 = (List<VirtualItem>)LuaScriptMgr.GetNetObject(L, 2, typeof(List<VirtualItem>));
		obj.ReceiveRewards(arg0);
		return 0;
	}

	/// <summary>
	/// The int in slot 2 selects the list, and the resulting TaskItem array goes back through
	/// PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTaskList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		TaskItem[] o = obj.GetTaskList(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// The two overloads also differ in result type. tm:GetTask(id) pushes a List&lt;TaskItem&gt;,
	/// while tm:GetTask(a, b) pushes a single TaskItem, so Lua callers must expect the shape that
	/// matches their argument count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTask(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Collections.Generic.List<TaskItem> o = obj.GetTask(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			TaskItem o = obj.GetTask(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: TaskMgr.GetTask");
		}

		return 0;
	}

	/// <summary>
	/// Self only; the Boolean array result goes out through PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTaskGuideInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		Boolean[] o = obj.GetTaskGuideInfo();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllTaskGuide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		bool o = obj.GetAllTaskGuide();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Builds the same delegate bridge as RegisterTask, but for CoreEvent.EventCallback. A Lua
	/// function is wrapped so that each call pushes the CoreEvent as an object and runs the
	/// function with one argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddTaskListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CoreEvent.EventCallback arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (CoreEvent.EventCallback)LuaScriptMgr.GetNetObject(L, 3, typeof(CoreEvent.EventCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (CoreEvent param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				// EndPCall runs without PopValues, so any values the Lua listener returns are
				// ignored; the callback returns void.
				func.EndPCall(top);
			};
		}

		obj.AddTaskListener(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Converts slot 3 exactly as AddTaskListener does, either an existing delegate or a freshly
	/// built closure around the Lua function, before passing it on.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveTaskListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CoreEvent.EventCallback arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (CoreEvent.EventCallback)LuaScriptMgr.GetNetObject(L, 3, typeof(CoreEvent.EventCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (CoreEvent param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.RemoveTaskListener(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Slot 2 is converted to CoreEvent and handed to TaskMgr for dispatch; nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DispatchTaskEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		CoreEvent arg0 = (CoreEvent)LuaScriptMgr.GetNetObject(L, 2, typeof(CoreEvent));
		obj.DispatchTaskEvent(arg0);
		return 0;
	}

	/// <summary>
	/// The int that TaskMgr returns is passed back as one Lua number; this wrapper attaches no
	/// meaning to it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestTaskList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		int o = obj.RequestTaskList();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Needs a TaskItem object in slot 2 and a number in slot 3, which is truncated to int; pushes
	/// TaskMgr's int result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestTaskReward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		TaskItem arg0 = (TaskItem)LuaScriptMgr.GetNetObject(L, 2, typeof(TaskItem));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.RequestTaskReward(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is read with GetUnityObject as a UnityEngine.Transform.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		obj.SetPage(arg0);
		return 0;
	}

	/// <summary>
	/// One int in, TaskMgr's int result out, pushed as a single value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGetAllTaskReward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.RequestGetAllTaskReward(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Self only; unlike the other Request calls it pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGetTaskScoreState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		obj.RequestGetTaskScoreState();
		return 0;
	}

	/// <summary>
	/// Same shape as RequestGetAllTaskReward: one truncated int argument and an int result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGetTaskScoreBoxReward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.RequestGetTaskScoreBoxReward(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes one int and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestIfTaskCompleted(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestIfTaskCompleted(arg0);
		return 0;
	}

	/// <summary>
	/// The string from TaskMgr is pushed as the one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSceneInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetSceneInfo(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One int argument, no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSort(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.TaskSort(arg0);
		return 0;
	}

	/// <summary>
	/// Self only, no arguments and no result; SetGoldTask and RemoveAllDailyTask below share this
	/// shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddNotActiveTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		obj.AddNotActiveTask();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGoldTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		obj.SetGoldTask();
		return 0;
	}

	/// <summary>
	/// Slot 2 is read as a Lua string with GetLuaString and passed on unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDailyTaskTipsList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetDailyTaskTipsList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAllDailyTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskMgr obj = (TaskMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TaskMgr");
		obj.RemoveAllDailyTask();
		return 0;
	}
}
