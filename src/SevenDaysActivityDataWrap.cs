/*
 * Exposes SevenDaysActivityData to Lua scripts. Register builds five callable methods and nine
 * fields, binds each to a static callback here, and hands them to LuaScriptMgr.RegisterLib under
 * the Lua name SevenDaysActivityData. Each callback reads its arguments from the Lua stack, with
 * the target object at index 1, converts Lua numbers to the C# types the data class uses, and
 * forwards the call or member access. It returns how many results it pushed. Register has to run
 * before Lua code can use any of these names.
 */
using LuaInterface;

public class SevenDaysActivityDataWrap
{
	/// <summary>
	/// One cached delegate per callback. Holding them in static fields keeps each delegate
	/// referenced while the class is loaded, and repeated Register calls reuse them instead of
	/// allocating new ones.
	/// </summary>
	private static LuaInterface.LuaCSFunction disposeFunction;
	private static LuaInterface.LuaCSFunction requestGetSevenDaysWelfareFunction;
	private static LuaInterface.LuaCSFunction requestBuySevenDaysGiftFunction;
	private static LuaInterface.LuaCSFunction createFunction;
	private static LuaInterface.LuaCSFunction getClassTypeFunction;
	private static LuaInterface.LuaCSFunction getActivityQuestTypeFunction;
	private static LuaInterface.LuaCSFunction getStateCanSignFunction;
	private static LuaInterface.LuaCSFunction getInfoGotFunction;
	private static LuaInterface.LuaCSFunction getShowTaskIDsFunction;
	private static LuaInterface.LuaCSFunction getIsRequestingFunction;
	private static LuaInterface.LuaCSFunction getSevenDayInfosFunction;
	private static LuaInterface.LuaCSFunction getCalculationEndTimeFunction;
	private static LuaInterface.LuaCSFunction getStartTimeFunction;
	private static LuaInterface.LuaCSFunction getOpenDayFunction;
	private static LuaInterface.LuaCSFunction setInfoGotFunction;
	private static LuaInterface.LuaCSFunction setIsRequestingFunction;
	private static LuaInterface.LuaCSFunction setSevenDayInfosFunction;
	private static LuaInterface.LuaCSFunction setStartTimeFunction;
	private static LuaInterface.LuaCSFunction setOpenDayFunction;

	/// <summary>
	/// Fills each slot by reference, creating its delegate only if the cached field is still null,
	/// then registers both arrays in one RegisterLib call with object as the base type.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Five slots: Dispose, the two request calls, the constructor exposed as New, and
		// GetClassType. Resizing this array must match the number of slots filled below.
		LuaMethod[] methods = new LuaMethod[5];
		ref LuaMethod disposeSlot = ref methods[0];
		string disposeName = "Dispose";

		if (disposeFunction == null)
		{
			disposeFunction = new LuaCSFunction(SevenDaysActivityDataWrap.Dispose);
		}

		disposeSlot = new LuaMethod(disposeName, disposeFunction);
		ref LuaMethod requestGetSevenDaysWelfareSlot = ref methods[1];
		string requestGetSevenDaysWelfareName = "RequestGetSevenDaysWelfare";

		if (requestGetSevenDaysWelfareFunction == null)
		{
			requestGetSevenDaysWelfareFunction = new LuaCSFunction(SevenDaysActivityDataWrap.RequestGetSevenDaysWelfare);
		}

		requestGetSevenDaysWelfareSlot = new LuaMethod(requestGetSevenDaysWelfareName, requestGetSevenDaysWelfareFunction);
		ref LuaMethod requestBuySevenDaysGiftSlot = ref methods[2];
		string requestBuySevenDaysGiftName = "RequestBuySevenDaysGift";

		if (requestBuySevenDaysGiftFunction == null)
		{
			requestBuySevenDaysGiftFunction = new LuaCSFunction(SevenDaysActivityDataWrap.RequestBuySevenDaysGift);
		}

		requestBuySevenDaysGiftSlot = new LuaMethod(requestBuySevenDaysGiftName, requestBuySevenDaysGiftFunction);
		ref LuaMethod createSlot = ref methods[3];
		// Lua code builds instances with SevenDaysActivityData.New(...), which lands in
		// _CreateSevenDaysActivityData.
		string createName = "New";

