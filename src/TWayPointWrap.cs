/// <summary>
/// Exposes TWayPoint to Lua as the library TWayPoint, derived from MonoBehaviour, with six
/// read-write fields and only New, GetClassType and __eq as methods. Every field accessor follows
/// one pattern: fetch the object behind stack index 1, report a Lua error if it resolves to null,
/// then read or write the member. Getters push one value and return 1; setters take the new value
/// from stack index 3 and return 0. Register must run against the Lua state before any of this is
/// reachable.
/// </summary>
public class TWayPointWrap {
	public TWayPointWrap () { }
	public static void Register (System.IntPtr L) {
		LuaMethod[] methods = new LuaMethod[3] {new LuaMethod ("New", _CreateTWayPoint), new LuaMethod ("GetClassType", GetClassType), new LuaMethod ("__eq", Lua_Eq), };
		// Each LuaField pairs a getter with a setter under the name scripts use, so all six fields
		// are both readable and writable from Lua.
		LuaField[] fields = new LuaField[6] {new LuaField ("inType", get_inType, set_inType), new LuaField ("outType", get_outType, set_outType), new LuaField ("duration", get_duration, set_duration), new LuaField ("WayPoints", get_WayPoints, set_WayPoints), new LuaField ("Length", get_Length, set_Length), new LuaField ("LineLength", get_LineLength, set_LineLength), };
		LuaScriptMgr.RegisterLib (L, "TWayPoint", typeof(TWayPoint), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int _CreateTWayPoint (System.IntPtr L) {
		// TWayPoint cannot be created from Lua; New only raises an error.
		LuaInterface.LuaDLL.luaL_error (L, "TWayPoint class does not have a constructor function");
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int GetClassType (System.IntPtr L) {
		// Returns the System.Type stored in classType as one value.
		LuaScriptMgr.Push (L, classType);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int get_inType (System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		TWayPoint obj = (TWayPoint)o;
		// A null here means stack index 1 did not resolve to an object; a Lua table gets the
		// unknown-member message and any other value, such as nil, gets the nil-index message.
		// Every accessor below opens with the same check.
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name inType");
			} else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index inType on a nil value");
			}
		}
		// Pushes the TWayPoint.TWayPointType value; set_inType converts incoming values to that
		// same type.
		LuaScriptMgr.Push (L, obj.inType);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int get_outType (System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		TWayPoint obj = (TWayPoint)o;
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name outType");
			} else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index outType on a nil value");
			}
		}
		// Pushed the same way as inType, with set_outType converting to the same enum type.
		LuaScriptMgr.Push (L, obj.outType);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int get_duration (System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		TWayPoint obj = (TWayPoint)o;
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name duration");
			} else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index duration on a nil value");
			}
		}
		// Pushed as a Lua number; set_duration narrows incoming numbers to float.
		LuaScriptMgr.Push (L, obj.duration);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int get_WayPoints (System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		TWayPoint obj = (TWayPoint)o;
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name WayPoints");
			} else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index WayPoints on a nil value");
			}
		}
		// Uses PushArray rather than Push because WayPoints is an array of
		// TWayPoint.TWayPointItem, which set_WayPoints reads back with GetArrayObject.
		LuaScriptMgr.PushArray (L, obj.WayPoints);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int get_Length (System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		TWayPoint obj = (TWayPoint)o;
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name Length");
			} else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index Length on a nil value");
			}
		}
		// Length is read as stored; nothing here derives it from WayPoints.
		LuaScriptMgr.Push (L, obj.Length);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int get_LineLength (System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		TWayPoint obj = (TWayPoint)o;
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name LineLength");
			} else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index LineLength on a nil value");
			}
		}
		LuaScriptMgr.Push (L, obj.LineLength);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int set_inType (System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		TWayPoint obj = (TWayPoint)o;
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name inType");
			} else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index inType on a nil value");
			}
		}
		// Lua calls a setter with the object, the key and the new value, so the value sits at
		// stack index 3; GetNetObject converts it to TWayPoint.TWayPointType before the cast.
		obj.inType = (TWayPoint.TWayPointType)LuaScriptMgr.GetNetObject (L, 3, typeof (TWayPoint.TWayPointType));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int set_outType (System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		TWayPoint obj = (TWayPoint)o;
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name outType");
			} else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index outType on a nil value");
			}
		}
		// Same conversion as set_inType, reading the value at stack index 3.
		obj.outType = (TWayPoint.TWayPointType)LuaScriptMgr.GetNetObject (L, 3, typeof (TWayPoint.TWayPointType));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int set_duration (System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		TWayPoint obj = (TWayPoint)o;
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name duration");
			} else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index duration on a nil value");
			}
		}
		// The Lua number is cast to float, so precision beyond float is lost; no range check is
		// applied.
		obj.duration = (float)LuaScriptMgr.GetNumber (L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int set_WayPoints (System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		TWayPoint obj = (TWayPoint)o;
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name WayPoints");
			} else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index WayPoints on a nil value");
			}
		}
		// Replaces the whole WayPoints array with one converted from the Lua value at index 3;
		// existing items are not merged or updated in place.
		obj.WayPoints = LuaScriptMgr.GetArrayObject<TWayPoint.TWayPointItem> (L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int set_Length (System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		TWayPoint obj = (TWayPoint)o;
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name Length");
			} else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index Length on a nil value");
			}
		}
		// Length is written directly; nothing here recalculates it from WayPoints or keeps it in
		// step with LineLength.
		obj.Length = (float)LuaScriptMgr.GetNumber (L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int set_LineLength (System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		TWayPoint obj = (TWayPoint)o;
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type (L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error (L, "unknown member name LineLength");
			} else {
				LuaInterface.LuaDLL.luaL_error (L, "attempt to index LineLength on a nil value");
			}
		}
		// Like set_Length, the value is cast to float and stored as given, with no range check.
		obj.LineLength = (float)LuaScriptMgr.GetNumber (L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int Lua_Eq (System.IntPtr L) {
		// Both operands go through as, so any value that is not a UnityEngine.Object becomes null,
		// and two such values compare equal. The comparison uses UnityEngine.Object's own ==
		// operator rather than plain reference identity.
		LuaScriptMgr.CheckArgsCount (L, 2);
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject (L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject (L, 2) as UnityEngine.Object;
		bool o = left == right;
		LuaScriptMgr.Push (L, o);
		return 1;
	}
	/// <summary>
	/// Set once and pushed by GetClassType on each call.
	/// </summary>
	static System.Type classType = typeof (TWayPoint);
}
