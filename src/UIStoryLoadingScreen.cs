/*
 * Runs the same scene-switching sequence and progress-bar animation as the plain loading screen,
 * then starts a battle or reopens the world map through Lua. It adds a caption taken from the
 * "loading_text" open parameter and a particle effect on the bar's fill. InitOpenParam must run
 * before InitializePage, because the caption is written there. FillContent then lifts the effect's
 * sorting order once the page is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class UIStoryLoadingScreen : UIBaseScreen
{
    public static UIBasePage Creator()
    {
        UIStoryLoadingScreen ui = UIManager.Instance.UIRoot.AddComponent<UIStoryLoadingScreen>();
        ui.PageID = UIPageIDs.PAGE_ID_STORY_LOADING_SCREEN;
        ui.IsLoadFromResource = false;
        ui.StrAssetBundle = new[] { "ui/loading:storyloadinguiscreen" };
        return ui;
    }

    public override void InitOpenParam()
    {
        if (OpenPara != null)
        {
            JSONObject data = OpenPara;
            if (data.HasField("to"))
            {
                // The number is truncated to int. Without "to", mLoadToScene stays 0 and the
                // battle route is taken.
                mLoadToScene = (int)data["to"].n;
            }
            if (data.HasField("loading_text"))
            {
                // Without "loading_text", mLoadingString stays null and that is what FillText
                // receives.
                mLoadingString = data["loading_text"].str;
            }
        }

        base.InitOpenParam();
    }

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        mLoadingProgressBar = null;
        mLoadingProgressLabel = null;
        mlblLoadingText = null;
        mTipsLabel = null;

        if (null != mLoadingCoroutine)
        {
            StopCoroutine(mLoadingCoroutine);
        }
        mLoadingCoroutine = null;

        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();
        mLoadingProgressBar = FindElement<Slider>("StoryLoadingUIScreen/ProgressBar");
        mLoadingProgressLabel = FindElement<Text>("StoryLoadingUIScreen/Lbl_Writtenwords");
        mTipsLabel = FindElement<Text>("StoryLoadingUIScreen/Lbl_Tips");
        mlblLoadingText = FindElement<Text>("StoryLoadingUIScreen/Lbl_Loading");
        FillText(mlblLoadingText, mLoadingString);
        // This body runs to its first yield immediately, so the bar starts at 1% with target 5
        // before the refresh loop below ticks.
        StartCoroutine(loadLoadingScene());

        StartCoroutine(doFreshLoadingProgress());
    }

    public override void FillContent()
    {
        base.FillContent();

        Show();
        GameObject effect = FindElementGo(mLoadingProgressBar.gameObject, "Fill Area/Fill/Image/fx_loadingui_prefab");
        // The effect is drawn one sorting step above the page, e.g. a page at order 10 puts the
        // particles at 11, so they show over the bar image.
        UIUtility.SetParticleSortingOrder(effect.transform, SortingOrder + 1);
    }

    IEnumerator doFreshLoadingProgress()
    {
        while (true)
        {
            // The bar rises one percent per 0.1 s tick and is capped at the current target: at
            // 0.49 with target 50 it shows min(50, 50) = 50 and holds there.
            int curProgress = Mathf.Min((int)(mLoadingProgressBar.value * 100 + 0.5f) + 1, mLoadingProgress);
            FillText(mLoadingProgressLabel, string.Format("{0}{1}%", KeywordsMgr.T("MSG_IS_LOADING"), curProgress));
            mLoadingProgressBar.value = curProgress / 100.0f;
            
            yield return new WaitForSeconds(0.1f);
        }
    }

    IEnumerator loadLoadingScene()
    {
        float LoadingRealTime = Time.realtimeSinceStartup;
        mLoadingProgress = 1;
        if (null != mLoadingProgressBar)
        {
            mLoadingProgressBar.value = 0.01f;
        }
        mLoadingProgress = STEP_LOADINGSCENE;
        yield return new WaitForEndOfFrame();

        UnityEngine.AsyncOperation opr = null;

        Application.LoadLevel("loading");

        LuaScriptMgr.Instance.DoString("WorldMap.Instance:Clean()");

        opr = Resources.UnloadUnusedAssets();
        yield return opr;
        System.GC.Collect();

        if (0 == mLoadToScene)
        {
            mLoadingProgress = STEP_BATTLESCENE;
            opr = Application.LoadLevelAsync("Battle");
            yield return opr;

            // Keeps the screen up for at least one real second, e.g. 0.4 s elapsed gives a further
            // 0.6 s wait.
            float deltaTime = Time.realtimeSinceStartup - LoadingRealTime;
            if (deltaTime < 1)
            {
                yield return new WaitForSeconds(1.0f - deltaTime);
            }
            if (null != mLoadingProgressBar)
            {
                mLoadingProgressBar.value = 1.0f;
            }
            yield return new WaitForSeconds(0.1f);
            mLoadingProgress = STEP_BATTLEINIT;
            BattleSystem.Instance.StartBattle(0, 0);
        }
        else
        {
            LuaScriptMgr.Instance.DoString("WorldMap.Instance:Open(nil)");
        }
    }

    /// <summary>
    /// Percent targets that loadLoadingScene sets in the order 5, 50, 95.
    /// </summary>
    const int STEP_LOADINGSCENE = 5;
    const int STEP_BATTLESCENE = 50;
    const int STEP_BATTLEINIT = 95;

    string mLoadingString;

    int mLoadToScene = 0;
    int mLoadingProgress;
    Coroutine mLoadingCoroutine;
    Slider mLoadingProgressBar;
    Text mLoadingProgressLabel;
    Text mTipsLabel;
    Text mlblLoadingText;
}
