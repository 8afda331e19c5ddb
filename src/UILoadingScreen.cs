/*
 * Shows a percentage loading bar while the game switches scenes, then either starts a battle or
 * reopens the world map through Lua, depending on the "to" open parameter. InitializePage starts
 * two coroutines that share only mLoadingProgress and the slider value. loadLoadingScene does the
 * work and raises mLoadingProgress through fixed targets. doFreshLoadingProgress moves the bar
 * toward whichever target is current. The public methods switch which of the ImgDuo, Type1 and
 * Type2 children is visible, and the prefab route fills Type2 with an asynchronously loaded
 * object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class UILoadingScreen : UIBaseScreen
{
    public static UIBasePage Creator()
    {
        UILoadingScreen ui = UIManager.Instance.UIRoot.AddComponent<UILoadingScreen>();
        ui.PageID = UIPageIDs.PAGE_ID_LOADINGSCREEN;
        ui.IsLoadFromResource = false;
        ui.StrAssetBundle = new[] { "ui/loading:loadinguiscreen" };
        return ui;
    }

    public override void InitOpenParam()
    {
        if (OpenPara != null)
        {
            JSONObject data = OpenPara;
            if (data.HasField("to"))
            {
                // The number is truncated to int. When the field is absent mLoadToScene stays 0,
                // which loadLoadingScene takes as the battle route.
                mLoadToScene = (int)data["to"].n;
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
        mTipsLabel = null;

        // The coroutines started in InitializePage stop with the screen: the progress bar's would
        // run on over the fields cleared above.
        StopAllCoroutines();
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

        mLoadingProgressBar = FindElement<Slider>("LoadingUIScreen/ProgressBar");
        mLoadingProgressLabel = FindElement<Text>("LoadingUIScreen/Lbl_Writtenwords");
        mTipsLabel = FindElement<Text>("LoadingUIScreen/Lbl_Tips");

        ResetLoadingType();

        // StartCoroutine runs loadLoadingScene up to its first yield at once, so the bar value and
        // the first target are already set when the refresh coroutine below takes its first tick.
        StartCoroutine(loadLoadingScene());

        StartCoroutine(doFreshLoadingProgress());
    }

    public override void FillContent()
    {
        base.FillContent();

        Show();
    }

    IEnumerator doFreshLoadingProgress()
    {
        while (true)
        {
            // The bar rises one percent per tick and never past the current target. With the bar
            // at 0.03 and target 5, round(3)+1 = 4, so it shows 4%. At 0.05 it gives min(6, 5) = 5
            // and stays there until the target rises. Going from 5 to 50 takes 45 ticks, about 4.5
            // seconds.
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

        // Unused assets are freed and the heap collected after the scene switch and the world map
        // clean-up, so what those released can be reclaimed here.
        opr = Resources.UnloadUnusedAssets();
        yield return opr;
        System.GC.Collect();

        if (0 == mLoadToScene)
        {
            mLoadingProgress = STEP_BATTLESCENE;
            opr = Application.LoadLevelAsync("Battle");
            yield return opr;

            // The screen stays up for at least one real second from the start. If the battle scene
            // was ready after 0.3 s, the coroutine waits another 0.7 s.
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
            // Any non-zero destination opens the world map instead, with the target left at the
            // loading-scene step.
            LuaScriptMgr.Instance.DoString("WorldMap.Instance:Open(nil)");
        }
    }

    /// <summary>
    /// Restores the default look: ImgDuo shown, Type1 and Type2 hidden. Any child that is not found
    /// is skipped.
    /// </summary>
    public void ResetLoadingType()
    {
        Transform transDuo = transform.Find("ImgDuo");
        if (transDuo != null)
        {
            transDuo.gameObject.SetActive(true);
        }
        Transform transtype1 = transform.Find("Type1");
        if (transtype1 != null)
        {
            transtype1.gameObject.SetActive(false);
        }

        Transform transtype2 = transform.Find("Type2");
        if (transtype2 != null)
        {
            transtype2.gameObject.SetActive(false);
        }
    }

    public void SetLoadingTextImg(string text, string imgName)
    {
        Transform transDuo = transform.Find("ImgDuo");
        if (transDuo != null)
        {
            transDuo.gameObject.SetActive(false);
        }
        Transform transtype1 = transform.Find("Type1");
        if (transtype1 != null)
        {
            transtype1.gameObject.SetActive(true);
        }

        Transform transtype2 = transform.Find("Type2");
        if (transtype2 != null)
        {
            transtype2.gameObject.SetActive(false);
        }
    }

    public void SetLoadingPrefab(string name)
    {
        // The name gives both the bundle path and the asset name, e.g. "tips" loads asset "tips"
        // from "ui/tips". The result arrives in OnLoadingPrefabLoaded.
        ResMgr.Instance.LoadGameObjectAsset("ui/" + name, name, OnLoadingPrefabLoaded);
    }

    void OnLoadingPrefabLoaded(GameObject go)
    {
        if (null == go)
        {
            return;
        }

        Transform transDuo = transform.Find("ImgDuo");
        if (transDuo != null)
        {
            transDuo.gameObject.SetActive(false);
        }
        Transform transtype1 = transform.Find("Type1");
        if (transtype1 != null)
        {
            transtype1.gameObject.SetActive(false);
        }

        Transform transtype2 = transform.Find("Type2");
        if (transtype2 != null)
        {
            // The loaded object is reparented only when Type2 exists. ImgDuo and Type1 are hidden
            // either way.
            go.transform.SetParent(transtype2);
            transtype2.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Percent targets that loadLoadingScene sets in the order 5, 50, 95.
    /// </summary>
    const int STEP_LOADINGSCENE = 5;
    const int STEP_BATTLESCENE = 50;
    const int STEP_BATTLEINIT = 95;

    int mLoadToScene = 0;
    int mLoadingProgress;
    Coroutine mLoadingCoroutine;
    Slider mLoadingProgressBar;
    Text mLoadingProgressLabel;
    Text mTipsLabel;
}
