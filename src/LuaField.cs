/*
 * Pairs a field name with Lua-callable getter and setter functions.
 */
using LuaInterface;

public struct LuaField
{
    public string name;
    public LuaCSFunction getter;
	public LuaCSFunction setter;

    public LuaField(string str, LuaCSFunction g, LuaCSFunction s)
    {
        name = str;
		getter = g;
		setter = s;
    }
}
