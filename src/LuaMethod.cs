/*
 * Pairs a method name with its Lua-callable function.
 */
using LuaInterface;

public struct LuaMethod
{
    public string name;
    public LuaCSFunction func;    
    
    public LuaMethod(string str, LuaCSFunction f)
    {
        name = str;
        func = f;
    }
}
