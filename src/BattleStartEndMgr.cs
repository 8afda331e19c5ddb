/*
 * Passes C# battle start and end requests to a Lua table named BattleStartEndMgr: four methods
 * each run a fixed Lua string, and LeaveBattleField fetches the table and calls its function with
 * arguments. The constructor caches the local player info from GameMgr and subscribes to the
 * GetToConnect event, so each such event resets the battle start state through Lua, and Dispose
 * removes that listener. The scene and dungeon setters work on the player's scene manager in C#:
 * SetCurrentSceneSpecial picks a scene and then calls SetCurrentDungeonSpecial to pick its first
 * dungeon. SetEnemy writes monsters into whichever dungeon is current.
 */
using System;
using UnityEngine;

/// <summary>
/// 战斗开始前缓存整理场景和怪物数据
/// C#暂时访问静态Lua的数据，提供接口供Lua修改，返回客户端
/// </summary>
public class BattleStartEndMgr
{
    /// <summary>
    /// Set once in Initialize; the scene, dungeon and enemy setters reach the scene manager through
    /// it without a null check.
    /// </summary>
    private LocalPlayerInfoData mPlayerInfo = null;

    /// <summary>
    /// 构造函数
    /// </summary>
    public BattleStartEndMgr()
    {
        Initialize();
    }

    /// <summary>
    /// 处理断网等逻辑引起的战斗开始状态不一致的问题
    /// </summary>
    /// <param name="e"></param>
    private void OnConnectEvent(CoreEvent e)
    {
        // Lets Lua put the start state back in line after a GetToConnect event.
        ResetBattleStartState();
    }

    private void Initialize()
    {
        mPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
        // Dispose removes this registration and must pass the same event id and handler.
        EventMgr.Instance.AddEventListener((int)GameEventType.GetToConnect, OnConnectEvent);
    }

    public void Dispose()
    {
        EventMgr.Instance.RemoveEventListener((int)GameEventType.GetToConnect, OnConnectEvent);

    }

    /// <summary>
    /// 重置战斗开始的状态
    /// </summary>
    public void ResetBattleStartState()
    {
        LuaScriptMgr.Instance.DoString("BattleStartEndMgr:ResetBattleStartState()");
    }

    /// <summary>
    /// 开启战斗
    /// </summary>
    public void StartBattle()
    {
        LuaScriptMgr.Instance.DoString("BattleStartEndMgr:StartBattle()");
    }

    /// <summary>
    /// 进入战斗
    /// </summary>
    public void EnterBattle()
    {
        // Lua Initialize runs first, so the Lua manager is set up before EnterBattleField runs.
        LuaScriptMgr.Instance.DoString("BattleStartEndMgr:Initialize()");
        LuaScriptMgr.Instance.DoString("BattleStartEndMgr:EnterBattleField()");
    }

    /// <summary>
    /// 请求开始竞技场测试
    /// </summary>
    public void SetState()
    {
        // Only sends the arena test request through Lua and changes no C# state.
        LuaScriptMgr.Instance.DoString("BattleStartEndMgr:RequestStartArenaTest()");
    }

    /// <summary>
    /// 设置当前场景
    /// </summary>
    /// <param name="sceneID">场景ID</param>
    public void SetCurrentSceneSpecial(int sceneID)
    {
        SceneItem sceneItem = null;
        // Only scene 90001 is accepted. Any other ID logs an error and leaves sceneItem null, so
        // the second check also logs and the current scene stays unchanged.
        if (sceneID == 90001)
        {
            sceneItem = mPlayerInfo.SceneMgr.GetSceneFromConfig(sceneID);
        }
        else
        {
            Log.e("Scene ID Error!");
        }
        if (sceneItem != null)
        {
            mPlayerInfo.SceneMgr.CurSceneItem = sceneItem;
            // Runs only after CurSceneItem was replaced, so the dungeon is picked from the new
            // scene.
            SetCurrentDungeonSpecial(0); //修改配置时默认从第一关开始
        }
        else
        {
            Log.e("No Scenes found!"); 
        }
    }

    /// <summary>
    /// 设置当前场景中的某一关
    /// 一般都是第一关
    /// </summary>
    /// <param name="dungeonIndex">副本索引</param>
    public void SetCurrentDungeonSpecial(int dungeonIndex)
    {
        DungeonItem[] dungeons = null;
        if (mPlayerInfo.SceneMgr.CurSceneItem != null)
        {
            dungeons = mPlayerInfo.SceneMgr.CurSceneItem.DungeonItems;
        }

        if (dungeons != null)
        {
            // Indexes past the end are clamped to the last dungeon and logged. For example, index
            // 5 with 3 dungeons selects dungeons[2].
            if (dungeonIndex >= dungeons.Length)
            {
                mPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon = dungeons[dungeons.Length - 1];
                Log.e("Dungeon Index over array bound!");
            }
            else
            {
                mPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon = dungeons[dungeonIndex];
            }
        }
        else
        {
            // Reached when there is no current scene or the scene has no dungeon array;
            // CurrentDungeon is left as it was.
            Log.e("Current Scene not exist!");
        }
    }

    /// <summary>
    /// 设置当前场景副本敌人波数
    /// 使用当前场景的当前副本
    /// </summary>
    /// <param name="wave">波数</param>
    /// <param name="enemyTeam">整队怪物</param>
    public void SetEnemy(int wave, PlayerActor[] enemyTeam)
    {
        //暂时默认设置右边波数
        mPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon.SetRightMonsters(wave, enemyTeam);     
    }


    //C#端访问带有UI的战斗
    public void LeaveBattleField(bool isVictory, int battleStar = 0, int scale = 0) {
        // Unlike the DoString calls, this passes arguments. It fetches the BattleStartEndMgr table
        // and passes it first, ahead of the victory flag, star count and scale, which default to
        // 0.
        LuaInterface.LuaTable luaTable = LuaScriptMgr.Instance.GetLuaTable("BattleStartEndMgr");
        LuaScriptMgr.Instance.CallLuaFunction("BattleStartEndMgr.LeaveBattleField", luaTable, isVictory, battleStar, scale);
    }

}
