using System;
using UnityEngine;

/// <summary>
/// Frees memory at scene and battle changes: the managed heap (GC), the Lua state's garbage, and
/// engine assets nothing holds any more (the atlases of the scene being left).
/// </summary>
public class MemoryUtil
{
    public static void CollectMonoMem()
    {
        GC.Collect();
    }

    public static void CollectLuaMem()
    {
        if (LuaScriptMgr.Instance != null)
        {
            LuaScriptMgr.Instance.Release();
        }
    }

    public static void CollectMonoAndLuaMem()
    {
        CollectLuaMem();
        CollectMonoMem();
    }

    public static void CollectMonoAndNativeMem()
    {
        CollectMonoMem();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Entering a battle: the main city's atlases are no longer shown.
    /// </summary>
    public static void CleanAtlasInBattle()
    {
        CollectMonoAndNativeMem();
    }

    /// <summary>
    /// Leaving a battle: the battle's atlases are no longer shown.
    /// </summary>
    public static void CleanBattleAtlas()
    {
        CollectMonoAndNativeMem();
    }
}
