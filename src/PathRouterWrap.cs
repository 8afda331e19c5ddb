/*
 * Exposes PathRouter components to Lua as the library "PathRouter": Register passes the method
 * table and the PathCurve accessors to LuaScriptMgr.RegisterLib with MonoBehaviour as the base
 * type. Each callback reads its arguments from the Lua stack, with the router at slot 1, calls the
 * matching PathRouter member and returns the number of values it pushed, as Lua C functions do.
 * New only raises an error, so Lua code can only use routers it gets from elsewhere.
 */
using System;
using LuaInterface;
using UnityEngine;

public class PathRouterWrap {
    /// <summary>
    /// Each name here is bound to a static callback below; the "__eq" entry makes Lua's == operator
    /// on two wrapped objects run Lua_Eq.
    /// </summary>
    private static LuaMethod[] LuaMethods = new LuaMethod[] {
		new LuaMethod("EvalPosition", EvalPosition),
		new LuaMethod("EvalTangent", EvalTangent),
		new LuaMethod("EvalPositionTangent", EvalPositionTangent),
		new LuaMethod("EvalCurveFrame", EvalCurveFrame),
		new LuaMethod("MoveForward", MoveForward),
		new LuaMethod("MoveBack", MoveBack),
		new LuaMethod("Move", Move),
		new LuaMethod("New", _CreatePathRouter),
		new LuaMethod("GetClassType", GetClassType),
        new LuaMethod("__eq", Lua_Eq),
	};

    /// <summary>
    /// PathCurve is the only exposed field and has both a getter and a setter.
    /// </summary>
    private static LuaField[] LuaFields = new LuaField[] {
		new LuaField("PathCurve", get_PathCurve, set_PathCurve),
	};

    public static void Register(IntPtr L) {
        LuaScriptMgr.RegisterLib(L, "PathRouter", typeof(PathRouter), LuaMethods, LuaFields, typeof(MonoBehaviour));
    }

    /// <summary>
    /// luaL_error raises a Lua error and does not return, so the trailing return 0 is never reached
    /// and every call to PathRouter.New fails.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreatePathRouter(IntPtr L) {
        LuaDLL.luaL_error(L, "PathRouter class does not have a constructor function");
        return 0;
    }

    static Type classType = typeof(PathRouter);

    /// <summary>
    /// Pushes the cached System.Type as the single result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L) {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// A null object at slot 1 means either a table that lacks this member or a nil value, and each
    /// case gets its own error text; because luaL_error does not return, obj is never dereferenced
    /// while null.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PathCurve(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PathRouter obj = (PathRouter)o;
        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);
            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name PathCurve");
            } else {
                LuaDLL.luaL_error(L, "attempt to index PathCurve on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.PathCurve);
        return 1;
    }

    /// <summary>
    /// The new spline is read from slot 3, not slot 2, and is requested from GetUnityObject as a
    /// CatmullRomSpline3 before the cast.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_PathCurve(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PathRouter obj = (PathRouter)o;
        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);
            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name PathCurve");
            } else {
                LuaDLL.luaL_error(L, "attempt to index PathCurve on a nil value");
            }
        }
        obj.PathCurve = (Dest.Math.CatmullRomSpline3)LuaScriptMgr.GetUnityObject(L, 3, typeof(Dest.Math.CatmullRomSpline3));
        return 0;
    }

    /// <summary>
    /// Exactly two arguments are accepted, the router and a curve parameter; the Lua number is a
    /// double and is narrowed to float here, so 0.3 becomes the nearest float before evaluation.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EvalPosition(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PathRouter obj = (PathRouter)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathRouter");
        float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        Vector3 o = obj.EvalPosition(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EvalTangent(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PathRouter obj = (PathRouter)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathRouter");
        float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        Vector3 o = obj.EvalTangent(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Takes the same two arguments as EvalPosition, but the struct result goes back through
    /// PushValue rather than Push.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EvalPositionTangent(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PathRouter obj = (PathRouter)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathRouter");
        float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        Dest.Math.PositionTangent o = obj.EvalPositionTangent(arg0);
        LuaScriptMgr.PushValue(L, o);
        return 1;
    }

    /// <summary>
    /// Returns the CurveFrame at the given parameter, pushed the same way as EvalPositionTangent.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EvalCurveFrame(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PathRouter obj = (PathRouter)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathRouter");
        float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        Dest.Math.CurveFrame o = obj.EvalCurveFrame(arg0);
        LuaScriptMgr.PushValue(L, o);
        return 1;
    }

    /// <summary>
    /// MoveForward, MoveBack and Move all need exactly three arguments: the router, the GameObject
    /// to move and a float amount; they push nothing and so return 0.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int MoveForward(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 3);
        PathRouter obj = (PathRouter)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathRouter");
        GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
        float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
        obj.MoveForward(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int MoveBack(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 3);
        PathRouter obj = (PathRouter)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathRouter");
        GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
        float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
        obj.MoveBack(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Move(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 3);
        PathRouter obj = (PathRouter)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathRouter");
        GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
        float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
        obj.Move(arg0, arg1);
        return 0;
    }

    /// <summary>
    /// Both operands go through an "as" cast, so any value that is not a UnityEngine.Object becomes
    /// null, and comparing two such values yields true. The comparison uses UnityEngine.Object's
    /// overloaded ==, under which a destroyed object also equals null.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object first = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object second = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = first == second;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
