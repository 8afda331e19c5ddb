/*
 * Shows a message popup from the PopupOnlyOK prefab with a single OK button whose caption can be
 * replaced. The prefab's Content image is disabled when the page is first built and again on each
 * later Open, and NotifyAnimEnd enables it once the fade-in ends. FillContent writes the stored
 * text, shows the page, enters the most-top state when the MostTop parameter asks for it, and
 * calls DoPause(false). The OK button reports index 0 and closes the page.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDialogOkPage : UIDialogPage
{
    private bool m_isUnderGuide = false;
    private Text m_labMessage;
    private Text m_labOk;                                       ///Ok字样
    private bool m_bMostTop = false;
    private string m_strMessage = string.Empty;
    private string m_strOk = string.Empty;        ///Ok字样

    public static UIBasePage Creator()
    {
        var ret = UIManager.Instance.gameObject.AddComponent<UIDialogOkPage>();

        ret.PageID = UIPageIDs.PAGE_ID_DIALOG_OK;
        ret.IsAutoDispose = true;
        ret.IsLoadFromResource = false;
        ret.PageAnimInType = UIBasePage.ANIM_FADEIN;
        ret.PageAnimOutType = UIBasePage.ANIM_NO;
        ret.StrAssetBundle = new string[] { "ui/commprefab:PopupOnlyOK" };
        
        return ret;
    }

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

        // UnderGuide and MostTop keep the value from the previous opening when their key is
        // absent, since nothing here resets them.
        if (OpenPara != null && OpenPara.HasField("UnderGuide"))
        {
            m_isUnderGuide = OpenPara["UnderGuide"].b;
        }

        if (OpenPara != null && OpenPara.HasField("MostTop"))
        {
            m_bMostTop = OpenPara["MostTop"].b;
        }
    }

    public override void InitializePage()                        ///控件初始化
    {
        base.InitializePage();
        m_labMessage = FindElement<Text>("PopupOnlyOK/GrpFrame/LblContent");
        m_labOk = FindElement<Text>("PopupOnlyOK/GrpFrame/BtnOK/Text");

        var ok = FindElement<Button>("PopupOnlyOK/GrpFrame/BtnOK");
        AddButtonEventListener(ok, OnClickBtnClose);

        Image image = FindElement<Image>("PopupOnlyOK/Content");
        if (image != null)
        {
            image.enabled = false;
        }
    }

    public override int Open(JSONObject parameter)
    {
        // This step is skipped while PageBody is null. InitializePage disables the same image when
        // it looks up the controls.
        if (PageBody != null)
        {
            Image image = FindElement<Image>("PopupOnlyOK/Content");
            if (image != null)
            {
                image.enabled = false;
            }
        }
        return base.Open(parameter);
    }

    public override void FillContent()
    {
        base.FillContent();

        if (m_labMessage != null && m_strMessage.Length > 0)
            m_labMessage.text = m_strMessage;
        if (m_labOk != null && m_strOk.Length > 0)
            m_labOk.text = m_strOk;

        Show();

        if (m_bMostTop)
        {
            EnterMostState();
        }

        TimeScaleManager.Instance.DoPause(false);
    }

    public override void NotifyAnimEnd()
    {
        base.NotifyAnimEnd();

        Image image = FindElement<Image>("PopupOnlyOK/Content");
        if (image != null)
        {
            image.enabled = true;
        }
    }

    private void OnClickBtnClose()
    {
        // ExitMostState runs before the IsEnabled check, so it also runs for a click that is then
        // ignored.
        if (m_bMostTop)
        {
            ExitMostState();
        }

        if (!IsEnabled)
            return;

        OnClickButton(0);
        Close();
    }
}