		if (createFunction == null)
		{
			createFunction = new LuaCSFunction(SevenDaysActivityDataWrap._CreateSevenDaysActivityData);
		}

		createSlot = new LuaMethod(createName, createFunction);
		ref LuaMethod getClassTypeSlot = ref methods[4];
		string getClassTypeName = "GetClassType";

		if (getClassTypeFunction == null)
		{
			getClassTypeFunction = new LuaCSFunction(SevenDaysActivityDataWrap.GetClassType);
		}

		getClassTypeSlot = new LuaMethod(getClassTypeName, getClassTypeFunction);
		// Nine fields. Five get both a getter and a setter (mbInfoGot, IsRequesting,
		// SevenDayInfos, StartTime, OpenDay). The other four are registered with a null setter.
		LuaField[] fields = new LuaField[9];
		ref LuaField activityQuestTypeSlot = ref fields[0];
		string activityQuestTypeName = "activity_quest_type";

		if (getActivityQuestTypeFunction == null)
		{
			getActivityQuestTypeFunction = new LuaCSFunction(SevenDaysActivityDataWrap.get_activity_quest_type);
		}

		// Registered with a null setter, so Lua is given only a getter for this name.
		activityQuestTypeSlot = new LuaField(activityQuestTypeName, getActivityQuestTypeFunction, null);
		ref LuaField stateCanSignSlot = ref fields[1];
		string stateCanSignName = "State_CanSign";

		if (getStateCanSignFunction == null)
		{
			getStateCanSignFunction = new LuaCSFunction(SevenDaysActivityDataWrap.get_State_CanSign);
		}

		stateCanSignSlot = new LuaField(stateCanSignName, getStateCanSignFunction, null);
		ref LuaField infoGotSlot = ref fields[2];
		string infoGotName = "mbInfoGot";

		if (getInfoGotFunction == null)
		{
			getInfoGotFunction = new LuaCSFunction(SevenDaysActivityDataWrap.get_mbInfoGot);
		}

		LuaCSFunction getInfoGot = getInfoGotFunction;

		if (setInfoGotFunction == null)
		{
			setInfoGotFunction = new LuaCSFunction(SevenDaysActivityDataWrap.set_mbInfoGot);
		}

		// Read-write field: the getter and setter delegates are paired under the same Lua name.
		infoGotSlot = new LuaField(infoGotName, getInfoGot, setInfoGotFunction);
		ref LuaField showTaskIDsSlot = ref fields[3];
		string showTaskIDsName = "ShowTaskIDs";

		if (getShowTaskIDsFunction == null)
		{
			getShowTaskIDsFunction = new LuaCSFunction(SevenDaysActivityDataWrap.get_ShowTaskIDs);
		}

		showTaskIDsSlot = new LuaField(showTaskIDsName, getShowTaskIDsFunction, null);
		ref LuaField isRequestingSlot = ref fields[4];
		string isRequestingName = "IsRequesting";

		if (getIsRequestingFunction == null)
		{
			getIsRequestingFunction = new LuaCSFunction(SevenDaysActivityDataWrap.get_IsRequesting);
		}

		LuaCSFunction getIsRequesting = getIsRequestingFunction;

		if (setIsRequestingFunction == null)
		{
			setIsRequestingFunction = new LuaCSFunction(SevenDaysActivityDataWrap.set_IsRequesting);
		}

		isRequestingSlot = new LuaField(isRequestingName, getIsRequesting, setIsRequestingFunction);
		ref LuaField sevenDayInfosSlot = ref fields[5];
		string sevenDayInfosName = "SevenDayInfos";

		if (getSevenDayInfosFunction == null)
		{
			getSevenDayInfosFunction = new LuaCSFunction(SevenDaysActivityDataWrap.get_SevenDayInfos);
		}

		LuaCSFunction getSevenDayInfos = getSevenDayInfosFunction;

		if (setSevenDayInfosFunction == null)
		{
			setSevenDayInfosFunction = new LuaCSFunction(SevenDaysActivityDataWrap.set_SevenDayInfos);
		}

