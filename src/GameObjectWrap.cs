using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.GameObject: registers the class as "GameObject" on UnityEngine.Object. LuaBinder calls Register;
/// the one member called is AddComponent (MainScreen.CreatePage adds the main screen to the UI root).
/// </summary>
public class GameObjectWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddComponent", AddComponent),
		};
		LuaScriptMgr.RegisterLib(L, "GameObject", typeof(UnityEngine.GameObject), regs, new LuaField[0], typeof(UnityEngine.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameObject");
		Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
		UnityEngine.Component o = obj.AddComponent(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
