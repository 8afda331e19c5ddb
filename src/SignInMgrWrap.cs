/// <summary>
/// Exposes the SignInMgr class to Lua scripts through LuaScriptMgr, so scripts can create
/// instances, call their methods and read or write their fields. Register has to run against a Lua
/// state before any script uses the global "SignInMgr" table, because it is what pairs each
/// Lua-visible name with one of the static callbacks below. Each callback follows the Lua
/// C-function convention. It reads its arguments from the stack L, where index 1 holds the
/// SignInMgr instance, forwards the call to that instance, and returns how many values it pushed
/// back. Only mbItemListGot, IsRequesting and Chest accept writes, and the four State_ fields are
/// fixed numbers that never touch an instance. The only state this wrapper keeps is the static
/// classType.
/// </summary>
public class SignInMgrWrap
{
	public SignInMgrWrap(){}

	public static void Register(System.IntPtr L)
	{
		// Each entry pairs the name a script uses with the callback that services it; "New" is
		// routed to _CreateSignInMgr, so scripts construct with SignInMgr.New() rather than a name
		// matching the C# constructor.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("GetSignIn", GetSignIn),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("ReSetSignedState", ReSetSignedState),
			new LuaMethod("RequestSignInInfo", RequestSignInInfo),
			new LuaMethod("RequestSignIn", RequestSignIn),
			new LuaMethod("RequestSignInPrize", RequestSignInPrize),
			new LuaMethod("New", _CreateSignInMgr),
			new LuaMethod("GetClassType", GetClassType)
		};
		// Each field entry supplies a getter and a setter callback; entries with null as the
		// setter register no write callback, so from Lua they can only be read.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("State_CanSign", get_State_CanSign, null),
			new LuaField("State_Signed", get_State_Signed, null),
			new LuaField("State_CanNotSign", get_State_CanNotSign, null),
			new LuaField("State_CanSignAgain", get_State_CanSignAgain, null),
			new LuaField("mbItemListGot", get_mbItemListGot, set_mbItemListGot),
			new LuaField("IsRequesting", get_IsRequesting, set_IsRequesting),
			new LuaField("Chest", get_Chest, set_Chest),
			new LuaField("OpenData", get_OpenData, null),
			new LuaField("SignInList", get_SignInList, null),
			new LuaField("Sign_days", get_Sign_days, null),
			new LuaField("Sign_again_days", get_Sign_again_days, null),
			new LuaField("Chest_days", get_Chest_days, null),
			new LuaField("Time", get_Time, null),
			new LuaField("TodaySigned", get_TodaySigned, null),
			new LuaField("GetInfoMonth", get_GetInfoMonth, null),
			new LuaField("Sign_again_cnt", get_Sign_again_cnt, null),
			new LuaField("ItemType", get_ItemType, null),
			new LuaField("ItemId", get_ItemId, null),
			new LuaField("ItemNum", get_ItemNum, null),
			new LuaField("Credits", get_Credits, null)
		};
		// Both tables must be fully built before this call, since RegisterLib receives them as its
		// arguments; typeof(object) is passed as the base type of the registered class.
		LuaScriptMgr.RegisterLib(L, "SignInMgr", typeof(SignInMgr), methods, fields, typeof(object));
	}

	/// <summary>
	/// Every callback is a static method marked with MonoPInvokeCallback so it can be handed to the
	/// native Lua library as a function pointer on ahead-of-time compiled Mono targets.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSignInMgr(System.IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which here is the argument count:
		// SignInMgr.New() gives 0 and builds an instance, while SignInMgr.New(5) gives 1 and falls
		// through to the error.
		if (LuaInterface.LuaDLL.lua_gettop(L) == 0)
		{
			SignInMgr obj = new SignInMgr();
			// PushObject places the new instance on the stack, and returning 1 tells Lua that one
			// result is waiting there.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// Any argument at all is rejected, because the only constructor exposed takes none.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SignInMgr.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached System.Type rather than calling typeof on each request; no arguments
		// are read, so it works with or without an instance on the stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_State_CanSign(System.IntPtr L)
	{
		// The State_ getters ignore the stack entirely and push a literal: 0 here, then 1, 2 and 4
		// for the next three, so a script sees these exact numbers whatever instance it reads them
		// through.
		LuaScriptMgr.Push(L, 0);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_State_Signed(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 1);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_State_CanNotSign(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_State_CanSignAgain(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 4);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mbItemListGot(System.IntPtr L)
	{
		// Index 1 is the object being indexed; GetLuaObject yields null both for a nil receiver
		// and for a plain Lua table that is not a wrapped SignInMgr, and the checks below tell
		// those two cases apart.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			// A table at index 1 means the script indexed an ordinary table, so the message
			// reports an unknown member; any other type, most commonly nil, produces the nil-index
			// message instead.
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mbItemListGot");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mbItemListGot on a nil value");
			}
		}

		// Push is the overload chosen for the plain bool value; the getters for other member types
		// below pick PushObject or PushValue instead.
		LuaScriptMgr.Push(L, obj.mbItemListGot);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsRequesting(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		// Same receiver check as mbItemListGot; only the member name inside the messages differs.
		LuaScriptMgr.Push(L, obj.IsRequesting);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Chest(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Chest");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Chest on a nil value");
			}
		}

		// Chest is a List of BoxData, so PushObject hands the list to Lua as a wrapped object
		// reference rather than copying it into a Lua table.
		LuaScriptMgr.PushObject(L, obj.Chest);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_OpenData(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name OpenData");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index OpenData on a nil value");
			}
		}

		// OpenData is pushed with PushValue, unlike the list members, which use PushObject.
		LuaScriptMgr.PushValue(L, obj.OpenData);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SignInList(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SignInList");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SignInList on a nil value");
			}
		}

		// The list is pushed as a wrapped object, so a script reading it sees the instance's list
		// rather than a Lua table built from it.
		LuaScriptMgr.PushObject(L, obj.SignInList);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Sign_days(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Sign_days");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Sign_days on a nil value");
			}
		}

		// Sign_days, Sign_again_days and Chest_days are all pushed with PushObject, in the same
		// way as SignInList.
		LuaScriptMgr.PushObject(L, obj.Sign_days);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Sign_again_days(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Sign_again_days");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Sign_again_days on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.Sign_again_days);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Chest_days(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Chest_days");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Chest_days on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.Chest_days);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Time(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Time");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Time on a nil value");
			}
		}

		// Time, TodaySigned, GetInfoMonth and the remaining scalar members go through the
		// overloaded Push, whose overload is picked from the member's declared C# type.
		LuaScriptMgr.Push(L, obj.Time);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TodaySigned(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name TodaySigned");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index TodaySigned on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TodaySigned);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GetInfoMonth(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name GetInfoMonth");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index GetInfoMonth on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.GetInfoMonth);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Sign_again_cnt(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Sign_again_cnt");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Sign_again_cnt on a nil value");
			}
		}

		// Sign_again_cnt has no setter registered, so scripts can read this count but cannot
		// assign it.
		LuaScriptMgr.Push(L, obj.Sign_again_cnt);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ItemType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ItemType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ItemType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ItemType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ItemId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ItemId");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ItemId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ItemId);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ItemNum(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ItemNum");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ItemNum on a nil value");
			}
		}

		// ItemType, ItemId, ItemNum and Credits follow the identical read-only pattern, each
		// exposing one member of the instance.
		LuaScriptMgr.Push(L, obj.ItemNum);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Credits(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Credits");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Credits on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Credits);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mbItemListGot(System.IntPtr L)
	{
		// For a field assignment Lua passes the object at index 1, the field name at index 2 and
		// the new value at index 3, which is why the value is read from 3 below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mbItemListGot");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mbItemListGot on a nil value");
			}
		}

		// GetBoolean converts the value at index 3 for the bool field; nothing is pushed, so the
		// setter returns 0 results.
		obj.mbItemListGot = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsRequesting(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		// IsRequesting is writable from Lua, so a script can set or clear this flag directly on
		// the instance.
		obj.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Chest(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInMgr obj = (SignInMgr)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Chest");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Chest on a nil value");
			}
		}

		// GetNetObject is told the expected type, List of BoxData; the result is then cast to that
		// type before it replaces the instance's Chest list.
		obj.Chest = (System.Collections.Generic.List<BoxData>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<BoxData>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSignIn(System.IntPtr L)
	{
		// The count includes the receiver: index 1 is the instance and index 2 the number, so
		// obj:GetSignIn(3) passes this check while obj:GetSignIn() does not.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf extracts the instance at index 1 and is given the class name
		// "SignInMgr", which the library can use when reporting a wrong receiver.
		SignInMgr obj = (SignInMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SignInMgr");
		// Lua numbers arrive as doubles, and the explicit Int32 cast truncates toward zero, so 3.7
		// becomes 3 and -2.5 becomes -2 before the index reaches GetSignIn.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		SignInItem o = obj.GetSignIn(arg0);
		// The SignInItem is pushed as a wrapped object and 1 is returned so the script receives it
		// as the call's result.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L)
	{
		// Only the receiver is allowed: obj:Dispose() passes, while any extra argument makes the
		// count 2 and fails the check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SignInMgr obj = (SignInMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SignInMgr");
		obj.Dispose();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ReSetSignedState(System.IntPtr L)
	{
		// Takes the receiver only and returns nothing to Lua; the reset itself happens inside
		// SignInMgr.ReSetSignedState.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SignInMgr obj = (SignInMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SignInMgr");
		obj.ReSetSignedState();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestSignInInfo(System.IntPtr L)
	{
		// Forwards to RequestSignInInfo with no arguments and pushes no result, so a script gets
		// nothing back from this call directly.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SignInMgr obj = (SignInMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SignInMgr");
		obj.RequestSignInInfo();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestSignIn(System.IntPtr L)
	{
		// Exactly two values are required, the receiver and one number, which is truncated to
		// Int32 in the same way as in GetSignIn.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SignInMgr obj = (SignInMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SignInMgr");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestSignIn(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestSignInPrize(System.IntPtr L)
	{
		// Same shape as RequestSignIn: the receiver plus one number converted to Int32, with no
		// value pushed back to the script.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SignInMgr obj = (SignInMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SignInMgr");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestSignInPrize(arg0);
		return 0;
	}

	/// <summary>
	/// Computed once when the class is initialized and returned by GetClassType.
	/// </summary>
	static System.Type classType = typeof(SignInMgr);
}
