/*
 * Drives the boss health bar and, in the two gold dungeon types, a running gold estimate in a
 * battle screen's top panel, by listening for fighter life-change events. The constructor caches
 * the battle, finds the widgets and subscribes; Dispose must be called to unsubscribe. Each life
 * change of a fighter not on side 0 updates the bar, the gold text and coin effects, and in online
 * battles the damage ratio that the matching scene object keeps for the result page.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIResourceBattle
{
    private const string element_path_top_panel_slider_boss_blood = "GrpMid/BossBloodSlider";
    private const string element_path_top_panel_txt_boss_blood = "GrpMid/BossBloodSlider/Amount";
    private const string element_path_top_panel_gold = "GrpRight/ImgGold";
    private const string element_path_top_panel_txt_gold = "GrpRight/ImgGold/Text";

    private const float blood_threshold_for_gold = 0.8f;//金币本中80%以下才开始计算金币数量

    private readonly UIBattleScreen mMainScreen;
    private readonly GameObject mTopPanel;
    private LogicBattle mBattle;

    //boss战斗
    private readonly Slider mBossBloodSlider;

    private readonly Text mBossBloodAmount;

    private readonly Text mGoldText;
    /// <summary>
    /// Next health fraction at which a coin effect plays; starts at the gold threshold and drops by
    /// 0.2 each time it is crossed.
    /// </summary>
    private float mNextShowCamCoinPercent;

    public UIResourceBattle(UIBattleScreen mainScreen, GameObject topPanel)
    {
        mMainScreen = mainScreen;
        mTopPanel = topPanel;
        mBattle = BattleSystemNew.Instance.Battle;
        mBossBloodSlider = mainScreen.FindElement<Slider>(mTopPanel, element_path_top_panel_slider_boss_blood);
        mBossBloodAmount = mainScreen.FindElement<Text>(mTopPanel, element_path_top_panel_txt_boss_blood);
        // Gold text and threshold are set up only for the two gold types; in every other type
        // mGoldText stays unset and the gold panel is hidden.
        if (mBattle.DungeonType == (int)BattleDungeonType.GoldResource)//金币本
        {
            UIUtility.SetVisible(mTopPanel.transform, element_path_top_panel_gold, true);
            mGoldText = mainScreen.FindElement<Text>(mTopPanel, element_path_top_panel_txt_gold);
            UIBasePage.FillText(mGoldText, 0);
            mNextShowCamCoinPercent = blood_threshold_for_gold;
        }
        else if (mBattle.DungeonType == (int)BattleDungeonType.GoldClash) //金币争夺战
        {
            UIUtility.SetVisible(mTopPanel.transform, element_path_top_panel_gold, true);
            mGoldText = mainScreen.FindElement<Text>(mTopPanel, element_path_top_panel_txt_gold);
            UIBasePage.FillText(mGoldText, 0);
            mNextShowCamCoinPercent = blood_threshold_for_gold;
        }
        else
        {
            UIUtility.SetVisible(mTopPanel.transform, element_path_top_panel_gold, false);
        }

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_LIFE_CHANGED, OnFighterLifeChanged);
        EventMgr.Instance.AddEventListener((int)CEvent.Game_Battle_Dispose, OnBattleDisposed);
    }

    private void OnBattleDisposed(CoreEvent ev)
    {
        // Drops the battle reference once the battle is disposed; the event subscriptions remain
        // until Dispose runs.
        mBattle = null;
    }

    public void Dispose()
    {
        mBattle = null;
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_LIFE_CHANGED, OnFighterLifeChanged);
        EventMgr.Instance.RemoveEventListener((int)CEvent.Game_Battle_Dispose, OnBattleDisposed);
    }

    private void OnFighterLifeChanged(CoreEvent ev)
    {
        var fighter = ev.Data as Fighter;
        // Only fighters not on side 0 drive the bar, so life changes on the own side update
        // nothing.
        if (fighter == null || fighter.TeamSide == 0)
            return;

        // Multiplying by 1.0f forces a float division, e.g. Life 750 of MaxLife 1000 gives 0.75.
        float ratio = fighter.Life * 1.0f / fighter.MaxLife;
        if (mBossBloodSlider != null)
            mBossBloodSlider.value = ratio;

        if (mBossBloodAmount != null)
            mBossBloodAmount.text = (mBossBloodSlider.value * 100).ToString("F2") + "%";

        if (mBattle.DungeonType == (int)BattleDungeonType.GoldResource) //金币本
        {
            int goldNum = 999999;
            if (!mBattle.IsOfflineBattle)
            {
                var goldResScene = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GoldResourceScene;
                // Stores damage dealt as a percentage, e.g. ratio 0.25 stores 75; offline battles
                // skip this and use a fixed gold total of 999999.
                goldResScene.DamageRatio = (1 - ratio) * 100;
                goldNum = goldResScene.CurrentScene.MaxGold;
            }

            if (ratio >= blood_threshold_for_gold)
            {
                UIBasePage.FillText(mGoldText, 0);
            }
            else
            {
                // Gold grows linearly from zero at 80% health: with MaxGold 10000 and ratio 0.5,
                // (0.8 - 0.5) * 10000 gives 3000. Amounts above 999999 are formatted by
                // ShowItemCount.
                int coin = Mathf.RoundToInt((blood_threshold_for_gold - ratio) * goldNum);

                UIBasePage.FillText(mGoldText, coin <= 999999 ? coin.ToString() : UIUtility.ShowItemCount(coin));
            }

            // At most one coin effect per event when health falls below the next step (0.8, 0.6,
            // 0.4, 0.2); a hit that skips several steps lowers the step only once, and the
            // remaining steps fire on later events while health stays below them. Stops once the
            // step reaches zero or less.
            if (ratio < mNextShowCamCoinPercent && mNextShowCamCoinPercent > 0)
            {
                mMainScreen.ShowCoinEffect(3);
                mNextShowCamCoinPercent -= 0.2f;
            }
        }
        else if (mBattle.DungeonType == (int)BattleDungeonType.GoldClash) //金币争夺战
        {
            int goldNum = 999999;
            if (!mBattle.IsOfflineBattle)
            {
                var goldClashScene = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GoldClashScene;
                goldClashScene.DamageRatio = (1 - ratio) * 100;
                goldNum = goldClashScene.CurrentScene.MaxGold;
            }

            if (ratio >= blood_threshold_for_gold)
            {
                UIBasePage.FillText(mGoldText, 0);
            }
            else
            {
                int coin = Mathf.RoundToInt((blood_threshold_for_gold - ratio) * goldNum);
                UIBasePage.FillText(mGoldText, coin <= 999999 ? coin.ToString() : UIUtility.ShowItemCount(coin));
            }

            if (ratio < mNextShowCamCoinPercent && mNextShowCamCoinPercent > 0)
            {
                mMainScreen.ShowCoinEffect(3);
                mNextShowCamCoinPercent -= 0.2f;
            }
        }
        //记录伤害量，供结算显示
        else if (!mBattle.IsOfflineBattle)
        {
            if (mBattle.DungeonType == (int)BattleDungeonType.ExpResource) //经验本
            {
                GameMgr.Instance.LocalPlayerInfo.SceneMgr.ExpResourceScene.DamageRatio = (1 - ratio) * 100;
            }
            else if (mBattle.DungeonType == (int)BattleDungeonType.MagicClash) //魔法塔防战
            {
                GameMgr.Instance.LocalPlayerInfo.SceneMgr.MagicClashScene.DamageRatio = (1 - ratio) * 100;
            }
        }
    }
}
