using System;
using LuaInterface;

/// <summary>
/// Lua binding for SceneItem: registers the class as "SceneItem" on object, with the member the Lua BattleStartEndMgr
/// reads (Assets/Lua/BattleStartEndMgr.lua): Type, the scene's type. LuaBinder calls Register.
/// </summary>
public class SceneItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Type", get_Type, null),
		};

		LuaScriptMgr.RegisterLib(L, "SceneItem", typeof(SceneItem), new LuaMethod[0], fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Type(IntPtr L)
	{
		SceneItem obj = (SceneItem)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Type);
		return 1;
	}
}
