// Stand-in for the Lua runtime's logger class Debugger (ulua ships it beside LuaInterface, in the
// global namespace): BroadMessageMgr logs through Debugger.Log; it goes to the engine's console.
using UnityEngine;

public static class Debugger
{
    public static void Log(string str)
    {
        Debug.Log(str);
    }
}
