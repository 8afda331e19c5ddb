/*
 * Sets up a battle's per-run objects. On entry it creates fresh combo, skill-lock and statistics
 * managers, resets or creates the scene, picks the effect layer, rebuilds the fighter manager, and
 * initializes auto mode, recording and speed-up. The next Update moves to Preloading, which then
 * waits on the scene and fighters prepared here.
 */
using UnityEngine;

public class LogicBattleStateStart : LogicBattleState
{
    public LogicBattleStateStart(LogicBattle battle) :
        base(battle, LogicBattleStateType.Start)
    {
    }

    public static LogicBattleState Creator(LogicBattle battle)
    {
        return new LogicBattleStateStart(battle);
    }

    public override void OnEnter()
    {
        InitComboMgr();
        InitSkillLockMgr();
        InitStatistics();

        InitScene();
        InitCamera();
        InitFighterMgr();
        mBattle.InitAutoMode();
        mBattle.InitRecorder();
        mBattle.InitSpeedUp();
    }

    public override void OnLeave()
    {
    }

    public override void Update(float deltaTime)
    {
        ChangeState(LogicBattleStateType.Preloading);
    }

    private void InitCamera()
    {
        // Battles shown to a render texture draw their effects on a separate layer.
        BattleCamera.CurrentEffectLayerName = !mBattle.IsShowToRenderTexture ? "FX" : "BattleShow";
    }

    private void InitScene()
    {
        // An existing scene is reset and reused; a new one is created only when none exists.
        if (mBattle.BattleScene != null)
        {
            mBattle.BattleScene.ResetBattle();
        }
        else
        {
            mBattle.BattleScene = new LogicBattleScene(mBattle);
        }
    }

    private void InitFighterMgr()
    {
        // An existing fighter manager is disposed and replaced rather than reset.
        if (mBattle.FighterMgr != null)
        {
            mBattle.FighterMgr.Dispose();
        }

        mBattle.FighterMgr = new FighterManager(mBattle);
        mBattle.FighterMgr.InitializeCurrentSceneFighters();
    }

    private void InitComboMgr()
    {
        mBattle.ComboMgr = new ComboManager();
    }

    private void InitStatistics()
    {
        mBattle.BattleStatistics = new BattleStatistics(mBattle);
    }

    private void InitSkillLockMgr()
    {
        mBattle.SkillLockMgr = new SkillLockManager();
    }
}