		sevenDayInfosSlot = new LuaField(sevenDayInfosName, getSevenDayInfos, setSevenDayInfosFunction);
		ref LuaField calculationEndTimeSlot = ref fields[6];
		string calculationEndTimeName = "CalculationEndTime";

		if (getCalculationEndTimeFunction == null)
		{
			getCalculationEndTimeFunction = new LuaCSFunction(SevenDaysActivityDataWrap.get_CalculationEndTime);
		}

		calculationEndTimeSlot = new LuaField(calculationEndTimeName, getCalculationEndTimeFunction, null);
		ref LuaField startTimeSlot = ref fields[7];
		string startTimeName = "StartTime";

		if (getStartTimeFunction == null)
		{
			getStartTimeFunction = new LuaCSFunction(SevenDaysActivityDataWrap.get_StartTime);
		}

		LuaCSFunction getStartTime = getStartTimeFunction;

		if (setStartTimeFunction == null)
		{
			setStartTimeFunction = new LuaCSFunction(SevenDaysActivityDataWrap.set_StartTime);
		}

		startTimeSlot = new LuaField(startTimeName, getStartTime, setStartTimeFunction);
		ref LuaField openDaySlot = ref fields[8];
		string openDayName = "OpenDay";

		if (getOpenDayFunction == null)
		{
			getOpenDayFunction = new LuaCSFunction(SevenDaysActivityDataWrap.get_OpenDay);
		}

		LuaCSFunction getOpenDay = getOpenDayFunction;

		if (setOpenDayFunction == null)
		{
			setOpenDayFunction = new LuaCSFunction(SevenDaysActivityDataWrap.set_OpenDay);
		}

