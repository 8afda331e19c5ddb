/*
 * Shows an error dialog from the ErrorUIDialog asset-bundle prefab, with a message, a title and up
 * to three buttons. InitOpenParam copies the open parameters into string fields, InitializePage
 * finds the labels and buttons and wires their clicks, and FillContent writes the stored strings
 * into the labels and picks the visible buttons before calling Show. Two buttons only close the
 * dialog; only BtnGo reports a result, as button index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDialogErrorPage : UIDialogPage
{
    private Text m_labMessage;
    private Text m_labOk;                                       ///Ok字样
    private Text m_labTitle;                                  ///标题
    private Text m_labCancel;
    private Text m_labcommit;
    private GameObject mCancel;
    private GameObject mCommit;
    private GameObject mBtnGo;


    private string m_strMessage = string.Empty;
    private string m_strOk = string.Empty;        ///Ok字样
    private string m_title = string.Empty;        ///标题
    private string m_cancel = string.Empty;
    private string m_commit = string.Empty;

    /// <summary>
    /// Factory for the error page: the page is added as a component on the UIManager object, is not
    /// auto-disposed, and fades in with no exit animation.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIDialogErrorPage ret = UIManager.Instance.gameObject.AddComponent<UIDialogErrorPage>();

        ret.PageID = UIPageIDs.PAGE_ID_DIALOG_ERROR;
        ret.IsAutoDispose = false;
        ret.IsLoadFromResource = false;
        ret.PageAnimInType = UIBasePage.ANIM_FADEIN;
        ret.PageAnimOutType = UIBasePage.ANIM_NO;
        ret.StrAssetBundle = new string[] { "ui/dialogs:ErrorUIDialog" };

        return ret;
    }

    /// <summary>
    /// Keys are lowercase here ("ok", "cancel"), unlike the "Ok" key of the other dialogs. A
    /// missing commit or cancel key clears that text; another missing key leaves the field as it was after the last opening.
    /// </summary>
    public override void InitOpenParam()                          ///传递参数
    {

        if (OpenPara != null && OpenPara.HasField("message"))
        {
            m_strMessage = OpenPara["message"].str;
        }

        if (OpenPara != null && OpenPara.HasField("commit"))
        {
            m_commit = OpenPara["commit"].str;
        }
        else
        {
            m_commit = string.Empty;
        }

        if (OpenPara != null && OpenPara.HasField("title"))
        {
            m_title = OpenPara["title"].str;
        }

        if (OpenPara != null && OpenPara.HasField("cancel"))
        {
            m_cancel = OpenPara["cancel"].str;
        }
        else
        {
            m_cancel = string.Empty;
        }

        if (OpenPara != null && OpenPara.HasField("ok"))
        {
            m_strOk = OpenPara["ok"].str;
        }

        // The base call comes after the fields are read here, while the other dialogs in these
        // files call it before reading them.
        base.InitOpenParam();
    }


    public override void InitializePage()                        ///控件初始化
    {
        base.InitializePage();
        m_labMessage = FindElement<Text>("ErrorUIDialog/BtnBack/GrpError/GrpErrorInfo/LblErrorInfo");
        m_labcommit = FindElement<Text>("ErrorUIDialog/BtnBack/GrpError/BtnCommit/LblCommit");
        m_labTitle = FindElement<Text>("ErrorUIDialog/BtnBack/GrpError/GrpTitle/LblTitle");
        m_labCancel = FindElement<Text>("ErrorUIDialog/BtnBack/GrpError/BtnCancel/LblCancel");
        mCancel = FindElementGo("ErrorUIDialog/BtnBack/GrpError/BtnCancel");
        mCommit = FindElementGo("ErrorUIDialog/BtnBack/GrpError/BtnCommit");
        mBtnGo = FindElementGo("ErrorUIDialog/BtnBack/GrpError/BtnGo");

        // Despite the variable name, this is the BtnCommit button. It and BtnCancel both go to
        // OnClickBtnOK, which closes without reporting a button index, while BtnGo goes to
        // OnClickBtnCommit.
        var ok = FindElement<Button>("ErrorUIDialog/BtnBack/GrpError/BtnCommit");
        AddButtonEventListener(ok, OnClickBtnOK);

        var cancel = mCancel.GetComponent<Button>();
        AddButtonEventListener(cancel, OnClickBtnOK);

        var commit = mBtnGo.GetComponent<Button>();
        AddButtonEventListener(commit, OnClickBtnCommit);
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    public override void FillContent()
    {
        base.FillContent();

        // All three buttons start hidden on each fill, so the ones that appear depend only on the
        // current commit and cancel text. Example: opening with a message and cancel "Retry" but
        // no commit shows BtnCancel and BtnGo and keeps BtnCommit hidden. With neither key, no
        // button is visible.
        mCommit.SetActive(false);
        mCancel.SetActive(false);
        mBtnGo.SetActive(false);

        // Empty message or title text leaves the label as it already reads, from the prefab or
        // from an earlier opening.
        if (m_labMessage != null && m_strMessage.Length > 0)
            m_labMessage.text = m_strMessage;

        if (m_labcommit != null && m_commit.Length > 0)
        {
            m_labcommit.text = m_commit;
            mCommit.SetActive(true);
        }

        if (m_labTitle != null && m_title.Length > 0)
            m_labTitle.text = m_title;

        if (m_labCancel != null && m_cancel.Length > 0)
        {
            m_labCancel.text = m_cancel;
            // BtnCancel and BtnGo are shown together, and both depend on the cancel text.
            mCancel.SetActive(true); mBtnGo.SetActive(true);
        }
        Show();
    }

    public void OnClickBtnCommit()
    {
        // Reports index 1 to the dialog's listener before closing. Unlike OnClickBtnOK, this
        // handler has no IsEnabled check.
        OnClickButton(1);
        Log.d("here");
        Close();
    }

    public void OnClickBtnOK()
    {
        if (!IsEnabled)
            return;
        Close();
    }
}
