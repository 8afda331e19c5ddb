/*
 * Runs battles without rendering. Each method builds a LogicBattle with true as its second
 * argument, starts it and steps it at a fixed 1/30 second until it reaches End, giving up after
 * 5400 frames. SimulateBattle returns the recorder, SimulateAndSaveStatistics saves the battle
 * statistics instead, and ReplayBattle re-runs a recording and returns its result code.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public static class LogicBattleSimulator
{
    /// <summary>
    /// Fields queued here are taken front first by LogicBattleScene.CreateBattleField for
    /// logic-only battles.
    /// </summary>
    public static List<LogicBattleRecorder.RecordParamFieldActive> simulateHelpFields;

    [NoToLua]
    public static LogicBattleRecorder SimulateBattle(LogicBattleStartInfo startInfo, int randSeed = 0)
    {
        LogicBattle battle = new LogicBattle(startInfo, true);
        battle.Start(randSeed);
        while (battle.CurrentState != LogicBattleStateType.End)
        {
            battle.Update(1f / 30f);
            // 5400 frames at 30 per second is 180 seconds of simulated time.
            if (battle.FrameCount > 5400)
            {
                Log.E("simulate error!");
                break;
            }
        }
        LogicBattleRecorder recorder = battle.Recorder;

        battle.Clear();
        battle = null;

        return recorder;
    }

    [NoToLua]
    public static void SimulateAndSaveStatistics(LogicBattleStartInfo startInfo, int randSeed = 0)
    {
        LogicBattle battle = new LogicBattle(startInfo, true);
        battle.Start(randSeed);
        while (battle.CurrentState != LogicBattleStateType.End)
        {
            battle.Update(1f / 30f);
            if (battle.FrameCount > 5400)
            {
                Log.E("simulate error!");
                break;
            }
        }
        LogicBattleRecorder recorder = battle.Recorder;

        battle.ClearKeepStatistics();
        
        BattleStatistics.SaveLastStatistics(battle.BattleStatistics);

        battle = null;
    }

    public static int ReplayBattle(LogicBattleRecorder recorder)
    {
        LogicBattle battle = new LogicBattle(recorder, true);
        battle.Start(0);
        while (battle.CurrentState != LogicBattleStateType.End)
        {
            battle.Update(1f / 30f);
            if (battle.FrameCount > 5400)
            {
                Log.E("simulate error!");
                break;
            }
        }

        battle.Clear();
        battle = null;

        return recorder.ReplayResultCode;
    }
}
