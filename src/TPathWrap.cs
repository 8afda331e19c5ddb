/// <summary>
/// Exposes TPath to Lua as the library named TPath, derived from MonoBehaviour, with a position
/// lookup, a type query and equality but no constructor; Register must run against the Lua state
/// before scripts can reach any of these callbacks.
/// </summary>
public class TPathWrap {
	public TPathWrap () { }
	public static void Register (System.IntPtr L) {
		LuaMethod[] methods = new LuaMethod[4] {new LuaMethod ("GetPosition", GetPosition), new LuaMethod ("New", _CreateTPath), new LuaMethod ("GetClassType", GetClassType), new LuaMethod ("__eq", Lua_Eq), };
		LuaField[] fields = new LuaField[0] {};
		LuaScriptMgr.RegisterLib (L, "TPath", typeof(TPath), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int _CreateTPath (System.IntPtr L) {
		// TPath cannot be created from Lua; calling New only raises a Lua error.
		LuaInterface.LuaDLL.luaL_error (L, "TPath class does not have a constructor function");
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int GetClassType (System.IntPtr L) {
		LuaScriptMgr.Push (L, classType);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int GetPosition (System.IntPtr L) {
		// Expects self at stack index 1 and a number at index 2; the number is narrowed to float
		// before TPath.GetPosition gets it, and the resulting Vector3 is the single return value.
		LuaScriptMgr.CheckArgsCount (L, 2);
		TPath obj = (TPath)LuaScriptMgr.GetUnityObjectSelf (L, 1, "TPath");
		float arg0 = (float)LuaScriptMgr.GetNumber (L, 2);
		UnityEngine.Vector3 o = obj.GetPosition (arg0);
		LuaScriptMgr.Push (L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback (typeof (LuaInterface.LuaCSFunction))]
	private static int Lua_Eq (System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount (L, 2);
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject (L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject (L, 2) as UnityEngine.Object;
		bool o = left == right;
		LuaScriptMgr.Push (L, o);
		return 1;
	}
	static System.Type classType = typeof (TPath);
}
