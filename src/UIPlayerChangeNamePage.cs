/*
 * Lets the player choose a new nickname. InitializePage localises the labels and fills the input
 * with a random name. Commit checks the input locally, subscribes to the server reply, sets
 * NickName with notifications enabled, and sends the request. The reply handler closes the page on
 * 0, shows a duplicate-name message on 14, and passes any other code to the generic error handler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/* 玩家修改名字界面 */
public class UIPlayerChangeNamePage : UIBasePage
{
    string mInputStr = string.Empty;
    InputField mInputTxt = null;

    public static UIBasePage Creator()
    {
        UIPlayerChangeNamePage page = UIManager.Instance.UIRoot.AddComponent<UIPlayerChangeNamePage>();
        page.PageID = UIPageIDs.PAGE_ID_PLAYER_CHANGENAME;
        page.PageAnimInType = 0; 			// 动画设置
        page.PageAnimOutType = 0; 			// 动画设置
        page.IsLoadFromResource = false; 	// 配置成资源动态更新
        // strAssetBundle
        page.StrAssetBundle = new string[]
        {
            "ui/pages:CreateNameUIPage"
        };

        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    /// <summary>
    /// The input is cleared first and then overwritten with a random name by OnClickRandName near
    /// the end, so the page always opens with a suggestion.
    /// </summary>
    public override void InitializePage()
    {
        Transform grpFrame = PageBody.transform.Find("CreateNameUIPage/GrpFrame");

        // Title
        Text titleText = FindElement<Text>(grpFrame.gameObject, "ImgTitleBG/LblTitle");
        if (titleText) titleText.text = KeywordsMgr.T("MSG_PLAYERINFO_NAMETITLE");

        mInputTxt = FindElement<InputField>(grpFrame.gameObject, "ImgNameBG/LblName");
        if (mInputTxt)
            mInputTxt.text = string.Empty;

        // 输入框角色名holder
        Text nameTitleText = FindElement<Text>(grpFrame.gameObject, "ImgNameBG/LblNameHolder");
        if (nameTitleText)
            nameTitleText.text = KeywordsMgr.T("MSG_PLAYERINFO_INPUTHOLDER");

        Text confirmText = FindElement<Text>(grpFrame.gameObject, "BtnCommit/LblCommit");
        if (confirmText)
            confirmText.text = KeywordsMgr.T("BTN_OK");

        Button commitBtn = FindElement<Button>(grpFrame.gameObject, "BtnCommit");
        AddButtonEventListener(commitBtn, OnClickCommit);

        // 换一批
        Button diceBtn = FindElement<Button>(grpFrame.gameObject, "BtnDice");
        AddButtonEventListener(diceBtn, OnClickRandName);

        Text freeInfo = FindElement<Text>("CreateNameUIPage/GrpOutSideLeft/ImgBoard/LblContent");
        freeInfo.text = KeywordsMgr.T("MSG_CHANGE_NAME_NOTICE");

        OnClickRandName(null);
        base.InitializePage();
    }

    public override void Dispose()
    {
        if (IsDisposed == true)
        {
            return;
        }

        // 窗口资源自动销毁
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_PLAYER_INFOR_CHANGE_MESSAGEBACK, OnChangeNameResp);
        mInputTxt = null;

        base.Dispose();
    }

    public override void FillContent()
    {
        Show();
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        GameMgr.Instance.LocalPlayerInfo.ResetNetState();
    }

    /// <summary>
    /// Re-reads the input by its full path. Three checks run in order, each showing a message and
    /// returning: empty or equal to the placeholder text, disallowed characters, and too long. Only
    /// input that passes all three pops the loading animation and reaches the request.
    /// </summary>
    void OnClickCommit(Button btn)
    {
        InputField inputField = FindElement<InputField>("CreateNameUIPage/GrpFrame/ImgNameBG/LblName");
        string inputName = string.Empty; ;

        if (inputField)
            inputName = inputField.text;

        // Input identical to the localised placeholder text counts as empty.
        if (string.IsNullOrEmpty(inputName) || inputName == KeywordsMgr.T("MSG_PLAYERINFO_INPUTHOLDER"))
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_PLAYERINFO_INPUTHOLDER"));
            return;
        }

        if (UIManager.Instance.CheckInputHaveOther(inputName))
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_PLAYERINFO_INPUT_LIMIT2"));
            return;
        }

        if (UIManager.Instance.CheckInputOverLength(inputName))
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_PLAYERINFO_INPUT_LIMIT"));
            return;
        }

        mAnimActionId = UIManager.Instance.PopupAnimLoading();
        // Re-registered on every valid commit, so only one subscription is active; removed on
        // success and on Dispose.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_PLAYER_INFOR_CHANGE_MESSAGEBACK, OnChangeNameResp);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_PLAYER_INFOR_CHANGE_MESSAGEBACK, OnChangeNameResp);

        // 设置昵称时临时切换事件通知状态，设置完成后恢复
        bool eventstate = GameMgr.Instance.LocalPlayerInfo.NotifyEnabled;
        GameMgr.Instance.LocalPlayerInfo.NotifyEnabled = true;
        // The local NickName is set before the request is sent, not after the server replies.
        GameMgr.Instance.LocalPlayerInfo.NickName = inputName;
        GameMgr.Instance.LocalPlayerInfo.NotifyEnabled = eventstate;

        GameMgr.Instance.LocalPlayerInfo.RequestCreateNickName(inputName);
    }

    // 切换角色名字
    void OnClickRandName(Button btn)
    {
        Log.d("Hello OnClickRandName..");
        // The button argument is ignored, which lets InitializePage call this with null.
        Transform grpFrame = PageBody.transform.Find("CreateNameUIPage/GrpFrame");
        InputField inputField = FindElement<InputField>(grpFrame.gameObject, "ImgNameBG/LblName");

        if (inputField)
        {
            inputField.text = RandNameData.GetRandName();
            Log.d("Hello OnClickRandName.. {0}", inputField.text);
        }
    }

    /// <summary>
    /// evt.Data carries the int result of the name request.
    /// </summary>
    void OnChangeNameResp(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        int returnValue = (int)evt.Data;

        // 创建角色有返回
        if (returnValue == 0)
        {
            // Unsubscribes only on success, so after an error the handler stays active for the
            // next attempt.
            EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_PLAYER_INFOR_CHANGE_MESSAGEBACK, OnChangeNameResp);
            Close(null);
        }
        else if (returnValue == 14)
        {
            // Code 14 is shown as the repeated-name message instead of a generic error.
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_PLAYERINFO_REPEATED_NAME"));
        }
        else
        {

            UIManager.Instance.DealServerErrorMessage(returnValue);
        }
    }
}
