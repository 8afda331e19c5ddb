/*
 * Shows a confirmation popup from the PopupAgainOK prefab, with a message and OK and Cancel
 * buttons whose captions open parameters can replace. Open hides the prefab's Content image and
 * NotifyAnimEnd turns it back on, so the image only appears once the fade-in has finished.
 * FillContent writes the captions, shows the page, can raise it into the most-top state, and calls
 * DoPause(false) on the time-scale manager. OK reports button index 1 and Cancel reports index 0,
 * then the page closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDialogOkCancelPage : UIDialogPage
{
    private Text m_labMessage;
    private Text m_labOk;                                       ///Ok字样
    private Text m_labCancel;                               ///Cancel字样

    private string m_strMessage = string.Empty;
    private string m_strOk = string.Empty;        ///Ok字样
    private string m_strCancel = string.Empty;        ///Cancel字样

    private bool m_bMostTop = false;

    private bool mIsShowOutline;
    private int mOutlineStart;
    private int mOutlineEnd;

    public static UIBasePage Creator()
    {
        UIDialogOkCancelPage ret = UIManager.Instance.gameObject.AddComponent<UIDialogOkCancelPage>();


        ret.PageID = UIPageIDs.PAGE_ID_DIALOG_OKCANCEL;
        ret.IsAutoDispose = true;
        ret.IsLoadFromResource = false;
        ret.PageAnimInType = UIBasePage.ANIM_FADEIN;
        ret.PageAnimOutType = UIBasePage.ANIM_NO;
        ret.StrAssetBundle = new string[] { "ui/commprefab:PopupAgainOK" };
        return ret;
    }

    /// <summary>
    /// Reflects the MostTop open parameter. If a later opening omits the key, the value from the
    /// previous opening stays.
    /// </summary>
    public override bool MostTop
    {
        get
        {
            return m_bMostTop;
        }
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (OpenPara != null && OpenPara.HasField("message"))
        {
            m_strMessage = OpenPara["message"].str;
        }
        if (OpenPara != null && OpenPara.HasField("Ok"))
        {
            m_strOk = OpenPara["Ok"].str;
        }
        if (OpenPara != null && OpenPara.HasField("Cancel"))
        {
            m_strCancel = OpenPara["Cancel"].str;
        }
        if (OpenPara != null && OpenPara.HasField("MostTop"))
        {
            m_bMostTop = OpenPara["MostTop"].b;
        }

        // Either outline key turns mIsShowOutline on, and nothing in this class turns it back off.
        if (OpenPara != null && OpenPara.HasField("outlineStart"))
        {
            mIsShowOutline = true;
            mOutlineStart = (int)OpenPara["outlineStart"].n;
        }
        // Without outlineEnd, the end defaults to the message length. Example: message "Delete
        // save?" (12 characters) with outlineStart 2 gives start 2 and end 12. mOutlineStart keeps
        // its old value when its own key is absent.
        if (OpenPara != null && OpenPara.HasField("outlineEnd"))
        {
            mIsShowOutline = true;
            mOutlineEnd = (int)OpenPara["outlineEnd"].n;
        }
        else if (m_strMessage != null)
        {
            mOutlineEnd =  m_strMessage.Length;
        }
    }

    public override void InitializePage()                        ///控件初始化
    {
        base.InitializePage();
        m_labMessage = FindElement<Text>("PopupAgainOK/GrpFrame/LblContent");
        m_labOk = FindElement<Text>("PopupAgainOK/GrpFrame/BtnOK/Text");
        m_labCancel = FindElement<Text>("PopupAgainOK/GrpFrame/BtnCancel/Text");

        var ok = FindElement<Button>("PopupAgainOK/GrpFrame/BtnOK");
        AddButtonEventListener(ok, OnClickBtnOK);

        var cancel = FindElement<Button>("PopupAgainOK/GrpFrame/BtnCancel");
        AddButtonEventListener(cancel, OnClickBtnClose);
    }

    public override int Open(JSONObject parameter)
    {
        Image image = FindElement<Image>("PopupAgainOK/Content");
        if (image != null)
        {
            image.enabled = false;
        }
        return base.Open(parameter);
    }

    public override void NotifyAnimEnd()
    {
        base.NotifyAnimEnd();
        Image image = FindElement<Image>("PopupAgainOK/Content");
        if (image != null)
        {
            image.enabled = true;
        }
    }

    public override void FillContent()
    {
        base.FillContent();

        if (m_labMessage != null && m_strMessage.Length > 0)
            m_labMessage.text = m_strMessage;
        if (m_labOk != null && m_strOk.Length > 0)
            m_labOk.text = m_strOk;
        if (m_labCancel != null && m_strCancel.Length > 0)
            m_labCancel.text = m_strCancel;

        Show();

        // The most-top state is entered only after Show. Both click handlers leave it again before
        // closing.
        if (m_bMostTop)
        {
            EnterMostState();
        }

        TimeScaleManager.Instance.DoPause(false);
    }

    public void OnClickBtnClose()
    {
        if (m_bMostTop)
        {
            ExitMostState();
        }

        // A click during the page animation is ignored, so no index is reported and the page stays
        // open.
        if (IsPageAnimation)
            return;
        OnClickButton(0);
        Close();
    }

    public void OnClickBtnOK()
    {
        if (m_bMostTop)
        {
            ExitMostState();
        }
        if (IsPageAnimation)
            return;
        OnClickButton(1);
        Close();
    }
}
