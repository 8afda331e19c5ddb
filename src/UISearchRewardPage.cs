/*
 * Result popup shown after snatching a treasure fragment. It reads the fragment id, the success
 * flag, the snatch count and the rewards from the local player's snatch data. FillGrpInfo builds
 * everything hidden: the fragment block or the no-fragment text, a frame height that depends on
 * the reward count, and a clone of a row template for each reward. The ShowReward coroutine then
 * reveals the clones 0.1 s apart, upper row first, and then the yes/no block. After another 0.5 s
 * the whole root becomes the close button. When the page came from battle, closing it reopens the
 * snatch fragment page.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class UISearchRewardPage : UIBasePage
{
    #region instance

    public static UIBasePage Creator()
    {
        UISearchRewardPage page = UIManager.Instance.gameObject.AddComponent<UISearchRewardPage>() as UISearchRewardPage;

        page.PageID = UIPageIDs.PAGE_ID_SEARCH_REWARD;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = UIBasePage.ANIM_NO;
        page.StrAssetBundle = new string[] { "ui/treasure:TreasureRewardUIPage" };

        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam(); 

        // The fragment id comes from the snatch data, not from the open parameters.
        mCurFragmentID = GameMgr.Instance.LocalPlayerInfo.SnatchMgr.CurFragment;

        // Only the presence of "notfrombattle" matters; its value is ignored. Without it the page
        // counts as opened from battle.
        if(OpenPara!=null&&OpenPara.HasField("notfrombattle"))
        {
            mbFrombattle = false;
        }
    }

    private GameObject mRoot;

    private int mCurFragmentID;
    private bool mbFrombattle = true;

    public override void InitializePage()
    {
        base.InitializePage();

        mRoot = FindElementGo("TreasureRewardUIPage");
    }

    public override void FillContent()
    {
        base.FillContent();

        Show();
        FillGrpInfo();
        FillTitle();

        StartCoroutine(ShowReward());
    }

    private void FillTitle()
    {
        GameObject GrpFrame = FindElementGo(mRoot, "ImgFrame");

        Image ImgTitle = FindElement<Image>(GrpFrame, "ImgTitle");
        Text LblTimes = FindElement<Text>(GrpFrame, "GrpTreasureGet/LblTimes");

        // FillContent calls this after FillGrpInfo, so from battle it blanks the snatch count that
        // FillGrpInfo wrote into the same LblTimes label.
        if(mbFrombattle)
        {
            if(ImgTitle!=null)
            {
                FillImage(ImgTitle, "res/atlas_cultivate", "treasure_text_lueduoget");
            }
            FillText(LblTimes, string.Empty);
        }
        else
        {
            if (ImgTitle != null)
            {
                FillImage(ImgTitle, "res/atlas_cultivate", "treasure_text_get");
            }
        }
    }

    private void FillGrpInfo()
    {
        Text nameText = null;

        GameObject GrpFrame = FindElementGo(mRoot, "ImgFrame");

        GameObject GrpEffect = EffectUtility.Instance.ShowEffectNewSync(GrpFrame, EffectCfg, "fx_TreasureWakeUp_2_prefab", SortingOrder, true);
        GameObject GrpEffect2 = null;

        GameObject GrpNo = FindElementGo(GrpFrame, "GrpNo");
        GameObject GrpYes = FindElementGo(GrpFrame, "GrpTreasureGet");

        SnatchData snatchData = GameMgr.Instance.LocalPlayerInfo.SnatchMgr;

        // Both blocks start hidden; ShowReward reveals one of them after the reward icons.
        DisActiveGo(GrpYes);
        DisActiveGo(GrpNo);

        if (snatchData.HasGotFragment)
        {
            GameObject item = FindElementGo(GrpYes, "List/item");
            VirtualItem virtualPiece = VirtualItem.Creator(mCurFragmentID);

            Image icon = FindElement<Image>(GrpYes, "List/item/ImgIco");
            UIUtility.FillIcon(virtualPiece, icon);

            icon = FindElement<Image>(GrpYes, "List/item/ImgFrame");
            UIUtility.FillFragmentFrame(virtualPiece, icon);
            GrpEffect2 = EffectUtility.Instance.ShowEffectNewSync(GrpFrame, EffectCfg, "fx_hero_zhanshi_prefab", SortingOrder, true);
            EffectUtility.Instance.ShowEffectByVirtualItem(item, virtualPiece, EffectCfg, mEffectPONames, SortingOrder, true);
            nameText = FindElement<Text>(GrpYes, "LbNum");
            FillText(nameText, virtualPiece.Name);
            nameText = FindElement<Text>(GrpYes, "LblTimes");
            if( nameText!=null)
            {
                // The keyword text is joined into the format string, so a {0} inside it receives
                // RealSnatchTime, while {1} supplies the colour.
                nameText.text = string.Format("<color={1}>" + KeywordsMgr.T("MSG_GEM_SNATCH_N") + "</color>", snatchData.RealSnatchTime, "#fbdb54");
            }
        }
        else
        {
            nameText = FindElement<Text>(GrpNo, "LbNum");
            // Without a fragment, the snatch count appears only outside battle; from battle the
            // label shows the no-fragment message instead.
            if(!mbFrombattle)
            {
                if (nameText != null)
                {
                    nameText.text = string.Format("<color={1}>" + KeywordsMgr.T("MSG_GEM_SNATCH_N") + "</color>", snatchData.RealSnatchTime, "#fbdb54");
                }
            }
            else
            {
                FillText(nameText, KeywordsMgr.T("MSG_GEM_NO_FRAGMENT"));
            }
        }

        VirtualItem[] list = snatchData.Rewards;

        GameObject parentGo = FindElementGo(GrpFrame, "GrpYesDown");
        ActiveGo(parentGo);
        GameObject parentGo2 = FindElementGo(GrpFrame, "GrpYesUp");

        RectTransform ImgFrame = FindElement<RectTransform>(GrpFrame, "ImgFrame");

        // More than five rewards brings in the upper row, grows the frame height from 330 to 440
        // and moves both effects to fit.
        if (list.Length > 5)
        {
            ActiveGo(parentGo2);
            if (ImgFrame != null)
            {
                ImgFrame.sizeDelta = new Vector2(1280, 440);
            }
            GrpFrame.GetComponent<RectTransform>().sizeDelta = new Vector2(1280, 440);
            if (GrpEffect != null)
            {
                GrpEffect.transform.localPosition = new Vector3(0, -45, 0);
            }
            if (GrpEffect2 != null)
            {
                GrpEffect2.transform.localPosition = new Vector3(0, 200, 0);
            }
        }
        else
        {
            DisActiveGo(parentGo2);
            if (ImgFrame != null)
            {
                ImgFrame.sizeDelta = new Vector2(1280, 330);
            }
            GrpFrame.GetComponent<RectTransform>().sizeDelta = new Vector2(1280, 330);
            if (GrpEffect != null)
            {
                GrpEffect.transform.localPosition = new Vector3(0, -98, 0);
            }
            if (GrpEffect2 != null)
            {
                GrpEffect2.transform.localPosition = new Vector3(0, 158, 0);
            }
        }

        // count is how many rewards go in the lower row. With more than five, the lower row takes
        // the larger half: 7 rewards give 7 - 3 = 4 below and 3 above.
        int count = 0;
        if (list.Length <= 5)
        {
            count = list.Length;
        }
        else
        {
            count = list.Length - list.Length / 2;
        }

        GameObject orige = FindElementGo(parentGo, "GrpPiece");
        GameObject orige2 = FindElementGo(parentGo2, "GrpPiece");

        // The templates stay hidden, and ShowReward skips them by the name GrpPiece.
        DisActiveGo(orige2);
        DisActiveGo(orige);

        if (orige2 == null)
        {
            return;
        }
        for (int i = 0; i < list.Length; ++i)
        {
            GameObject itemBase = null;
            if (i < count)
            {
                itemBase = orige;
            }
            else
            {
                itemBase = orige2;
            }

            // Each clone goes beside its template under the same parent and starts hidden, so the
            // coroutine can reveal it.
            GameObject item = GameObject.Instantiate(itemBase) as GameObject;
            item.name = "item" + i;
            item.transform.SetParent(itemBase.transform.parent);
            item.transform.localScale = itemBase.transform.localScale;

            DisActiveGo(item);

            Image icon = FindElement<Image>(item, "ImgIco");
            UIUtility.FillIcon(list[i], icon);

            icon = FindElement<Image>(item, "ImgFrame");
            UIUtility.FillFrame(list[i], icon);

            nameText = FindElement<Text>(item, "LblNumber");
            // The count label appears only for stacks above one.
            if (list[i].Count > 1)
            {
                if (nameText != null)
                {
                    ActiveGo(nameText.gameObject);
                }
                FillText(nameText, list[i].Count.ToString());
            }
            else
            {
                if (nameText != null)
                {
                    DisActiveGo(nameText.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Reveals children one at a time, waiting 0.1 s after each child, templates included. The
    /// upper row is revealed before the lower row.
    /// </summary>
    private IEnumerator ShowReward()
    {
        GameObject GrpFrame = FindElementGo(mRoot, "ImgFrame");
        GameObject list = FindElementGo(GrpFrame, "GrpYesUp");


        for (int i = 0; i < list.transform.childCount; ++i)
        {
            Transform child = list.transform.GetChild(i);
            if(child!=null&&child.name!="GrpPiece")
            {
                ActiveGo(child.gameObject);
            }
            yield return new WaitForSeconds(0.1f);
        }

        list = FindElementGo(GrpFrame, "GrpYesDown");
        for (int i = 0; i < list.transform.childCount; ++i)
        {
            Transform child = list.transform.GetChild(i);
            if (child != null && child.name != "GrpPiece")
            {
                ActiveGo(child.gameObject);
            }
            yield return new WaitForSeconds(0.1f);
        }

        SnatchData snatchData = GameMgr.Instance.LocalPlayerInfo.SnatchMgr;
        GameObject GrpYes = FindElementGo(GrpFrame, "GrpTreasureGet");
        GameObject GrpNo = FindElementGo(GrpFrame, "GrpNo");
        if (snatchData.HasGotFragment)
        {
            ActiveGo(GrpYes);
            DisActiveGo(GrpNo);
        }
        else
        {
            DisActiveGo(GrpYes);
            ActiveGo(GrpNo);
        }

        yield return new WaitForSeconds(0.5f);

        // Dispose sets mRoot to null, and this check skips the button wiring in that case.
        if (mRoot != null)
        {
            Button btn = mRoot.GetComponent<Button>();
            // Existing listeners are removed first so the close handler is attached once; before
            // this point taps on the root do nothing here.
            RemoveAllButtonListeners(btn);
            AddButtonEventListener(btn, OnClickClose);
        }
    }

    public override void Dispose()
    {
        if (IsDisposed)
            return;
        mRoot = null;
       
        mEffectPONames = null;

        base.Dispose();
    }

    /// <summary>
    /// Effect prefab names passed to ShowEffectByVirtualItem for the fragment icon.
    /// </summary>
    private string[] mEffectPONames = new string[]
    {
        "EFX_battleendvictory_huodewupin_purple_prefab",
        "EFX_battleendvictory_huodewupin_yellow_prefab",
        "EFX_taskreward_huode_s_prefab",
        "EFX_taskreward_huode_ss_prefab"
    };

    #endregion
    
    private void OnClickClose()
    {
        // From battle, the snatch fragment page is reopened with the current fragment id under the
        // key "framementId" and "frombattle" set. This page is then closed and its body destroyed
        // at once.
        if(mbFrombattle)
        {
            JSONObject param = new JSONObject();
            param.AddField("framementId", mCurFragmentID);

            param.AddField("frombattle", true);

            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SNATCH_FRAGMENT, param);
        }
        Close(null);
        DestroyImmediate(PageBody);
    }
}