		openDaySlot = new LuaField(openDayName, getOpenDay, setOpenDayFunction);
		// The Lua name, the C# type, both arrays and the base type are all handed over at once, so
		// every slot filled above must be non-null by this point.
		LuaScriptMgr.RegisterLib(L, "SevenDaysActivityData", typeof(SevenDaysActivityData), methods, fields, typeof(object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSevenDaysActivityData(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// With no arguments, the parameterless constructor runs and the new object is pushed as
		// the single result.
		if (count == 0)
		{
			SevenDaysActivityData o = new SevenDaysActivityData();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 1)
		{
			// The Lua number is cast to long, which truncates toward zero. For example, 1700.9
			// becomes 1700 before it reaches the constructor.
			long startTime = (long)LuaScriptMgr.GetNumber(L, 1);
			SevenDaysActivityData o = new SevenDaysActivityData(startTime);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Two or more arguments match no constructor. In standard Lua, luaL_error raises an
			// error and does not return.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SevenDaysActivityData.New");
		}

		// Reached only if luaL_error returns. It reports zero results.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Pushes the static classType field, which is set once when the type initializes, so every
		// call returns the same Type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_activity_quest_type(System.IntPtr L)
	{
		// Pushes the fixed number 3 without reading any instance, so the value is identical for
		// every object and for the class itself.
		LuaScriptMgr.Push(L, 3);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_State_CanSign(System.IntPtr L)
	{
		// Like activity_quest_type, this pushes a fixed number (0) and ignores the stack contents.
		LuaScriptMgr.Push(L, 0);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mbInfoGot(System.IntPtr L)
	{
		// Index 1 holds the object being read. GetLuaObject gives null when that slot holds no
		// SevenDaysActivityData.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SevenDaysActivityData obj = (SevenDaysActivityData)o;

		// The null check is shared by every getter and setter below. It only selects which error
		// message to raise.
		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			// A table at index 1 means the field name was looked up on something that is not a
			// wrapped instance, for example the class table itself. Any other type, such as nil,
			// gets the "nil value" message.
			if (lt == LuaTypes.LUA_TTABLE)
			{
				// luaL_error does not return in standard Lua, so the field access below runs only
				// when obj is non-null.
				LuaDLL.luaL_error(L, "unknown member name mbInfoGot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mbInfoGot on a nil value");
			}
		}

		// The bool value is pushed, so Lua receives a boolean rather than a reference to the
		// object.
		LuaScriptMgr.Push(L, obj.mbInfoGot);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ShowTaskIDs(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SevenDaysActivityData obj = (SevenDaysActivityData)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowTaskIDs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowTaskIDs on a nil value");
			}
		}

		// Uses PushObject, unlike the plain Push used for the bool and number fields, so the value
		// reaches Lua through the object path.
		LuaScriptMgr.PushObject(L, obj.ShowTaskIDs);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsRequesting(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SevenDaysActivityData obj = (SevenDaysActivityData)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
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

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SevenDayInfos(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SevenDaysActivityData obj = (SevenDaysActivityData)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SevenDayInfos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SevenDayInfos on a nil value");
			}
		}

		// Uses PushArray, so Lua receives the array as a whole value.
		LuaScriptMgr.PushArray(L, obj.SevenDayInfos);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_CalculationEndTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SevenDaysActivityData obj = (SevenDaysActivityData)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CalculationEndTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CalculationEndTime on a nil value");
			}
		}

		// Uses PushValue rather than Push or PushObject for this member.
		LuaScriptMgr.PushValue(L, obj.CalculationEndTime);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_StartTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SevenDaysActivityData obj = (SevenDaysActivityData)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.StartTime);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OpenDay(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SevenDaysActivityData obj = (SevenDaysActivityData)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OpenDay");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OpenDay on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.OpenDay);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mbInfoGot(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SevenDaysActivityData obj = (SevenDaysActivityData)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mbInfoGot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mbInfoGot on a nil value");
			}
		}

		// Index 3 holds the assigned value, following Lua's __newindex order of object, key,
		// value. Returns 0 because an assignment yields no results.
		obj.mbInfoGot = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_IsRequesting(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SevenDaysActivityData obj = (SevenDaysActivityData)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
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

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SevenDayInfos(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SevenDaysActivityData obj = (SevenDaysActivityData)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SevenDayInfos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SevenDayInfos on a nil value");
			}
		}

		// The value at index 3 is converted to a SevenDaysItem array by GetArrayObject, and the
		// result replaces the whole SevenDayInfos reference.
		obj.SevenDayInfos = LuaScriptMgr.GetArrayObject<SevenDaysItem>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_StartTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SevenDaysActivityData obj = (SevenDaysActivityData)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartTime on a nil value");
			}
		}

		// The Lua number is cast to long, truncating toward zero: 12.99 is stored as 12.
		obj.StartTime = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_OpenDay(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SevenDaysActivityData obj = (SevenDaysActivityData)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OpenDay");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OpenDay on a nil value");
			}
		}

		// The Lua number is cast to int, truncating toward zero: 3.7 is stored as 3 and -3.7 as
		// -3.
		obj.OpenDay = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Dispose(System.IntPtr L)
	{
		// Expects exactly one argument, the receiver. CheckArgsCount runs before the object is
		// fetched.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf is given the Lua type name along with index 1 to fetch the receiver.
		// Dispose then pushes nothing and returns 0 results.
		SevenDaysActivityData obj = (SevenDaysActivityData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SevenDaysActivityData");
		obj.Dispose();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RequestGetSevenDaysWelfare(System.IntPtr L)
	{
		// Two stack slots are required: the receiver at 1 and one number at 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SevenDaysActivityData obj = (SevenDaysActivityData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SevenDaysActivityData");
		// The number is cast to int, truncating toward zero, before being forwarded. The call
		// yields no results to Lua.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestGetSevenDaysWelfare(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RequestBuySevenDaysGift(System.IntPtr L)
	{
		// Three stack slots are required: the receiver plus two numbers, each truncated to int in
		// the same way.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SevenDaysActivityData obj = (SevenDaysActivityData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SevenDaysActivityData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Unlike RequestGetSevenDaysWelfare, this call returns an int. It is pushed back, so the
		// callback reports one result.
		int o = obj.RequestBuySevenDaysGift(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Initialized once when the type initializes and read only by GetClassType.
	/// </summary>
	private static System.Type classType = typeof(SevenDaysActivityData);
}
