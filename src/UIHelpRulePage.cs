using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 规则界面
/// </summary>
public class UIHelpRulePage : UIBasePage
{
    /// <summary>
    /// Help entry id taken from the "pageID" open parameter. It stays 0 when the parameter is
    /// absent, and FillRuleInfo uses it both to look up the help table row and as the argument of
    /// the fallback message.
    /// </summary>
    private int mOpenPageID = 0;
    private ScrollRect mScroll = null;
    private RectTransform mRt1 = null;
    private RectTransform mRt2 = null;
    /// <summary>
    /// Content height seen on the last Update, so the viewport comparison runs only when that
    /// height changes.
    /// </summary>
    private float mHeight = 0f;

    public static UIBasePage Creator()
    {
        UIHelpRulePage page = UIManager.Instance.gameObject.AddComponent<UIHelpRulePage>();
        page.PageID = UIPageIDs.PAGE_ID_HELP_RULE;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsShow3DBackground = false;
        page.IsAutoDispose = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new string[]
        {
            "ui/commprefab:" + "PopupRules"
        };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (this.OpenPara != null && this.OpenPara.HasField("pageID"))
        {
            // The numeric field is cast to int, so a fractional value is truncated.
            mOpenPageID = (int)this.OpenPara["pageID"].n;
        }
    }

    public override void Dispose()
    {
        if (IsDisposed)
            return;

        mScroll = null;
        mRt1 = null;
        mRt2 = null;
        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        Button btnClose = FindElement<Button>("PopupRules/BtnClose");
        UIBasePage.RemoveAllButtonListeners(btnClose);
        AddButtonEventListener(btnClose, OnBtnBack);

        Button btnClose2 = FindElement<Button>("PopupRules/GrpFrame/BtnClose");
        UIBasePage.RemoveAllButtonListeners(btnClose2);
        AddButtonEventListener(btnClose2, OnBtnBack);

        mScroll = FindElement<ScrollRect>("PopupRules/GrpFrame/Mask");
        mRt1 = mScroll.gameObject.GetComponent<RectTransform>();
        mRt2 = FindElementGo(mScroll.gameObject, "List").GetComponent<RectTransform>();
        // Scrolling starts off so short rules cannot be dragged. Update turns it on once the
        // content grows taller than the viewport.
        mScroll.enabled = false;

        FillRuleInfo();
    }

    public override void FillContent()
    {
        base.FillContent();
        this.Show();
    }

    private void OnBtnBack()
    {
        this.Close(null);
    }

    private void FillRuleInfo()
    {
        // Fallback text used when the table has no row for the id.
        string rules = string.Format(KeywordsMgr.T("MSG_HELP_RULE"), mOpenPageID);
        string title = string.Empty;

        HelpInfoTable table = DataTableMgr.Instance.GetHelpInfoTable(mOpenPageID);
        if (table != null)
        {
            rules = table.Content;
            title = table.Description;
        }
        // Turns literal backslash-n pairs in the text into real line breaks.
        rules = rules.Replace("\\n", "\n");

        var text = FindElement<Text>("PopupRules/GrpFrame/Mask/List/LblRules");
        FillText(text, rules);

        var titleText = FindElement<Text>("PopupRules/GrpFrame/LblName");
        FillText(titleText, title);
    }

    /// <summary>
    /// Polls every frame while scrolling is off, because the list's height is read here rather than
    /// when the text is filled. Once scrolling is enabled the check stops, and nothing here
    /// disables it again.
    /// </summary>
    void Update()
    {
        if (mScroll != null && !mScroll.enabled && mRt2 != null)
        {
            if (mHeight != mRt2.rect.height)
            {
                mHeight = mRt2.rect.height;
                if (mRt1.rect.height < mRt2.rect.height)
                    mScroll.enabled = true;
            }
        }
    }
}
