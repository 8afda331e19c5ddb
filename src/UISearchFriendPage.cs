/*
 * Popup page for finding a player by name. InitializePage binds two close buttons to Close and
 * BtnOK to OnBtnCommit, which reads the name field and shows a popup when it is empty.
 * OnSearchResultEvt treats event data 0 as success, showing a localized message and closing, and
 * passes other codes to DealServerErrorMessage.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISearchFriendPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        UISearchFriendPage page = UIManager.Instance.gameObject.AddComponent<UISearchFriendPage>();
        page.PageID = 250;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsShow3DBackground = false;
        page.IsAutoDispose = true;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = UIBasePage.ANIM_NO;
        page.StrAssetBundle = new string[] { "ui/friend:SearchFriendUIPage" };

        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void Dispose()
    {
        if (IsDisposed)
            return;

        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // Both the outer BtnClose and the one inside GrpFrame share OnClickClose.
        Button btnClose = FindElement<Button>("SearchFriendUIPage/BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);
        btnClose = FindElement<Button>("SearchFriendUIPage/GrpFrame/BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);
        btnClose = FindElement<Button>("SearchFriendUIPage/GrpFrame/BtnOK");
        AddButtonEventListener(btnClose, OnBtnCommit);
    }

    public override void FillContent()
    {
        base.FillContent();

        Show();
    }

    private void OnBtnCommit()
    {
        InputField playerName = FindElement<InputField>("SearchFriendUIPage/GrpFrame/ImgNameBG/Name");
        // Only an exactly empty string is rejected; a name made of spaces passes this check.
        if (playerName.text == string.Empty)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FRIEND_FIND_INPUT_NULL"));
            return;
        }
    }

    private void OnClickClose()
    {
        Close();
    }

    private void OnSearchResultEvt(CoreEvent evt)
    {
        // On code 0 the success message is shown before Close; any other code is handed to the
        // server error handler and the page stays open.
        if ((int)evt.Data == 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FRIEND_HAVE_ASK_ADD_FRIEND"));
            Close();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }

    }
}
