/*
 * Runs the battle's loading phase in two steps. On entry it starts loading the scene and, unless
 * the battle is logic-only, preloads S-skill and common effect assets. Each Update then waits
 * until the scene, all fighters, the precache manager and the S-skill controller have finished,
 * and then shows the battle UI and starts the music. It moves to the Prepare state once the UI is
 * up, the battle is logic-only, or it renders to a texture.
 */
using UnityEngine;

public class LogicBattleStatePreloading : LogicBattleState
{
    private const string preload_common_effects_track_tag = "preload_common_effects";
    private enum PreloadingStep
    {
        None,
        LoadingAssets,
        OpeningScreen,
    }

    /// <summary>
    /// Stays None until OnEnter calls LoadAssets; Update does nothing in that step.
    /// </summary>
    private PreloadingStep mStep;

    public LogicBattleStatePreloading(LogicBattle battle) : 
        base(battle, LogicBattleStateType.Preloading)
    { 
    }

    public static LogicBattleState Creator(LogicBattle battle)
    {
        return new LogicBattleStatePreloading(battle);
    }

    public override void OnEnter()
    {
        LoadAssets();
    }

    public override void OnLeave()
    { 
    }

    public override void Update(float deltaTime)
    {
        if (mStep == PreloadingStep.LoadingAssets)
        {
            if (mBattle.BattleScene.IsLoaded &&
                mBattle.FighterMgr.IsAllFighterLoaded &&
                !BattlePrecacheManager.Instance.IsLoading &&
                !ShowSSkillController.Instance.IsLoading
                )
            {
                OpenScreen();
            }
        }
        else if (mStep == PreloadingStep.OpeningScreen)
        {
            if (mBattle.IsLogicOnly ||
                BattleSystemNew.Instance.IsBattleUIShow ||
                mBattle.IsShowToRenderTexture)
            {
                ChangeState(LogicBattleStateType.Prepare);
            }
        }
    }

    private void LoadAssets()
    {
        mStep = PreloadingStep.LoadingAssets;
        BattleMessageCfg.Instance.Init();
        mBattle.BattleScene.StartLoad();

        if (!mBattle.IsLogicOnly)
        {
            ShowSSkillController.Instance.PreloadFighterSSkillAssets();
            EffectManager.Instance.PreloadCommonEffects();
        }
    }

    private void OpenScreen()
    {
        mStep = PreloadingStep.OpeningScreen;

        // 若非只是逻辑测试
        if (!mBattle.IsLogicOnly)
        {
            BattleSystemNew.Instance.ShowBattleUI();  
            MusicMgr.Instance.PlayBGMusic( mBattle.BgMusic); 
        }
    }
}
