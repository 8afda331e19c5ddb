/*
 * Shows the guild battle result page and then returns to the battlefield page. The boolean
 * "result" open parameter picks the win or lose layout and decides which back button gets wired,
 * and a win also shows two effects. DelayClose, the back button and the device back key all end in
 * OnClickClose, which reopens the fight page, shuts down the current battle and closes this page.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIGuildBattleEndPage : UIBasePage {
    /// <summary>
    /// Taken from the "result" open parameter; it stays false when the parameter or the field is
    /// missing.
    /// </summary>
    private bool BattleVictory = false;
    /// <summary>
    /// Countdown in seconds used by DelayClose.
    /// </summary>
    private int CloseTime = 3;

    public static UIBasePage Creator() {
        UIGuildBattleEndPage uiPage = UIManager.Instance.UIRoot.AddComponent<UIGuildBattleEndPage>();
        uiPage.PageID = UIPageIDs.PAGE_ID_GUILDBATTLE_RESULT;
        uiPage.IsLoadFromResource = false;
        uiPage.IsAutoDispose = !uiPage.IsResidentPage;
        uiPage.StrAssetBundle = new string[] { "ui/battle:BattleWinUIPage" };
        return uiPage;
    }

    public override void InitOpenParam() {
        base.InitOpenParam();
        if(OpenPara != null && OpenPara.HasField("result")) {
            BattleVictory = OpenPara["result"].b;
            // The chosen bundle replaces the win bundle set in Creator, so the loaded layout
            // follows the result.
            if(BattleVictory) {
                StrAssetBundle = new string[] { "ui/battle:BattleWinUIPage" };
            } else {
                StrAssetBundle = new string[] { "ui/battle:BattleLoseUIPage" };
            }

        }
    }

    public override void InitializePage() {
        base.InitializePage();
        Button mBtnBack = null;
        if(BattleVictory) {
            mBtnBack = FindElement<Button>("BattleWinUIPage/BtnBack");

        } else {
            mBtnBack = FindElement<Button>("BattleLoseUIPage/BtnBack");
        }
        AddButtonEventListener(mBtnBack, OnClickClose);
    }
    public override void FillContent() {
        base.FillContent();
        Show();
        /*胜利星星*/
        if(BattleVictory) {
        GameObject star = FindElementGo("BattleWinUIPage/GrpStar");
        GameObject grpEffect = FindElementGo(star, "fx_jiesuan_prefab");
        // An effect not yet under the star group is spawned at the page's SortingOrder; an
        // existing one is kept and its particles are put one order above the page.
        if(grpEffect == null) {
            if(EffectCfg != null) {
                EffectCfg.ShowEffect("fx_jiesuan_prefab", star.transform, SortingOrder);
            }
        } else {
            UIUtility.SetParticleSortingOrder(grpEffect.transform, SortingOrder + 1);
        }

        //胜利光效
        GameObject effect = FindElementGo("BattleWinUIPage");
        grpEffect = FindElementGo(effect, "fx_shenglichuxian_prefab");
        if(grpEffect == null) {
            if(EffectCfg != null) {
                EffectCfg.ShowEffect("fx_shenglichuxian_prefab", effect.transform, SortingOrder);
            }

        } else {
            UIUtility.SetParticleSortingOrder(grpEffect.transform, SortingOrder + 1);
        }
        }
        StartCoroutine(DelayClose());
    }

    private IEnumerator DelayClose()
    {
        // WaitForSeconds uses scaled time, so with CloseTime 3 the page closes after three scaled
        // seconds.
        while (CloseTime > 0)
        {
            yield return new WaitForSeconds(1);
            CloseTime--;
        }
        OnClickClose();
    }

    public override void Dispose() {
        if(IsDisposed) {
            return;
        }

        base.Dispose();
    }

    /// <summary>
    /// Any non-null open parameter sets mFromBattle on the fight page, so the "battle" field makes
    /// it treat this opening as a return from battle.
    /// </summary>
    void OnClickClose() {
        JSONObject result = new JSONObject();
        result.AddField("battle", 1);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_GUILD_BATTLE_FIGHT, result);
        BattleSystem.Instance.ShutdownCurrentBattle();
        Close(null);
    }

    //安卓返回键
    public override void NotifyDeviceBackClicked() {
        OnClickClose();
    }

}
