using System;
using LuaInterface;

/// <summary>
/// Lua binding for AchievementForApple: registers the class as "AchievementForApple" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class AchievementForAppleWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "AchievementForApple", typeof(AchievementForApple), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
