using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.Generic.Dictionary&lt;object, object&gt;: registers the class as "DictDataTable" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class Dictionary_object_objectWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DictDataTable", typeof(System.Collections.Generic.Dictionary<object, object>), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
